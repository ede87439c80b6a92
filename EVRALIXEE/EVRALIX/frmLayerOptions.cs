/*
 * Edits one layer's settings in a modal dialog. The constructor copies the layer's values into the
 * controls, and btnOk_Click copies them back onto the same layer object. Cancel writes nothing
 * back, with two exceptions. The constructor may already have attached a new LabelStyle to the
 * layer. btnMaterial_Click edits the layer's material in place and redraws at once. All handlers
 * share _selectedLayer, and the font dialog hands its choice to btnOk_Click through
 * lblPreview.Font.
 */
using EVRALIX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Modal dialog that edits one layer's display settings. Values are copied into the controls on
    /// open and written back only when OK is clicked.
    /// </summary>
    public class frmLayerOptions : Form
    {
        /// <summary>
        /// The layer being edited. It holds a reference to the caller's object, so writes through
        /// it are seen by the caller. When it is null, the controls keep their designer defaults
        /// and OK changes nothing.
        /// </summary>
        private Layer _selectedLayer;
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;
        private Label label2;
        private TextBox txtName;
        private CheckBox chkShowLayer;
        private CheckBox chkShowLegend;
        private Button btnOk;
        private Button btnCancel;
        private Button btnMaterial;
        private GroupBox grpZScale;
        private TextBox txtElev;
        private Label _labelElevation;
        /// <summary>
        /// Its Style property carries the line style in both directions: it is loaded in the
        /// constructor and read back in btnOk_Click.
        /// </summary>
        private LineSettings _lineSetLineType;
        private Panel panel1;
        private TabControl tabControl1;
        private TabPage tabGeneral;
        private TabPage tabLabels;
        private GroupBox grpTextProperties;
        private ColorBox FillColorBox;
        private ColorBox TextColorBox;
        private Label label4;
        private Label label1;
        private GroupBox grpBackground;
        private Label label7;
        private ColorBox TextOutLineBox;
        private Label label3;
        private ColorBox FillOutlineBox;
        private GroupBox grpTextSettings;
        private ComboBox cmbVAlign;
        private ComboBox cmbHAlign;
        private Label label9;
        private Label label10;
        private GroupBox grpLabels;
        private Button btnFont;
        /// <summary>
        /// Holds the font that will be saved, as well as showing it. Its ForeColor is set only when
        /// the dialog opens, so later colour picks do not change the preview.
        /// </summary>
        private Label lblPreview;
        private CheckBox chkShowLabels;

        /// <summary>
        /// Options for Layer Properties
        /// </summary>
        public frmLayerOptions(Layer layer)
        {
            // Must run first, because every control field is created inside it and stays null
            // until then.
            InitializeComponent();

            _selectedLayer = layer;
            // The font button stays disabled unless the layer has labels, because font changes are
            // saved only into Labels.Style.
            btnFont.Enabled = false;

            // With a null layer, the colour boxes stay Transparent. The alignment combos stay
            // unselected and the font button stays disabled.
            if (_selectedLayer != null)
            {
                txtName.Text = _selectedLayer.Name;
                chkShowLayer.Checked = _selectedLayer.IsVisible;
                chkShowLegend.Checked = _selectedLayer.IsLegendOn;
                chkShowLabels.Checked = _selectedLayer.IsLabeled;
                // Setting Checked only raises CheckedChanged when the value changes. This call
                // keeps the legend checkbox's enabled state in step even when the layer starts
                // hidden.
                chkShowLayer_CheckedChanged(null, null);

                // txtElev and its label are children of grpZScale. A raster layer that is not in
                // 3D view therefore still hides its elevation box, even though the lines below set
                // it visible.
                grpZScale.Visible = _selectedLayer.IsView3D;
                btnMaterial.Visible = _selectedLayer.IsView3D;
                if (_selectedLayer is RasterLayer)
                {
                    _labelElevation.Visible = true;
                    txtElev.Visible = true;
                    txtElev.Text = ((RasterLayer) _selectedLayer).Elevation.ToString();
                }
                else
                {
                    _labelElevation.Visible = false;
                    txtElev.Visible = false;
                }

                _lineSetLineType.Style = _selectedLayer.LineStyle;
                if (_selectedLayer.Labels != null)
                {
                    btnFont.Enabled = true;
                    // A default style is created here so that btnOk_Click can read Labels.Style
                    // without a null check whenever Labels is set.
                    if (_selectedLayer.Labels.Style == null)
                        _selectedLayer.Labels.Style = new LabelStyle();

                    LabelStyle ls = _selectedLayer.Labels.Style;
                    TextColorBox.Color = ls.TextColor;
                    FillColorBox.Color = ls.FillColor;
                    TextOutLineBox.Color = ls.TextOutline;
                    FillOutlineBox.Color = ls.BoxOutline.Color;
                    lblPreview.ForeColor = ls.TextColor;
                    lblPreview.Font = ls.Font;

                    try
                    {
                        // The enum value is cast directly to a list index. A value outside the
                        // three list entries throws, which is caught, so the combo keeps its
                        // designer default.
                        cmbHAlign.SelectedIndex = (int) ls.HAlign;
                        cmbVAlign.SelectedIndex = (int) ls.VAlign;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// btnOk has DialogResult.OK, so the form closes after this handler has written the values
        /// back.
        /// </summary>
        private void btnOk_Click(object a, EventArgs b)
        {
            if (_selectedLayer != null)
            {
                // General settings are written back unconditionally, including values the user
                // left unchanged.
                _selectedLayer.Name = txtName.Text;
                _selectedLayer.IsVisible = chkShowLayer.Checked;
                _selectedLayer.IsLegendOn = chkShowLegend.Checked;
                _selectedLayer.IsLabeled = chkShowLabels.Checked;
                float zscale;
                // Elevation changes only for raster layers with parseable text. Unparseable text
                // keeps the old value, and Prepare runs only after a new value is set.
                if (_selectedLayer is RasterLayer &&
                    float.TryParse(txtElev.Text, out zscale))
                {
                    RasterLayer layer = (RasterLayer) _selectedLayer;
                    layer.Elevation = zscale;
                    // Runs only after a new elevation has been assigned, so the raster is prepared
                    // against the updated value.
                    layer.Prepare();
                }

                _selectedLayer.LineStyle = _lineSetLineType.Style;

                if (_selectedLayer.Labels != null)
                {
                    // Not null-checked because the constructor created a style whenever Labels was
                    // set at open time.
                    LabelStyle ls = _selectedLayer.Labels.Style;
                    ls.TextColor = TextColorBox.Color;
                    ls.FillColor = FillColorBox.Color;
                    ls.TextOutline = TextOutLineBox.Color;
                    ls.BoxOutline.Color = FillOutlineBox.Color;

                    // Transparent acts as "off" for each feature. For example, choosing
                    // Transparent as the fill colour sets IsBgFilled to false.
                    ls.IsBgFilled = (FillColorBox.Color != Color.Transparent);
                    ls.IsOutlined = (TextOutLineBox.Color != Color.Transparent);
                    ls.IsBoxVisible = (FillOutlineBox.Color != Color.Transparent);

                    // Set the align to the combo box values
                    int tempAlign = cmbHAlign.SelectedIndex;
                    // Only indices 0 to 2 map to alignments. -1, meaning nothing is selected,
                    // leaves the layer's existing alignment unchanged.
                    if (tempAlign >= 0 && tempAlign < 3)
                        ls.HAlign = (HorizontalAlignment) tempAlign;

                    // Applies the same 0 to 2 rule as the horizontal combo.
                    tempAlign = cmbVAlign.SelectedIndex;
                    if (tempAlign >= 0 && tempAlign < 3)
                        ls.VAlign = (System.Windows.Forms.VisualStyles.VerticalAlignment) tempAlign;

                    // The preview label holds the font picked in the font dialog, so it is the
                    // source of the saved font.
                    ls.Font = lblPreview.Font;
                }
            }
        }

        /// <summary>
        /// The constructor also calls this directly with null arguments, so it must not use its
        /// sender or event arguments.
        /// </summary>
        private void chkShowLayer_CheckedChanged(object a, EventArgs b)
        {
            // The legend option is editable only while the layer itself is shown.
            chkShowLegend.Enabled = chkShowLayer.Checked;
        }

        private void btnMaterial_Click(object a, EventArgs b)
        {
            // Without a layer there is no material to edit, so the click does nothing.
            if (_selectedLayer == null)
                return;

            // A material is created if the layer has none, so the material dialog always receives
            // the layer's own instance. The layer is redrawn only when that dialog returns OK.
            _selectedLayer.Material = _selectedLayer.Material ?? new Material();

            // The child form edits the layer's own Material object. Its changes therefore stay
            // even if this dialog is later cancelled. The using block disposes the child form
            // after it closes.
            using (frmMaterialOptions f = new frmMaterialOptions(_selectedLayer.Material))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    _selectedLayer.ReDraw();
                }
            }
        }

        private void btnGetFont_Click(object a, EventArgs b)
        {
            // The dialog opens on the preview's current font, so reopening it shows the last
            // choice rather than the layer's stored font.
            using (FontDialog f = new FontDialog())
            {
                f.Font = lblPreview.Font;

                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Only OK replaces the preview font. Nothing reaches the layer until
                    // btnOk_Click copies lblPreview.Font into the label style.
                    lblPreview.Font = f.Font;
                }
            }
        }

        /// <summary>
        /// Managed resources are released only when disposing is true. The base call then disposes
        /// the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, nests each one in its group, tab or panel, and wires four
        /// handlers: show-layer CheckedChanged, OK, material and font. Layout is suspended on each
        /// container while it is built and resumed at the end so it is not recalculated per change.
        /// btnOk and btnCancel carry DialogResult values, so clicking either one closes the modal
        /// form. The three combo lists each hold exactly three entries, which matches the 0 to 2
        /// index range used by the alignment code.
        /// </summary>
        private void InitializeComponent()
        {
            label2 = new Label();
            txtName = new TextBox();
            chkShowLayer = new CheckBox();
            chkShowLegend = new CheckBox();
            btnOk = new Button();
            btnCancel = new Button();
            btnMaterial = new Button();
            grpZScale = new GroupBox();
            txtElev = new TextBox();
            _labelElevation = new Label();
            _lineSetLineType = new LineSettings();
            panel1 = new Panel();
            tabControl1 = new TabControl();
            tabGeneral = new TabPage();
            tabLabels = new TabPage();
            grpLabels = new GroupBox();
            btnFont = new Button();
            lblPreview = new Label();
            grpBackground = new GroupBox();
            FillColorBox = new ColorBox();
            FillOutlineBox = new ColorBox();
            label4 = new Label();
            label3 = new Label();
            grpTextProperties = new GroupBox();
            label7 = new Label();
            TextOutLineBox = new ColorBox();
            label1 = new Label();
            TextColorBox = new ColorBox();
            grpTextSettings = new GroupBox();
            cmbVAlign = new ComboBox();
            cmbHAlign = new ComboBox();
            label9 = new Label();
            label10 = new Label();
            chkShowLabels = new CheckBox();
            grpZScale.SuspendLayout();
            panel1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabGeneral.SuspendLayout();
            tabLabels.SuspendLayout();
            grpLabels.SuspendLayout();
            grpBackground.SuspendLayout();
            grpTextProperties.SuspendLayout();
            grpTextSettings.SuspendLayout();
            SuspendLayout();
            // 
            // label2
            // 
            label2.Location = new Point(6, 17);
            label2.Name = HiddenStrings.CoreStrings.Get(unchecked(1525325642 - -914271059) ^ -1855372351);
            label2.Size = new Size(101, 20);
            label2.TabIndex = 2;
            label2.Text = HiddenStrings.CoreStrings.Get(785308945 >> 5 ^ 24568238);
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            txtName.Location = new Point(113, 17);
            txtName.Name = HiddenStrings.CoreStrings.Get(-973872551 >> 3 ^ -121746617);
            txtName.Size = new Size(186, 20);
            txtName.TabIndex = 3;
            // 
            // chkShowLayer
            // 
            chkShowLayer.Location = new Point(12, 43);
            chkShowLayer.Name = HiddenStrings.CoreStrings.Get(1424425023 ^ 1424463633);
            chkShowLayer.RightToLeft = RightToLeft.Yes;
            chkShowLayer.Size = new Size(115, 17);
            chkShowLayer.TabIndex = 4;
            chkShowLayer.Text = HiddenStrings.CoreStrings.Get(unchecked(367687729 - -402334483) ^ 769982646);
            chkShowLayer.UseVisualStyleBackColor = true;
            chkShowLayer.CheckedChanged += chkShowLayer_CheckedChanged;
            // 
            // chkShowLegend
            // 
            chkShowLegend.Location = new Point(170, 43);
            chkShowLegend.Name = HiddenStrings.CoreStrings.Get(1688014803 ^ 1969550528 ^ 301557507);
            chkShowLegend.RightToLeft = RightToLeft.Yes;
            chkShowLegend.Size = new Size(129, 17);
            chkShowLegend.TabIndex = 5;
            chkShowLegend.Text = HiddenStrings.CoreStrings.Get(unchecked(488909907 - -2145286189) ^ -1660763662);
            chkShowLegend.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(106, 6);
            btnOk.Name = HiddenStrings.CoreStrings.Get(128374093 ^ 128371677);
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 6;
            btnOk.Text = HiddenStrings.CoreStrings.Get(946153512 << 5 ^ 212147102);
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(228, 6);
            btnCancel.Name = HiddenStrings.CoreStrings.Get(-1735819957 ^ -1735826451);
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = HiddenStrings.CoreStrings.Get(-36108237 ^ -36104561);
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnMaterial
            // 
            btnMaterial.Location = new Point(182, 18);
            btnMaterial.Name = HiddenStrings.CoreStrings.Get(~-1814783058 ^ 1814812369);
            btnMaterial.Size = new Size(75, 23);
            btnMaterial.TabIndex = 7;
            btnMaterial.Text = HiddenStrings.CoreStrings.Get(1496166135 ^ 1496128621);
            btnMaterial.UseVisualStyleBackColor = true;
            btnMaterial.Click += btnMaterial_Click;
            // 
            // grpZScale
            // 
            grpZScale.Controls.Add(txtElev);
            grpZScale.Controls.Add(_labelElevation);
            grpZScale.Controls.Add(btnMaterial);
            grpZScale.Location = new Point(18, 185);
            grpZScale.Margin = new Padding(2);
            grpZScale.Name = HiddenStrings.CoreStrings.Get(-1130842100 >> 6 ^ -17641394);
            grpZScale.Padding = new Padding(2);
            grpZScale.Size = new Size(281, 48);
            grpZScale.TabIndex = 8;
            grpZScale.TabStop = false;
            grpZScale.Text = HiddenStrings.CoreStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060834496);
            // 
            // txtElev
            // 
            txtElev.Location = new Point(95, 19);
            txtElev.Name = HiddenStrings.CoreStrings.Get(-1662198512 ^ -1662226516);
            txtElev.Size = new Size(57, 20);
            txtElev.TabIndex = 3;
            // 
            // _labelElevation
            // 
            _labelElevation.Location = new Point(5, 19);
            _labelElevation.Name = HiddenStrings.CoreStrings.Get(-289089772 ^ -289118772);
            _labelElevation.Size = new Size(84, 20);
            _labelElevation.TabIndex = 2;
            _labelElevation.Text = HiddenStrings.CoreStrings.Get(-1514479675 << 3 ^ 769019100);
            _labelElevation.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _lineSetLineType
            // 
            _lineSetLineType.Caption = HiddenStrings.CoreStrings.Get(-289089772 ^ -289080094);
            _lineSetLineType.Location = new Point(18, 103);
            _lineSetLineType.Name = HiddenStrings.CoreStrings.Get(140242155 ^ 140199825);
            _lineSetLineType.SelectedIndex = -1;
            _lineSetLineType.Size = new Size(281, 72);
            _lineSetLineType.TabIndex = 9;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnOk);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 279);
            panel1.Name = HiddenStrings.CoreStrings.Get(722003583 ^ 721996181);
            panel1.Size = new Size(330, 39);
            panel1.TabIndex = 10;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabGeneral);
            tabControl1.Controls.Add(tabLabels);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 0);
            tabControl1.Name = HiddenStrings.CoreStrings.Get(-1265281856 << 4 ^ 1230372620);
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(330, 279);
            tabControl1.TabIndex = 11;
            // 
            // tabGeneral
            // 
            tabGeneral.Controls.Add(chkShowLabels);
            tabGeneral.Controls.Add(txtName);
            tabGeneral.Controls.Add(label2);
            tabGeneral.Controls.Add(grpZScale);
            tabGeneral.Controls.Add(_lineSetLineType);
            tabGeneral.Controls.Add(chkShowLayer);
            tabGeneral.Controls.Add(chkShowLegend);
            tabGeneral.Location = new Point(4, 22);
            tabGeneral.Name = HiddenStrings.CoreStrings.Get(unchecked(-814769718 + 260628345) ^ -554151263);
            tabGeneral.Padding = new Padding(3);
            tabGeneral.Size = new Size(322, 253);
            tabGeneral.TabIndex = 0;
            tabGeneral.Text = HiddenStrings.CoreStrings.Get(2130271355 ^ 2130278575);
            tabGeneral.UseVisualStyleBackColor = true;
            // 
            // tabLabels
            // 
            tabLabels.Controls.Add(grpLabels);
            tabLabels.Controls.Add(grpBackground);
            tabLabels.Controls.Add(grpTextProperties);
            tabLabels.Controls.Add(grpTextSettings);
            tabLabels.Location = new Point(4, 22);
            tabLabels.Name = HiddenStrings.CoreStrings.Get(-465711655 ^ -465706931);
            tabLabels.Padding = new Padding(3);
            tabLabels.Size = new Size(322, 253);
            tabLabels.TabIndex = 1;
            tabLabels.Text = HiddenStrings.CoreStrings.Get(802676743 ^ 802673621);
            tabLabels.UseVisualStyleBackColor = true;
            // 
            // grpLabels
            // 
            grpLabels.Controls.Add(btnFont);
            grpLabels.Controls.Add(lblPreview);
            grpLabels.Location = new Point(7, 12);
            grpLabels.Name = HiddenStrings.CoreStrings.Get(1191104363 ^ 1191076671);
            grpLabels.Size = new Size(312, 61);
            grpLabels.TabIndex = 17;
            grpLabels.TabStop = false;
            grpLabels.Text = HiddenStrings.CoreStrings.Get(-715007528 ^ -715033184);
            // 
            // btnFont
            // 
            btnFont.Location = new Point(235, 19);
            btnFont.Name = HiddenStrings.CoreStrings.Get(-272509495 ^ -272525877);
            btnFont.Size = new Size(52, 23);
            btnFont.TabIndex = 8;
            btnFont.Text = HiddenStrings.CoreStrings.Get(-1735819957 ^ -1735830291);
            btnFont.UseVisualStyleBackColor = true;
            btnFont.Click += btnGetFont_Click;
            // 
            // lblPreview
            // 
            lblPreview.AutoSize = true;
            lblPreview.Location = new Point(12, 24);
            lblPreview.Margin = new Padding(2, 0, 2, 0);
            lblPreview.Name = HiddenStrings.CoreStrings.Get(-656249745 ^ -656228099);
            lblPreview.Size = new Size(66, 13);
            lblPreview.TabIndex = 9;
            lblPreview.Text = HiddenStrings.CoreStrings.Get(-57865215 ^ -57827207);
            // 
            // grpBackground
            // 
            grpBackground.Controls.Add(FillColorBox);
            grpBackground.Controls.Add(FillOutlineBox);
            grpBackground.Controls.Add(label4);
            grpBackground.Controls.Add(label3);
            grpBackground.Location = new Point(7, 184);
            grpBackground.Margin = new Padding(2);
            grpBackground.Name = HiddenStrings.CoreStrings.Get(946153512 << 5 ^ 212154530);
            grpBackground.Padding = new Padding(2);
            grpBackground.Size = new Size(312, 54);
            grpBackground.TabIndex = 16;
            grpBackground.TabStop = false;
            grpBackground.Text = HiddenStrings.CoreStrings.Get(-1285479248 ^ -1040590850 ^ 1922588510);
            // 
            // FillColorBox
            // 
            FillColorBox.AnchorSize = new Size(76, 21);
            FillColorBox.BackColor = Color.White;
            FillColorBox.Color = Color.Transparent;
            FillColorBox.DockSide = DropDownControl.DockSideStyle.Left;
            FillColorBox.Location = new Point(86, 17);
            FillColorBox.Margin = new Padding(2, 2, 2, 4);
            FillColorBox.Name = HiddenStrings.CoreStrings.Get(1413307526 ^ 1413344590);
            FillColorBox.Padding = new Padding(0, 0, 2, 3);
            FillColorBox.Size = new Size(76, 21);
            FillColorBox.TabIndex = 2;
            // 
            // FillOutlineBox
            // 
            FillOutlineBox.AnchorSize = new Size(72, 21);
            FillOutlineBox.BackColor = Color.White;
            FillOutlineBox.Color = Color.Transparent;
            FillOutlineBox.DockSide = DropDownControl.DockSideStyle.Left;
            FillOutlineBox.Location = new Point(233, 17);
            FillOutlineBox.Margin = new Padding(2, 2, 2, 4);
            FillOutlineBox.Name = HiddenStrings.CoreStrings.Get(unchecked(669550058 - -2125352678) ^ -1500093136);
            FillOutlineBox.Padding = new Padding(0, 0, 2, 3);
            FillOutlineBox.Size = new Size(72, 21);
            FillOutlineBox.TabIndex = 4;
            // 
            // label4
            // 
            label4.Location = new Point(176, 18);
            label4.Name = HiddenStrings.CoreStrings.Get(-681744763 ^ -681751271);
            label4.Size = new Size(57, 20);
            label4.TabIndex = 3;
            label4.Text = HiddenStrings.CoreStrings.Get(-1308978409 ^ -1308999887);
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Location = new Point(4, 18);
            label3.Name = HiddenStrings.CoreStrings.Get(1004576597 ^ 1004580975);
            label3.Size = new Size(82, 20);
            label3.TabIndex = 1;
            label3.Text = HiddenStrings.CoreStrings.Get(1493908599 ^ 392485439 ^ 1315916402);
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grpTextProperties
            // 
            grpTextProperties.Controls.Add(label7);
            grpTextProperties.Controls.Add(TextOutLineBox);
            grpTextProperties.Controls.Add(label1);
            grpTextProperties.Controls.Add(TextColorBox);
            grpTextProperties.Location = new Point(7, 130);
            grpTextProperties.Margin = new Padding(2);
            grpTextProperties.Name = HiddenStrings.CoreStrings.Get(527848753 ^ 527841449);
            grpTextProperties.Padding = new Padding(2);
            grpTextProperties.Size = new Size(312, 50);
            grpTextProperties.TabIndex = 15;
            grpTextProperties.TabStop = false;
            grpTextProperties.Text = HiddenStrings.CoreStrings.Get(1926056488 ^ 1926096796);
            // 
            // label7
            // 
            label7.Location = new Point(9, 16);
            label7.Name = HiddenStrings.CoreStrings.Get(1926056488 ^ 1926062430);
            label7.Size = new Size(77, 20);
            label7.TabIndex = 1;
            label7.Text = HiddenStrings.CoreStrings.Get(785308945 >> 5 ^ 24523058);
            label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // TextOutLineBox
            // 
            TextOutLineBox.AnchorSize = new Size(72, 21);
            TextOutLineBox.BackColor = Color.White;
            TextOutLineBox.Color = Color.Transparent;
            TextOutLineBox.DockSide = DropDownControl.DockSideStyle.Left;
            TextOutLineBox.Location = new Point(233, 15);
            TextOutLineBox.Margin = new Padding(2, 2, 2, 4);
            TextOutLineBox.Name = HiddenStrings.CoreStrings.Get(1984545335 << 4 ^ 1687982734);
            TextOutLineBox.Padding = new Padding(0, 0, 2, 3);
            TextOutLineBox.Size = new Size(72, 21);
            TextOutLineBox.TabIndex = 4;
            // 
            // label1
            // 
            label1.Location = new Point(182, 16);
            label1.Name = HiddenStrings.CoreStrings.Get(-1130842100 >> 6 ^ -17675244);
            label1.Size = new Size(51, 21);
            label1.TabIndex = 3;
            label1.Text = HiddenStrings.CoreStrings.Get(-667032687 ^ 1318815818 ^ -1767454723);
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // TextColorBox
            // 
            TextColorBox.AnchorSize = new Size(76, 21);
            TextColorBox.BackColor = Color.White;
            TextColorBox.Color = Color.Transparent;
            TextColorBox.DockSide = DropDownControl.DockSideStyle.Left;
            TextColorBox.Location = new Point(86, 17);
            TextColorBox.Margin = new Padding(2, 2, 2, 4);
            TextColorBox.Name = HiddenStrings.CoreStrings.Get(902842452 ^ 902888010);
            TextColorBox.Padding = new Padding(0, 0, 2, 3);
            TextColorBox.Size = new Size(76, 21);
            TextColorBox.TabIndex = 2;
            // 
            // grpTextSettings
            // 
            grpTextSettings.Controls.Add(cmbVAlign);
            grpTextSettings.Controls.Add(cmbHAlign);
            grpTextSettings.Controls.Add(label9);
            grpTextSettings.Controls.Add(label10);
            grpTextSettings.Location = new Point(7, 79);
            grpTextSettings.Name = HiddenStrings.CoreStrings.Get(-1657897911 ^ -1657875669);
            grpTextSettings.Size = new Size(312, 46);
            grpTextSettings.TabIndex = 14;
            grpTextSettings.TabStop = false;
            grpTextSettings.Text = HiddenStrings.CoreStrings.Get(259312068 ^ 259322076);
            // 
            // cmbVAlign
            // 
            cmbVAlign.FormattingEnabled = true;
            cmbVAlign.Items.AddRange(new object[] { HiddenStrings.CoreStrings.Get(785308945 >> 5 ^ 24566118), HiddenStrings.CoreStrings.Get(-272509495 ^ -272537873), HiddenStrings.CoreStrings.Get(-36108237 ^ -36104925) });
            cmbVAlign.Location = new Point(235, 19);
            cmbVAlign.Name = HiddenStrings.CoreStrings.Get(-111779355 ^ -111751557);
            cmbVAlign.Size = new Size(70, 21);
            cmbVAlign.TabIndex = 3;
            // 
            // cmbHAlign
            // 
            cmbHAlign.FormattingEnabled = true;
            cmbHAlign.Items.AddRange(new object[] { HiddenStrings.CoreStrings.Get(unchecked(1846382877 - -1512613015) ^ -935945728), HiddenStrings.CoreStrings.Get(unchecked(669550058 - -2125352678) ^ -1500087378), HiddenStrings.CoreStrings.Get(-324982385 ^ -324979573) });
            cmbHAlign.Location = new Point(86, 19);
            cmbHAlign.Name = HiddenStrings.CoreStrings.Get(844220550 ^ 844195652);
            cmbHAlign.Size = new Size(76, 21);
            cmbHAlign.TabIndex = 1;
            // 
            // label9
            // 
            label9.Location = new Point(6, 19);
            label9.Name = HiddenStrings.CoreStrings.Get(-1750658569 ^ 627969585 ^ -1295435744);
            label9.Size = new Size(80, 20);
            label9.TabIndex = 0;
            label9.Text = HiddenStrings.CoreStrings.Get(368546410 >> 2 ^ 92097346);
            label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            label10.Location = new Point(163, 19);
            label10.Name = HiddenStrings.CoreStrings.Get(-1750658569 ^ 627969585 ^ -1295435794);
            label10.Size = new Size(70, 20);
            label10.TabIndex = 2;
            label10.Text = HiddenStrings.CoreStrings.Get(1947294410 ^ -1481966143 ^ -742717191);
            label10.TextAlign = ContentAlignment.MiddleRight;
            // 
            // chkShowLabels
            // 
            chkShowLabels.Location = new Point(12, 66);
            chkShowLabels.Name = HiddenStrings.CoreStrings.Get(87534535 ^ 87496945);
            chkShowLabels.RightToLeft = RightToLeft.Yes;
            chkShowLabels.Size = new Size(115, 17);
            chkShowLabels.TabIndex = 10;
            chkShowLabels.Text = HiddenStrings.CoreStrings.Get(-1750658569 ^ 627969585 ^ -1295405942);
            chkShowLabels.UseVisualStyleBackColor = true;
            // 
            // frmLayerOptions
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(330, 318);
            Controls.Add(tabControl1);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = HiddenStrings.CoreStrings.Get(1926056488 ^ 1926101316);
            StartPosition = FormStartPosition.CenterParent;
            Text = HiddenStrings.CoreStrings.Get(91990982 ^ 91953224);
            grpZScale.ResumeLayout(false);
            grpZScale.PerformLayout();
            panel1.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabGeneral.ResumeLayout(false);
            tabGeneral.PerformLayout();
            tabLabels.ResumeLayout(false);
            grpLabels.ResumeLayout(false);
            grpLabels.PerformLayout();
            grpBackground.ResumeLayout(false);
            grpTextProperties.ResumeLayout(false);
            grpTextSettings.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
