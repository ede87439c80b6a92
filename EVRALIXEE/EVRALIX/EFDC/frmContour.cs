/*
 * Provides a settings dialog that edits an EE_Contour: its level range, the major and minor
 * intervals, the number of divisions, fill, line styles and label format. The constructor copies
 * the contour into the controls while m_InitializingForm is raised, then calls the enable-state
 * handlers so dependent controls match the loaded values. Pressing Return in a range or interval
 * box, or changing the division count, runs AutoCalc. AutoCalc reads the boxes through
 * GetMinMaxInc and rewrites the linked values, with the flag held so that its own changes do not
 * start another recalculation. OK validates the intervals, writes every control back into the
 * contour and calls UpdateLevels last; Cancel writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EFDC {
    /// <summary>
    /// OK and Cancel carry DialogResult values, so a form shown with ShowDialog closes through them
    /// unless Ok_Click resets DialogResult to None.
    /// </summary>
    public class frmContour : Form {
        /// <summary>
        /// Set only by the constructor, and only when the contour and its Levels are non-null.
        /// Ok_Click writes the edited settings into it.
        /// </summary>
        private EE_Contour m_Contour;
        /// <summary>
        /// Re-entrancy guard. It is true while the constructor loads values and while any AutoCalc
        /// call runs. The key handlers and NUD_ValueChanged return at once while it is set.
        /// </summary>
        private bool m_InitializingForm = false;

        /// <summary>
        /// InitializeComponent never assigns this, so SetToolTips creates the container and Dispose
        /// releases it together with the tool tip it holds.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupDataRange;
        private TextBox txtMaxZ;
        private TextBox txtMinZ;
        private Label lblMaxZ;
        private Label lblMinZ;
        private GroupBox groupContourRange;
        private TextBox txtMinorInc;
        private Label lblMinorInc;
        private TextBox txtMajorInc;
        private Label lblMajorInc;
        private TextBox txtStart;
        private Label lblStart;
        private TextBox txtEnd;
        private Label lblEnd;
        private CheckBox chkClipRange;
        private CheckBox chkAutoRange;
        private Label lblArcs;
        private NumericUpDown numArcs;
        private Button cmdCancel;
        private Button cmdOK;
        private CheckBox chkMajorLabels;
        private CheckBox chkFillColor;
        private CheckBox chkShowLines;
        private CheckBox chkReverse;
        private TabControl tabContour;
        private TabPage tabRange;
        private TabPage tabLabels;
        private GroupBox groupLabels;
        private Label lblFont;
        private TextBox txtLabelFont;
        private Label lblSpacing;
        private GroupBox groupLabelAttributes;
        private Button cmdLabelFont;
        private NumericUpDown numLabelsFormat;
        private GroupBox groupLines;
        private GroupBox groupFill;
        private Label lblDecimals;
        private RadioButton radFixed;
        private RadioButton radFloat;
        /// <summary>
        /// The two LineControl fields are loaded with SetLine in the constructor and read back
        /// through their Pen property in Ok_Click.
        /// </summary>
        private LineControl lineMajor;
        private Label lblSpacingUnits;
        private Label lblMajorLine;
        private LineControl lineMinor;
        private Label lblMinorLine;
        private CheckBox chkMinorLabels;
        private TextBox txtLabelSpacing;
        private CheckBox chkLineColorRamp;
        private Label lblLabelPos;
        /// <summary>
        /// Its items are added in the order Right, Center, Left, and both GetLabelAlignment and
        /// SetLabelAlignment depend on those positions, so the three must change together.
        /// </summary>
        private ComboBox cboLabelPos;

        /// <summary>
        /// Used only by the designer. m_Contour stays null, so OK must not be pressed on a form
        /// built this way.
        /// </summary>
        public frmContour() {
            InitializeComponent();
        }

        //---------------------------------------------------------------
        public frmContour(EE_Contour contour) {
            // Must run before any control is touched, because it creates every control field.
            InitializeComponent();
            // Without a contour or its levels, every control keeps its designer default and
            // m_Contour stays null.
            if (contour == null || contour.Levels == null) { return; }
            // Raised for the whole load so that setting numArcs.Value and the text boxes does not
            // trigger AutoCalc and overwrite the stored intervals with recalculated ones.
            m_InitializingForm = true;
            m_Contour = contour;

            // The data range is shown read-only: groupDataRange and both boxes are disabled, and
            // Ok_Click never reads them back.
            this.txtMinZ.Text = m_Contour.Zmin.ToString(Constants.NUMFORMAT_IJ);
            this.txtMaxZ.Text = m_Contour.Zmax.ToString(Constants.NUMFORMAT_IJ);

            // Levels is assumed to have at least one element. Start and End show its first and
            // last entries.
            this.txtStart.Text = m_Contour.Levels[0].ToString(Constants.NUMFORMAT_IJ);
            this.txtEnd.Text = m_Contour.Levels[m_Contour.Levels.Length - 1].ToString(Constants.NUMFORMAT_IJ);

            // The stored intervals are shown with their sign. A negative interval stays negative
            // when GetMinMaxInc later parses it, which also blocks the ascending swap there.
            this.txtMajorInc.Text = m_Contour.MajorInc.ToString(Constants.NUMFORMAT_IJ);
            this.txtMinorInc.Text = m_Contour.MinorInc.ToString(Constants.NUMFORMAT_IJ);

            // The level count is used as the division count. This is the value AutoCalc reads back
            // from numArcs.
            Int32 divs = m_Contour.Levels.Length;
            // NumericUpDown has a default Maximum of 100. A level count above it is replaced by 13
            // so that setting Value does not throw.
            this.numArcs.Value = divs > numArcs.Maximum ? 13 : divs;

            this.chkAutoRange.Checked = m_Contour.AutoRange;
            this.chkClipRange.Checked = m_Contour.ClipRange;
            this.chkFillColor.Checked = m_Contour.FillColor;
            this.chkReverse.Checked = m_Contour.IsReverse;
            this.chkMajorLabels.Checked = m_Contour.LabelWithMajor;
            this.chkMinorLabels.Checked = m_Contour.LabelWithMinor;
            // Written with the default number format, unlike the range and interval boxes.
            // Ok_Click parses it back with Single.TryParse.
            this.txtLabelSpacing.Text = m_Contour.LabelSpacing.ToString();

            // txtLabelFont is disabled and only previews its sample text in the chosen font.
            // selFont_Click changes the font and Ok_Click reads it back.
            this.txtLabelFont.Font = m_Contour.LabelFont;

            // Both radio buttons share one container, so checking one clears the other. radFixed
            // is the designer default.
            if (m_Contour.LabelFixed) { this.radFixed.Checked = true; }
            else { this.radFloat.Checked = true; }

            // LabelPrec must lie between 0 and 6, the numLabelsFormat range, or setting Value
            // throws.
            this.numLabelsFormat.Value = m_Contour.LabelPrec;

            // Selects the combo item matching the stored alignment, falling back to Center.
            SetLabelAlignment(m_Contour.LabelAlign);
            this.chkShowLines.Checked = m_Contour.ShowLines;
            this.chkLineColorRamp.Checked = m_Contour.LinesUseColorRamp;

            this.lineMajor.SetLine(m_Contour.MajorLines, true);
            this.lineMinor.SetLine(m_Contour.MinorLines, true);

            // The handlers are called directly because setting Checked to the value it already has
            // raises no event. This brings the enabled states in line with the loaded values.
            AutoRange_Changed(null, null);
            // A single call covers both label check boxes, because ChkRaw_Click applies the same
            // rule.
            ChkWiggle_Click(null, null);
            FillColor_Click(null, null);
            ShowMajorOrMinor_Click(null, null);

            SetToolTips();

            // Cleared last so that later user edits recalculate again.
            m_InitializingForm = false;
        }

        //---------------------------------------------------------------
        private void frmContour_Load(object sender, EventArgs e) {
        }

        //---------------------------------------------------------------
        private void SetToolTips() {
            // Calling this a second time would register another ToolTip in the same container.
            if (components == null) { components = new System.ComponentModel.Container(); }
            var toolTip1 = new ToolTip(components);

            toolTip1.SetToolTip(this.chkClipRange, "Include is valid when using dynamic range.  Otherwise, missing data colors are used for extreme values");
            toolTip1.SetToolTip(this.chkAutoRange, "Automatically base range on current max/min");
            toolTip1.SetToolTip(this.txtMinorInc, "Minor contour interval, if 0, minor intervals are disabled");
            toolTip1.SetToolTip(this.numArcs, "Automatically adjust the Divisions and Intervals to create this many divisions");
            toolTip1.SetToolTip(this.chkMajorLabels, "Print labels with major lines");
            toolTip1.SetToolTip(this.chkMinorLabels, "Print labels with minor lines");
            toolTip1.SetToolTip(this.txtLabelSpacing, "Adjust spacing between labels here.  Larger values produce more space between labels");
            toolTip1.SetToolTip(this.cmdLabelFont, "Select label font here");
            toolTip1.SetToolTip(this.radFloat, "Label precision dynamically adjusted to accommodate data");
            toolTip1.SetToolTip(this.radFixed, "Label precision controlled by Decimals field");
            toolTip1.SetToolTip(this.numLabelsFormat, "Increase or decrease the number of decimal places displayed in contour labels.");
            toolTip1.SetToolTip(this.chkFillColor, "Include for filled contours, exclude for contour lines");
            toolTip1.SetToolTip(this.chkReverse, "Reverse color scale");
            toolTip1.SetToolTip(this.chkShowLines, "Include to print lines, exclude to leave them blank.  Note only labels will print if lines are off.");
            toolTip1.SetToolTip(this.chkLineColorRamp, "Select lines to be colored using color ramps");
            toolTip1.SetToolTip(this.lineMajor, "Major line attributes");
            toolTip1.SetToolTip(this.lineMinor, "Minor line attributes");
            toolTip1.SetToolTip(this.cboLabelPos, "Right, left or centered label positions");
        }

        //---------------------------------------------------------------
        private void Ok_Click(object sender, EventArgs e) {
            // Filled by GetMinMaxInc through ref. They are still zero if it fails, but in that
            // case they are not used.
            Single majorInc = 0;
            Single minorInc = 0;
            Single maxContour = 0;
            Single minContour = 0;

            // Nothing is written to m_Contour when either interval is zero, and the dialog stays
            // open.
            if (!GetMinMaxInc(ref maxContour, ref minContour, ref majorInc, ref minorInc)) { this.DialogResult = DialogResult.None; return; }
            // Reached only after validation passes. DialogResult is still OK here, so a form built
            // without a contour closes without storing anything.
            if (m_Contour == null) { return; }
            // The sign of both intervals follows the direction of the range. For example, start 10
            // and end 0 store intervals of -2 and -1, so stepping from min reaches max.
            if (maxContour < minContour) {
                m_Contour.MinorInc = -Math.Abs(minorInc);
                m_Contour.MajorInc = -Math.Abs(majorInc);
            } else {
                m_Contour.MinorInc = Math.Abs(minorInc);
                m_Contour.MajorInc = Math.Abs(majorInc);
            }
            m_Contour.AutoRange = this.chkAutoRange.Checked;
            m_Contour.ClipRange = this.chkClipRange.Checked;
            m_Contour.FillColor = this.chkFillColor.Checked;
            m_Contour.IsReverse = this.chkReverse.Checked;
            m_Contour.ShowLines = this.chkShowLines.Checked;
            m_Contour.LinesUseColorRamp = this.chkLineColorRamp.Checked;
            // The contour receives the Pen objects exposed by the line controls.
            m_Contour.MajorLines = this.lineMajor.Pen;
            m_Contour.MinorLines = this.lineMinor.Pen;
            m_Contour.LabelWithMajor = this.chkMajorLabels.Checked;
            m_Contour.LabelWithMinor = this.chkMinorLabels.Checked;
            // Converts the combo position back to a TextAlign.
            m_Contour.LabelAlign = GetLabelAlignment();

            // A failed parse writes 0 into LabelSpacing. The next line then replaces it with 1.5.
            Single.TryParse(this.txtLabelSpacing.Text, out m_Contour.LabelSpacing);
            if (m_Contour.LabelSpacing == 0) { m_Contour.LabelSpacing = 1.5f; }

            m_Contour.LabelFont = this.txtLabelFont.Font;
            m_Contour.LabelFixed = this.radFixed.Checked;
            // numLabelsFormat holds whole numbers from 0 to 6, so the decimal-to-Int32 cast loses
            // nothing.
            m_Contour.LabelPrec = (Int32)this.numLabelsFormat.Value;

            // UpdateLevels runs last so that it sees the intervals and flags assigned above.
            if (m_Contour != null) { m_Contour.UpdateLevels(minContour, maxContour, true); }
        }

        //---------------------------------------------------------------
        private TextAlign GetLabelAlignment() {
            // The indices follow the item order of cboLabelPos: Right, Center, Left. Any other
            // index, including -1 for no selection, maps to Center.
            if (cboLabelPos.SelectedIndex == 0) { return TextAlign.Right; }
            if (cboLabelPos.SelectedIndex == 1) { return TextAlign.Center; }
            if (cboLabelPos.SelectedIndex == 2) { return TextAlign.Left; }
            return TextAlign.Center;
        }

        //---------------------------------------------------------------
        private void SetLabelAlignment(TextAlign _align) {
            // This is the inverse of GetLabelAlignment. An alignment that is not listed selects
            // Center.
            if (_align == TextAlign.Right) { cboLabelPos.SelectedIndex = 0; }
            else if (_align == TextAlign.Center) { cboLabelPos.SelectedIndex = 1; }
            else if (_align == TextAlign.Left) { cboLabelPos.SelectedIndex = 2; }
            else { cboLabelPos.SelectedIndex = 1; }
        }

        //---------------------------------------------------------------
        private void NUD_ValueChanged(object sender, EventArgs e) {
            // numArcs.Value is also set inside AutoCalc. This guard stops that change from
            // recursing back into AutoCalc.
            if (m_InitializingForm) { return; }
            m_InitializingForm = true;
            // Mode 1 keeps the division count and derives both intervals from the current range.
            AutoCalc(1);
            m_InitializingForm = false;
        }

        //---------------------------------------------------------------
        private Boolean GetMinMaxInc(ref Single max, ref Single min, ref Single inc, ref Single winc) {
            // Each box that fails to parse yields 0. Non-numeric interval text is therefore
            // rejected as a zero interval, whereas non-numeric start or end text is taken as 0 and
            // still returns true.
            Single.TryParse(this.txtMajorInc.Text, out inc);
            Single.TryParse(this.txtMinorInc.Text, out winc);
            if (winc == 0 || inc == 0) {
                // The intervals are checked before start and end are parsed. On failure, max and
                // min keep the values the caller passed in.
                MessageBox.Show("Minor and Major intervals must not be zero", "Invalid Entry");
                return false;
            }
            // End feeds max and Start feeds min. Their order is only corrected by the swap below.
            Single.TryParse(this.txtEnd.Text, out max);
            Single.TryParse(this.txtStart.Text, out min);
            // A descending range with a positive major interval is put into ascending order,
            // unless Reverse is checked. For example, start 10 and end 0 yield min 0 and max 10.
            if (max < min && inc > 0 && !this.chkReverse.Checked) {
                // After this swap the range is ascending, which matches the positive interval the
                // caller stores.
                Single dummy = max;
                max = min;
                min = dummy;
            }
            return true;
        }

        //---------------------------------------------------------------
        private void AutoCalc(Int32 which) {
            // The which argument names the value just edited: 1 is the range or division count, 2
            // is the minor interval and 3 is the major interval. Each case leaves the major
            // interval at twice the minor one.
            Single newInc = 0f;
            Single newWInc = 0f;
            Single maxZ = 0f;
            Single minZ = 0f;
            // Read before the range is parsed, so a reset to 11 below takes effect in this same
            // call.
            Int32 arcs = (Int32)this.numArcs.Value;
            // Values above 99 are reset to 11. Setting numArcs.Value here is allowed because
            // callers hold m_InitializingForm.
            if (arcs > 99) { arcs = 11; this.numArcs.Value = new decimal(11); }

            // A zero or unparseable interval shows the message and stops every mode here,
            // including mode 1, which would otherwise replace both intervals.
            if (!GetMinMaxInc(ref maxZ, ref minZ, ref newInc, ref newWInc)) { return; }
            switch (which) {
                case 1:
                    // The divisions include both ends, so there are arcs - 1 gaps. For example, a
                    // range of 0 to 10 with 11 divisions gives a minor interval of 1 and a major
                    // interval of 2.
                    if (arcs < 2) { break; }
                    // The sign follows the parsed range. For example, with Reverse checked, start
                    // 10 and end 0 stay unswapped, giving max 0 and min 10; 11 divisions then
                    // yield a minor interval of -1 and a major interval of -2.
                    newWInc = (maxZ - minZ) / (arcs - 1);
                    newInc = newWInc * 2;
                    // Written with the default number format, not the format the constructor uses.
                    this.txtMinorInc.Text = newWInc.ToString();
                    this.txtMajorInc.Text = newInc.ToString();
                    break;
                case 2:
                    // Only the minor interval is taken from the boxes. The major interval is
                    // overwritten with twice that value.
                    newInc = 2 * newWInc;
                    this.txtMajorInc.Text = newInc.ToString();
                    // The cast truncates toward zero. For example, a range of 0 to 10 with a minor
                    // interval of 3 gives 10 / 3 + 1 = 4.33, stored as 4.
                    arcs = (Int32)(((maxZ - minZ) / newWInc) + 1);
                    // Abs covers a range and interval of opposite sign, which makes the quotient
                    // negative.
                    this.numArcs.Value = Math.Min(Math.Abs((decimal)arcs), this.numArcs.Maximum);
                    break;
                case 3:
                    // For example, a major interval of 5 gives a minor interval of 2.5. With a
                    // range of 0 to 10 that is 5 divisions.
                    newWInc = newInc / 2;
                    this.txtMinorInc.Text = newWInc.ToString();
                    // Uses the same formula as mode 2, but with the minor interval just derived
                    // from the major interval.
                    arcs = (Int32)(((maxZ - minZ) / newWInc) + 1);
                    this.numArcs.Value = Math.Min(Math.Abs((decimal)arcs), this.numArcs.Maximum);
                    break;
            }
        }

        //---------------------------------------------------------------
        private void txtEnd_KeyDown(object sender, KeyEventArgs e) {
            // Keys typed during loading or a running recalculation are ignored.
            if (m_InitializingForm) { return; }

            // Recalculation happens only when Return is pressed, not on every keystroke, so partly
            // typed numbers are not used.
            if (e.KeyCode == Keys.Return) {
                m_InitializingForm = true;
                // Changing the end keeps the division count and recomputes both intervals over the
                // new range.
                AutoCalc(1);
                m_InitializingForm = false;
            }
        }

        //---------------------------------------------------------------
        private void txtStart_KeyDown(object sender, KeyEventArgs e) {
            // Behaves the same as txtEnd_KeyDown for the start value.
            if (m_InitializingForm) { return; }

            if (e.KeyCode == Keys.Return) {
                m_InitializingForm = true;
                AutoCalc(1);
                m_InitializingForm = false;
            }
        }

        //---------------------------------------------------------------
        private void txtMajorInc_KeyDown(object sender, KeyEventArgs e) {
            if (m_InitializingForm) { return; }

            if (e.KeyCode == Keys.Return) {
                m_InitializingForm = true;
                // A new major interval halves into the minor interval, and the division count
                // follows from it.
                AutoCalc(3);
                m_InitializingForm = false;
            }
        }

        //---------------------------------------------------------------
        private void txtMinorInc_KeyDown(object sender, KeyEventArgs e) {
            if (m_InitializingForm) { return; }

            if (e.KeyCode == Keys.Return) {
                m_InitializingForm = true;
                // A new minor interval doubles into the major interval, and the division count
                // follows from it.
                AutoCalc(2);
                m_InitializingForm = false;
            }
        }

        //---------------------------------------------------------------
        private void selFont_Click(object sender, EventArgs e) {
            var fd = new FontDialog();

            // Seeding the dialog with the preview font makes it open on the current choice.
            // Cancelling leaves the preview unchanged.
            fd.Font = this.txtLabelFont.Font;

            if (fd.ShowDialog(this) == DialogResult.OK) {
                this.txtLabelFont.Font = fd.Font;
            }
        }

        //---------------------------------------------------------------
        private void groupLines_Enter(object sender, EventArgs e) {
        }

        //---------------------------------------------------------------
        private void AutoRange_Changed(object sender, EventArgs e) {
            // With Auto Range on, start, end and clipping are not editable, because the range
            // comes from the data.
            this.txtStart.Enabled = !this.chkAutoRange.Checked;
            this.txtEnd.Enabled = !this.chkAutoRange.Checked;
            this.chkClipRange.Enabled = !this.chkAutoRange.Checked;
        }

        //---------------------------------------------------------------
        private void ShowMajorOrMinor_Click(object sender, EventArgs e) {
            // Line styles and the colour ramp only apply when lines are shown.
            this.chkLineColorRamp.Enabled = chkShowLines.Checked;
            // Both line editors follow the same check box.
            this.lineMajor.Enabled = chkShowLines.Checked;
            this.lineMinor.Enabled = chkShowLines.Checked;
        }

        //---------------------------------------------------------------
        private void FillColor_Click(object sender, EventArgs e) {
            // Reversing the colour scale only applies to filled contours.
            this.chkReverse.Enabled = chkFillColor.Checked;
        }

        //---------------------------------------------------------------
        private void ChkWiggle_Click(object sender, EventArgs e) {
            // Format, spacing and font are editable only while at least one label type is on.
            // ChkRaw_Click applies the same rule for the minor-labels box.
            this.groupLabelAttributes.Enabled = chkMajorLabels.Checked || chkMinorLabels.Checked;
            this.txtLabelSpacing.Enabled = chkMajorLabels.Checked || chkMinorLabels.Checked;
            this.cmdLabelFont.Enabled = chkMajorLabels.Checked || chkMinorLabels.Checked;
        }

        //---------------------------------------------------------------
        private void ChkRaw_Click(object sender, EventArgs e) {
            // Has the same body as ChkWiggle_Click, so the enabled state depends on both boxes
            // whichever one changed.
            this.groupLabelAttributes.Enabled = chkMajorLabels.Checked || chkMinorLabels.Checked;
            this.txtLabelSpacing.Enabled = chkMajorLabels.Checked || chkMinorLabels.Checked;
            this.cmdLabelFont.Enabled = chkMajorLabels.Checked || chkMinorLabels.Checked;
        }

        //---------------------------------------------------------------
        private void chkReverse_CheckedChanged(object sender, EventArgs e) {
        }

        //---------------------------------------------------------------
        private void gradeBox_Enter(object sender, EventArgs e) {
        }

        //---------------------------------------------------------------
        private void txtLabelSpacing_TextChanged(object sender, EventArgs e) {
        }

        //---------------------------------------------------------------
        private void txtLabelFont_TextChanged(object sender, EventArgs e) {
        }

        //---------------------------------------------------------------
        private void lblFont_Click(object sender, EventArgs e) {
        }

        //---------------------------------------------------------------
        private void chkClipRange_CheckedChanged(object sender, EventArgs e) {
        }

        //---------------------------------------------------------------
        protected override void Dispose(bool disposing) {
            // Disposing the container also disposes the ToolTip that SetToolTips registered in it.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------------------------
        private void InitializeComponent() {
            this.groupDataRange = new GroupBox();
            this.txtMaxZ = new TextBox();
            this.txtMinZ = new TextBox();
            this.lblMaxZ = new Label();
            this.lblMinZ = new Label();
            this.groupContourRange = new GroupBox();
            this.chkClipRange = new CheckBox();
            this.chkAutoRange = new CheckBox();
            this.lblArcs = new Label();
            this.numArcs = new NumericUpDown();
            this.txtMinorInc = new TextBox();
            this.lblMinorInc = new Label();
            this.txtMajorInc = new TextBox();
            this.lblMajorInc = new Label();
            this.txtStart = new TextBox();
            this.lblStart = new Label();
            this.txtEnd = new TextBox();
            this.lblEnd = new Label();
            this.chkReverse = new CheckBox();
            this.cmdCancel = new Button();
            this.cmdOK = new Button();
            this.chkShowLines = new CheckBox();
            this.chkMajorLabels = new CheckBox();
            this.chkFillColor = new CheckBox();
            this.tabContour = new TabControl();
            this.tabRange = new TabPage();
            this.tabLabels = new TabPage();
            this.cboLabelPos = new ComboBox();
            this.groupLines = new GroupBox();
            this.chkLineColorRamp = new CheckBox();
            this.lineMinor = new LineControl();
            this.lblMinorLine = new Label();
            this.lblMajorLine = new Label();
            this.lineMajor = new LineControl();
            this.groupFill = new GroupBox();
            this.groupLabels = new GroupBox();
            this.lblLabelPos = new Label();
            this.txtLabelSpacing = new TextBox();
            this.chkMinorLabels = new CheckBox();
            this.lblSpacingUnits = new Label();
            this.groupLabelAttributes = new GroupBox();
            this.lblDecimals = new Label();
            this.radFixed = new RadioButton();
            this.radFloat = new RadioButton();
            this.numLabelsFormat = new NumericUpDown();
            this.cmdLabelFont = new Button();
            this.lblFont = new Label();
            this.txtLabelFont = new TextBox();
            this.lblSpacing = new Label();
            this.groupDataRange.SuspendLayout();
            this.groupContourRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numArcs)).BeginInit();
            this.tabContour.SuspendLayout();
            this.tabRange.SuspendLayout();
            this.tabLabels.SuspendLayout();
            this.groupLines.SuspendLayout();
            this.groupFill.SuspendLayout();
            this.groupLabels.SuspendLayout();
            this.groupLabelAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLabelsFormat)).BeginInit();
            this.SuspendLayout();
            // groupDataRange
            this.groupDataRange.Controls.Add(this.txtMaxZ);
            this.groupDataRange.Controls.Add(this.txtMinZ);
            this.groupDataRange.Controls.Add(this.lblMaxZ);
            this.groupDataRange.Controls.Add(this.lblMinZ);
            this.groupDataRange.Enabled = false;
            this.groupDataRange.Location = new System.Drawing.Point(12, 12);
            this.groupDataRange.Name = "groupDataRange";
            this.groupDataRange.Size = new System.Drawing.Size(479, 56);
            this.groupDataRange.TabIndex = 0;
            this.groupDataRange.TabStop = false;
            this.groupDataRange.Text = "Data Range";
            // txtMaxZ
            this.txtMaxZ.Enabled = false;
            this.txtMaxZ.Location = new System.Drawing.Point(358, 24);
            this.txtMaxZ.Name = "txtMaxZ";
            this.txtMaxZ.Size = new System.Drawing.Size(110, 20);
            this.txtMaxZ.TabIndex = 3;
            // txtMinZ
            this.txtMinZ.Enabled = false;
            this.txtMinZ.Location = new System.Drawing.Point(89, 24);
            this.txtMinZ.Name = "txtMinZ";
            this.txtMinZ.Size = new System.Drawing.Size(109, 20);
            this.txtMinZ.TabIndex = 2;
            // lblMaxZ
            this.lblMaxZ.Location = new System.Drawing.Point(255, 24);
            this.lblMaxZ.Name = "lblMaxZ";
            this.lblMaxZ.Size = new System.Drawing.Size(97, 20);
            this.lblMaxZ.TabIndex = 1;
            this.lblMaxZ.Text = "Maximum:";
            this.lblMaxZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblMinZ
            this.lblMinZ.Location = new System.Drawing.Point(6, 23);
            this.lblMinZ.Name = "lblMinZ";
            this.lblMinZ.Size = new System.Drawing.Size(77, 20);
            this.lblMinZ.TabIndex = 0;
            this.lblMinZ.Text = "Minimum:";
            this.lblMinZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // groupContourRange
            this.groupContourRange.Controls.Add(this.chkClipRange);
            this.groupContourRange.Controls.Add(this.chkAutoRange);
            this.groupContourRange.Controls.Add(this.lblArcs);
            this.groupContourRange.Controls.Add(this.numArcs);
            this.groupContourRange.Controls.Add(this.txtMinorInc);
            this.groupContourRange.Controls.Add(this.lblMinorInc);
            this.groupContourRange.Controls.Add(this.txtMajorInc);
            this.groupContourRange.Controls.Add(this.lblMajorInc);
            this.groupContourRange.Controls.Add(this.txtStart);
            this.groupContourRange.Controls.Add(this.lblStart);
            this.groupContourRange.Controls.Add(this.txtEnd);
            this.groupContourRange.Controls.Add(this.lblEnd);
            this.groupContourRange.Location = new System.Drawing.Point(12, 80);
            this.groupContourRange.Name = "groupContourRange";
            this.groupContourRange.Size = new System.Drawing.Size(479, 108);
            this.groupContourRange.TabIndex = 1;
            this.groupContourRange.TabStop = false;
            this.groupContourRange.Text = "Contour Range";
            // chkClipRange
            this.chkClipRange.AutoSize = true;
            this.chkClipRange.Location = new System.Drawing.Point(164, 27);
            this.chkClipRange.Name = "chkClipRange";
            this.chkClipRange.Size = new System.Drawing.Size(78, 17);
            this.chkClipRange.TabIndex = 14;
            this.chkClipRange.Text = "Clip Range";
            this.chkClipRange.UseVisualStyleBackColor = true;
            this.chkClipRange.CheckedChanged += new EventHandler(this.chkClipRange_CheckedChanged);
            // chkAutoRange
            this.chkAutoRange.AutoSize = true;
            this.chkAutoRange.Location = new System.Drawing.Point(12, 27);
            this.chkAutoRange.Name = "chkAutoRange";
            this.chkAutoRange.Size = new System.Drawing.Size(108, 17);
            this.chkAutoRange.TabIndex = 13;
            this.chkAutoRange.Text = "Auto Range";
            this.chkAutoRange.UseVisualStyleBackColor = true;
            this.chkAutoRange.CheckedChanged += new EventHandler(this.AutoRange_Changed);
            // lblArcs
            this.lblArcs.Location = new System.Drawing.Point(259, 24);
            this.lblArcs.Name = "lblArcs";
            this.lblArcs.Size = new System.Drawing.Size(155, 20);
            this.lblArcs.TabIndex = 12;
            this.lblArcs.Text = "Number of Divisions:";
            this.lblArcs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // numArcs
            this.numArcs.Location = new System.Drawing.Point(420, 25);
            this.numArcs.Name = "numArcs";
            this.numArcs.Size = new System.Drawing.Size(48, 20);
            this.numArcs.TabIndex = 11;
            this.numArcs.ValueChanged += new EventHandler(this.NUD_ValueChanged);
            // txtMinorInc
            this.txtMinorInc.Location = new System.Drawing.Point(359, 74);
            this.txtMinorInc.Name = "txtMinorInc";
            this.txtMinorInc.Size = new System.Drawing.Size(110, 20);
            this.txtMinorInc.TabIndex = 9;
            this.txtMinorInc.KeyDown += new KeyEventHandler(this.txtMinorInc_KeyDown);
            // lblMinorInc
            this.lblMinorInc.Location = new System.Drawing.Point(229, 75);
            this.lblMinorInc.Name = "lblMinorInc";
            this.lblMinorInc.Size = new System.Drawing.Size(130, 20);
            this.lblMinorInc.TabIndex = 8;
            this.lblMinorInc.Text = "Minor Interval:";
            this.lblMinorInc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // txtMajorInc
            this.txtMajorInc.Location = new System.Drawing.Point(359, 50);
            this.txtMajorInc.Name = "txtMajorInc";
            this.txtMajorInc.Size = new System.Drawing.Size(110, 20);
            this.txtMajorInc.TabIndex = 7;
            this.txtMajorInc.KeyDown += new KeyEventHandler(this.txtMajorInc_KeyDown);
            // lblMajorInc
            this.lblMajorInc.Location = new System.Drawing.Point(232, 51);
            this.lblMajorInc.Name = "lblMajorInc";
            this.lblMajorInc.Size = new System.Drawing.Size(127, 20);
            this.lblMajorInc.TabIndex = 6;
            this.lblMajorInc.Text = "Major Interval:";
            this.lblMajorInc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // txtStart
            this.txtStart.Location = new System.Drawing.Point(89, 75);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(110, 20);
            this.txtStart.TabIndex = 5;
            this.txtStart.KeyDown += new KeyEventHandler(this.txtStart_KeyDown);
            // lblStart
            this.lblStart.Location = new System.Drawing.Point(6, 75);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(77, 20);
            this.lblStart.TabIndex = 4;
            this.lblStart.Text = "Start:";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // txtEnd
            this.txtEnd.Location = new System.Drawing.Point(89, 51);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(110, 20);
            this.txtEnd.TabIndex = 3;
            this.txtEnd.KeyDown += new KeyEventHandler(this.txtEnd_KeyDown);
            // lblEnd
            this.lblEnd.Location = new System.Drawing.Point(3, 51);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(80, 20);
            this.lblEnd.TabIndex = 1;
            this.lblEnd.Text = "End:";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chkReverse
            this.chkReverse.AutoSize = true;
            this.chkReverse.Location = new System.Drawing.Point(12, 43);
            this.chkReverse.Name = "chkReverse";
            this.chkReverse.Size = new System.Drawing.Size(93, 17);
            this.chkReverse.TabIndex = 15;
            this.chkReverse.Text = "Reverse";
            this.chkReverse.UseVisualStyleBackColor = true;
            this.chkReverse.Visible = false;
            this.chkReverse.CheckedChanged += new EventHandler(this.chkReverse_CheckedChanged);
            // cmdCancel
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(421, 249);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // cmdOK
            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(339, 249);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.Ok_Click);
            // chkShowLines
            this.chkShowLines.AutoSize = true;
            this.chkShowLines.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowLines.Location = new System.Drawing.Point(12, 23);
            this.chkShowLines.Name = "chkShowLines";
            this.chkShowLines.RightToLeft = RightToLeft.Yes;
            this.chkShowLines.Size = new System.Drawing.Size(81, 17);
            this.chkShowLines.TabIndex = 16;
            this.chkShowLines.Text = "Show Lines";
            this.chkShowLines.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowLines.UseVisualStyleBackColor = true;
            this.chkShowLines.CheckedChanged += new EventHandler(this.ShowMajorOrMinor_Click);
            // chkMajorLabels
            this.chkMajorLabels.AutoSize = true;
            this.chkMajorLabels.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMajorLabels.Location = new System.Drawing.Point(12, 19);
            this.chkMajorLabels.Name = "chkMajorLabels";
            this.chkMajorLabels.RightToLeft = RightToLeft.Yes;
            this.chkMajorLabels.Size = new System.Drawing.Size(97, 17);
            this.chkMajorLabels.TabIndex = 15;
            this.chkMajorLabels.Text = "Major Labels";
            this.chkMajorLabels.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMajorLabels.UseVisualStyleBackColor = true;
            this.chkMajorLabels.CheckedChanged += new EventHandler(this.ChkWiggle_Click);
            // chkFillColor
            this.chkFillColor.AutoSize = true;
            this.chkFillColor.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFillColor.Location = new System.Drawing.Point(12, 19);
            this.chkFillColor.Name = "chkFillColor";
            this.chkFillColor.RightToLeft = RightToLeft.Yes;
            this.chkFillColor.Size = new System.Drawing.Size(70, 17);
            this.chkFillColor.TabIndex = 14;
            this.chkFillColor.Text = "Fill Color";
            this.chkFillColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkFillColor.UseVisualStyleBackColor = true;
            this.chkFillColor.CheckedChanged += new EventHandler(this.FillColor_Click);
            // tabContour
            this.tabContour.Controls.Add(this.tabRange);
            this.tabContour.Controls.Add(this.tabLabels);
            this.tabContour.Location = new System.Drawing.Point(12, 12);
            this.tabContour.Name = "tabContour";
            this.tabContour.SelectedIndex = 0;
            this.tabContour.Size = new System.Drawing.Size(505, 227);
            this.tabContour.TabIndex = 10;
            // tabRange
            this.tabRange.Controls.Add(this.groupDataRange);
            this.tabRange.Controls.Add(this.groupContourRange);
            this.tabRange.Location = new System.Drawing.Point(4, 22);
            this.tabRange.Name = "tabRange";
            this.tabRange.Padding = new Padding(3);
            this.tabRange.Size = new System.Drawing.Size(497, 201);
            this.tabRange.TabIndex = 0;
            this.tabRange.Text = "Range";
            this.tabRange.UseVisualStyleBackColor = true;
            // tabLabels
            this.tabLabels.Controls.Add(this.cboLabelPos);
            this.tabLabels.Controls.Add(this.groupLines);
            this.tabLabels.Controls.Add(this.groupFill);
            this.tabLabels.Controls.Add(this.groupLabels);
            this.tabLabels.Location = new System.Drawing.Point(4, 22);
            this.tabLabels.Name = "tabLabels";
            this.tabLabels.Padding = new Padding(3);
            this.tabLabels.Size = new System.Drawing.Size(497, 201);
            this.tabLabels.TabIndex = 1;
            this.tabLabels.Text = "Labels / Lines";
            this.tabLabels.UseVisualStyleBackColor = true;
            // cboLabelPos
            this.cboLabelPos.FormattingEnabled = true;
            this.cboLabelPos.Items.AddRange(new object[] { "Right", "Center", "Left" });
            this.cboLabelPos.Location = new System.Drawing.Point(125, 103);
            this.cboLabelPos.Name = "cboLabelPos";
            this.cboLabelPos.Size = new System.Drawing.Size(57, 21);
            this.cboLabelPos.TabIndex = 52;
            // groupLines
            this.groupLines.Controls.Add(this.chkLineColorRamp);
            this.groupLines.Controls.Add(this.lineMinor);
            this.groupLines.Controls.Add(this.lblMinorLine);
            this.groupLines.Controls.Add(this.lblMajorLine);
            this.groupLines.Controls.Add(this.lineMajor);
            this.groupLines.Controls.Add(this.chkShowLines);
            this.groupLines.Location = new System.Drawing.Point(268, 87);
            this.groupLines.Name = "groupLines";
            this.groupLines.Size = new System.Drawing.Size(223, 106);
            this.groupLines.TabIndex = 18;
            this.groupLines.TabStop = false;
            this.groupLines.Text = "Lines";
            this.groupLines.Enter += new EventHandler(this.groupLines_Enter);
            // chkLineColorRamp
            this.chkLineColorRamp.AutoSize = true;
            this.chkLineColorRamp.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkLineColorRamp.Location = new System.Drawing.Point(109, 23);
            this.chkLineColorRamp.Name = "chkLineColorRamp";
            this.chkLineColorRamp.RightToLeft = RightToLeft.Yes;
            this.chkLineColorRamp.Size = new System.Drawing.Size(103, 17);
            this.chkLineColorRamp.TabIndex = 36;
            this.chkLineColorRamp.Text = "Use Color Ramp";
            this.chkLineColorRamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkLineColorRamp.UseVisualStyleBackColor = true;
            // lineMinor
            this.lineMinor.BackColor = System.Drawing.SystemColors.Window;
            this.lineMinor.BorderStyle = BorderStyle.Fixed3D;
            this.lineMinor.Location = new System.Drawing.Point(109, 70);
            this.lineMinor.Name = "lineMinor";
            this.lineMinor.Size = new System.Drawing.Size(92, 20);
            this.lineMinor.TabIndex = 35;
            // lblMinorLine
            this.lblMinorLine.Location = new System.Drawing.Point(3, 70);
            this.lblMinorLine.Name = "lblMinorLine";
            this.lblMinorLine.Size = new System.Drawing.Size(100, 20);
            this.lblMinorLine.TabIndex = 34;
            this.lblMinorLine.Text = "Minor Lines:";
            this.lblMinorLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lblMajorLine
            this.lblMajorLine.Location = new System.Drawing.Point(3, 46);
            this.lblMajorLine.Name = "lblMajorLine";
            this.lblMajorLine.Size = new System.Drawing.Size(102, 20);
            this.lblMajorLine.TabIndex = 33;
            this.lblMajorLine.Text = "Major Lines:";
            this.lblMajorLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // lineMajor
            this.lineMajor.BackColor = System.Drawing.SystemColors.Window;
            this.lineMajor.BorderStyle = BorderStyle.Fixed3D;
            this.lineMajor.Location = new System.Drawing.Point(109, 46);
            this.lineMajor.Name = "lineMajor";
            this.lineMajor.Size = new System.Drawing.Size(92, 20);
            this.lineMajor.TabIndex = 32;
            // groupFill
            this.groupFill.Controls.Add(this.chkReverse);
            this.groupFill.Controls.Add(this.chkFillColor);
            this.groupFill.Location = new System.Drawing.Point(268, 12);
            this.groupFill.Name = "groupFill";
            this.groupFill.Size = new System.Drawing.Size(223, 70);
            this.groupFill.TabIndex = 17;
            this.groupFill.TabStop = false;
            this.groupFill.Text = "Fill";
            // groupLabels
            this.groupLabels.Controls.Add(this.lblLabelPos);
            this.groupLabels.Controls.Add(this.txtLabelSpacing);
            this.groupLabels.Controls.Add(this.chkMinorLabels);
            this.groupLabels.Controls.Add(this.lblSpacingUnits);
            this.groupLabels.Controls.Add(this.groupLabelAttributes);
            this.groupLabels.Controls.Add(this.cmdLabelFont);
            this.groupLabels.Controls.Add(this.lblFont);
            this.groupLabels.Controls.Add(this.txtLabelFont);
            this.groupLabels.Controls.Add(this.lblSpacing);
            this.groupLabels.Controls.Add(this.chkMajorLabels);
            this.groupLabels.Location = new System.Drawing.Point(12, 12);
            this.groupLabels.Name = "groupLabels";
            this.groupLabels.Size = new System.Drawing.Size(244, 182);
            this.groupLabels.TabIndex = 0;
            this.groupLabels.TabStop = false;
            this.groupLabels.Text = "Labels";
            this.groupLabels.Enter += new EventHandler(this.gradeBox_Enter);
            // lblLabelPos
            this.lblLabelPos.Location = new System.Drawing.Point(57, 92);
            this.lblLabelPos.Name = "lblLabelPos";
            this.lblLabelPos.Size = new System.Drawing.Size(51, 20);
            this.lblLabelPos.TabIndex = 51;
            this.lblLabelPos.Text = "Position:";
            this.lblLabelPos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // txtLabelSpacing
            this.txtLabelSpacing.Location = new System.Drawing.Point(113, 41);
            this.txtLabelSpacing.Name = "txtLabelSpacing";
            this.txtLabelSpacing.Size = new System.Drawing.Size(56, 20);
            this.txtLabelSpacing.TabIndex = 50;
            this.txtLabelSpacing.TextChanged += new EventHandler(this.txtLabelSpacing_TextChanged);
            // chkMinorLabels
            this.chkMinorLabels.AutoSize = true;
            this.chkMinorLabels.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMinorLabels.Location = new System.Drawing.Point(126, 19);
            this.chkMinorLabels.Name = "chkMinorLabels";
            this.chkMinorLabels.RightToLeft = RightToLeft.Yes;
            this.chkMinorLabels.Size = new System.Drawing.Size(97, 17);
            this.chkMinorLabels.TabIndex = 49;
            this.chkMinorLabels.Text = "Minor Labels";
            this.chkMinorLabels.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMinorLabels.UseVisualStyleBackColor = true;
            this.chkMinorLabels.CheckedChanged += new EventHandler(this.ChkRaw_Click);
            // lblSpacingUnits
            this.lblSpacingUnits.AutoSize = true;
            this.lblSpacingUnits.Location = new System.Drawing.Point(175, 44);
            this.lblSpacingUnits.Name = "lblSpacingUnits";
            this.lblSpacingUnits.Size = new System.Drawing.Size(44, 13);
            this.lblSpacingUnits.TabIndex = 48;
            this.lblSpacingUnits.Text = "x length";
            // groupLabelAttributes
            this.groupLabelAttributes.Controls.Add(this.lblDecimals);
            this.groupLabelAttributes.Controls.Add(this.radFixed);
            this.groupLabelAttributes.Controls.Add(this.radFloat);
            this.groupLabelAttributes.Controls.Add(this.numLabelsFormat);
            this.groupLabelAttributes.Location = new System.Drawing.Point(6, 115);
            this.groupLabelAttributes.Name = "groupLabelAttributes";
            this.groupLabelAttributes.Size = new System.Drawing.Size(232, 55);
            this.groupLabelAttributes.TabIndex = 21;
            this.groupLabelAttributes.TabStop = false;
            this.groupLabelAttributes.Text = "Format";
            // lblDecimals
            this.lblDecimals.Location = new System.Drawing.Point(131, 21);
            this.lblDecimals.Name = "lblDecimals";
            this.lblDecimals.Size = new System.Drawing.Size(48, 20);
            this.lblDecimals.TabIndex = 49;
            this.lblDecimals.Text = "Decimals";
            this.lblDecimals.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // radFixed
            this.radFixed.AutoSize = true;
            this.radFixed.Checked = true;
            this.radFixed.Location = new System.Drawing.Point(69, 23);
            this.radFixed.Name = "radFixed";
            this.radFixed.Size = new System.Drawing.Size(50, 17);
            this.radFixed.TabIndex = 48;
            this.radFixed.TabStop = true;
            this.radFixed.Text = "Fixed";
            this.radFixed.UseVisualStyleBackColor = true;
            // radFloat
            this.radFloat.AutoSize = true;
            this.radFloat.Location = new System.Drawing.Point(12, 23);
            this.radFloat.Name = "radFloat";
            this.radFloat.Size = new System.Drawing.Size(48, 17);
            this.radFloat.TabIndex = 47;
            this.radFloat.Text = "Float";
            this.radFloat.UseVisualStyleBackColor = true;
            // numLabelsFormat
            this.numLabelsFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.numLabelsFormat.Location = new System.Drawing.Point(182, 21);
            this.numLabelsFormat.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.numLabelsFormat.Name = "numLabelsFormat";
            this.numLabelsFormat.Size = new System.Drawing.Size(44, 20);
            this.numLabelsFormat.TabIndex = 46;
            this.numLabelsFormat.TextAlign = HorizontalAlignment.Center;
            this.numLabelsFormat.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // cmdLabelFont
            this.cmdLabelFont.Location = new System.Drawing.Point(176, 68);
            this.cmdLabelFont.Name = "cmdLabelFont";
            this.cmdLabelFont.Size = new System.Drawing.Size(55, 23);
            this.cmdLabelFont.TabIndex = 20;
            this.cmdLabelFont.Text = "Font...";
            this.cmdLabelFont.UseVisualStyleBackColor = true;
            this.cmdLabelFont.Click += new EventHandler(this.selFont_Click);
            // lblFont
            this.lblFont.Location = new System.Drawing.Point(49, 65);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(60, 20);
            this.lblFont.TabIndex = 19;
            this.lblFont.Text = "Font:";
            this.lblFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFont.Click += new EventHandler(this.lblFont_Click);
            // txtLabelFont
            this.txtLabelFont.Enabled = false;
            this.txtLabelFont.Location = new System.Drawing.Point(113, 65);
            this.txtLabelFont.Name = "txtLabelFont";
            this.txtLabelFont.Size = new System.Drawing.Size(57, 20);
            this.txtLabelFont.TabIndex = 18;
            this.txtLabelFont.Text = "AaBbCc";
            this.txtLabelFont.TextChanged += new EventHandler(this.txtLabelFont_TextChanged);
            // lblSpacing
            this.lblSpacing.Location = new System.Drawing.Point(12, 42);
            this.lblSpacing.Name = "lblSpacing";
            this.lblSpacing.Size = new System.Drawing.Size(96, 20);
            this.lblSpacing.TabIndex = 16;
            this.lblSpacing.Text = "Spacing:";
            this.lblSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // frmContour
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 281);
            this.Controls.Add(this.tabContour);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContour";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Contour Settings";
            this.Load += new EventHandler(this.frmContour_Load);
            this.groupDataRange.ResumeLayout(false);
            this.groupDataRange.PerformLayout();
            this.groupContourRange.ResumeLayout(false);
            this.groupContourRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numArcs)).EndInit();
            this.tabContour.ResumeLayout(false);
            this.tabRange.ResumeLayout(false);
            this.tabLabels.ResumeLayout(false);
            this.groupLines.ResumeLayout(false);
            this.groupLines.PerformLayout();
            this.groupFill.ResumeLayout(false);
            this.groupFill.PerformLayout();
            this.groupLabels.ResumeLayout(false);
            this.groupLabels.PerformLayout();
            this.groupLabelAttributes.ResumeLayout(false);
            this.groupLabelAttributes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLabelsFormat)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
