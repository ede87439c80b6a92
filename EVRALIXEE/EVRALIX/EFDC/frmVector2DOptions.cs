/*
 * Edits how the 2D velocity vectors of a ChartProfile are drawn: title, visibility, grid, legend,
 * single colour or ramp, value range, skip counts, vertical exaggeration and arrow scale. The
 * constructor builds the controls, reads the primary screen's dpi and loads the profile into them.
 * On OK the controls are written into the profile's ViewLayer, ColorRamp and VelProfile. The dpi
 * field links the scale text to the stored VelProfile.Scale in both directions. Picking an arrow
 * colour changes VelProfile at once, before OK. The style dialog is handed that same VelProfile.
 * The pic1 panel previews one arrow drawn from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EVRALIX;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// This dialog edits a ChartProfile in place. ShowValues fills the controls and GetValues
    /// writes them back on OK.
    /// </summary>
    public class frmVector2DOptions : Form
    {
        /// <summary>
        /// The profile passed to the constructor. The paint, colour and style handlers read or
        /// change this same object, and each one skips its work when it is null.
        /// </summary>
        ChartProfile m_velpf;
        /// <summary>
        /// Screen dpi from the constructor. ShowValues and GetValues both use it to convert between
        /// the scale text and VelProfile.Scale.
        /// </summary>
        float dpi = 96.0f;
        /// <summary>
        /// Holds the scale as shown in txtScale. ShowValues computes it and GetValues reparses it,
        /// so between calls it keeps only the last value computed.
        /// </summary>
        float verticalScale = 1.0f;


        private IContainer components;

        private TextBox txtTitle;
        private Label lblTitle;
        private CheckBox chkShowArrow;
        private CheckBox chkLegend;
        private CheckBox chkAutoRange;
        private TextBox txtMinVal;
        private Label label2;
        private TextBox txtMaxVal;
        private Label label1;
        private Label lblArrowColor;
        private RadioButton rdoByColor;
        private RadioButton rdoByRamp;
        private Label lblArrowRamp;
        private TextBox txtArrordColor;
        private ColorRampComboBox cboVelRamp;
        private CheckBox chkInvertColorRamp;
        private Button btnVelProfile;
        private Button btnCancel3;
        private Label lblVerExag;
        private TextBox txtVertexgaration;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Panel pic1;
        private GroupBox groupBox4;
        private TextBox txtI;
        private TextBox txtJ;
        private Label label16;
        private Label label15;
        private Button button3;
        private ColorRampComboBox colorRampGridComboBox;
        private Button button1;
        private CheckBox chkGrid;
        private Label label12;
        private ToolTip toolTip1;
        private CheckBox chkFixedLength;
        private CheckBox chkReverseDir;
        private Label label5;
        private TextBox txtScale;

        public frmVector2DOptions(ChartProfile velpf)
        {
            // Must run before ShowValues, which writes into the controls created here.
            InitializeComponent();

            dpi = 96.0f;
            verticalScale = 1.0f;
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_velpf = velpf;
            UInt32 x, y;
            // The primary screen's dpi sets the initial scale conversion before any paint.
            Screen.PrimaryScreen.GetDpi(DpiType.Default, out x, out y);
            // Only the horizontal value is kept; y is read but not used.
            dpi = x;
            // Called with the field, so ShowValues' parameter is the same object as m_velpf.
            ShowValues(m_velpf);
        }

        private void frmVector2DOptions_Load(object sender, EventArgs e)
        {
            // Repaints the preview so the arrow reflects the profile loaded by the constructor.
            pic1.Invalidate();
        }

        public void ShowValues(ChartProfile m_velpf)
        {
            // A null profile leaves every control at its designer default.
            if (m_velpf != null)
            {
                txtTitle.Text = m_velpf.Title;
                // The cast throws InvalidCastException if ViewLayer is not an EFDC_Layer, and
                // GetValues makes the same cast.
                chkShowArrow.Checked = ((EFDC_Layer)m_velpf.ViewLayer).IsVisible;
                chkGrid.Checked = m_velpf.ShowGrid;
                chkLegend.Checked = ((EFDC_Layer)m_velpf.ViewLayer).IsLegendOn;
                // A change here raises chkAutoRange_CheckedChanged. Unchecking it enables the min
                // and max boxes, which the designer starts disabled.
                chkAutoRange.Checked = m_velpf.ColorRamp.IsAuto;
                chkInvertColorRamp.Checked = m_velpf.ColorRamp.IsReverse;
                chkReverseDir.Checked = m_velpf.isReverseDir;
                txtVertexgaration.Text = m_velpf.VerExaggeration.ToString(); ;

                if (m_velpf.VelProfile != null)
                {
                    // The checkbox shows the inverse of isFixedLegth. GetValues writes it back
                    // inverted too, so both sides must change together.
                    chkFixedLength.Checked = !m_velpf.VelProfile.isFixedLegth;
                    if (!m_velpf.VelProfile.isFixedLegth)
                    {
                        // When the length is not fixed, the text shows dpi divided by the stored
                        // Scale. For example, dpi 96 and Scale 48 show 2.0. A Scale below 1e-9
                        // shows 1.0 so the division never runs on zero.
                        verticalScale = (float)(m_velpf.VelProfile.Scale < (1e-9) ? 1.0 : dpi / m_velpf.VelProfile.Scale);
                    }
                    else {
                        // With a fixed length, the stored Scale is pixels, and the text shows it
                        // divided by dpi. For example, Scale 192 at dpi 96 shows 2.0.
                        verticalScale = (float)(m_velpf.VelProfile.Scale < (1e-9) ? 1.0 : m_velpf.VelProfile.Scale /dpi);
                    }

                    // One decimal place rounds the value. Scale 100 at dpi 96 gives 0.96, which
                    // shows as 1.0, and GetValues then stores 96.
                    txtScale.Text = verticalScale.ToString("0.0"); ;

                    // The stored colour's alpha is dropped to 255 for display.
                    txtArrordColor.BackColor = Color.FromArgb(255, m_velpf.VelProfile.LineStyle.Color);
                    txtI.Text = m_velpf.VelProfile.SkipI.ToString();
                    txtJ.Text = m_velpf.VelProfile.SkipJ.ToString();
                    // Checking rdoByRamp raises rdo_CheckedChanged, which shows the ramp controls.
                    // When UseRamp is false, the designer's checked rdoByColor stays in effect.
                    rdoByRamp.Checked = m_velpf.VelProfile.UseRamp;
                }
                // G3 keeps three significant digits, so 12.3456 shows 12.3. GetValues formats the
                // same way to tell whether the user edited the box.
                txtMinVal.Text = m_velpf.ColorRamp.MinValue.ToString("G3");
                txtMaxVal.Text = m_velpf.ColorRamp.MaxValue.ToString("G3");
                cboVelRamp.ColorRamp = m_velpf.ColorRamp;
            }
        }

        /// <summary>
        /// This copies every control back into the profile. It writes into the same objects the
        /// caller passed in, so there is no separate commit step.
        /// </summary>
        private void GetValues(ChartProfile m_velpf)
        {
            if (m_velpf != null)
            {
                m_velpf.Title = txtTitle.Text;
                ((EFDC_Layer)m_velpf.ViewLayer).IsVisible = chkShowArrow.Checked;
                m_velpf.ShowGrid = chkGrid.Checked;
                ((EFDC_Layer)m_velpf.ViewLayer).IsLegendOn = chkLegend.Checked;
                m_velpf.ColorRamp.IsAuto = chkAutoRange.Checked;
                m_velpf.ColorRamp.IsReverse = chkInvertColorRamp.Checked;
                m_velpf.isReverseDir = chkReverseDir.Checked;

                int val;
                // Text that is not a whole number, including a decimal, parses as 0.
                Int32.TryParse(txtVertexgaration.Text, out val);
                m_velpf.VerExaggeration = val;
                // This reads back the value just written from the same checkbox, so the checkbox
                // does not change.
                chkReverseDir.Checked= m_velpf.isReverseDir;

                // The box is rewritten with the parsed integer, so an entry of 2.5 now reads 0.
                txtVertexgaration.Text = m_velpf.VerExaggeration.ToString();

                // The same parse rule applies here: an empty or non-integer skip count becomes 0.
                Int32.TryParse(txtI.Text, out val);
                m_velpf.VelProfile.SkipI = val;
                Int32.TryParse(txtJ.Text, out val);
                m_velpf.VelProfile.SkipJ = val;

                // The box colour is written whichever radio is checked. The colour branch below
                // writes it again.
                m_velpf.VelProfile.LineStyle.Color = txtArrordColor.BackColor;

                // Only the checked radio decides UseRamp. If neither is checked, UseRamp keeps its
                // previous value.
                if (rdoByColor.Checked)
                {
                    m_velpf.VelProfile.UseRamp = false;
                    m_velpf.VelProfile.LineStyle.Color = txtArrordColor.BackColor;
                }
                else if (rdoByRamp.Checked)
                {
                    m_velpf.VelProfile.UseRamp = true;
                    // This replaces the profile's ramp object with the combo's selection. The
                    // limits read below therefore come from the newly chosen ramp, not the ramp
                    // whose IsAuto and IsReverse were set above.
                    m_velpf.ColorRamp = (ColorRamp)cboVelRamp.SelectedItem;
                }

                // With a manual range the boxes set the ramp limits. A box left as shown (or not
                // a number) keeps the ramp's exact limit instead of its 3-digit display.
                if (!chkAutoRange.Checked)
                {
                    float min = m_velpf.ColorRamp.MinValue;
                    float max = m_velpf.ColorRamp.MaxValue;
                    // For example, a limit of 0.123456 shows as 0.123. If that text is left
                    // untouched it matches, and min stays 0.123456.
                    if (txtMinVal.Text != min.ToString("G3"))
                        min = Utilities.ParseFlt(txtMinVal.Text, min);
                    if (txtMaxVal.Text != max.ToString("G3"))
                        max = Utilities.ParseFlt(txtMaxVal.Text, max);
                    m_velpf.ColorRamp.SetLimits(min, max);
                }

                m_velpf.VelProfile.isFixedLegth = !chkFixedLength.Checked;
                // A failed parse leaves 0, and so does any value below 1e-9. Both are replaced by
                // 1.0 so the division below never divides by zero.
                Single.TryParse(txtScale.Text, out verticalScale);
                if (verticalScale < 1e-9)
                {
                    verticalScale = 1.0f;
                }


                if (m_velpf.VelProfile.isFixedLegth)
                {
                    // This is the inverse of ShowValues. For example, 2.0 at dpi 96 stores Scale
                    // 192.
                    m_velpf.VelProfile.Scale = dpi * verticalScale;

                }
                else
                {
                    // This is the inverse of ShowValues. For example, 2.0 at dpi 96 stores Scale
                    // 48.
                    m_velpf.VelProfile.Scale = dpi / verticalScale;
                }

            }
        }

        private void chkAutoRange_CheckedChanged(object sender, EventArgs e)
        {
            // The boxes are editable only with a manual range, which matches GetValues reading
            // them only when auto range is off.
            txtMinVal.Enabled = !chkAutoRange.Checked;
            txtMaxVal.Enabled = !chkAutoRange.Checked;
        }

        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            // The Tag is "1" for the colour radio and "2" for the ramp radio. Any other tag hides
            // all three controls.
            int rdoId = Convert.ToInt16(((RadioButton)sender).Tag);
            // Everything is hidden first and the switch re-shows one set. The sender's Tag is used
            // whether it was just checked or unchecked, so the result follows whichever radio
            // raised the event last.
            txtArrordColor.Visible = false;
            chkInvertColorRamp.Visible = false;
            cboVelRamp.Visible = false;


            switch (rdoId)
            {
                case 1:
                    txtArrordColor.Visible = true;
                    break;
                case 2:
                    cboVelRamp.Visible = true;
                    chkInvertColorRamp.Visible = true;
                    break;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The OK button carries DialogResult OK, so the form closes right after the values are
            // written.
            GetValues(m_velpf);
        }


        private void pic1_Paint(object sender, PaintEventArgs e)
        {
            // The preview uses the profile's own DrawArrow, so it reflects the current line style
            // and any colour already changed by the other handlers.
            if (m_velpf != null)
            {
                float w = pic1.ClientSize.Width;
                float h = pic1.ClientSize.Height;
                // The paint DPI is used only for drawing the preview; saved scales keep the
                // screen dpi from the constructor.
                float dpi = e.Graphics.DpiX;

                // The preview arrow is dpi pixels long, centred in the panel. For example, a width
                // of 222 at dpi 96 gives an offset of 63, so the arrow runs from 63 to 159.
                float offsetX = (w - dpi) / 2;
                float yPos = h / 2;
                PointF pstart = new PointF(offsetX, yPos);
                PointF pEnd = new PointF(w - offsetX, yPos);
                m_velpf.VelProfile.DrawArrow(e.Graphics, pstart, pEnd);
            }
        }

        private void txtArrordColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = ((TextBox)sender).BackColor;
            if (cd.ShowDialog(this) == DialogResult.OK)
            {
                SetColorBox(cd.Color);

                if (m_velpf != null)
                {
                    // The colour goes into the profile at once, so Cancel does not undo it.
                    m_velpf.VelProfile.LineStyle.Color = cd.Color;
                    float w = pic1.Width;
                    float h = pic1.Height;
                    float pWidth = 100.0f;
                    // This redraw uses a fixed 100-pixel arrow, not the dpi length used in
                    // pic1_Paint.
                    float offsetX = (w - pWidth) / 2;
                    float yPos = h / 2;
                    PointF pstart = new PointF(offsetX, yPos);
                    PointF pEnd = new PointF(w - offsetX, yPos);
                    // A drawing made through CreateGraphics is not kept. The next Paint event
                    // redraws the panel with the dpi-length arrow from pic1_Paint.
                    using (Graphics g = pic1.CreateGraphics())
                    {
                        m_velpf.VelProfile.DrawArrow(g, pstart, pEnd);
                    }

                }
            }
        }

        private void SetColorBox(Color c)
        {
            // Alpha is forced to 255 because a text box back colour is shown opaque.
            txtArrordColor.BackColor = Color.FromArgb(255, c);
            // The text colour comes from ColorRamp.InvertedColor so it stands out against the new
            // back colour.
            txtArrordColor.ForeColor = ColorRamp.InvertedColor(c);
            // x8 gives eight hex digits of the ARGB value, so opaque red gives ffff0000. The
            // Substring drops the alpha pair, leaving ff0000.
            String strColor = String.Format("{0:x8}", c.ToArgb());
            if (strColor.Length == 8)
            {
                strColor = strColor.Substring(2);
            }
        }


        private void colGridRamp_SelectedIndexChanged(object sender, EventArgs e)
        {
            return;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            return;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (m_velpf == null)
                return;

            // The style dialog receives the profile's VelProfile object itself. After OK the
            // preview is repainted to show what it now holds, and the using block disposes the
            // dialog.
            using (frmVectorProfileStyle vpsFrm = new frmVectorProfileStyle(m_velpf.VelProfile))
            {
                if (vpsFrm.ShowDialog(this) == DialogResult.OK)
                {
                    pic1.Invalidate();
                }
            }

            // The Set Colors button carries DialogResult Cancel. Resetting it to None keeps this
            // dialog open after the style dialog returns.
            this.DialogResult = DialogResult.None;
        }

        private void chkFixedLength_CheckedChanged(object sender, EventArgs e)
        {
            // The unit label follows the checkbox state, and the two states show reciprocal units.
            label12.Text = chkFixedLength.Checked ? "inch/ft" : "ft/inch";
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent, so disposing it also
            // releases that tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets the starting state the handlers build on. rdoByColor and auto
        /// range start checked, the min and max boxes disabled, and the ramp combo hidden. OK and
        /// Cancel are bound as AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkShowArrow = new System.Windows.Forms.CheckBox();
            this.chkLegend = new System.Windows.Forms.CheckBox();
            this.chkAutoRange = new System.Windows.Forms.CheckBox();
            this.txtMinVal = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaxVal = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblArrowColor = new System.Windows.Forms.Label();
            this.rdoByColor = new System.Windows.Forms.RadioButton();
            this.rdoByRamp = new System.Windows.Forms.RadioButton();
            this.lblArrowRamp = new System.Windows.Forms.Label();
            this.txtArrordColor = new System.Windows.Forms.TextBox();
            this.cboVelRamp = new EVRALIX.ColorRampComboBox();
            this.chkInvertColorRamp = new System.Windows.Forms.CheckBox();
            this.btnVelProfile = new System.Windows.Forms.Button();
            this.btnCancel3 = new System.Windows.Forms.Button();
            this.lblVerExag = new System.Windows.Forms.Label();
            this.txtVertexgaration = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkGrid = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkReverseDir = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pic1 = new System.Windows.Forms.Panel();
            this.txtScale = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkFixedLength = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.txtJ = new System.Windows.Forms.TextBox();
            this.txtI = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(91, 16);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(252, 20);
            this.txtTitle.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(6, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(82, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Name/Title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkShowArrow
            // 
            this.chkShowArrow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowArrow.Checked = true;
            this.chkShowArrow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowArrow.Location = new System.Drawing.Point(91, 41);
            this.chkShowArrow.Name = "chkShowArrow";
            this.chkShowArrow.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkShowArrow.Size = new System.Drawing.Size(56, 17);
            this.chkShowArrow.TabIndex = 3;
            this.chkShowArrow.Text = "Show ";
            this.chkShowArrow.UseVisualStyleBackColor = true;
            // 
            // chkLegend
            // 
            this.chkLegend.AutoSize = true;
            this.chkLegend.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkLegend.Checked = true;
            this.chkLegend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLegend.Location = new System.Drawing.Point(245, 41);
            this.chkLegend.Name = "chkLegend";
            this.chkLegend.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkLegend.Size = new System.Drawing.Size(103, 17);
            this.chkLegend.TabIndex = 5;
            this.chkLegend.Text = "Show Legend";
            this.chkLegend.UseVisualStyleBackColor = true;
            // 
            // chkAutoRange
            // 
            this.chkAutoRange.AutoSize = true;
            this.chkAutoRange.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutoRange.Checked = true;
            this.chkAutoRange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoRange.Location = new System.Drawing.Point(90, 68);
            this.chkAutoRange.Name = "chkAutoRange";
            this.chkAutoRange.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAutoRange.Size = new System.Drawing.Size(108, 17);
            this.chkAutoRange.TabIndex = 4;
            this.chkAutoRange.Text = "Auto Value Range";
            this.chkAutoRange.UseVisualStyleBackColor = true;
            this.chkAutoRange.CheckedChanged += new System.EventHandler(this.chkAutoRange_CheckedChanged);
            // 
            // txtMinVal
            // 
            this.txtMinVal.Enabled = false;
            this.txtMinVal.Location = new System.Drawing.Point(100, 91);
            this.txtMinVal.Name = "txtMinVal";
            this.txtMinVal.Size = new System.Drawing.Size(71, 20);
            this.txtMinVal.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "Value Range";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxVal
            // 
            this.txtMaxVal.Enabled = false;
            this.txtMaxVal.Location = new System.Drawing.Point(273, 91);
            this.txtMaxVal.Name = "txtMaxVal";
            this.txtMaxVal.Size = new System.Drawing.Size(70, 20);
            this.txtMaxVal.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(191, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "To";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArrowColor
            // 
            this.lblArrowColor.AutoSize = true;
            this.lblArrowColor.Location = new System.Drawing.Point(9, 20);
            this.lblArrowColor.Name = "lblArrowColor";
            this.lblArrowColor.Size = new System.Drawing.Size(73, 13);
            this.lblArrowColor.TabIndex = 1;
            this.lblArrowColor.Text = "Color Filling";
            // 
            // rdoByColor
            // 
            this.rdoByColor.AutoSize = true;
            this.rdoByColor.Checked = true;
            this.rdoByColor.Location = new System.Drawing.Point(90, 19);
            this.rdoByColor.Name = "rdoByColor";
            this.rdoByColor.Size = new System.Drawing.Size(81, 17);
            this.rdoByColor.TabIndex = 2;
            this.rdoByColor.TabStop = true;
            this.rdoByColor.Tag = "1";
            this.rdoByColor.Text = "By Color ";
            this.rdoByColor.UseVisualStyleBackColor = true;
            this.rdoByColor.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoByRamp
            // 
            this.rdoByRamp.AutoSize = true;
            this.rdoByRamp.Location = new System.Drawing.Point(201, 19);
            this.rdoByRamp.Name = "rdoByRamp";
            this.rdoByRamp.Size = new System.Drawing.Size(80, 17);
            this.rdoByRamp.TabIndex = 3;
            this.rdoByRamp.TabStop = true;
            this.rdoByRamp.Tag = "2";
            this.rdoByRamp.Text = "By Ramp ";
            this.rdoByRamp.UseVisualStyleBackColor = true;
            this.rdoByRamp.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // lblArrowRamp
            // 
            this.lblArrowRamp.Location = new System.Drawing.Point(25, 42);
            this.lblArrowRamp.Name = "lblArrowRamp";
            this.lblArrowRamp.Size = new System.Drawing.Size(63, 20);
            this.lblArrowRamp.TabIndex = 4;
            this.lblArrowRamp.Text = "Color Ramp";
            this.lblArrowRamp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtArrordColor
            // 
            this.txtArrordColor.Location = new System.Drawing.Point(90, 42);
            this.txtArrordColor.Name = "txtArrordColor";
            this.txtArrordColor.Size = new System.Drawing.Size(71, 20);
            this.txtArrordColor.TabIndex = 16;
            this.txtArrordColor.Click += new System.EventHandler(this.txtArrordColor_Click);
            // 
            // cboVelRamp
            // 
            this.cboVelRamp.ColorPalette = null;
            this.cboVelRamp.ColorRamp = null;
            this.cboVelRamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboVelRamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVelRamp.FormattingEnabled = true;
            this.cboVelRamp.Location = new System.Drawing.Point(90, 42);
            this.cboVelRamp.Name = "cboVelRamp";
            this.cboVelRamp.Size = new System.Drawing.Size(253, 21);
            this.cboVelRamp.TabIndex = 20;
            this.cboVelRamp.Visible = false;
            this.cboVelRamp.SelectedIndexChanged += new System.EventHandler(this.colGridRamp_SelectedIndexChanged);
            // 
            // chkInvertColorRamp
            // 
            this.chkInvertColorRamp.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInvertColorRamp.Location = new System.Drawing.Point(248, 69);
            this.chkInvertColorRamp.Name = "chkInvertColorRamp";
            this.chkInvertColorRamp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkInvertColorRamp.Size = new System.Drawing.Size(131, 17);
            this.chkInvertColorRamp.TabIndex = 21;
            this.chkInvertColorRamp.Text = "Invert Color Ramp";
            this.chkInvertColorRamp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkInvertColorRamp.UseVisualStyleBackColor = true;
            // 
            // btnVelProfile
            // 
            this.btnVelProfile.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnVelProfile.Location = new System.Drawing.Point(166, 394);
            this.btnVelProfile.Name = "btnVelProfile";
            this.btnVelProfile.Size = new System.Drawing.Size(71, 23);
            this.btnVelProfile.TabIndex = 20;
            this.btnVelProfile.Text = "OK";
            this.btnVelProfile.UseVisualStyleBackColor = true;
            this.btnVelProfile.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCancel3
            // 
            this.btnCancel3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel3.Location = new System.Drawing.Point(273, 394);
            this.btnCancel3.Name = "btnCancel3";
            this.btnCancel3.Size = new System.Drawing.Size(71, 23);
            this.btnCancel3.TabIndex = 21;
            this.btnCancel3.Text = "Cancel";
            this.btnCancel3.UseVisualStyleBackColor = true;
            // 
            // lblVerExag
            // 
            this.lblVerExag.Location = new System.Drawing.Point(16, 20);
            this.lblVerExag.Name = "lblVerExag";
            this.lblVerExag.Size = new System.Drawing.Size(82, 20);
            this.lblVerExag.TabIndex = 1;
            this.lblVerExag.Text = "Vet_Exageration";
            this.lblVerExag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVertexgaration
            // 
            this.txtVertexgaration.Location = new System.Drawing.Point(133, 46);
            this.txtVertexgaration.Name = "txtVertexgaration";
            this.txtVertexgaration.Size = new System.Drawing.Size(37, 20);
            this.txtVertexgaration.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtTitle);
            this.groupBox1.Controls.Add(this.lblTitle);
            this.groupBox1.Controls.Add(this.chkGrid);
            this.groupBox1.Controls.Add(this.chkShowArrow);
            this.groupBox1.Controls.Add(this.chkLegend);
            this.groupBox1.Location = new System.Drawing.Point(6, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(381, 64);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General";
            // 
            // chkGrid
            // 
            this.chkGrid.AutoSize = true;
            this.chkGrid.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkGrid.Checked = true;
            this.chkGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrid.Location = new System.Drawing.Point(157, 41);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkGrid.Size = new System.Drawing.Size(75, 17);
            this.chkGrid.TabIndex = 4;
            this.chkGrid.Text = "Show Grid";
            this.chkGrid.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkReverseDir);
            this.groupBox2.Controls.Add(this.chkFixedLength);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.pic1);
            this.groupBox2.Controls.Add(this.lblVerExag);
            this.groupBox2.Controls.Add(this.txtVertexgaration);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtScale);
            this.groupBox2.Location = new System.Drawing.Point(7, 261);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(380, 127);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Velocity Display";
            // 
            // chkReverseDir
            // 
            this.chkReverseDir.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReverseDir.Location = new System.Drawing.Point(244, 52);
            this.chkReverseDir.Name = "chkReverseDir";
            this.chkReverseDir.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkReverseDir.Size = new System.Drawing.Size(130, 17);
            this.chkReverseDir.TabIndex = 13;
            this.chkReverseDir.Text = "Reverse Direction";
            this.chkReverseDir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReverseDir.UseVisualStyleBackColor = true;
            this.chkReverseDir.CheckedChanged += new System.EventHandler(this.chkFixedLength_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(175, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "foot/";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkAutoRange);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.cboVelRamp);
            this.groupBox3.Controls.Add(this.txtMinVal);
            this.groupBox3.Controls.Add(this.chkInvertColorRamp);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lblArrowColor);
            this.groupBox3.Controls.Add(this.txtMaxVal);
            this.groupBox3.Controls.Add(this.txtArrordColor);
            this.groupBox3.Controls.Add(this.rdoByColor);
            this.groupBox3.Controls.Add(this.rdoByRamp);
            this.groupBox3.Controls.Add(this.lblArrowRamp);
            this.groupBox3.Location = new System.Drawing.Point(6, 78);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(381, 122);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Display";
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(9, 81);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(222, 36);
            this.pic1.TabIndex = 1;
            this.pic1.Paint += new System.Windows.Forms.PaintEventHandler(this.pic1_Paint);
            // 
            // txtScale
            // 
            this.txtScale.Location = new System.Drawing.Point(99, 20);
            this.txtScale.Name = "txtScale";
            this.txtScale.Size = new System.Drawing.Size(71, 20);
            this.txtScale.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button3);
            this.groupBox4.Controls.Add(this.txtJ);
            this.groupBox4.Controls.Add(this.txtI);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Location = new System.Drawing.Point(6, 206);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(381, 49);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Skip";
            // 
            // chkFixedLength
            // 
            this.chkFixedLength.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFixedLength.Checked = true;
            this.chkFixedLength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFixedLength.Location = new System.Drawing.Point(244, 23);
            this.chkFixedLength.Name = "chkFixedLength";
            this.chkFixedLength.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkFixedLength.Size = new System.Drawing.Size(130, 17);
            this.chkFixedLength.TabIndex = 13;
            this.chkFixedLength.Text = "Fixed Arrow length";
            this.chkFixedLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.chkFixedLength, "When Checked, Distance Scale is not used");
            this.chkFixedLength.UseVisualStyleBackColor = true;
            this.chkFixedLength.CheckedChanged += new System.EventHandler(this.chkFixedLength_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "Distance Scale";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button3
            // 
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.Location = new System.Drawing.Point(270, 41);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(72, 23);
            this.button3.TabIndex = 5;
            this.button3.Text = "Set Colors";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(247, 87);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Set Colors";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtJ
            // 
            this.txtJ.Location = new System.Drawing.Point(270, 15);
            this.txtJ.Name = "txtJ";
            this.txtJ.Size = new System.Drawing.Size(71, 20);
            this.txtJ.TabIndex = 4;
            // 
            // txtI
            // 
            this.txtI.Location = new System.Drawing.Point(100, 15);
            this.txtI.Name = "txtI";
            this.txtI.Size = new System.Drawing.Size(71, 20);
            this.txtI.TabIndex = 2;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(198, 15);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(69, 20);
            this.label16.TabIndex = 3;
            this.label16.Text = "J";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(9, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(89, 20);
            this.label15.TabIndex = 1;
            this.label15.Text = "I";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolTip1
            // 
            this.toolTip1.SetToolTip(this.txtJ, "Skip vector every Numth frid horizontally");
            this.toolTip1.SetToolTip(this.label15, "Skip vector every Numth frid vertically");
            // 
            // frmVector2DOptions
            // 
            this.AcceptButton = this.btnVelProfile;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel3;
            this.ClientSize = new System.Drawing.Size(399, 427);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel3);
            this.Controls.Add(this.btnVelProfile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVector2DOptions";
            this.ShowIcon = false;
            this.Text = "Vector Display Options";
            this.Load += new System.EventHandler(this.frmVector2DOptions_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
    }

}
