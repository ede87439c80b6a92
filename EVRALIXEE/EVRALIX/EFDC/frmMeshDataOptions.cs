/*
 * A modal dialog that edits the display settings of one PropWashMeshLayer. The layer-taking
 * constructor copies the layer's properties into the controls, and the OK button's Click handler
 * copies them back. Cancel skips that write-back because only OK's handler assigns the layer. The
 * format button changes only the text box, so a new format reaches the layer only through OK. The
 * label and symbol buttons open their own dialogs; the symbol dialog's result is assigned to the
 * layer at once, not deferred to OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class frmMeshDataOptions : Form
    {
        // Fields
        private PropWashMeshLayer _Layer;
        private Button cmdCancel;
        /// <summary>
        /// Hidden in InitializeComponent (Visible is false), so its handler runs only if other code
        /// shows the button.
        /// </summary>
        private Button cmdChangeSymbolVector;
        private Button cmdFormat;
        private Button cmdOK;
        private Button cmdProperties;
        private IContainer components;
        private CheckBox ckLabel;
        private CheckBox ckLegend;
        private CheckBox ckVector;
        private CheckBox ckVisible;
        /// <summary>
        /// Despite its name, this box is bound to the layer's IsSmooth, not to visibility.
        /// </summary>
        private CheckBox ckVisible2;
        /// <summary>
        /// Holds the ColorRamp, point Color and ShadingStyle that are exchanged with the layer. It
        /// starts from a designer ramp of type Ramp with opacity 255.
        /// </summary>
        private FillSettings FillSettings;
        private Label lblFormat;
        private Label lblMaximum;
        private Label lblName;
        private TextBox txtFormat;
        private TextBox txtName;
        private ToolTip toolTip1;
        /// <summary>
        /// Bound to the layer's Size. It shows two decimal places and steps by 0.1: the decimal
        /// bits {1,0,0,0x10000} mean the integer 1 with scale 1, which is 1 × 10^-1.
        /// </summary>
        private NumericUpDown txtWidth;

        public frmMeshDataOptions()
        {
            // Must come before AddTooltips, which uses toolTip1 and the controls created here.
            this.InitializeComponent();
            this.AddTooltips();
        }

        /// <summary>
        /// Copies every editable setting from the layer into the controls; with a null layer the
        /// designer defaults stay and OK writes nothing.
        /// </summary>
        public frmMeshDataOptions(PropWashMeshLayer layer)
          : this()
        {
            this._Layer = layer;
            if (this._Layer != null)
            {
                this.txtName.Text = this._Layer.Name;
                this.ckVisible.Checked = this._Layer.IsVisible;
                // txtWidth allows 0 to 10 only; assigning a layer size outside that range throws
                // from the NumericUpDown.
                this.txtWidth.Value = (decimal)this._Layer.Size;
                this.ckVisible2.Checked = this._Layer.IsSmooth;
                this.txtFormat.Text = this._Layer.Format;
                FillSettings fillSettings = this.FillSettings;
                fillSettings.ColorRamp = this._Layer.ColorRamp;
                fillSettings.Color = this._Layer.ColorPoint;
                fillSettings.ShadingStyle = this._Layer.ShadingStyle;
                this.ckLegend.Checked = this._Layer.IsLegendOn;
                this.ckVector.Checked = this._Layer.ShowVessel;
                this.ckLabel.Checked = this._Layer.IsLabeled;
            }
        }

        /// <summary>
        /// Attaches tips to seven controls. ckVector, ckLabel, ckVisible2, txtWidth and the two
        /// other buttons get none.
        /// </summary>
        private void AddTooltips()
        {
            ToolTip tip = this.toolTip1;
            tip.SetToolTip(this.txtName, Strings.Get(1260025738 ^ 1260367866));
            tip.SetToolTip(this.ckVisible, Strings.Get(-272509495 ^ -272364223));
            tip.SetToolTip(this.ckLegend, Strings.Get(1004576597 ^ 1004881895));
            tip.SetToolTip(this.txtFormat, Strings.Get(-208256076 ^ -208430246));
            tip.SetToolTip(this.cmdOK, Strings.Get(-1866506439 ^ -1866824039));
            tip.SetToolTip(this.cmdCancel, Strings.Get(-1565907339 ^ -1565524055));
            tip.SetToolTip(this.cmdFormat, Strings.Get(-999926740 ^ -1000108496));
        }

        /// <summary>
        /// Wired to the OK button's Click, which runs before the DialogResult of OK closes the
        /// dialog; Cancel never writes back, so the layer is unchanged on cancel.
        /// </summary>
        private void cmdApply_Click(object sender, EventArgs e)
        {
            if (this._Layer != null)
            {
                this._Layer.Name = this.txtName.Text;
                this._Layer.IsVisible = this.ckVisible.Checked;
                // NumericUpDown holds a decimal; the layer keeps a float, so the cast can drop
                // precision beyond the two decimal places shown, e.g. 2.35 stays 2.35 but large
                // fractions round.
                this._Layer.Size = (float)this.txtWidth.Value;
                this._Layer.IsSmooth = this.ckVisible2.Checked;
                this._Layer.Format = this.txtFormat.Text;
                // The format is copied to the layer's parameter as well, so both hold the same
                // text after OK; setting only the layer's Format would leave the parameter on the
                // old one.
                this._Layer.Parameter.Format = this._Layer.Format;
                this._Layer.ColorRamp = this.FillSettings.ColorRamp;
                this._Layer.ColorPoint = this.FillSettings.Color;
                this._Layer.ShadingStyle = this.FillSettings.ShadingStyle;
                this._Layer.IsLegendOn = this.ckLegend.Checked;
                this._Layer.ShowVessel = this.ckVector.Checked;
                this._Layer.IsLabeled = this.ckLabel.Checked;
            }
        }

        /// <summary>
        /// Wired to cmdProperties. It passes the layer's own Labels object, without the Clone used
        /// in the symbol handler.
        /// </summary>
        private void cmdChangeSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                // With no labels there is nothing to edit, so the dialog is not shown; any failure
                // while opening it is swallowed.
                if ((this._Layer.Labels != null))
                {
                    frmLabelOptions local1 = new frmLabelOptions(this._Layer.Labels, null, 1);
                    local1.ShowDialog(this);
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here explicitly.
                    local1.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        private void cmdChangeSymbolVector_Click(object sender, EventArgs e)
        {
            // The symbol dialog edits a clone, so the layer keeps its old symbol unless the user
            // presses OK.
            frmSymbolOptions options1 = new frmSymbolOptions(this._Layer.Symbol.Clone(), false);
            Utilities.SetControlCenter(this, options1);
            if ((options1.ShowDialog(this) == DialogResult.OK))
            {
                // The new symbol is assigned right away, so pressing Cancel on the main dialog
                // afterwards does not restore the old one.
                this._Layer.Symbol = options1.Symbol;
            }
            options1.Dispose();
            options1 = null;
        }

        private void cmdFormat_DoubleClick(object sender, EventArgs e)
        {
            // Lets a double-click on the read-only format box open the same format dialog as the
            // button.
            this.cmdFormat_Click(sender, e);
        }

        private void cmdFormat_Click(object sender, EventArgs e)
        {
            // Opens with the current format text; txtFormat is read-only, so this dialog is the
            // only way to change it.
            frmNumFormat format1 = new frmNumFormat(this.txtFormat.Text, false);
            Utilities.SetControlCenter(this, format1);
            if ((format1.ShowDialog(this) == DialogResult.OK))
            {
                // Only the text box changes here; the layer and its Parameter receive the format
                // in cmdApply_Click.
                this.txtFormat.Text = format1.Format;
            }
            format1.Dispose();
        }

        /// <summary>
        /// Wired to txtFormat's TextChanged, not to ckVisible2, and does nothing.
        /// </summary>
        private void ckVisible2_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ckVisible_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Component1_Load(object sender, EventArgs e)
        {
        }

        private void lblName_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // components owns toolTip1, so disposing it here releases the tooltip as well.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, and wires cmdOK's Click to cmdApply_Click and
        /// cmdProperties' Click to cmdChangeSymbol_Click. Both OK and Cancel carry a DialogResult,
        /// which closes the modal dialog after any Click handler has run. BeginInit and EndInit
        /// bracket the NumericUpDown setup so that its range, decimal places and increment are
        /// applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ColorRamp ramp1 = new ColorRamp();
            this.ckVisible = new CheckBox();
            this.txtName = new TextBox();
            this.lblName = new Label();
            this.cmdCancel = new Button();
            this.cmdOK = new Button();
            this.txtWidth = new NumericUpDown();
            this.lblMaximum = new Label();
            this.ckVisible2 = new CheckBox();
            this.cmdProperties = new Button();
            this.ckLegend = new CheckBox();
            this.cmdChangeSymbolVector = new Button();
            this.FillSettings = new FillSettings();
            this.cmdFormat = new Button();
            this.txtFormat = new TextBox();
            this.lblFormat = new Label();
            this.ckLabel = new CheckBox();
            this.ckVector = new CheckBox();
            this.toolTip1 = new ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)this.txtWidth).BeginInit();
            this.SuspendLayout();
            this.ckVisible.Location = new System.Drawing.Point(0x1b, 0x26);
            this.ckVisible.Name = Strings.Get(-1077998522 ^ -1077989564);
            this.ckVisible.RightToLeft = RightToLeft.Yes;
            this.ckVisible.Size = new System.Drawing.Size(0x69, 0x11);
            this.ckVisible.TabIndex = 12;
            this.ckVisible.Text = Strings.Get(1189325770 ^ 1189316816);
            this.ckVisible.UseVisualStyleBackColor = true;
            this.txtName.Location = new System.Drawing.Point(0x60, 0xc);
            this.txtName.Name = Strings.Get(unchecked(-1023815412 + -50340260) ^ -1074164328);
            this.txtName.Size = new System.Drawing.Size(0xfe, 20);
            this.txtName.TabIndex = 11;
            this.lblName.Location = new System.Drawing.Point(1, 12);
            this.lblName.Name = Strings.Get(-1662198512 ^ -1662204974);
            this.lblName.Size = new System.Drawing.Size(0x5b, 20);
            this.lblName.TabIndex = 10;
            this.lblName.Text = Strings.Get(unchecked(-602619929 + -708005354) ^ -1310633173);
            this.lblName.TextAlign = ContentAlignment.MiddleRight;
            this.lblName.Click += lblName_Click;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(0x113, 0x116);
            this.cmdCancel.Name = Strings.Get(128374093 ^ 128373251);
            this.cmdCancel.Size = new System.Drawing.Size(0x4b, 0x18);
            this.cmdCancel.TabIndex = 14;
            this.cmdCancel.Text = Strings.Get(-1810818877 ^ -1810817403);
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(0xc2, 0x116);
            this.cmdOK.Name = Strings.Get(-999926740 ^ -999926932);
            this.cmdOK.Size = new System.Drawing.Size(0x4b, 0x18);
            this.cmdOK.TabIndex = 13;
            this.cmdOK.Text = Strings.Get(-276598196 >> 3 ^ -34576225);
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += cmdApply_Click;
            this.txtWidth.DecimalPlaces = 2;
            this.txtWidth.Increment = new decimal(new int[] { 1, 0, 0, 0x10000 });
            this.txtWidth.Location = new System.Drawing.Point(0x53, 0x4d);
            this.txtWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtWidth.Name = Strings.Get(unchecked(-2029942482 - 2071907510) ^ 193422898);
            this.txtWidth.Size = new System.Drawing.Size(80, 20);
            this.txtWidth.TabIndex = 0x11;
            this.txtWidth.TextAlign = HorizontalAlignment.Center;
            this.lblMaximum.Location = new System.Drawing.Point(4, 0x4e);
            this.lblMaximum.Name = Strings.Get(-541746003 ^ -541752635);
            this.lblMaximum.Size = new System.Drawing.Size(0x4e, 20);
            this.lblMaximum.TabIndex = 0x10;
            this.lblMaximum.Text = Strings.Get(1947294410 ^ -1481966143 ^ -742490771);
            this.lblMaximum.TextAlign = ContentAlignment.MiddleRight;
            this.ckVisible2.Location = new System.Drawing.Point(0xd9, 80);
            this.ckVisible2.Name = Strings.Get(~1867380183 ^ -1867001688);
            this.ckVisible2.RightToLeft = RightToLeft.Yes;
            this.ckVisible2.Size = new System.Drawing.Size(0x85, 0x11);
            this.ckVisible2.TabIndex = 0x12;
            this.ckVisible2.Text = Strings.Get(unchecked(-814769718 + 260628345) ^ -553802795);
            this.ckVisible2.UseVisualStyleBackColor = true;
            this.cmdProperties.Location = new System.Drawing.Point(13, 0x116);
            this.cmdProperties.Name = Strings.Get(798384509 ^ 798211029);
            this.cmdProperties.Size = new System.Drawing.Size(0x6c, 0x18);
            this.cmdProperties.TabIndex = 0x15;
            this.cmdProperties.Text = Strings.Get(-1750658569 ^ 627969585 ^ -1295203062);
            this.cmdProperties.UseVisualStyleBackColor = true;
            this.cmdProperties.Click += cmdChangeSymbol_Click;
            this.ckLegend.Location = new System.Drawing.Point(0xb8, 0x27);
            this.ckLegend.Name = Strings.Get(1413307526 ^ 1413316542);
            this.ckLegend.RightToLeft = RightToLeft.Yes;
            this.ckLegend.Size = new System.Drawing.Size(0xa6, 0x11);
            this.ckLegend.TabIndex = 20;
            this.ckLegend.Text = Strings.Get(~-1814783058 ^ 1814775559);
            this.ckLegend.UseVisualStyleBackColor = true;
            this.cmdChangeSymbolVector.Location = new System.Drawing.Point(0x7f, 0x116);
            this.cmdChangeSymbolVector.Name = Strings.Get(778933192 ^ 778586404);
            this.cmdChangeSymbolVector.Size = new System.Drawing.Size(0x34, 0x18);
            this.cmdChangeSymbolVector.TabIndex = 0x16;
            this.cmdChangeSymbolVector.Text = Strings.Get(1926056488 ^ 1925747002);
            this.cmdChangeSymbolVector.UseVisualStyleBackColor = true;
            this.cmdChangeSymbolVector.Visible = false;
            this.cmdChangeSymbolVector.Click += cmdChangeSymbolVector_Click;
            this.FillSettings.Caption = Strings.Get(-973872551 >> 3 ^ -121919639);
            this.FillSettings.Color = Color.Black;
            ramp1.ID = 0;
            ramp1.IsAuto = false;
            ramp1.IsReverse = false;
            ramp1.IsVisible = true;
            ramp1.MissingColor = Color.Transparent;
            ramp1.Name = Strings.Get(~1418312919 ^ -1418487708);
            ramp1.Opacity = 0xff;
            ramp1.OverColor = Color.FromArgb(0xff, 0, 0);
            ramp1.SingleColor = Color.Gray;
            ramp1.Type = ColorFillStyle.Ramp;
            ramp1.UnderColor = Color.FromArgb(0, 0, 0xff);
            this.FillSettings.ColorRamp = ramp1;
            this.FillSettings.Location = new System.Drawing.Point(11, 0x75);
            this.FillSettings.Margin = new System.Windows.Forms.Padding(4);
            this.FillSettings.Name = Strings.Get(-1735819957 ^ -1735612907);
            this.FillSettings.ShadingStyle = EVRALIX.ShadingStyle.Point;
            this.FillSettings.Size = new System.Drawing.Size(0x153, 0x99);
            this.FillSettings.TabIndex = 15;
            this.cmdFormat.Location = new System.Drawing.Point(0x129, 0xf0);
            this.cmdFormat.Name = Strings.Get(unchecked(-1023815412 + -50340260) ^ -1073974252);
            this.cmdFormat.Size = new System.Drawing.Size(0x19, 0x17);
            this.cmdFormat.TabIndex = 0x1a;
            this.cmdFormat.Text = Strings.Get(1381170779 ^ 1381418545);
            this.cmdFormat.UseVisualStyleBackColor = true;
            this.cmdFormat.Click += cmdFormat_Click;
            this.txtFormat.Location = new System.Drawing.Point(0xf2, 0xf2);
            this.txtFormat.Name = Strings.Get(87534535 ^ 87191641);
            this.txtFormat.ReadOnly = true;
            this.txtFormat.Size = new System.Drawing.Size(44, 20);
            this.txtFormat.TabIndex = 0x19;
            this.txtFormat.TextChanged += ckVisible2_CheckedChanged;
            this.txtFormat.DoubleClick += cmdFormat_DoubleClick;
            this.lblFormat.AutoSize = true;
            this.lblFormat.Location = new System.Drawing.Point(0x9e, 0xf0);
            this.lblFormat.Name = Strings.Get(-731545453 ^ -731537583);
            this.lblFormat.Size = new System.Drawing.Size(0x51, 13);
            this.lblFormat.TabIndex = 0x18;
            this.lblFormat.Text = Strings.Get(1926056488 ^ 1925747100);
            this.ckLabel.Location = new System.Drawing.Point(0xab, 0x3a);
            this.ckLabel.Name = Strings.Get(-324982385 ^ -324734373);
            this.ckLabel.RightToLeft = RightToLeft.Yes;
            this.ckLabel.Size = new System.Drawing.Size(0xb3, 0x11);
            this.ckLabel.TabIndex = 0x1b;
            this.ckLabel.Text = Strings.Get(unchecked(-1023815412 + -50340260) ^ -1073974138);
            this.ckLabel.UseVisualStyleBackColor = true;
            this.ckVector.Location = new System.Drawing.Point(0x9, 0x3a);
            this.ckVector.Name = Strings.Get(unchecked(1024178455 - 1987982814) ^ -964141269);
            this.ckVector.RightToLeft = RightToLeft.Yes;
            this.ckVector.Size = new System.Drawing.Size(0x7b, 0x11);
            this.ckVector.TabIndex = 0x1c;
            this.ckVector.Text = Strings.Get(unchecked(926649025 + -1612466031) ^ -686121090);
            this.ckVector.UseVisualStyleBackColor = true;
            this.ckVector.CheckedChanged += ckVisible_CheckedChanged;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0x16b, 0x139);
            base.Controls.Add(this.ckLabel);
            base.Controls.Add(this.ckVector);
            base.Controls.Add(this.cmdFormat);
            base.Controls.Add(this.txtFormat);
            base.Controls.Add(this.lblFormat);
            base.Controls.Add(this.cmdChangeSymbolVector);
            base.Controls.Add(this.cmdProperties);
            base.Controls.Add(this.lblMaximum);
            base.Controls.Add(this.ckLegend);
            base.Controls.Add(this.ckVisible2);
            base.Controls.Add(this.txtWidth);
            base.Controls.Add(this.ckVisible);
            base.Controls.Add(this.FillSettings);
            base.Controls.Add(this.cmdOK);
            base.Controls.Add(this.txtName);
            base.Controls.Add(this.cmdCancel);
            base.Controls.Add(this.lblName);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = Strings.Get(-1662272793 ^ -1662097759);
            this.Text = Strings.Get(~-1814783058 ^ 1815001151);
            base.Load += Component1_Load;
            ((System.ComponentModel.ISupportInitialize)this.txtWidth).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
