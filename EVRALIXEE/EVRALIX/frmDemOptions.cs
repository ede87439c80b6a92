/*
 * A modal dialog that edits a DemLayer's display and view settings in place. The constructor
 * stores the layer and copies its values into the controls with SetControls, which then sets which
 * controls are visible or enabled and fills the read-only data grid. Pressing OK runs GetControls,
 * which writes the controls back, swaps in the chosen colour ramp, sets its limits, and rebuilds
 * and redraws the texture. The overlay, height conversion and north/south flip actions change the
 * layer as soon as they are used. Every handler shares the single layer reference, and the layout
 * is shortened when the layer is not a 3D view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Keeps a reference to the caller's layer rather than a copy, so every write in GetControls
    /// and every immediate action lands on the caller's object.
    /// </summary>
    public class frmDemOptions : Form
    {
        /// <summary>
        /// Only SetControls, GetControls and the flip handler check this for null. The check box
        /// handlers, the grid fill and the overlay and conversion handlers read it directly, so
        /// they need a layer to have been passed in.
        /// </summary>
        private DemLayer myLayer = null;
        private IContainer components;
        private ColorRampComboBox cboStdColorRamp;
        private CheckBox chkReverseStdRamp;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox chkLegendOn;
        private TextBox txtStdMaxValue;
        private Label lblStdMinMaxValue;
        private TextBox txtStdMinValue;
        private Label lblStdRamp;
        private CheckBox chkAutoStdRamp;
        private Label lblMinMax;
        private CheckBox chkShadedRelief;
        private CheckBox chkVisible;
        private TextBox txtName;
        private Label label1;
        private CheckBox chkVector;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private DataGridView dataGridView1;
        private Label label2;
        private TextBox txtFactor;
        private GroupBox groupBox4;
        private CheckBox chkUseOverlay;
        private TextBox txtOverlayFile;
        private Button btnSelOverlay;
        private ColorBox colorBoxUnder;
        private ColorBox colorBoxOver;
        private Label lblUnderColor;
        private Label lblOverColor;
        private TrackBar trackBarOpacity;
        private Label label3;
        private Button btnConvertH;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private CheckBox chkSingleColor;
        private TextBox txtDatum;
        private CheckBox chkUseSink;
        private ColorBox colorBoxSingle;
        private Label txtStdMinValueSC;
        private CheckBox chkFlipYAxis;
        private TextBox txtSinkFactor;
        private Label lblDatum;
        private Label label4;
        private Label label7;
        private TextBox txtSinkOffset;
        private Button btnFlipNS;

        /// <summary>
        /// The order matters. InitializeComponent creates the controls and wires their
        /// CheckedChanged handlers, and the layer must be stored before SetControls. Setting a
        /// Checked value there can fire a handler that reads myLayer.
        /// </summary>
        public frmDemOptions(DemLayer layer)
        {
            InitializeComponent();
            myLayer = layer;
            SetControls();
        }
        /// <summary>
        /// Public, so it can be called again to reload the controls from the layer. When the layer
        /// is not a 3D view, each call also moves the groups and shrinks the form.
        /// </summary>
        public void SetControls()
        {
            if (myLayer != null)
            {
                txtName.Text = myLayer.Name;
                chkVisible.Checked = myLayer.IsVisible;
                chkShadedRelief.Checked = myLayer.IsShadedRelief;
                chkLegendOn.Checked = myLayer.IsLegendOn;
                chkAutoStdRamp.Checked = myLayer.ColorRamp.IsAuto;
                chkReverseStdRamp.Checked = myLayer.ColorRamp.IsReverse;
                colorBoxUnder.Color = myLayer.ColorRamp.UnderColor;
                colorBoxOver.Color = myLayer.ColorRamp.OverColor;
                // Opacity is cast to int for a track bar whose Maximum is 255. This relies on the
                // stored opacity staying within 0 to 255.
                trackBarOpacity.Value = myLayer.ColorRamp.Opacity;
                chkVector.Checked = myLayer.IsVector;
                // GetControls reads the ramp back from this combo's SelectedItem, not from this
                // property.
                cboStdColorRamp.ColorRamp = myLayer.ColorRamp;
                chkSingleColor.Checked = (myLayer.ColorRamp.Type == ColorFillStyle.SingleColor);
                colorBoxSingle.Color = myLayer.ColorRamp.SingleColor;

                // Both ToString here and float.TryParse in GetControls use the current culture. A
                // value loaded here therefore parses back unchanged when OK is pressed without
                // edits.
                txtFactor.Text = myLayer.Factor.ToString();
                this.txtDatum.Text = myLayer.Datum.ToString();
                txtSinkFactor.Text = myLayer.SinkFactor.ToString();
                this.txtSinkOffset.Text = myLayer.SinkOffset.ToString();
                chkUseSink.Checked = myLayer.UseSink;
                chkFlipYAxis.Checked = myLayer.FlipY;
                // chkUseOverlay_CheckedChanged is not called directly. When UseOverlay is true,
                // the change from unchecked raises the event and enables the file box and Select
                // button. When it is false, no event fires and they stay disabled, as set in the
                // designer.
                chkUseOverlay.Checked = myLayer.UseOverlay;
                this.txtOverlayFile.Text = myLayer.FileOverlay;
                // These handlers are called directly with null arguments, so they must never read
                // sender or e. They run after the check boxes are set so that the visibility and
                // enabled states match the loaded layer.
                chkSingleColor_CheckedChanged(null, null);
                // This runs after the ramp and auto flag are loaded, so the limit boxes show
                // either the layer's Z range or the ramp's stored limits, each with two decimals.
                chkAutoStdRamp_CheckedChanged(null, null);
                // Called explicitly because setting Checked to a value it already holds raises no
                // event. An unchecked layer setting would otherwise leave the sink boxes in their
                // designer state.
                chkUseSink_CheckedChanged(null, null);
                dataGridView1_Display();
                // Worked with the designer values: groupBox3 spans 381 to 540 and OK sits at 547,
                // so dy is 7. groupBox3 moves up to 226, the buttons move to 226 + 159 + 7 = 392,
                // and the form loses 150 + 7 = 157 pixels of height.
                if (myLayer.IsView3D == false)
                {
                    groupBox4.Visible = false;
                    // Measures the gap between the data group and the OK button first, so the same
                    // gap can be kept after the data group moves up into the space of the hidden
                    // view group.
                    int dy = btnOK.Top - (groupBox3.Top + groupBox3.Height);
                    groupBox3.Top = groupBox4.Top;
                    btnOK.Top = groupBox3.Top + groupBox3.Height + dy;
                    btnCancel.Top = btnOK.Top;
                    btnConvertH.Top = btnOK.Top;
                    btnFlipNS.Top = btnOK.Top;
                    // The form shrinks by the height of the hidden view group plus the gap. The
                    // buttons keep their distance below the data group, so no empty band is left
                    // at the bottom.
                    this.Height = this.Height - (groupBox4.Height + dy);
                }
            }

        }
        /// <summary>
        /// Called only from the OK handler. The name and check boxes are copied without checks, so
        /// an empty name is stored as typed.
        /// </summary>
        public void GetControls()
        {
            if (myLayer != null)
            {
                myLayer.Name = txtName.Text;
                myLayer.IsVisible = chkVisible.Checked;
                myLayer.IsShadedRelief = chkShadedRelief.Checked;
                myLayer.IsLegendOn = chkLegendOn.Checked;
                myLayer.IsVector = chkVector.Checked;
                // f is reused for every field. TryParse writes it even on failure, but a value is
                // only assigned when the parse succeeds, so an empty or invalid entry keeps the
                // layer's previous value.
                float f = 1f;
                if (float.TryParse(txtFactor.Text, out f))
                {
                    myLayer.Factor = f;
                }
                if (float.TryParse(this.txtDatum.Text, out f))
                {
                    myLayer.Datum = f;
                }
                if (float.TryParse(this.txtSinkFactor.Text, out f))
                {
                    myLayer.SinkFactor = f;
                }
                if (float.TryParse(this.txtSinkOffset.Text, out f))
                {
                    myLayer.SinkOffset = f;
                }
                // Writes the datum back to the box so it shows the value actually kept, which is
                // the old one when the entry could not be parsed.
                this.txtDatum.Text = myLayer.Datum.ToString();
                myLayer.FlipY = chkFlipYAxis.Checked;
                myLayer.UseSink = chkUseSink.Checked;
                myLayer.UseOverlay = chkUseOverlay.Checked;
                myLayer.FileOverlay = this.txtOverlayFile.Text;

                // The whole ramp object is replaced with the selected item. All the ramp settings
                // below are written onto that selected instance, so the replacement has to come
                // first.
                myLayer.ColorRamp = (ColorRamp)cboStdColorRamp.SelectedItem;
                myLayer.ColorRamp.IsAuto = chkAutoStdRamp.Checked;
                myLayer.ColorRamp.IsReverse = chkReverseStdRamp.Checked;
                myLayer.ColorRamp.UnderColor = colorBoxUnder.Color;
                myLayer.ColorRamp.OverColor = colorBoxOver.Color;
                // The cast to byte is lossless because the track bar range tops out at 255.
                byte opacity = (byte)trackBarOpacity.Value;
                myLayer.ColorRamp.Opacity = opacity;
                // The single-colour check box sets the fill style. The single colour and the ramp
                // settings are saved either way, so switching back later restores both.
                myLayer.ColorRamp.Type = (chkSingleColor.Checked) ? ColorFillStyle.SingleColor : ColorFillStyle.ColorRamp;
                myLayer.ColorRamp.SingleColor = colorBoxSingle.Color;
                // Defaults to the layer's Z range. With auto values on, or when a manual entry
                // throws while parsing, that bound falls back to the data extent.
                float min = myLayer.Zmin;
                float max = myLayer.Zmax;
                if (chkAutoStdRamp.Checked == false)
                {
                    try { min = Utilities.ParseFlt(txtStdMinValue.Text, min, ""); }
                    catch { }
                    try { max = Utilities.ParseFlt(txtStdMaxValue.Text, max, ""); }
                    catch { }
                }
                // Limits are set only after the ramp is replaced and configured. The texture is
                // then rebuilt and redrawn so the display reflects every change in one pass.
                myLayer.ColorRamp.SetLimits(min, max);
                myLayer.LoadTexture();
                myLayer.ReDraw();

            }
        }

        #region Processing

        /// <summary>
        /// Single-colour mode and ramp mode show mutually exclusive control sets. Ramp controls are
        /// hidden and only the single-colour label and box are shown, and the reverse happens when
        /// it is cleared.
        /// </summary>
        private void chkSingleColor_CheckedChanged(object sender, EventArgs e)
        {
            // The opacity slider, its label and the single-colour check box itself are not in
            // either list, so they stay visible in both modes.
            bool color = chkSingleColor.Checked;
            lblMinMax.Visible = !color;
            txtStdMinValue.Visible = !color;
            lblStdMinMaxValue.Visible = !color;
            txtStdMaxValue.Visible = !color;
            chkAutoStdRamp.Visible = !color;
            lblStdRamp.Visible = !color;
            cboStdColorRamp.Visible = !color;
            chkReverseStdRamp.Visible = !color;
            lblOverColor.Visible = !color;
            colorBoxUnder.Visible = !color;
            lblUnderColor.Visible = !color;
            colorBoxOver.Visible = !color;

            // txtStdMinValueSC is a Label. It appears only in single-colour mode, next to
            // colorBoxSingle.
            txtStdMinValueSC.Visible = color;
            colorBoxSingle.Visible = color;

        }
        /// <summary>
        /// Auto mode locks the limit boxes and shows the data's Z extent. Manual mode shows the
        /// ramp's own stored limits.
        /// </summary>
        private void chkAutoStdRamp_CheckedChanged(object sender, EventArgs e)
        {
            // The boxes are disabled, not hidden, so the user can still see the limits that auto
            // mode will apply.
            txtStdMinValue.Enabled = !chkAutoStdRamp.Checked;
            txtStdMaxValue.Enabled = !chkAutoStdRamp.Checked;
            if (chkAutoStdRamp.Checked)
            {
                txtStdMinValue.Text = myLayer.Zmin.ToString("F2");
                txtStdMaxValue.Text = myLayer.Zmax.ToString("F2");
            }
            else
            {
                // The limits are shown to two decimals, and in manual mode GetControls reads them
                // back from this text. For example, a stored limit of 0.123 shows as 0.12, and OK
                // sends that text to the parser.
                txtStdMinValue.Text = myLayer.ColorRamp.MinValue.ToString("F2");
                txtStdMaxValue.Text = myLayer.ColorRamp.MaxValue.ToString("F2");
            }
        }
        /// <summary>
        /// Rebuilds the five fixed summary rows from the layer. It is called again after a height
        /// conversion, since Z extents may change.
        /// </summary>
        private void dataGridView1_Display()
        {
            // AllowUserToAddRows is off, so this gives exactly five rows. Later calls overwrite
            // the same cells instead of adding rows.
            dataGridView1.RowCount = 5;
            dataGridView1.Rows[0].Cells[0].Value = "Array size";
            // Shows the column and row counts, for example "200 x 150". The other rows use F2
            // pairs such as "0.00 - 1990.00".
            dataGridView1.Rows[0].Cells[1].Value = string.Format("{0} x {1}", myLayer.NX, myLayer.NY);
            dataGridView1.Rows[1].Cells[0].Value = "Grid spacing";
            dataGridView1.Rows[1].Cells[1].Value = string.Format("{0:F2} x {1:F2}", myLayer.DX, myLayer.DY);

            dataGridView1.Rows[2].Cells[0].Value = "Extents X";
            dataGridView1.Rows[2].Cells[1].Value = string.Format("{0:F2} - {1:F2}", myLayer.Xmin, myLayer.Xmax);

            dataGridView1.Rows[3].Cells[0].Value = "Extents Y";
            dataGridView1.Rows[3].Cells[1].Value = string.Format("{0:F2} - {1:F2}", myLayer.Ymin, myLayer.Ymax);

            dataGridView1.Rows[4].Cells[0].Value = "Extents Z";
            dataGridView1.Rows[4].Cells[1].Value = string.Format("{0:F2} - {1:F2}", myLayer.Zmin, myLayer.Zmax);

        }

        /// <summary>
        /// OK carries DialogResult.OK, so the form closes after the values are written to the
        /// layer. Cancel writes nothing back, although overlay, conversion and flip actions have
        /// already changed the layer.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            GetControls();
        }

        private void chkUseOverlay_CheckedChanged(object sender, EventArgs e)
        {
            // The file box is read-only, so the path can only be set through the Select button,
            // which this also enables.
            this.txtOverlayFile.Enabled = chkUseOverlay.Checked;
            btnSelOverlay.Enabled = chkUseOverlay.Checked;
        }
        private void chkUseSink_CheckedChanged(object sender, EventArgs e)
        {
            // The sink factor and offset are only editable with the sink effect on. GetControls
            // still saves whatever they contain.
            this.txtSinkFactor.Enabled = chkUseSink.Checked;
            this.txtSinkOffset.Enabled = chkUseSink.Checked;
        }
        private void btnSelOverlay_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "Select image file";
            openFileDialog1.Filter = "All files (*.*)|*.*|jpeg (*.jpg)|*.jpg|bmp (*.bmp)|*.bmp|png (*.png)|*.png|gif (*.gif)|*.gif|tiff (*.tiff)|*.tiff|tif (*.tif)|*.tif";
            // FilterIndex is 1-based, so the dialog opens on the "All files" filter.
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The image is loaded into a temporary raster layer and applied at once as the
                // texture, before OK is pressed. Only the file name text is deferred to
                // GetControls.
                RasterLayer layer = new RasterLayer(myLayer.Viewer, 0, false);
                layer.LoadFromFile(openFileDialog1.FileName, null);
                myLayer.UpdateTexture(layer);
                // The path text is set only after the load and texture update return. If loading
                // throws, the box keeps its previous path.
                this.txtOverlayFile.Text = openFileDialog1.FileName;
            }
        }
        /// <summary>
        /// After a conversion the limit boxes are refreshed only in auto mode. Manual limits typed
        /// by the user are left untouched.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // The conversion dialog gets the same layer. The limit boxes and grid are refreshed
            // only when it returns OK, and the using block disposes it either way.
            using (frmConvertDemHeight fm = new frmConvertDemHeight(myLayer))
            if (fm.ShowDialog() == DialogResult.OK)
            {
                //update the limits
                if (chkAutoStdRamp.Checked)
                {
                    txtStdMinValue.Text = myLayer.Zmin.ToString("F2");
                    txtStdMaxValue.Text = myLayer.Zmax.ToString("F2");
                }
                // Refreshes the grid so the Z extent row shows the layer's values after the
                // conversion.
                dataGridView1_Display();
            }
        }
        /// <summary>
        /// The flip acts on the layer immediately and is not undone by Cancel.
        /// </summary>
        private void btnFlipNS_Click(object sender, EventArgs e)
        {
            // The wait cursor applies to this form only and is reset once FlipNorthSouth returns.
            this.Cursor = Cursors.WaitCursor;
            if (myLayer != null)
            {
                myLayer.FlipNorthSouth();
            }
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The null check covers the case where the components container was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and groups, places them, and wires the check box and button
        /// handlers. OK and Cancel carry DialogResult values, and Cancel has no Click handler. The
        /// positions set here are the ones SetControls measures when it hides the view group.
        /// SuspendLayout and ResumeLayout batch layout while the controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDemOptions));
            this.chkReverseStdRamp = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkLegendOn = new System.Windows.Forms.CheckBox();
            this.txtStdMaxValue = new System.Windows.Forms.TextBox();
            this.lblStdMinMaxValue = new System.Windows.Forms.Label();
            this.txtStdMinValue = new System.Windows.Forms.TextBox();
            this.lblStdRamp = new System.Windows.Forms.Label();
            this.chkAutoStdRamp = new System.Windows.Forms.CheckBox();
            this.lblMinMax = new System.Windows.Forms.Label();
            this.chkShadedRelief = new System.Windows.Forms.CheckBox();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkVector = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.trackBarOpacity = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.colorBoxOver = new EVRALIX.ColorBox();
            this.colorBoxSingle = new EVRALIX.ColorBox();
            this.colorBoxUnder = new EVRALIX.ColorBox();
            this.lblOverColor = new System.Windows.Forms.Label();
            this.txtStdMinValueSC = new System.Windows.Forms.Label();
            this.cboStdColorRamp = new EVRALIX.ColorRampComboBox();
            this.lblUnderColor = new System.Windows.Forms.Label();
            this.chkSingleColor = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFactor = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkUseOverlay = new System.Windows.Forms.CheckBox();
            this.txtOverlayFile = new System.Windows.Forms.TextBox();
            this.txtSinkOffset = new System.Windows.Forms.TextBox();
            this.txtDatum = new System.Windows.Forms.TextBox();
            this.txtSinkFactor = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDatum = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSelOverlay = new System.Windows.Forms.Button();
            this.chkUseSink = new System.Windows.Forms.CheckBox();
            this.chkFlipYAxis = new System.Windows.Forms.CheckBox();
            this.btnConvertH = new System.Windows.Forms.Button();
            this.btnFlipNS = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOpacity)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkReverseStdRamp
            // 
            this.chkReverseStdRamp.Location = new System.Drawing.Point(323, 70);
            this.chkReverseStdRamp.Name = "chkReverseStdRamp";
            this.chkReverseStdRamp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkReverseStdRamp.Size = new System.Drawing.Size(93, 20);
            this.chkReverseStdRamp.TabIndex = 8;
            this.chkReverseStdRamp.Text = "Reverse ramp";
            this.chkReverseStdRamp.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(321, 547);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(227, 547);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkLegendOn
            // 
            this.chkLegendOn.Location = new System.Drawing.Point(238, 43);
            this.chkLegendOn.Name = "chkLegendOn";
            this.chkLegendOn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkLegendOn.Size = new System.Drawing.Size(134, 17);
            this.chkLegendOn.TabIndex = 4;
            this.chkLegendOn.Text = "Use Legend";
            this.chkLegendOn.UseVisualStyleBackColor = true;
            // 
            // txtStdMaxValue
            // 
            this.txtStdMaxValue.Location = new System.Drawing.Point(250, 39);
            this.txtStdMaxValue.Name = "txtStdMaxValue";
            this.txtStdMaxValue.Size = new System.Drawing.Size(68, 20);
            this.txtStdMaxValue.TabIndex = 4;
            // 
            // lblStdMinMaxValue
            // 
            this.lblStdMinMaxValue.Location = new System.Drawing.Point(161, 39);
            this.lblStdMinMaxValue.Name = "lblStdMinMaxValue";
            this.lblStdMinMaxValue.Size = new System.Drawing.Size(83, 20);
            this.lblStdMinMaxValue.TabIndex = 3;
            this.lblStdMinMaxValue.Text = "Max Limit";
            this.lblStdMinMaxValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStdMinValue
            // 
            this.txtStdMinValue.Location = new System.Drawing.Point(108, 41);
            this.txtStdMinValue.Name = "txtStdMinValue";
            this.txtStdMinValue.Size = new System.Drawing.Size(47, 20);
            this.txtStdMinValue.TabIndex = 2;
            // 
            // lblStdRamp
            // 
            this.lblStdRamp.Location = new System.Drawing.Point(42, 39);
            this.lblStdRamp.Name = "lblStdRamp";
            this.lblStdRamp.Size = new System.Drawing.Size(60, 20);
            this.lblStdRamp.TabIndex = 1;
            this.lblStdRamp.Text = "Std ramp";
            this.lblStdRamp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkAutoStdRamp
            // 
            this.chkAutoStdRamp.Location = new System.Drawing.Point(323, 41);
            this.chkAutoStdRamp.Name = "chkAutoStdRamp";
            this.chkAutoStdRamp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkAutoStdRamp.Size = new System.Drawing.Size(93, 20);
            this.chkAutoStdRamp.TabIndex = 5;
            this.chkAutoStdRamp.Text = "Auto values";
            this.chkAutoStdRamp.UseVisualStyleBackColor = true;
            this.chkAutoStdRamp.CheckedChanged += new System.EventHandler(this.chkAutoStdRamp_CheckedChanged);
            // 
            // lblMinMax
            // 
            this.lblMinMax.Location = new System.Drawing.Point(6, 67);
            this.lblMinMax.Name = "lblMinMax";
            this.lblMinMax.Size = new System.Drawing.Size(97, 20);
            this.lblMinMax.TabIndex = 6;
            this.lblMinMax.Text = "Min / Max limits";
            this.lblMinMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkShadedRelief
            // 
            this.chkShadedRelief.Enabled = false;
            this.chkShadedRelief.Location = new System.Drawing.Point(84, 67);
            this.chkShadedRelief.Name = "chkShadedRelief";
            this.chkShadedRelief.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkShadedRelief.Size = new System.Drawing.Size(133, 17);
            this.chkShadedRelief.TabIndex = 5;
            this.chkShadedRelief.Text = "Shaded relief";
            this.chkShadedRelief.UseVisualStyleBackColor = true;
            // 
            // chkVisible
            // 
            this.chkVisible.Location = new System.Drawing.Point(84, 43);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkVisible.Size = new System.Drawing.Size(70, 17);
            this.chkVisible.TabIndex = 3;
            this.chkVisible.Text = "Visible";
            this.chkVisible.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(84, 19);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(291, 20);
            this.txtName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkVector
            // 
            this.chkVector.Location = new System.Drawing.Point(238, 67);
            this.chkVector.Name = "chkVector";
            this.chkVector.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkVector.Size = new System.Drawing.Size(135, 17);
            this.chkVector.TabIndex = 6;
            this.chkVector.Text = "Display as vector";
            this.chkVector.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkVisible);
            this.groupBox1.Controls.Add(this.chkShadedRelief);
            this.groupBox1.Controls.Add(this.chkVector);
            this.groupBox1.Controls.Add(this.chkLegendOn);
            this.groupBox1.Location = new System.Drawing.Point(10, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(422, 91);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Layer";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.trackBarOpacity);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.colorBoxOver);
            this.groupBox2.Controls.Add(this.colorBoxSingle);
            this.groupBox2.Controls.Add(this.colorBoxUnder);
            this.groupBox2.Controls.Add(this.txtStdMinValue);
            this.groupBox2.Controls.Add(this.lblOverColor);
            this.groupBox2.Controls.Add(this.txtStdMinValueSC);
            this.groupBox2.Controls.Add(this.cboStdColorRamp);
            this.groupBox2.Controls.Add(this.lblUnderColor);
            this.groupBox2.Controls.Add(this.txtStdMaxValue);
            this.groupBox2.Controls.Add(this.lblMinMax);
            this.groupBox2.Controls.Add(this.chkSingleColor);
            this.groupBox2.Controls.Add(this.chkAutoStdRamp);
            this.groupBox2.Controls.Add(this.lblStdRamp);
            this.groupBox2.Controls.Add(this.chkReverseStdRamp);
            this.groupBox2.Controls.Add(this.lblStdMinMaxValue);
            this.groupBox2.Location = new System.Drawing.Point(10, 101);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(422, 119);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Stretch values";
            // 
            // trackBarOpacity
            // 
            this.trackBarOpacity.AutoSize = false;
            this.trackBarOpacity.Location = new System.Drawing.Point(247, 12);
            this.trackBarOpacity.Maximum = 255;
            this.trackBarOpacity.Name = "trackBarOpacity";
            this.trackBarOpacity.Size = new System.Drawing.Size(74, 23);
            this.trackBarOpacity.TabIndex = 20;
            this.trackBarOpacity.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(157, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 20);
            this.label3.TabIndex = 19;
            this.label3.Text = "";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorBoxOver
            // 
            this.colorBoxOver.AnchorSize = new System.Drawing.Size(57, 21);
            this.colorBoxOver.BackColor = System.Drawing.Color.White;
            this.colorBoxOver.Color = System.Drawing.Color.White;
            this.colorBoxOver.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
            this.colorBoxOver.Location = new System.Drawing.Point(261, 92);
            this.colorBoxOver.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.colorBoxOver.Name = "colorBoxOver";
            this.colorBoxOver.Size = new System.Drawing.Size(57, 21);
            this.colorBoxOver.TabIndex = 18;
            // 
            // colorBoxSingle
            // 
            this.colorBoxSingle.AnchorSize = new System.Drawing.Size(48, 21);
            this.colorBoxSingle.BackColor = System.Drawing.Color.White;
            this.colorBoxSingle.Color = System.Drawing.Color.White;
            this.colorBoxSingle.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
            this.colorBoxSingle.Location = new System.Drawing.Point(108, 39);
            this.colorBoxSingle.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.colorBoxSingle.Name = "colorBoxSingle";
            this.colorBoxSingle.Size = new System.Drawing.Size(48, 21);
            this.colorBoxSingle.TabIndex = 16;
            // 
            // colorBoxUnder
            // 
            this.colorBoxUnder.AnchorSize = new System.Drawing.Size(57, 21);
            this.colorBoxUnder.BackColor = System.Drawing.Color.White;
            this.colorBoxUnder.Color = System.Drawing.Color.White;
            this.colorBoxUnder.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
            this.colorBoxUnder.Location = new System.Drawing.Point(108, 92);
            this.colorBoxUnder.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.colorBoxUnder.Name = "colorBoxUnder";
            this.colorBoxUnder.Size = new System.Drawing.Size(57, 21);
            this.colorBoxUnder.TabIndex = 16;
            // 
            // lblOverColor
            // 
            this.lblOverColor.Location = new System.Drawing.Point(170, 92);
            this.lblOverColor.Name = "lblOverColor";
            this.lblOverColor.Size = new System.Drawing.Size(90, 20);
            this.lblOverColor.TabIndex = 17;
            this.lblOverColor.Text = "";
            this.lblOverColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStdMinValueSC
            // 
            this.txtStdMinValueSC.Location = new System.Drawing.Point(68, 39);
            this.txtStdMinValueSC.Name = "txtStdMinValueSC";
            this.txtStdMinValueSC.Size = new System.Drawing.Size(34, 20);
            this.txtStdMinValueSC.TabIndex = 15;
            this.txtStdMinValueSC.Text = "";
            this.txtStdMinValueSC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboStdColorRamp
            // 
            this.cboStdColorRamp.ColorPalette = null;
            this.cboStdColorRamp.ColorRamp = null;
            this.cboStdColorRamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStdColorRamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStdColorRamp.FormattingEnabled = true;
            this.cboStdColorRamp.Location = new System.Drawing.Point(108, 68);
            this.cboStdColorRamp.Name = "cboStdColorRamp";
            this.cboStdColorRamp.Size = new System.Drawing.Size(210, 21);
            this.cboStdColorRamp.TabIndex = 7;
            // 
            // lblUnderColor
            // 
            this.lblUnderColor.Location = new System.Drawing.Point(6, 91);
            this.lblUnderColor.Name = "lblUnderColor";
            this.lblUnderColor.Size = new System.Drawing.Size(97, 20);
            this.lblUnderColor.TabIndex = 15;
            this.lblUnderColor.Text = "";
            this.lblUnderColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSingleColor
            // 
            this.chkSingleColor.AutoSize = true;
            this.chkSingleColor.Location = new System.Drawing.Point(6, 19);
            this.chkSingleColor.Name = "chkSingleColor";
            this.chkSingleColor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkSingleColor.Size = new System.Drawing.Size(82, 17);
            this.chkSingleColor.TabIndex = 5;
            this.chkSingleColor.Text = "";
            this.chkSingleColor.UseVisualStyleBackColor = true;
            this.chkSingleColor.CheckedChanged += new System.EventHandler(this.chkSingleColor_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.Location = new System.Drawing.Point(10, 381);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(422, 159);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Data";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.Size = new System.Drawing.Size(416, 140);
            this.dataGridView1.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Property";
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 85;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Value";
            this.Column2.MinimumWidth = 6;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 59;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Factor";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFactor
            // 
            this.txtFactor.Location = new System.Drawing.Point(144, 44);
            this.txtFactor.Name = "txtFactor";
            this.txtFactor.Size = new System.Drawing.Size(71, 20);
            this.txtFactor.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkUseOverlay);
            this.groupBox4.Controls.Add(this.txtOverlayFile);
            this.groupBox4.Controls.Add(this.txtSinkOffset);
            this.groupBox4.Controls.Add(this.txtDatum);
            this.groupBox4.Controls.Add(this.txtSinkFactor);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.txtFactor);
            this.groupBox4.Controls.Add(this.lblDatum);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.btnSelOverlay);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.chkUseSink);
            this.groupBox4.Controls.Add(this.chkFlipYAxis);
            this.groupBox4.Location = new System.Drawing.Point(10, 226);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(422, 150);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "View";
            // 
            // chkUseOverlay
            // 
            this.chkUseOverlay.AutoSize = true;
            this.chkUseOverlay.Location = new System.Drawing.Point(10, 98);
            this.chkUseOverlay.Margin = new System.Windows.Forms.Padding(2);
            this.chkUseOverlay.Name = "chkUseOverlay";
            this.chkUseOverlay.Size = new System.Drawing.Size(116, 17);
            this.chkUseOverlay.TabIndex = 8;
            this.chkUseOverlay.Text = "Overlay raster layer";
            this.chkUseOverlay.UseVisualStyleBackColor = true;
            this.chkUseOverlay.CheckedChanged += new System.EventHandler(this.chkUseOverlay_CheckedChanged);
            // 
            // txtOverlayFile
            // 
            this.txtOverlayFile.Enabled = false;
            this.txtOverlayFile.Location = new System.Drawing.Point(10, 115);
            this.txtOverlayFile.Name = "txtOverlayFile";
            this.txtOverlayFile.ReadOnly = true;
            this.txtOverlayFile.Size = new System.Drawing.Size(391, 20);
            this.txtOverlayFile.TabIndex = 3;
            // 
            // txtSinkOffset
            // 
            this.txtSinkOffset.Location = new System.Drawing.Point(330, 67);
            this.txtSinkOffset.Name = "txtSinkOffset";
            this.txtSinkOffset.Size = new System.Drawing.Size(71, 20);
            this.txtSinkOffset.TabIndex = 5;
            // 
            // txtDatum
            // 
            this.txtDatum.Location = new System.Drawing.Point(144, 67);
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.Size = new System.Drawing.Size(71, 20);
            this.txtDatum.TabIndex = 2;
            this.txtDatum.Text = "0";
            // 
            // txtSinkFactor
            // 
            this.txtSinkFactor.Location = new System.Drawing.Point(330, 43);
            this.txtSinkFactor.Name = "txtSinkFactor";
            this.txtSinkFactor.Size = new System.Drawing.Size(71, 20);
            this.txtSinkFactor.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(226, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(98, 20);
            this.label7.TabIndex = 1;
            this.label7.Text = "Sink offset";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDatum
            // 
            this.lblDatum.Location = new System.Drawing.Point(6, 67);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Size = new System.Drawing.Size(134, 20);
            this.lblDatum.TabIndex = 1;
            this.lblDatum.Text = "Datum";
            this.lblDatum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(223, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 20);
            this.label4.TabIndex = 1;
            this.label4.Text = "Sink factor";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSelOverlay
            // 
            this.btnSelOverlay.Enabled = false;
            this.btnSelOverlay.Location = new System.Drawing.Point(349, 93);
            this.btnSelOverlay.Name = "btnSelOverlay";
            this.btnSelOverlay.Size = new System.Drawing.Size(52, 22);
            this.btnSelOverlay.TabIndex = 7;
            this.btnSelOverlay.Text = "Select";
            this.btnSelOverlay.UseVisualStyleBackColor = true;
            this.btnSelOverlay.Click += new System.EventHandler(this.btnSelOverlay_Click);
            // 
            // chkUseSink
            // 
            this.chkUseSink.Location = new System.Drawing.Point(229, 18);
            this.chkUseSink.Name = "chkUseSink";
            this.chkUseSink.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkUseSink.Size = new System.Drawing.Size(172, 17);
            this.chkUseSink.TabIndex = 8;
            this.chkUseSink.Text = "Sink effect";
            this.chkUseSink.UseVisualStyleBackColor = true;
            this.chkUseSink.CheckedChanged += new System.EventHandler(this.chkUseSink_CheckedChanged);
            // 
            // chkFlipYAxis
            // 
            this.chkFlipYAxis.Location = new System.Drawing.Point(72, 21);
            this.chkFlipYAxis.Name = "chkFlipYAxis";
            this.chkFlipYAxis.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkFlipYAxis.Size = new System.Drawing.Size(144, 17);
            this.chkFlipYAxis.TabIndex = 8;
            this.chkFlipYAxis.Text = "Flip Y axis";
            this.chkFlipYAxis.UseVisualStyleBackColor = true;
            // 
            // btnConvertH
            // 
            this.btnConvertH.Location = new System.Drawing.Point(10, 547);
            this.btnConvertH.Name = "btnConvertH";
            this.btnConvertH.Size = new System.Drawing.Size(90, 23);
            this.btnConvertH.TabIndex = 5;
            this.btnConvertH.Text = "Convert height";
            this.btnConvertH.UseVisualStyleBackColor = true;
            this.btnConvertH.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnFlipNS
            // 
            this.btnFlipNS.Location = new System.Drawing.Point(118, 547);
            this.btnFlipNS.Name = "btnFlipNS";
            this.btnFlipNS.Size = new System.Drawing.Size(90, 23);
            this.btnFlipNS.TabIndex = 5;
            this.btnFlipNS.Text = "Flip N / S";
            this.btnFlipNS.UseVisualStyleBackColor = true;
            this.btnFlipNS.Click += new System.EventHandler(this.btnFlipNS_Click);
            // 
            // frmDemOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 575);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnFlipNS);
            this.Controls.Add(this.btnConvertH);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDemOptions";
            this.Text = "Raster properties";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOpacity)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
