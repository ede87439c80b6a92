using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The hydraulic structure form's layout (its designer code is not in the code base; the
    /// designer piece frmBcStructure.OtherStructureFormDesigner belongs to another form): the group and its cells, the flow
    /// control type and multiplier, the upstream and downstream cells, the rating table or
    /// structure equation, the factors and options, and the gate control, with OK and Cancel. The
    /// controls are the fields frmBCStructure.cs declares, wired to the handlers its pieces hold.
    /// </summary>
    public partial class frmBcStructure
    {
        /// <summary>The cell number shown before the last move of the cell scroll bar.</summary>
        int Last_CellNo;
        /// <summary>This group's place in the model's structure groups (set when the cells are applied).</summary>
        int m_groupIndex = -1;
        /// <summary>A structure group the form replaced on opening (none here), restored on closing.</summary>
        bool bln_existingStruct;
        BoundaryGroup old_Group;
        GroupBox grpControlVariableSource;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            errorProvider = new ErrorProvider(components);
            toolTip = new ToolTip(components);

            pnlMain = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            pnlBottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            btnOK = new Button { Name = "btnOK", Text = "OK", Width = 75, Location = new Point(560, 8) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Width = 75, Location = new Point(642, 8), DialogResult = DialogResult.Cancel };
            btnHelp = new Button { Name = "btnHelp", Text = "Help", Width = 75, Location = new Point(10, 8) };
            pnlBottom.Controls.AddRange(new Control[] { btnHelp, btnOK, btnCancel });

            grpGroup = AddGroup("Boundary Group", 10, 6, 350, 172);
            lblGroupName = AddLabel(grpGroup, "Group name", 0);
            txtGroupName = AddText(grpGroup, "txtGroupName", 0, 200);
            lblGroupCellCount = AddLabel(grpGroup, "Total Cells", 1);
            txtGroupCellCount = AddText(grpGroup, "txtGroupCellCount", 1, 60);
            txtGroupCellCount.ReadOnly = true;
            chkbox_widefault = new CheckBox { Name = "chkbox_widefault", Text = "Use default masks", AutoSize = true, Location = new Point(10, 76) };
            lblStructNumber = AddLabel(grpGroup, "Cell", 3);
            lblTitle = AddText(grpGroup, "lblTitle", 3, 200);
            lblTitle.ReadOnly = true;
            nbrStructHScrollBar = new HScrollBar { Name = "nbrStructHScrollBar", Location = new Point(130, 126), Width = 200, Minimum = 1, Maximum = 1, LargeChange = 1 };
            btnAddCell = new Button { Name = "btnAddCell", Text = "Add Cell", Location = new Point(10, 144), Width = 80 };
            btnDeleteCell = new Button { Name = "btnDeleteCell", Text = "Delete Cell", Location = new Point(96, 144), Width = 80 };
            btnEditCells = new Button { Name = "btnEditCells", Text = "Delete All", Location = new Point(182, 144), Width = 80 };
            btnAddGroup = new Button { Name = "btnAddGroup", Visible = false };
            btnDeleteGroup = new Button { Name = "btnDeleteGroup", Visible = false };
            grpGroup.Controls.AddRange(new Control[] { chkbox_widefault, nbrStructHScrollBar, btnAddCell, btnDeleteCell, btnEditCells, btnAddGroup, btnDeleteGroup });

            grpFlowControl = AddGroup("Flow Control", 370, 6, 350, 104);
            lblFccType = AddLabel(grpFlowControl, "Control type", 0);
            cbxFccType = AddCombo(grpFlowControl, "cbxFccType", 0, 200);
            lblMultiplier = AddLabel(grpFlowControl, "Flow multiplier", 1);
            cbxMultiplier = AddCombo(grpFlowControl, "cbxMultiplier", 1, 200);
            lblStatus = new Label { Name = "lblStatus", AutoSize = true, Location = new Point(10, 78) };
            grpFlowControl.Controls.Add(lblStatus);

            grpUpstream = AddGroup("Upstream Cell", 10, 184, 350, 212);
            lblUpCell = AddLabel(grpUpstream, "Cell number", 0);
            fccUpDownToLowestCell = AddText(grpUpstream, "fccUpDownToLowestCell", 0, 80);
            lblUpCol = AddLabel(grpUpstream, "I (column)", 1);
            fccupcellcol = AddText(grpUpstream, "fccupcellcol", 1, 80);
            lblUpRow = AddLabel(grpUpstream, "J (row)", 2);
            fccupcellrow = AddText(grpUpstream, "fccupcellrow", 2, 80);
            lblUpWater = AddLabel(grpUpstream, "Water surface", 3);
            fccUpWaterTextBox = AddText(grpUpstream, "fccUpWaterTextBox", 3, 80);
            lblUpDepth = AddLabel(grpUpstream, "Depth", 4);
            fccUpWidthTextBox = AddText(grpUpstream, "fccUpWidthTextBox", 4, 80);
            lblUpBottom = AddLabel(grpUpstream, "Bottom elevation", 5);
            fccUpBottomTextBox = AddText(grpUpstream, "fccUpBottomTextBox", 5, 80);
            lblUpDistance = AddLabel(grpUpstream, "Height (HQCTLU)", 6);
            fccUpDownTextBox = AddText(grpUpstream, "fccUpDownTextBox", 6, 80);

            grpDownstream = AddGroup("Downstream Cell", 370, 184, 350, 212);
            lblDownCell = AddLabel(grpDownstream, "Cell number", 0);
            fccDownDownToLowestCell = AddText(grpDownstream, "fccDownDownToLowestCell", 0, 80);
            lblDownCol = AddLabel(grpDownstream, "I (column)", 1);
            fccdowncellcol = AddText(grpDownstream, "fccdowncellcol", 1, 80);
            lblDownRow = AddLabel(grpDownstream, "J (row)", 2);
            fccdowncellrow = AddText(grpDownstream, "fccdowncellrow", 2, 80);
            lblDownWater = AddLabel(grpDownstream, "Water surface", 3);
            fccDownWaterTextBox = AddText(grpDownstream, "fccDownWaterTextBox", 3, 80);
            lblDownDepth = AddLabel(grpDownstream, "Depth", 4);
            fccDownWidthTextBox = AddText(grpDownstream, "fccDownWidthTextBox", 4, 80);
            lblDownBottom = AddLabel(grpDownstream, "Bottom elevation", 5);
            fccDownBottomTextBox = AddText(grpDownstream, "fccDownBottomTextBox", 5, 80);
            lblDownDistance = AddLabel(grpDownstream, "Height (HQCTLD)", 6);
            fccDownDownTextBox = AddText(grpDownstream, "fccDownDownTextBox", 6, 80);

            grpSeries = AddGroup("Rating Table / Structure", 10, 402, 350, 132);
            lblCtlStruct = AddLabel(grpSeries, "Table or structure", 0);
            cbxCtlStruct = AddCombo(grpSeries, "cbxCtlStruct", 0, 200);
            btnEditStructSeries = new Button { Name = "btnEditStructSeries", Text = "Edit Table...", Location = new Point(130, 48), Width = 95 };
            btnEditHydStruct = new Button { Name = "btnEditHydStruct", Text = "Edit Structure...", Location = new Point(232, 48), Width = 100 };
            grpSeries.Controls.AddRange(new Control[] { btnEditStructSeries, btnEditHydStruct });
            lblSeriesCount = AddLabel(grpSeries, "Structure groups", 3);
            seriesCountLabel = AddText(grpSeries, "seriesCountLabel", 3, 50);
            seriesCountLabel.ReadOnly = true;
            lblStructSeriesCount = new Label { Text = "Tables", AutoSize = true, Location = new Point(200, 104) };
            structSeriesCountLabel = new TextBox { Name = "structSeriesCountLabel", ReadOnly = true, Width = 50, Location = new Point(250, 100) };
            grpSeries.Controls.AddRange(new Control[] { lblStructSeriesCount, structSeriesCountLabel });

            grpFactors = AddGroup("Weir / Gate", 370, 402, 350, 132);
            lblQFactor = AddLabel(grpFactors, "Flow factor", 0);
            qFactorTextBox = AddText(grpFactors, "qFactorTextBox", 0, 80);
            lblAdjFactor = AddLabel(grpFactors, "Adjustment", 1);
            txtadjfact = AddText(grpFactors, "txtadjfact", 1, 80);
            lblWselFactor = AddLabel(grpFactors, "Zero flow water surface elevation", 2);
            txtwrslfact = AddText(grpFactors, "txtwrslfact", 2, 80);
            lblFactor = new Label { Name = "lblFactor", Text = "Apply to all cells", AutoSize = true, Location = new Point(10, 104) };
            btnApplyFactors = new Button { Name = "btnApplyFactors", Text = "Apply", Location = new Point(130, 100), Width = 70 };
            grpFactors.Controls.AddRange(new Control[] { lblFactor, btnApplyFactors });

            grpOptions = AddGroup("Options", 10, 540, 350, 80);
            lblBidir = AddLabel(grpOptions, "Width (BQCLCE)", 0);
            fccBidirTextBox = AddText(grpOptions, "fccBidirTextBox", 0, 80);
            lblFlap = AddLabel(grpOptions, "Minimum count (NQCMINS)", 1);
            fccFlapTextBox = AddText(grpOptions, "fccFlapTextBox", 1, 80);

            grpControl = AddGroup("Gate Control", 370, 540, 350, 156);
            lblControlType = AddLabel(grpControl, "Control", 0);
            cbxControlType = AddCombo(grpControl, "cbxControlType", 0, 200);
            cbxControlType.Items.AddRange(Utilities.GetDescriptionOfType(typeof(ControlType)).ToArray());
            cbxControlDataSeries = AddCombo(grpControl, "cbxControlDataSeries", 1, 200);
            btnEditControlSeries = new Button { Name = "btnEditControlSeries", Text = "Edit...", Location = new Point(130, 76), Width = 70 };
            btnShowControlTable = new Button { Name = "btnShowControlTable", Text = "Table...", Location = new Point(206, 76), Width = 70 };
            btnApply = new Button { Name = "btnApply", Text = "Apply to all", Location = new Point(10, 76), Width = 100 };
            lblControlVariables = new Label { Name = "lblControlVariables", AutoSize = true, Location = new Point(10, 106) };
            grpControlVariableSource = new GroupBox { Name = "grpControlVariableSource", Text = "Control location", Location = new Point(730, 540), Size = new Size(160, 60), Visible = false };
            var btnLocation = new Button { Name = "btnLocation", Text = "Location...", Location = new Point(10, 22), Width = 90 };
            btnLocation.Click += lbPlot2D_Click;
            grpControlVariableSource.Controls.Add(btnLocation);
            grpControl.Controls.AddRange(new Control[] { btnEditControlSeries, btnShowControlTable, btnApply, lblControlVariables });

            pnlMain.Controls.AddRange(new Control[] { grpGroup, grpFlowControl, grpUpstream, grpDownstream, grpSeries, grpFactors, grpOptions, grpControl, grpControlVariableSource });

            // Handlers the pieces of frmBcStructure declare.
            btnOK.Click += OkButton_Click;
            btnHelp.Click += (s, e) => EVRALIX.CommonLib.ShowHelp(this);
            btnAddCell.Click += AddCellButton_Click;
            btnDeleteCell.Click += DeleteCellButton_Click;
            btnEditCells.Click += DeleteAllCellsButton_Click;
            nbrStructHScrollBar.Scroll += XYNTIMESScroll;
            nbrStructHScrollBar.ValueChanged += CellNoValueChanged;
            cbxFccType.SelectedIndexChanged += FlowControlType_SelectedIndexChanged;
            cbxControlType.SelectedIndexChanged += CTLLISTIndexChanged;
            cbxControlDataSeries.SelectedIndexChanged += KG_SER_IDSelectedIndexChanged;
            btnEditStructSeries.Click += CTL_IREFDNTextChanged;
            btnEditHydStruct.Click += CTL_IREFDNTextChanged;
            btnEditControlSeries.Click += CTL_CTLSERClick;
            btnShowControlTable.Click += CTL_CONTROLTYPESelectedIndexChanged;
            btnApply.Click += btnApplyCtrlAll_Click;
            btnApplyFactors.Click += OL_RGATE_XMLValueChange;
            fccUpDownToLowestCell.KeyDown += gcS_CTLTMAXKeyPress;
            fccUpDownToLowestCell.Leave += UpstreamCellIndex_Changed;
            fccupcellcol.Leave += UpstreamColumn_Changed;
            fccupcellrow.KeyDown += edtCTLWIDTHU_Changed;
            fccupcellrow.Leave += UpstreamRow_Changed;
            fccDownDownToLowestCell.KeyDown += gcS_CTLDTValueChanged;
            fccDownDownToLowestCell.Leave += DownstreamCellIndex_Changed;
            fccdowncellcol.KeyDown += tbHSW_KeyPress;
            fccdowncellcol.Leave += CTL_IQCTLDUTextChanged;
            fccdowncellrow.KeyDown += edtCTLWIDTHD_Changed;
            fccdowncellrow.Leave += CTL_IQCTLDUTextChanged;
            txtwrslfact.MouseEnter += OL_QSFACTORMouseEnter;
            txtwrslfact.MouseLeave += OL_QSFACTORMouseLeave;
            HelpButtonClicked += frmBcStructure_HelpButtonClicked;
            HelpRequested += OL_RGATE_XMLHelpRequested;

            Text = "Hydraulic Structure Boundary Group";
            ClientSize = new Size(900, 746);
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            HelpButton = true;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(pnlMain);
            Controls.Add(pnlBottom);
        }

        GroupBox AddGroup(string text, int x, int y, int w, int h)
        {
            return new GroupBox { Text = text, Location = new Point(x, y), Size = new Size(w, h) };
        }

        static Label AddLabel(Control parent, string text, int row)
        {
            var label = new Label { Text = text, AutoSize = true, Location = new Point(10, 24 + 26 * row) };
            parent.Controls.Add(label);
            return label;
        }

        static TextBox AddText(Control parent, string name, int row, int width)
        {
            var box = new TextBox { Name = name, Width = width, Location = new Point(130, 20 + 26 * row) };
            parent.Controls.Add(box);
            return box;
        }

        static ComboBox AddCombo(Control parent, string name, int row, int width)
        {
            var box = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = width, Location = new Point(130, 20 + 26 * row) };
            parent.Controls.Add(box);
            return box;
        }
    }
}
