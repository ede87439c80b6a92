/*
 * Runs a properties dialog for a profile chart view. The constructor copies settings from the
 * ChartProfile and its EFDC_Layer into the controls. It shows the thickness group only for the
 * sediment-bed group or three listed parameter IDs, then places the buttons below that group. OK
 * copies the controls back into the profile and the layer and finishes by giving the layer the
 * profile's ramp. The check-box handlers keep dependent controls enabled in step, and the contour
 * link and format button open child dialogs. SetnudSedLayer and GetnudSedLayer let the caller set
 * and read the layer spinner, which OK never writes to the profile.
 */
using System;
using System.Windows.Forms;
namespace EVRALIX.EFDC
{
    public class frm2DVViewPropeties : Form
    {
        /// <summary>
        /// The profile being edited. The constructor and OK both accept null and then fill or write
        /// nothing, and in that case the contour link is hidden.
        /// </summary>
        private ChartProfile chartProfile;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox txtTitle;
        private CheckBox cbVisible;
        private CheckBox cbInterpolate;
        private CheckBox cbAutoScale;
        private TextBox txtMin;
        private Label label5;
        private TextBox txtMax;
        private Label label4;
        private CheckBox cbLegend;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox cbInRevClrRamp;
        /// <summary>
        /// Holds its own ramp, built in the constructor. OK reads its SelectedItem, not that ramp.
        /// </summary>
        private ColorRampComboBox cboColorRamp;
        private CheckBox cbShowContour;
        private LinkLabel lbContour;
        private CheckBox cbGrid;
        private Label label8;
        private TextBox txtThickFactor;
        /// <summary>
        /// Its range and value come only through SetnudSedLayer. The caller reads it back with
        /// GetnudSedLayer.
        /// </summary>
        private NumericUpDown nudSedLayers;
        private Label label7;
        private TextBox txtFmt;
        private Label label9;
        private GroupBox gpClrRamp;
        private RadioButton rbColorOpt1;
        private RadioButton rbColorOpt0;
        private Label label3;
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private GroupBox groupBox3;
        private ColorBox colorBox;
        private LineSettings linSty;
        private Button btfmt;
        private ToolTip toolTip1;
        public frm2DVViewPropeties(ChartProfile profile)
        {
            HiddenStrings.EERuntime.Initialize();
            // Builds every control, so it must run before any control is touched below.
            InitializeComponent();
            try
            {
                // If the icon cannot be loaded, the dialog simply keeps its default icon.
                Icon = new System.Drawing.Icon(string.Format(HiddenStrings.EEStrings.Get(unchecked(-(-1142169957)) ^ 1142190769), 11));
            }
            catch
            {
            }
            chartProfile = profile;
            // Both radio buttons start hidden. Only the branch for the three listed parameter IDs
            // shows them again.
            ShowColorOpt(false);
            if (chartProfile != null)
            {
                EFDC_Layer layer = chartProfile.ViewLayer as EFDC_Layer;
                if (layer == null)
                {
                    // Returning here skips the button placement and color option setup below, so
                    // the designer layout and defaults stay in place.
                    return;
                }
                txtTitle.Text = chartProfile.Title;
                cbVisible.Checked = layer.IsVisible;
                cbInterpolate.Checked = chartProfile.IsInterpolated;
                cbShowContour.Checked = chartProfile.IsShowContour;
                // Set directly because assigning Checked its current value raises no
                // CheckedChanged. For example, a profile with contours off leaves the box
                // unchanged and the handler would never disable the link.
                lbContour.Enabled = cbShowContour.Checked;
                cbLegend.Checked = layer.IsLegendOn;
                // The designer leaves this box unchecked. Checking it here fires
                // AutoScale_CheckedChanged and disables the limit boxes, while false leaves them
                // enabled.
                cbAutoScale.Checked = chartProfile.ColorRamp.IsAuto;
                cbInRevClrRamp.Checked = chartProfile.ColorRamp.IsReverse;
                // The auto-scale and reverse flags were read from the profile's own ramp before
                // this line replaces it with the layer's ramp. Moving those reads below it would
                // show the layer's flags instead.
                chartProfile.ColorRamp = layer.ColorRamp;
                txtMin.Text = chartProfile.ColorRamp.MinValue.ToString(HiddenStrings.EEStrings.Get(unchecked(-(142190750)) ^ -142206182));
                txtMax.Text = chartProfile.ColorRamp.MaxValue.ToString(HiddenStrings.EEStrings.Get(995032106 ^ 995012690));
                colorBox.Color = chartProfile.Color;
                // The combo gets its own fresh ramp, filled by UpdateSetting, so editing in the
                // combo does not change the profile's ramp before OK.
                cboColorRamp.ColorRamp = new ColorRamp();
                cboColorRamp.ColorRamp.UpdateSetting(chartProfile.ColorRamp);
                // OK later casts SelectedItem back to ColorRamp, so the items must be ColorRamp
                // objects.
                cboColorRamp.SelectedItem = chartProfile.ColorRamp;
                cbGrid.Checked = chartProfile.ShowGrid;
                // The designer checks cbGrid, so a profile with grid on raises no event. This line
                // sets the line-style state for both cases.
                linSty.Enabled = cbGrid.Checked;
                linSty.Style = chartProfile.LineStyle;
                linSty.ColorBox.BackColor = chartProfile.LineStyle.Color;
                linSty.Invalidate();
                txtFmt.Text = chartProfile.Precision;
                groupBox3.Visible = true;
                // The sediment-bed branch shows the thickness box and the layer spinner. The ID
                // branch shows the thickness box only, and every other parameter hides the whole
                // group.
                if (layer.Parameter.Group == Group.SedimentBed)
                {
                    txtThickFactor.Text = chartProfile.ThickFactor.ToString();
                    label8.Visible = true;
                    txtThickFactor.Visible = true;
                    label7.Visible = true;
                    nudSedLayers.Visible = true;
                }
                else if ((int)layer.Parameter.ID == 1212 || (int)layer.Parameter.ID == 1211 || (int)layer.Parameter.ID == 1213)
                {
                    txtThickFactor.Text = chartProfile.ThickFactor.ToString();
                    label8.Visible = true;
                    txtThickFactor.Visible = true;
                    label7.Visible = false;
                    nudSedLayers.Visible = false;
                    // Checking option 1 unchecks option 0, which shares the same parent. The line
                    // after this block then re-checks option 0 unless the profile is single-color,
                    // so option 1 stays checked only when isSingleColor is true.
                    rbColorOpt1.Checked = true;
                    ShowColorOpt(true);
                }
                else
                {
                    groupBox3.Visible = false;
                    label8.Visible = false;
                    txtThickFactor.Visible = false;
                    label7.Visible = false;
                    nudSedLayers.Visible = false;
                }
            }
            // rbColorOpt0 checked means the ramp coloring mode. OK writes isSingleColor back as
            // its opposite.
            rbColorOpt0.Checked = chartProfile == null || !chartProfile.isSingleColor;
            // Hiding the link when there is no contour also keeps lbContour_LinkClicked from
            // reaching a null profile.
            lbContour.Visible = chartProfile != null && chartProfile.Contour != null;
            // The buttons always go below groupBox3, using its designed position even when the box
            // is hidden. This must run after the branches above have set its visibility.
            btnOK.Top = groupBox3.Top + groupBox3.Height + 5;
            // With the designed box at top 372 and height 45, both buttons land at 422.
            btnCancel.Top = btnOK.Top;
        }
        /// <summary>
        /// This runs only from the OK button. Cancel writes nothing back to the profile or the
        /// layer.
        /// </summary>
        private void OKButton_Click()
        {
            // With a null profile or a layer that is not an EFDC_Layer, nothing is written. The
            // button's DialogResult still closes the dialog.
            if (chartProfile != null)
            {
                EFDC_Layer layer = chartProfile.ViewLayer as EFDC_Layer;
                if (layer == null)
                {
                    return;
                }
                chartProfile.Title = txtTitle.Text;
                layer.IsVisible = cbVisible.Checked;
                chartProfile.IsInterpolated = cbInterpolate.Checked;
                chartProfile.IsShowContour = cbShowContour.Checked;
                layer.IsLegendOn = cbLegend.Checked;
                chartProfile.Color = colorBox.Color;
                // The reverse and auto flags and the limits are applied to the selected ramp after
                // it is assigned. The same object is then handed to the layer, so the profile and
                // the layer share one ramp.
                chartProfile.ColorRamp = (ColorRamp)cboColorRamp.SelectedItem;
                chartProfile.ShowGrid = cbGrid.Checked;
                chartProfile.LineStyle = linSty.Style;
                chartProfile.Precision = txtFmt.Text;
                // The layer's label format is kept equal to the profile's precision.
                layer.LabelFormat = chartProfile.Precision;
                if (layer.Parameter.Group == Group.SedimentBed)
                {
                    // If the text does not parse, TryParse sets ThickFactor to 0 rather than
                    // keeping the old value.
                    float.TryParse(txtThickFactor.Text, out chartProfile.ThickFactor);
                }
                else if ((int)layer.Parameter.ID == 1212 || (int)layer.Parameter.ID == 1211 || (int)layer.Parameter.ID == 1213)
                {
                    float.TryParse(txtThickFactor.Text, out chartProfile.ThickFactor);
                }
                chartProfile.isSingleColor = !rbColorOpt0.Checked;
                chartProfile.ColorRamp.IsReverse = cbInRevClrRamp.Checked;
                chartProfile.ColorRamp.IsAuto = cbAutoScale.Checked;
                // Limits are read only in manual scale. Text that does not parse becomes 0, so
                // "abc" and "5" give limits (0, 5).
                if (!cbAutoScale.Checked)
                {
                    float min = 0;
                    float max = 0;
                    float.TryParse(txtMin.Text, out min);
                    float.TryParse(txtMax.Text, out max);
                    chartProfile.ColorRamp.SetLimits(min, max);
                }
                layer.ColorRamp = chartProfile.ColorRamp;
            }
        }
        /// <summary>
        /// This clamps Layer into 1..Num. For example, Num 4 with Layer 0 gives 1, and with Layer 9
        /// gives 4.
        /// </summary>
        public void SetnudSedLayer(int Num, int Layer)
        {
            // Minimum is set before Maximum. If Num is 0, setting Maximum to 0 also lowers Minimum
            // to 0, and the clamp then gives Value 0, still inside the range.
            nudSedLayers.Minimum = 1;
            nudSedLayers.Maximum = Num;
            if (Layer < 1)
                Layer = 1;
            // The clamp keeps Value inside Minimum..Maximum, because NumericUpDown rejects a value
            // outside that range.
            nudSedLayers.Value = Layer > Num ? Num : Layer;
        }
        /// <summary>
        /// This returns the layer chosen in the spinner, within the range set by SetnudSedLayer.
        /// </summary>
        public int GetnudSedLayer()
        {
            return (int)nudSedLayers.Value;
        }
        /// <summary>
        /// This shows or hides both color option radio buttons together.
        /// </summary>
        public void ShowColorOpt(bool show)
        {
            // Called by the constructor, once to hide the buttons and again in the parameter-ID
            // branch to show them.
            rbColorOpt0.Visible = show;
            rbColorOpt1.Visible = show;
        }
        private void Okbutton_Click(object sender, EventArgs e)
        {
            // The designer wires btnOK.Click here. The form closes through btnOK's DialogResult
            // once this returns.
            OKButton_Click();
        }
        /// <summary>
        /// The min and max boxes can be edited only while auto-scale is off.
        /// </summary>
        private void AutoScale_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs from the constructor when the profile's auto flag checks the box.
            txtMin.Enabled = !cbAutoScale.Checked;
            txtMax.Enabled = !cbAutoScale.Checked;
        }
        private void frm2DVViewPropeties_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The contour editor works on the profile's Contour object directly, so its changes apply
        /// even if this dialog is cancelled.
        /// </summary>
        private void lbContour_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (chartProfile.Contour != null)
            {
                // The using block disposes the child dialog once its modal run ends.
                using (frmContour frm = new frmContour(chartProfile.Contour))
                {
                    // Centers the child dialog over this form before it opens.
                    EVRALIX.Utilities.SetControlCenter(this, frm);
                    frm.ShowDialog(this);
                }
            }
        }
        /// <summary>
        /// The contour settings link is usable only while contours are shown.
        /// </summary>
        private void cbContourLine_CheckedChanged(object sender, EventArgs e)
        {
            lbContour.Enabled = cbShowContour.Checked;
        }
        private void nudThickFactor_ValueChanged(object sender, EventArgs e)
        {
        }
        private void ColorOpt_CheckedChanged(object sender, EventArgs e)
        {
            // The radio button's Tag picks what is shown. 1 shows the single color box, and 2
            // shows the ramp combo and the reverse check box. Any other tag leaves all three
            // hidden.
            int i = Convert.ToInt16(((RadioButton)sender).Tag);
            // Hiding all three first leaves only the controls picked by the switch visible.
            colorBox.Visible = false;
            cbInRevClrRamp.Visible = false;
            cboColorRamp.Visible = false;
            switch (i)
            {
                case 1:
                    colorBox.Visible = true; break;
                case 2:
                    cboColorRamp.Visible = true;
                    cbInRevClrRamp.Visible = true; break;
            }
        }
        /// <summary>
        /// Line style can be edited only while the grid is on.
        /// </summary>
        private void cbGrid_CheckedChanged(object sender, EventArgs e)
        {
            linSty.Enabled = cbGrid.Checked;
        }
        /// <summary>
        /// Both the button click and a double-click on the read-only format box open this editor.
        /// With auto format chosen, the profile's format is updated at once, before OK.
        /// </summary>
        private void btfmt_DoubleClick(object sender, EventArgs e)
        {
            // Seeds the editor with the current format text.
            using (frmNumFormat frmNum = new frmNumFormat(txtFmt.Text, true))
            {
                EVRALIX.Utilities.SetControlCenter(this, frmNum);
                if (frmNum.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the text box changes here unless auto is chosen. The profile's
                    // Precision takes the text when this form's OK runs.
                    txtFmt.Text = frmNum.Format;
                    if (frmNum.IsAuto)
                        chartProfile.UpdateFormat();
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip created with it. The controls themselves are disposed
            // by the base Form through its Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            label1 = new Label();
            txtTitle = new TextBox();
            cbVisible = new CheckBox();
            cbInterpolate = new CheckBox();
            cbAutoScale = new CheckBox();
            txtMin = new TextBox();
            label5 = new Label();
            txtMax = new TextBox();
            label4 = new Label();
            cbLegend = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            cbInRevClrRamp = new CheckBox();
            cbShowContour = new CheckBox();
            lbContour = new LinkLabel();
            cbGrid = new CheckBox();
            label8 = new Label();
            txtThickFactor = new TextBox();
            nudSedLayers = new NumericUpDown();
            label7 = new Label();
            txtFmt = new TextBox();
            label9 = new Label();
            gpClrRamp = new GroupBox();
            colorBox = new ColorBox();
            rbColorOpt1 = new RadioButton();
            rbColorOpt0 = new RadioButton();
            label3 = new Label();
            cboColorRamp = new ColorRampComboBox();
            groupBox1 = new GroupBox();
            linSty = new LineSettings();
            groupBox4 = new GroupBox();
            btfmt = new Button();
            groupBox3 = new GroupBox();
            toolTip1 = new ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)nudSedLayers).BeginInit();
            gpClrRamp.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(17, 20);
            label1.Name = HiddenStrings.EEStrings.Get(1424425023 ^ 1424425773);
            label1.Size = new System.Drawing.Size(38, 13);
            label1.TabIndex = 1;
            label1.Text = HiddenStrings.EEStrings.Get(-681744763 ^ -681745591);
            // 
            // txtTitle
            // 
            txtTitle.Location = new System.Drawing.Point(58, 16);
            txtTitle.Name = HiddenStrings.EEStrings.Get(2131573345 ^ -1795189775 ^ -336417764);
            txtTitle.Size = new System.Drawing.Size(273, 20);
            txtTitle.TabIndex = 2;
            // 
            // cbVisible
            // 
            cbVisible.Location = new System.Drawing.Point(6, 41);
            cbVisible.Name = HiddenStrings.EEStrings.Get(778933192 ^ 778932260);
            cbVisible.RightToLeft = RightToLeft.Yes;
            cbVisible.Size = new System.Drawing.Size(67, 17);
            cbVisible.TabIndex = 3;
            cbVisible.Text = HiddenStrings.EEStrings.Get(unchecked(-(-1951455934)) ^ 1951456954);
            cbVisible.UseVisualStyleBackColor = true;
            // 
            // cbInterpolate
            // 
            cbInterpolate.Location = new System.Drawing.Point(162, 19);
            cbInterpolate.Name = HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118060542);
            cbInterpolate.RightToLeft = RightToLeft.Yes;
            cbInterpolate.Size = new System.Drawing.Size(169, 17);
            cbInterpolate.TabIndex = 2;
            cbInterpolate.Text = HiddenStrings.EEStrings.Get(unchecked(1024178455 - 1987982814) ^ -963782867);
            cbInterpolate.UseVisualStyleBackColor = true;
            // 
            // cbAutoScale
            // 
            cbAutoScale.Location = new System.Drawing.Point(6, 19);
            cbAutoScale.Name = HiddenStrings.EEStrings.Get(91990982 ^ 92006248);
            cbAutoScale.RightToLeft = RightToLeft.Yes;
            cbAutoScale.Size = new System.Drawing.Size(140, 17);
            cbAutoScale.TabIndex = 1;
            cbAutoScale.Text = HiddenStrings.EEStrings.Get(140242155 ^ 140222497);
            cbAutoScale.UseVisualStyleBackColor = true;
            cbAutoScale.CheckedChanged += new EventHandler(AutoScale_CheckedChanged);
            // 
            // txtMin
            // 
            txtMin.Location = new System.Drawing.Point(103, 68);
            txtMin.Name = HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742659097);
            txtMin.Size = new System.Drawing.Size(70, 20);
            txtMin.TabIndex = 7;
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(14, 68);
            label5.Name = HiddenStrings.EEStrings.Get(1381170779 ^ 1381170151);
            label5.Size = new System.Drawing.Size(86, 20);
            label5.TabIndex = 6;
            label5.Text = HiddenStrings.EEStrings.Get(unchecked(488909907 - -2145286189) ^ -1660753534);
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMax
            // 
            txtMax.Location = new System.Drawing.Point(260, 68);
            txtMax.Name = HiddenStrings.EEStrings.Get(unchecked(-(-1128854551)) ^ 1128839435);
            txtMax.Size = new System.Drawing.Size(71, 20);
            txtMax.TabIndex = 9;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(177, 68);
            label4.Name = HiddenStrings.EEStrings.Get(-656249745 ^ -656249583);
            label4.Size = new System.Drawing.Size(81, 20);
            label4.TabIndex = 8;
            label4.Text = HiddenStrings.EEStrings.Get(2131573345 ^ -1795189775 ^ -336403294);
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbLegend
            // 
            cbLegend.Location = new System.Drawing.Point(192, 41);
            cbLegend.Name = HiddenStrings.EEStrings.Get(-1607504012 >> 4 ^ -100483721);
            cbLegend.RightToLeft = RightToLeft.Yes;
            cbLegend.Size = new System.Drawing.Size(139, 17);
            cbLegend.TabIndex = 4;
            cbLegend.Text = HiddenStrings.EEStrings.Get(unchecked(669550058 - -2125352678) ^ -1500078258);
            cbLegend.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(178, 423);
            btnOK.Name = HiddenStrings.EEStrings.Get(1424425023 ^ 1424425741);
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.Text = HiddenStrings.EEStrings.Get(1493908599 ^ 392485439 ^ 1315955976);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(Okbutton_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(275, 423);
            btnCancel.Name = HiddenStrings.EEStrings.Get(-710900204 ^ -710900388);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = HiddenStrings.EEStrings.Get(1413307526 ^ 1413308376);
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbInRevClrRamp
            // 
            cbInRevClrRamp.Location = new System.Drawing.Point(221, 16);
            cbInRevClrRamp.Name = HiddenStrings.EEStrings.Get(unchecked(1525325642 - -914271059) ^ -1855387801);
            cbInRevClrRamp.RightToLeft = RightToLeft.Yes;
            cbInRevClrRamp.Size = new System.Drawing.Size(90, 20);
            cbInRevClrRamp.TabIndex = 2;
            cbInRevClrRamp.Text = HiddenStrings.EEStrings.Get(~-635665781 ^ 635665518);
            cbInRevClrRamp.UseVisualStyleBackColor = true;
            // 
            // cbShowContour
            // 
            cbShowContour.Location = new System.Drawing.Point(38, 42);
            cbShowContour.Name = HiddenStrings.EEStrings.Get(-1866506439 ^ -1866527885);
            cbShowContour.RightToLeft = RightToLeft.Yes;
            cbShowContour.Size = new System.Drawing.Size(108, 17);
            cbShowContour.TabIndex = 3;
            cbShowContour.Text = HiddenStrings.EEStrings.Get(unchecked(-(450626056)) ^ -450647662);
            cbShowContour.UseVisualStyleBackColor = true;
            cbShowContour.CheckedChanged += new EventHandler(cbContourLine_CheckedChanged);
            // 
            // lbContour
            // 
            lbContour.AutoSize = true;
            lbContour.Location = new System.Drawing.Point(154, 43);
            lbContour.Name = HiddenStrings.EEStrings.Get(-681744763 ^ -681758205);
            lbContour.Size = new System.Drawing.Size(45, 13);
            lbContour.TabIndex = 4;
            lbContour.TabStop = true;
            lbContour.Text = HiddenStrings.EEStrings.Get(unchecked(-(142190750)) ^ -142212148);
            lbContour.LinkClicked += new LinkLabelLinkClickedEventHandler(lbContour_LinkClicked);
            // 
            // cbGrid
            // 
            cbGrid.AutoSize = true;
            cbGrid.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            cbGrid.Checked = true;
            cbGrid.CheckState = CheckState.Checked;
            cbGrid.Location = new System.Drawing.Point(111, 41);
            cbGrid.Name = HiddenStrings.EEStrings.Get(-1662272793 ^ -1662258063);
            cbGrid.Size = new System.Drawing.Size(75, 17);
            cbGrid.TabIndex = 5;
            cbGrid.Text = HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742659653);
            cbGrid.UseVisualStyleBackColor = true;
            cbGrid.CheckedChanged += new EventHandler(cbGrid_CheckedChanged);
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(154, 16);
            label8.Name = HiddenStrings.EEStrings.Get(-1265281856 << 4 ^ 1230313666);
            label8.Size = new System.Drawing.Size(104, 20);
            label8.TabIndex = 3;
            label8.Text = HiddenStrings.EEStrings.Get(-1904949066 ^ 1251708884 ^ -990964856);
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtThickFactor
            // 
            txtThickFactor.Location = new System.Drawing.Point(260, 16);
            txtThickFactor.Name = HiddenStrings.EEStrings.Get(unchecked(-(621508173)) ^ -621486941);
            txtThickFactor.Size = new System.Drawing.Size(71, 20);
            txtThickFactor.TabIndex = 4;
            txtThickFactor.Text = HiddenStrings.EEStrings.Get(-667032687 ^ 1318815818 ^ -1767478813);
            txtThickFactor.TextChanged += new EventHandler(nudThickFactor_ValueChanged);
            // 
            // nudSedLayers
            // 
            nudSedLayers.Location = new System.Drawing.Point(103, 16);
            nudSedLayers.Minimum = new decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            nudSedLayers.Name = HiddenStrings.EEStrings.Get(1688014803 ^ 1969550528 ^ 301575723);
            nudSedLayers.Size = new System.Drawing.Size(43, 20);
            nudSedLayers.TabIndex = 2;
            nudSedLayers.Value = new decimal(new int[]
            {
                1,
                0,
                0,
                0
            });
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(6, 16);
            label7.Name = HiddenStrings.EEStrings.Get(91990982 ^ 92012180);
            label7.Size = new System.Drawing.Size(95, 20);
            label7.TabIndex = 1;
            label7.Text = HiddenStrings.EEStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193128726);
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFmt
            // 
            txtFmt.Location = new System.Drawing.Point(260, 94);
            txtFmt.Name = HiddenStrings.EEStrings.Get(722003583 ^ 721990641);
            txtFmt.ReadOnly = true;
            txtFmt.Size = new System.Drawing.Size(38, 20);
            txtFmt.TabIndex = 11;
            toolTip1.SetToolTip(txtFmt, HiddenStrings.EEStrings.Get(-1979914693 ^ -1979927663));
            txtFmt.DoubleClick += new EventHandler(btfmt_DoubleClick);
            // 
            // label9
            // 
            label9.Location = new System.Drawing.Point(76, 94);
            label9.Name = HiddenStrings.EEStrings.Get(-656249745 ^ -656250819);
            label9.Size = new System.Drawing.Size(182, 20);
            label9.TabIndex = 10;
            label9.Text = HiddenStrings.EEStrings.Get(279283912 ^ 279305876);
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gpClrRamp
            // 
            gpClrRamp.Controls.Add(colorBox);
            gpClrRamp.Controls.Add(rbColorOpt1);
            gpClrRamp.Controls.Add(rbColorOpt0);
            gpClrRamp.Controls.Add(label3);
            gpClrRamp.Controls.Add(cboColorRamp);
            gpClrRamp.Controls.Add(cbInRevClrRamp);
            gpClrRamp.Location = new System.Drawing.Point(9, 122);
            gpClrRamp.Name = HiddenStrings.EEStrings.Get(435681046 ^ 435659156);
            gpClrRamp.Size = new System.Drawing.Size(322, 72);
            gpClrRamp.TabIndex = 12;
            gpClrRamp.TabStop = false;
            gpClrRamp.Text = HiddenStrings.EEStrings.Get(unchecked(1262018005 - 1646246638) ^ -384207783);
            // 
            // colorBox
            // 
            colorBox.AnchorSize = new System.Drawing.Size(78, 21);
            colorBox.BackColor = System.Drawing.Color.White;
            colorBox.Color = System.Drawing.Color.Transparent;
            colorBox.DockSide = DropDownControl.DockSideStyle.Left;
            colorBox.Location = new System.Drawing.Point(94, 41);
            colorBox.Margin = new Padding(2, 2, 2, 4);
            colorBox.Name = HiddenStrings.EEStrings.Get(-942801692 << 5 ^ -104871332);
            colorBox.Padding = new Padding(0, 0, 2, 3);
            colorBox.Size = new System.Drawing.Size(78, 21);
            colorBox.TabIndex = 4;
            colorBox.Visible = false;
            // 
            // rbColorOpt1
            // 
            rbColorOpt1.AutoSize = true;
            rbColorOpt1.Location = new System.Drawing.Point(123, 17);
            rbColorOpt1.Name = HiddenStrings.EEStrings.Get(~204069436 ^ -204052305);
            rbColorOpt1.Size = new System.Drawing.Size(81, 17);
            rbColorOpt1.TabIndex = 1;
            rbColorOpt1.Tag = HiddenStrings.EEStrings.Get(unchecked(1846382877 - -1512613015) ^ -935970932);
            rbColorOpt1.Text = HiddenStrings.EEStrings.Get(unchecked(-(1700524139)) ^ -1700511213);
            rbColorOpt1.UseVisualStyleBackColor = true;
            rbColorOpt1.Visible = false;
            rbColorOpt1.CheckedChanged += new EventHandler(ColorOpt_CheckedChanged);
            // 
            // rbColorOpt0
            // 
            rbColorOpt0.AutoSize = true;
            rbColorOpt0.Checked = true;
            rbColorOpt0.Location = new System.Drawing.Point(11, 17);
            rbColorOpt0.Name = HiddenStrings.EEStrings.Get(-628761013 ^ -628780055);
            rbColorOpt0.Size = new System.Drawing.Size(80, 17);
            rbColorOpt0.TabIndex = 0;
            rbColorOpt0.TabStop = true;
            rbColorOpt0.Tag = HiddenStrings.EEStrings.Get(-57865215 ^ -57862201);
            rbColorOpt0.Text = HiddenStrings.EEStrings.Get(unchecked(669550058 - -2125352678) ^ -1500079762);
            rbColorOpt0.UseVisualStyleBackColor = true;
            rbColorOpt0.Visible = false;
            rbColorOpt0.CheckedChanged += new EventHandler(ColorOpt_CheckedChanged);
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(6, 40);
            label3.Name = HiddenStrings.EEStrings.Get(91990982 ^ 91991640);
            label3.Size = new System.Drawing.Size(86, 20);
            label3.TabIndex = 3;
            label3.Text = HiddenStrings.EEStrings.Get(-2130204973 ^ -2130186205);
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboColorRamp
            // 
            cboColorRamp.ColorPalette = null;
            cboColorRamp.ColorRamp = null;
            cboColorRamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboColorRamp.DropDownStyle = ComboBoxStyle.DropDownList;
            cboColorRamp.FormattingEnabled = true;
            cboColorRamp.Location = new System.Drawing.Point(94, 40);
            cboColorRamp.Name = HiddenStrings.EEStrings.Get(1493908599 ^ 392485439 ^ 1315944164);
            cboColorRamp.Size = new System.Drawing.Size(217, 21);
            cboColorRamp.TabIndex = 5;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(linSty);
            groupBox1.Controls.Add(txtTitle);
            groupBox1.Controls.Add(cbGrid);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(cbVisible);
            groupBox1.Controls.Add(cbLegend);
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = HiddenStrings.EEStrings.Get(1688014803 ^ 1969550528 ^ 301575193);
            groupBox1.Size = new System.Drawing.Size(338, 143);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = HiddenStrings.EEStrings.Get(54768780 ^ 54780852);
            // 
            // linSty
            // 
            linSty.Caption = HiddenStrings.EEStrings.Get(-1285479248 ^ -1040590850 ^ 1922611440);
            linSty.Location = new System.Drawing.Point(58, 65);
            linSty.Margin = new Padding(4);
            linSty.Name = HiddenStrings.EEStrings.Get(-564937786 ^ -564925276);
            linSty.SelectedIndex = -1;
            linSty.Size = new System.Drawing.Size(273, 71);
            linSty.TabIndex = 3;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(cbInterpolate);
            groupBox4.Controls.Add(cbAutoScale);
            groupBox4.Controls.Add(gpClrRamp);
            groupBox4.Controls.Add(btfmt);
            groupBox4.Controls.Add(txtFmt);
            groupBox4.Controls.Add(label5);
            groupBox4.Controls.Add(label9);
            groupBox4.Controls.Add(txtMin);
            groupBox4.Controls.Add(label4);
            groupBox4.Controls.Add(txtMax);
            groupBox4.Controls.Add(lbContour);
            groupBox4.Controls.Add(cbShowContour);
            groupBox4.Location = new System.Drawing.Point(12, 161);
            groupBox4.Name = HiddenStrings.EEStrings.Get(unchecked(-(208256076)) ^ -208268238);
            groupBox4.Size = new System.Drawing.Size(338, 205);
            groupBox4.TabIndex = 2;
            groupBox4.TabStop = false;
            groupBox4.Text = HiddenStrings.EEStrings.Get(-649676458 >> 6 ^ -10138297);
            // 
            // btfmt
            // 
            btfmt.Location = new System.Drawing.Point(302, 93);
            btfmt.Name = HiddenStrings.EEStrings.Get(368546410 >> 2 ^ 92123990);
            btfmt.Size = new System.Drawing.Size(30, 22);
            btfmt.TabIndex = 4;
            btfmt.Text = HiddenStrings.EEStrings.Get(unchecked(-(-798384509)) ^ 798373525);
            toolTip1.SetToolTip(btfmt, HiddenStrings.EEStrings.Get(~-1144502855 ^ 1144516020));
            btfmt.UseVisualStyleBackColor = true;
            btfmt.Click += new EventHandler(btfmt_DoubleClick);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(label8);
            groupBox3.Controls.Add(label7);
            groupBox3.Controls.Add(txtThickFactor);
            groupBox3.Controls.Add(nudSedLayers);
            groupBox3.Location = new System.Drawing.Point(12, 372);
            groupBox3.Name = HiddenStrings.EEStrings.Get(~-635665781 ^ 635665840);
            groupBox3.Size = new System.Drawing.Size(338, 45);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = HiddenStrings.EEStrings.Get(-111779355 ^ -111789627);
            // 
            // frm2DVViewPropeties
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(364, 454);
            Controls.Add(groupBox4);
            Controls.Add(groupBox3);
            Controls.Add(groupBox1);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074137260);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = HiddenStrings.EEStrings.Get(-1077998522 ^ -1077980128);
            Load += new EventHandler(frm2DVViewPropeties_Load);
            ((System.ComponentModel.ISupportInitialize)nudSedLayers).EndInit();
            gpClrRamp.ResumeLayout(false);
            gpClrRamp.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
