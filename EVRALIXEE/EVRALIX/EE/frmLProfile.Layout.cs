using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The layout of the longitudinal profile / vertical slice dialog: the controls frmLProfile.cs
    /// declares and those its pieces use with no declaration, wired to the pieces' handlers
    /// (frmLProfile.ProfileOptionsDialogDesigner.cs is another dialog's designer code and stays out of the build).
    /// Left (grpLayers): the profile list with its buttons and the drape (track line) options;
    /// right (grpProfiles): the quantity (grpParameter) and the option panels the pieces stack
    /// below it, the add buttons, and the time, comparison, style and resolution boxes.
    /// </summary>
    public partial class frmLProfile
    {
        /// <summary>Set while the profile list is rebound, so its selection handler does nothing.</summary>
        private bool m_bUpdating;
        /// <summary>The height of the frame (title bar and borders) and the gap below the close button.</summary>
        private int m_ncHeight;
        private int m_bottomPad = 10;

        private GroupBox pnlBioUnit;
        private ComboBox cboBioUnit;
        private CheckBox cntFloating;
        private CheckBox cntBiomass;
        private GroupBox grpTolerance;
        private Label lblTolerance;
        private TextBox txtTolerance;
        private CheckBox chkUseTolerance;
        private GroupBox grpWQ;
        private RadioButton rbWQValue;
        private RadioButton rbWQTime;
        private RadioButton rbWQCutoff;
        private TextBox txtDOCutoff;
        private ComboBox cboToxic;
        private ComboBox cboClassWQ;
        private CheckBox chkClassTotal;
        private CheckBox chkClassAverage;
        private CheckBox chkFixedTime;
        private TrackBar tbarTime;
        private CheckBox chkSameGrid;
        private RadioButton rbMode4;
        private CheckBox chkUserRange;
        private Label lblUserRange;
        private TextBox txtUserRange;

        /// <summary>
        /// The settings-load dialog, shown after the click that asks for it has returned; on OK
        /// (the dialog has read the file into the owner) the owner's controls and list are redrawn.
        /// </summary>
        private class DeferredLoadSettings
        {
            public frmLProfile owner;
            public frmSaveLoadSettings dialog;

            public void Show()
            {
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                    owner.AttachCharts(owner.m_profiles);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip = new ToolTip(components);
            bgWorker = new System.ComponentModel.BackgroundWorker();

            menuStrip = new MenuStrip();
            mnuItem1 = new ToolStripMenuItem("Settings") { Name = "mnuItem1" };
            mnuItem2 = new ToolStripMenuItem("Save Settings...") { Name = "mnuItem2" };
            mnuItem3 = new ToolStripMenuItem("Load Settings...") { Name = "mnuItem3" };
            mnuSeparator = new ToolStripSeparator();
            mnuVerticalSlice = new ToolStripMenuItem("Vertical Slice") { Name = "mnuVerticalSlice" };
            mnuItem1.DropDownItems.AddRange(new ToolStripItem[] { mnuItem2, mnuItem3, mnuSeparator, mnuVerticalSlice });
            menuStrip.Items.Add(mnuItem1);
            mnuItem2.Click += btnSaveSettings_Click;
            mnuItem3.Click += btnLoadSettings_Click;

            grpMain = new GroupBox { Name = "grpMain", Location = new Point(6, 28), Width = 760, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowOnly };

            // The profile list and the track line (drape) options.
            grpLayers = new GroupBox { Name = "grpLayers", Text = "Profiles", Location = new Point(6, 16), Size = new Size(220, 440) };
            lblProfiles = new Label { Text = "Profiles to draw", Location = new Point(8, 18), AutoSize = true };
            lstLayers = new ListBox { Name = "lstLayers", Location = new Point(8, 36), Size = new Size(204, 160), SelectionMode = SelectionMode.MultiExtended, IntegralHeight = false };
            cmsProfiles = new ContextMenuStrip(components);
            cmsItem1 = new ToolStripMenuItem("Move Up") { Name = "cmsItem1" };
            cmsItem2 = new ToolStripMenuItem("Move Down") { Name = "cmsItem2" };
            cmsItem3 = new ToolStripMenuItem("Remove") { Name = "cmsItem3" };
            cmsItem4 = new ToolStripMenuItem("Clear All") { Name = "cmsItem4" };
            cmsProfiles.Items.AddRange(new ToolStripItem[] { cmsItem1, cmsItem2, cmsItem3, cmsItem4 });
            lstLayers.ContextMenuStrip = cmsProfiles;
            btnEditProfile = new Button { Name = "btnEditProfile", Text = "Edit", Location = new Point(8, 202), Width = 64 };
            btnDeleteProfile = new Button { Name = "btnDeleteProfile", Text = "Delete", Location = new Point(78, 202), Width = 64 };
            btnDrawProfile = new Button { Name = "btnDrawProfile", Text = "Draw", Location = new Point(148, 202), Width = 64 };
            btnDrawAll = new Button { Name = "btnDrawAll", Text = "Draw All", Location = new Point(8, 230), Width = 64 };
            btnMoreOptions = new Button { Name = "btnMoreOptions", Text = "Options...", Location = new Point(78, 230), Width = 64 };
            btnHideShow = new Button { Name = "btnHideShow", Text = "<<", Location = new Point(148, 230), Width = 64 };
            rbDrapeFile = new RadioButton { Name = "rbDrapeFile", Text = "Drape line file", Location = new Point(8, 264), AutoSize = true };
            txtDrapeFile = new TextBox { Name = "txtDrapeFile", Location = new Point(8, 288), Width = 172 };
            btnBrowseDrape = new Button { Name = "btnBrowseDrape", Text = "...", Location = new Point(184, 287), Width = 28 };
            rbLayers = new RadioButton { Name = "rbLayers", Text = "Grid column", Location = new Point(8, 316), AutoSize = true };
            rbInterpolate = new RadioButton { Name = "rbInterpolate", Text = "Grid row", Location = new Point(110, 316), AutoSize = true };
            lblIJin = new Label { Text = "Column:", Location = new Point(8, 346), AutoSize = true };
            nudIJin = new NumericUpDown { Name = "nudIJin", Location = new Point(70, 342), Width = 70, Minimum = 1, Maximum = 100000, Value = 1 };
            btnApply = new Button { Name = "btnApply", Text = "Apply", Location = new Point(148, 340), Width = 64 };
            grpLayers.Controls.AddRange(new Control[] { lblProfiles, lstLayers, btnEditProfile, btnDeleteProfile, btnDrawProfile, btnDrawAll, btnMoreOptions, btnHideShow,
                rbDrapeFile, txtDrapeFile, btnBrowseDrape, rbLayers, rbInterpolate, lblIJin, nudIJin, btnApply });

            // The quantity, the option panels stacked below it (left column) and the other boxes (right column).
            grpProfiles = new GroupBox { Name = "grpProfiles", Text = "Quantity", Location = new Point(232, 16), Width = 520, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowOnly };
            grpParameter = new GroupBox { Name = "grpParameter", Location = new Point(6, 16), Size = new Size(250, 110) };
            lblGroup = new Label { Text = "Group", Location = new Point(6, 18), AutoSize = true };
            cboGroup = new ComboBox { Name = "cboGroup", Location = new Point(70, 14), Width = 172, DropDownStyle = ComboBoxStyle.DropDownList };
            lblQuantity = new Label { Text = "Quantity", Location = new Point(6, 46), AutoSize = true };
            cboQuantity = new ComboBox { Name = "cboQuantity", Location = new Point(70, 42), Width = 172, DropDownStyle = ComboBoxStyle.DropDownList };
            cntFloating = new CheckBox { Name = "cntFloating", Text = "Floating", Location = new Point(6, 76), AutoSize = true };
            cntBiomass = new CheckBox { Name = "cntBiomass", Text = "Biomass", Location = new Point(100, 76), AutoSize = true };
            grpParameter.Controls.AddRange(new Control[] { lblGroup, cboGroup, lblQuantity, cboQuantity, cntFloating, cntBiomass });

            grpSediment = new GroupBox { Name = "grpSediment", Text = "Class", Location = new Point(6, 130), Size = new Size(250, 100) };
            lblSediment1 = new Label { Text = "Class", Location = new Point(6, 20), AutoSize = true };
            cboSediment = new ComboBox { Name = "cboSediment", Location = new Point(70, 16), Width = 172, DropDownStyle = ComboBoxStyle.DropDownList };
            chkSediment = new CheckBox { Name = "chkSediment", Text = "All classes", Location = new Point(6, 42), AutoSize = true };
            lblSediment2 = new Label { Text = "Toxic", Location = new Point(6, 70), AutoSize = true };
            cboToxic = new ComboBox { Name = "cboToxic", Location = new Point(70, 66), Width = 172, DropDownStyle = ComboBoxStyle.DropDownList };
            cboClassWQ = new ComboBox { Name = "cboClassWQ", Location = new Point(70, 16), Width = 172, DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            chkClassTotal = new CheckBox { Name = "chkClassTotal", Text = "Total", Location = new Point(110, 42), AutoSize = true };
            chkClassAverage = new CheckBox { Name = "chkClassAverage", Text = "Average", Location = new Point(170, 42), AutoSize = true };
            grpSediment.Controls.AddRange(new Control[] { lblSediment1, cboSediment, cboClassWQ, chkSediment, chkClassTotal, chkClassAverage, lblSediment2, cboToxic });

            grpOptions = new GroupBox { Name = "grpOptions", Text = "Layer", Location = new Point(6, 130), Size = new Size(250, 80) };
            lblOptions = new Label { Text = "Level", Location = new Point(6, 48), AutoSize = true };
            cboOptions = new ComboBox { Name = "cboOptions", Location = new Point(6, 16), Width = 236, DropDownStyle = ComboBoxStyle.DropDownList };
            lblNudOptions = new Label { Text = "Bed layer", Location = new Point(6, 48), AutoSize = true };
            nudOptions = new NumericUpDown { Name = "nudOptions", Location = new Point(170, 44), Width = 72, Minimum = 1, Value = 1 };
            txtOptions = new TextBox { Name = "txtOptions", Location = new Point(170, 44), Width = 72 };
            grpOptions.Controls.AddRange(new Control[] { cboOptions, lblOptions, lblNudOptions, nudOptions, txtOptions });

            grpExtra = new GroupBox { Name = "grpExtra", Location = new Point(6, 130), Size = new Size(250, 76), Visible = false };
            lblExtra = new Label { Text = "Filter", Location = new Point(6, 20), AutoSize = true };
            cboExtra = new ComboBox { Name = "cboExtra", Location = new Point(90, 16), Width = 152, DropDownStyle = ComboBoxStyle.DropDownList };
            cboMisc = new ComboBox { Name = "cboMisc", Location = new Point(90, 44), Width = 152, DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            grpExtra.Controls.AddRange(new Control[] { lblExtra, cboExtra, cboMisc });

            grpMode = new GroupBox { Name = "grpMode", Text = "Time", Location = new Point(6, 130), Size = new Size(250, 96), Visible = false };
            rbMode1 = new RadioButton { Name = "rbMode1", Text = "Instantaneous", Location = new Point(6, 18), AutoSize = true, Checked = true };
            rbMode2 = new RadioButton { Name = "rbMode2", Text = "Average over", Location = new Point(6, 42), AutoSize = true };
            txtMode = new TextBox { Name = "txtMode", Location = new Point(110, 40), Width = 60 };
            lblMode = new Label { Text = "days", Location = new Point(176, 44), AutoSize = true };
            rbMode3 = new RadioButton { Name = "rbMode3", Text = "Maximum", Location = new Point(6, 66), AutoSize = true };
            rbMode4 = new RadioButton { Name = "rbMode4", Text = "Minimum", Location = new Point(110, 66), AutoSize = true };
            grpMode.Controls.AddRange(new Control[] { rbMode1, rbMode2, txtMode, lblMode, rbMode3, rbMode4 });

            grpValue = new GroupBox { Name = "grpValue", Location = new Point(6, 130), Size = new Size(250, 50), Visible = false };
            lblValue = new Label { Text = "Depth (m)", Location = new Point(6, 22), AutoSize = true };
            txtValue = new TextBox { Name = "txtValue", Location = new Point(110, 18), Width = 80 };
            grpValue.Controls.AddRange(new Control[] { lblValue, txtValue });

            grpTolerance = new GroupBox { Name = "grpTolerance", Text = "Tolerance", Location = new Point(6, 130), Size = new Size(250, 50), Visible = false };
            chkUseTolerance = new CheckBox { Name = "chkUseTolerance", Text = "Use", Location = new Point(6, 20), AutoSize = true };
            lblTolerance = new Label { Text = "Width (m)", Location = new Point(70, 22), AutoSize = true };
            txtTolerance = new TextBox { Name = "txtTolerance", Location = new Point(150, 18), Width = 90 };
            grpTolerance.Controls.AddRange(new Control[] { chkUseTolerance, lblTolerance, txtTolerance });

            pnlBioUnit = new GroupBox { Name = "pnlBioUnit", Text = "Unit", Location = new Point(6, 130), Size = new Size(250, 50), Visible = false };
            cboBioUnit = new ComboBox { Name = "cboBioUnit", Location = new Point(6, 18), Width = 236, DropDownStyle = ComboBoxStyle.DropDownList };
            pnlBioUnit.Controls.Add(cboBioUnit);

            grpWQ = new GroupBox { Name = "grpWQ", Text = "Water Quality", Location = new Point(6, 130), Size = new Size(250, 96), Visible = false };
            rbWQValue = new RadioButton { Name = "rbWQValue", Text = "Value", Location = new Point(6, 18), AutoSize = true, Checked = true };
            rbWQTime = new RadioButton { Name = "rbWQTime", Text = "Time", Location = new Point(6, 42), AutoSize = true };
            rbWQCutoff = new RadioButton { Name = "rbWQCutoff", Text = "DO cutoff", Location = new Point(6, 66), AutoSize = true };
            txtDOCutoff = new TextBox { Name = "txtDOCutoff", Location = new Point(110, 64), Width = 70 };
            grpWQ.Controls.AddRange(new Control[] { rbWQValue, rbWQTime, rbWQCutoff, txtDOCutoff });

            grpBed = new GroupBox { Name = "grpBed", Text = "Bed", Location = new Point(6, 130), Size = new Size(250, 50), Visible = false };
            cboBedParameter = new ComboBox { Name = "cboBedParameter", Location = new Point(6, 18), Width = 236, DropDownStyle = ComboBoxStyle.DropDownList };
            grpBed.Controls.Add(cboBedParameter);

            btnAddUser = new Button { Name = "btnAddUser", Text = "Add", Location = new Point(6, 240), Width = 100 };
            btnAddPredefined = new Button { Name = "btnAddPredefined", Text = "Add Mask", Location = new Point(112, 240), Width = 100 };

            grpTime = new GroupBox { Name = "grpTime", Text = "Time", Location = new Point(262, 16), Size = new Size(250, 126) };
            btnTimePrevious = new Button { Name = "btnTimePrevious", Text = "<", Location = new Point(6, 18), Width = 28 };
            txtTime = new TextBox { Name = "txtTime", Location = new Point(38, 19), Width = 140 };
            btnTimeNext = new Button { Name = "btnTimeNext", Text = ">", Location = new Point(182, 18), Width = 28 };
            hsbTime = new HScrollBar { Name = "hsbTime", Location = new Point(6, 46), Width = 236 };
            chkAllTimes = new CheckBox { Name = "chkAllTimes", Text = "All times", Location = new Point(6, 70), AutoSize = true };
            chkFixedTime = new CheckBox { Name = "chkFixedTime", Text = "Fixed time", Location = new Point(110, 70), AutoSize = true };
            tbarTime = new TrackBar { Name = "tbarTime", Location = new Point(6, 90), Width = 236, AutoSize = false, Height = 30, Enabled = false };
            grpTime.Controls.AddRange(new Control[] { btnTimePrevious, txtTime, btnTimeNext, hsbTime, chkAllTimes, chkFixedTime, tbarTime });

            grpCompare = new GroupBox { Name = "grpCompare", Text = "Compare", Location = new Point(262, 146), Size = new Size(250, 180) };
            lblRunID = new Label { Text = "Run ID", Location = new Point(6, 20), AutoSize = true };
            txtRunID = new TextBox { Name = "txtRunID", Location = new Point(90, 16), Width = 152 };
            chkCompare = new CheckBox { Name = "chkCompare", Text = "Compare with", Location = new Point(6, 44), AutoSize = true };
            lblCompareModel = new Label { Text = "Model", Location = new Point(6, 70), AutoSize = true };
            cboCompareModel = new ComboBox { Name = "cboCompareModel", Location = new Point(90, 66), Width = 152, DropDownStyle = ComboBoxStyle.DropDownList };
            chkDifference = new CheckBox { Name = "chkDifference", Text = "Difference", Location = new Point(6, 94), AutoSize = true };
            chkSameGrid = new CheckBox { Name = "chkSameGrid", Text = "Same grid", Location = new Point(110, 94), AutoSize = true };
            chkCompare1 = new CheckBox { Name = "chkCompare1", Text = "Total", Location = new Point(6, 118), AutoSize = true };
            chkCompare2 = new CheckBox { Name = "chkCompare2", Text = "Average", Location = new Point(110, 118), AutoSize = true };
            lblCompare = new Label { Text = "Class", Location = new Point(6, 148), AutoSize = true };
            cboCompare1 = new ComboBox { Name = "cboCompare1", Location = new Point(60, 144), Width = 86, DropDownStyle = ComboBoxStyle.DropDownList };
            cboCompare2 = new ComboBox { Name = "cboCompare2", Location = new Point(152, 144), Width = 90, DropDownStyle = ComboBoxStyle.DropDownList };
            grpCompare.Controls.AddRange(new Control[] { lblRunID, txtRunID, chkCompare, lblCompareModel, cboCompareModel, chkDifference, chkSameGrid, chkCompare1, chkCompare2, lblCompare, cboCompare1, cboCompare2 });

            grpStyle = new GroupBox { Name = "grpStyle", Text = "Style", Location = new Point(262, 330), Size = new Size(250, 120) };
            rbStyle1 = new RadioButton { Name = "rbStyle1", Text = "Cells", Location = new Point(6, 18), AutoSize = true, Checked = true };
            rbStyle2 = new RadioButton { Name = "rbStyle2", Text = "Contours", Location = new Point(90, 18), AutoSize = true };
            rbStyle3 = new RadioButton { Name = "rbStyle3", Text = "Lines", Location = new Point(6, 40), AutoSize = true };
            rbStyle4 = new RadioButton { Name = "rbStyle4", Text = "Both", Location = new Point(90, 40), AutoSize = true };
            lblCompare2 = new Label { Text = "Cells", Location = new Point(6, 66), AutoSize = true };
            lblStyle = new Label { Text = "Number", Location = new Point(60, 66), AutoSize = true };
            txtStyle = new TextBox { Name = "txtStyle", Location = new Point(120, 62), Width = 60 };
            chkUserRange = new CheckBox { Name = "chkUserRange", Text = "User range", Location = new Point(6, 92), AutoSize = true };
            lblUserRange = new Label { Text = "Max", Location = new Point(110, 94), AutoSize = true, Enabled = false };
            txtUserRange = new TextBox { Name = "txtUserRange", Location = new Point(150, 90), Width = 90, Enabled = false };
            grpStyle.Controls.AddRange(new Control[] { rbStyle1, rbStyle2, rbStyle3, rbStyle4, lblCompare2, lblStyle, txtStyle, chkUserRange, lblUserRange, txtUserRange });

            grpResolution = new GroupBox { Name = "grpResolution", Text = "Resolution", Location = new Point(262, 454), Size = new Size(250, 50) };
            chkResolution = new CheckBox { Name = "chkResolution", Text = "Max DX/DY", Location = new Point(6, 20), AutoSize = true };
            lblResolution = new Label { Text = "(m)", Location = new Point(210, 22), AutoSize = true };
            txtMaxDXDY = new TextBox { Name = "txtMaxDXDY", Location = new Point(110, 18), Width = 96 };
            grpResolution.Controls.AddRange(new Control[] { chkResolution, txtMaxDXDY, lblResolution });

            grpProfiles.Controls.AddRange(new Control[] { grpParameter, grpSediment, grpOptions, grpExtra, grpMode, grpValue, grpTolerance, pnlBioUnit, grpWQ, grpBed,
                btnAddPredefined, btnAddUser, grpTime, grpCompare, grpStyle, grpResolution });
            grpMain.Controls.AddRange(new Control[] { grpLayers, grpProfiles });

            btnClose = new Button { Name = "btnClose", Text = "Close", Size = new Size(80, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };

            // The handlers the pieces hold.
            btnClose.Click += (sender, e) => Close();
            cboGroup.SelectedIndexChanged += cboGroup_SelectedIndexChanged;
            cboQuantity.SelectedIndexChanged += cmbBioLayer_SelectedIndexChanged;
            cboOptions.SelectedIndexChanged += cmbClassOptions_SelectedIndexChanged;
            cboToxic.SelectedIndexChanged += cboToxic_SelectedIndexChanged;
            cboCompareModel.SelectedIndexChanged += cboCompareModel_SelectedIndexChanged;
            chkCompare.CheckedChanged += objDump_CheckedChanged;
            chkFixedTime.CheckedChanged += chkFixedTime_CheckedChanged;
            chkUserRange.CheckedChanged += chkUserRange_CheckedChanged;
            chkUseTolerance.CheckedChanged += chkUseTolerance_CheckedChanged;
            cntFloating.CheckedChanged += cntFloating_CheckedChanged;
            cntBiomass.CheckedChanged += cntBiomass_CheckedChanged;
            tbarTime.ValueChanged += tbarTime_ValueChanged;
            txtTime.KeyDown += txtTime_KeyDown;
            rbDrapeFile.Click += btnLnA_Click;
            rbLayers.Click += rbB_Click;
            rbInterpolate.Click += rbC_Click;
            rbStyle1.CheckedChanged += GeneralRadio_CheckedChanged;
            rbStyle2.CheckedChanged += GeneralRadio_CheckedChanged;
            rbStyle3.CheckedChanged += GeneralRadio_CheckedChanged;
            rbStyle4.CheckedChanged += GeneralRadio_CheckedChanged;
            lstLayers.SelectedIndexChanged += ProfileList_SelectedIndexChanged;
            btnAddUser.Click += AddProfile_Click;
            btnAddPredefined.Click += AddMaskLayer_Click;
            btnEditProfile.Click += cboParameter_SelectedIndexChanged;
            btnDeleteProfile.Click += RemoveProfiles_Click;
            btnDrawProfile.Click += ApplyButton_Click;
            btnMoreOptions.Click += btnProfileOptions_Click;
            btnBrowseDrape.Click += BrowseDrapeFile_Click;
            btnApply.Click += ApplyDrapeFile_Click;
            cmsItem1.Click += MoveProfileUp_Click;
            cmsItem2.Click += MoveProfileDown_Click;
            cmsItem3.Click += RemoveProfiles_Click;
            cmsItem4.Click += ClearProfiles_Click;
            bgWorker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            bgWorker.ProgressChanged += Worker_ProgressChanged;
            HelpButtonClicked += frmLProfile_HelpButtonClicked;
            HelpRequested += frmLProfile_HelpRequested;

            ClientSize = new Size(790, 560);
            btnClose.Location = new Point(ClientSize.Width - btnClose.Width - 12, ClientSize.Height - btnClose.Height - 8);
            Controls.AddRange(new Control[] { grpMain, btnClose, menuStrip });
            MainMenuStrip = menuStrip;
            CancelButton = btnClose;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLProfile";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Lateral Profile";
        }
    }
}
