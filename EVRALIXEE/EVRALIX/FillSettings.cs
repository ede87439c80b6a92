/*
 * Builds a shading panel where the user picks a shading style, then either one color or a color
 * ramp from a list, plus min/max limits and auto/reverse flags. The constructor fills the shading
 * combo from the ShadingStyle descriptions and gives the ramp combo its list of ramps. The
 * ColorRamp, ShadingStyle and Color properties move values between the controls and the m_ fields,
 * which act as fallbacks when a combo has no selection. Shading index 1 swaps the ramp combo for
 * the color box, both in the change handler and in the ColorRamp getter. Because the ColorRamp and
 * ShadingStyle setters both set that visibility, whichever setter runs last decides it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Settings panel for area shading; it keeps the last chosen color, ramp and shading style in
    /// fields so the getters have something to return when a combo box has no selection.
    /// </summary>
    public class FillSettings : UserControl
    {
        /// <summary>
        /// Kept in step with colorBox through ColorChanged and the Color setter; the ColorRamp
        /// getter does not use it and reads colorBox.Color directly.
        /// </summary>
        protected Color m_color;
        /// <summary>
        /// Starts as a plain ColorRamp so the getter has a ramp to apply limits to when shading is
        /// not single-color and no ramp is selected.
        /// </summary>
        protected ColorRamp m_colorramp;
        protected ShadingStyle m_shading;

        private IContainer components;
        private GroupBox groupBox;
        private CheckBox reverseCheckBox;
        private ComboBox colorRampComboBox;
        private CheckBox autoCheckBox;
        private TextBox maxTextBox;
        private Label maxLabel;
        private TextBox minTextBox;
        private Label minLabel;
        private Label colorLabel;
        private ComboBox shadingComboBox;
        private Label shadingLabel;
        private ColorBox colorBox;

        public FillSettings()
        {
            // Runs before any field setup or InitializeComponent.
            HiddenStrings.CoreRuntime.Initialize();
            this.m_color = Color.Black;
            this.m_colorramp = new ColorRamp();
            // NodeGradient is what the ShadingStyle getter returns until the shading combo has a
            // selection.
            this.m_shading = ShadingStyle.NodeGradient;
            this.InitializeComponent();
            // The shading combo is refilled from the ShadingStyle descriptions, so item order must
            // match the enum values: the ShadingStyle property casts SelectedIndex straight to the
            // enum and back.
            IEnumerable<string> descriptions = Utilities.GetDescriptionOfType(typeof(ShadingStyle));
            // Clears the four designer items added in InitializeComponent, so the list holds only
            // the enum descriptions.
            this.shadingComboBox.Items.Clear();
            foreach (string description in descriptions)
            {
                this.shadingComboBox.Items.Add(description);
            }
            // A private BindingContext keeps this combo's current item separate from any other
            // control bound to the same ramp list.
            this.colorRampComboBox.BindingContext = new BindingContext();
            this.colorRampComboBox.DataSource = Utilities.GetEnumerableOfType<ColorRamp>(null);
            // Subscribed after InitializeComponent, so the designer's Color = White assignment
            // does not reach the handler and m_color stays Black until the user or the Color
            // setter changes it.
            this.colorBox.ColorChanged += new System.EventHandler(this.colorBox_ColorChanged);
        }

        public string Caption
        {
            get
            {
                return this.groupBox.Text;
            }
            set
            {
                this.groupBox.Text = value;
            }
        }

        public ColorRamp ColorRamp
        {
            // Reading this property writes the panel's min, max, auto and reverse values into the
            // stored ramp, so it has side effects. Unparsable text leaves the limits at 0, giving
            // SetLimits(0, 0).
            get
            {
                float min = 0f;
                float max = 0f;
                // float.TryParse uses the current culture, so the text must match the culture's
                // number format. For example "1.5" under a culture with a comma decimal separator
                // gives false and leaves 0.
                float.TryParse(this.minTextBox.Text, out min);
                float.TryParse(this.maxTextBox.Text, out max);
                // Index 1 is the single-color shading entry, the same index
                // shadingComboBox_SelectedIndexChanged tests.
                if (this.shadingComboBox.SelectedIndex == 1)
                {
                    // A new OneColorScheme is built on every read in single-color mode, so two
                    // reads return different instances.
                    this.m_colorramp = new OneColorScheme(this.colorBox.Color);
                }
                // Otherwise a selected ramp is used, so the ramp list counts only when single-color
                // shading is not chosen.
                else if (this.colorRampComboBox.SelectedIndex >= 0)
                {
                    this.m_colorramp = (ColorRamp)this.colorRampComboBox.SelectedItem;
                }
                // The limits and flags are written onto the selected list item itself, so that
                // item in the combo's list keeps these values afterward.
                this.m_colorramp.SetLimits(min, max);
                this.m_colorramp.IsAuto = this.autoCheckBox.Checked;
                this.m_colorramp.IsReverse = this.reverseCheckBox.Checked;
                return this.m_colorramp;
            }
            set
            {
                this.m_colorramp = value;
                // Null is stored but leaves the controls showing the previous ramp, so a later
                // read of this property replaces the null again.
                if (this.m_colorramp == null)
                {
                    return;
                }
                if (this.m_colorramp is OneColorScheme)
                {
                    // Interpolate at 0 is used to read back the one color of a single-color
                    // scheme.
                    this.colorBox.Color = this.m_colorramp.Interpolate(0f, false);
                    this.colorRampComboBox.Visible = false;
                    this.colorBox.Visible = true;
                }
                else
                {
                    this.colorRampComboBox.Visible = true;
                    this.colorBox.Visible = false;
                }
                // The selection changes only if this same instance is in the ramp list. Otherwise
                // the combo keeps whatever it already shows.
                this.colorRampComboBox.SelectedItem = this.m_colorramp;
                // The limits are written back as text here and parsed again by the getter.
                this.minTextBox.Text = this.m_colorramp.MinValue.ToString(HiddenStrings.CoreStrings.Get(-78597962 >> 4 ^ -4901231));
                this.maxTextBox.Text = this.m_colorramp.MaxValue.ToString(HiddenStrings.CoreStrings.Get(unchecked(669550058 - -2125352678) ^ -1500059318));
                this.autoCheckBox.Checked = this.m_colorramp.IsAuto;
                this.reverseCheckBox.Checked = this.m_colorramp.IsReverse;
            }
        }

        public Color Color
        {
            get
            {
                return this.m_color;
            }
            set
            {
                this.m_color = value;
                // Only the box changes here, not the stored ramp; in single-color mode the next
                // ColorRamp read builds its scheme from this box.
                this.colorBox.Color = this.m_color;
            }
        }

        public ShadingStyle ShadingStyle
        {
            get
            {
                // No selection (-1) returns the last stored style instead of an invalid enum cast.
                if (this.shadingComboBox.SelectedIndex >= 0)
                {
                    // For example, index 2 maps to the ShadingStyle whose value is 2.
                    this.m_shading = (ShadingStyle)this.shadingComboBox.SelectedIndex;
                }
                return this.m_shading;
            }
            set
            {
                this.m_shading = value;
                // Out-of-range enum values make SelectedIndex throw. The handler is then called
                // directly so the color controls switch even when the index did not change.
                this.shadingComboBox.SelectedIndex = (int)this.m_shading;
                // Null sender and args are enough because the handler reads only the shading
                // combo.
                this.shadingComboBox_SelectedIndexChanged(null, null);
            }
        }

        private void colorBox_ColorChanged(object sender, System.EventArgs e)
        {
            // Keeps the Color getter returning the user's last pick.
            this.m_color = this.colorBox.Color;
        }

        /// <summary>
        /// With automatic range on, typed limits are ignored by the user interface, though the
        /// ColorRamp getter still parses them.
        /// </summary>
        private void autoCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // For example, checking the box disables both text boxes, and unchecking it enables
            // them again.
            this.minTextBox.Enabled = !this.autoCheckBox.Checked;
            this.maxTextBox.Enabled = !this.autoCheckBox.Checked;
        }

        private void shadingComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 1 is the same single-color index the ColorRamp getter checks; the ramp combo
            // and color box sit at nearly the same spot, so only one is shown at a time.
            bool singleColor = this.shadingComboBox.SelectedIndex == 1;
            this.colorRampComboBox.Visible = !singleColor;
            this.colorBox.Visible = singleColor;
        }

        /// <summary>
        /// The left half shows a gradient preview of the ramp and the right half shows its name.
        /// Index -1 is drawn for the empty edit area and is skipped.
        /// </summary>
        private void colorRampComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            int index = e.Index;
            if (index < 0)
            {
                return;
            }
            Rectangle bounds = e.Bounds;
            // For example, a 235-pixel item gives half = 117, so the gradient fills x 0 to 116 and
            // the name is drawn from x 117 in a 117-wide box.
            int half = e.Bounds.Width / 2;
            bounds.Width = half;
            ComboBox comboBox = (ComboBox)sender;
            e.DrawBackground();
            Brush brush = ((ColorRamp)comboBox.Items[index]).LinearBrush(bounds);
            e.Graphics.FillRectangle(brush, bounds);
            // The brush is disposed right after the fill, since each draw asks LinearBrush for a
            // new one.
            brush.Dispose();
            bounds.Offset(half, 0);
            e.Graphics.DrawString(comboBox.Items[index].ToString(), comboBox.Font, Brushes.Black, bounds);
            e.DrawFocusRectangle();
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit Dispose, not during finalization.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: the ramp combo is owner-drawn through colorRampComboBox_DrawItem,
        /// and the shading combo's SelectedIndexChanged drives which color control is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox = new GroupBox();
            colorBox = new ColorBox();
            reverseCheckBox = new CheckBox();
            colorRampComboBox = new ComboBox();
            autoCheckBox = new CheckBox();
            maxTextBox = new TextBox();
            maxLabel = new Label();
            minTextBox = new TextBox();
            minLabel = new Label();
            colorLabel = new Label();
            shadingComboBox = new ComboBox();
            shadingLabel = new Label();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            this.groupBox.Controls.Add(this.colorBox);
            this.groupBox.Controls.Add(this.reverseCheckBox);
            this.groupBox.Controls.Add(this.colorRampComboBox);
            this.groupBox.Controls.Add(this.autoCheckBox);
            this.groupBox.Controls.Add(this.maxTextBox);
            this.groupBox.Controls.Add(this.maxLabel);
            this.groupBox.Controls.Add(this.minTextBox);
            this.groupBox.Controls.Add(this.minLabel);
            this.groupBox.Controls.Add(this.colorLabel);
            this.groupBox.Controls.Add(this.shadingComboBox);
            this.groupBox.Controls.Add(this.shadingLabel);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = HiddenStrings.CoreStrings.Get(~1582417295 ^ -1582430254);
            this.groupBox.Size = new Size(340, 126);
            this.groupBox.TabIndex = 5;
            this.groupBox.TabStop = false;
            this.groupBox.Text = HiddenStrings.CoreStrings.Get(-124136686 ^ -124136390);
            this.colorBox.AnchorSize = new Size(79, 20);
            this.colorBox.BackColor = Color.White;
            this.colorBox.Color = Color.White;
            this.colorBox.DockSide = DropDownControl.DockSideStyle.Left;
            this.colorBox.Location = new Point(100, 44);
            this.colorBox.Margin = new Padding(2, 2, 2, 2);
            this.colorBox.Name = HiddenStrings.CoreStrings.Get(-1592106431 ^ -1592107015);
            this.colorBox.Padding = new Padding(0, 0, 0, 2);
            this.colorBox.Size = new Size(79, 20);
            this.colorBox.TabIndex = 21;
            this.reverseCheckBox.Location = new Point(214, 69);
            this.reverseCheckBox.Name = HiddenStrings.CoreStrings.Get(2131573345 ^ -1795189775 ^ -336423842);
            this.reverseCheckBox.RightToLeft = RightToLeft.Yes;
            this.reverseCheckBox.Size = new Size(121, 20);
            this.reverseCheckBox.TabIndex = 20;
            this.reverseCheckBox.Text = HiddenStrings.CoreStrings.Get(unchecked(-(272509495)) ^ -272506619);
            this.reverseCheckBox.UseVisualStyleBackColor = true;
            this.colorRampComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.colorRampComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.colorRampComboBox.FormattingEnabled = true;
            this.colorRampComboBox.Items.AddRange(new object[]
            {
                HiddenStrings.CoreStrings.Get(116573156 ^ 116588034),
                HiddenStrings.CoreStrings.Get(-1662272793 ^ -1662286617),
                HiddenStrings.CoreStrings.Get(-1657897911 ^ -1657912745),
                HiddenStrings.CoreStrings.Get(unchecked(-(142190750)) ^ -142186236)
            });
            this.colorRampComboBox.Location = new Point(100, 45);
            this.colorRampComboBox.Name = HiddenStrings.CoreStrings.Get(-289089772 ^ -289085020);
            this.colorRampComboBox.Size = new Size(235, 21);
            this.colorRampComboBox.TabIndex = 19;
            this.colorRampComboBox.DrawItem += new DrawItemEventHandler(this.colorRampComboBox_DrawItem);
            this.autoCheckBox.Location = new Point(9, 72);
            this.autoCheckBox.Name = HiddenStrings.CoreStrings.Get(722003583 ^ 722000051);
            this.autoCheckBox.RightToLeft = RightToLeft.Yes;
            this.autoCheckBox.Size = new Size(185, 20);
            this.autoCheckBox.TabIndex = 18;
            this.autoCheckBox.Text = HiddenStrings.CoreStrings.Get(unchecked(313918051 + 1404598871) ^ 1718501970);
            this.autoCheckBox.UseVisualStyleBackColor = true;
            this.autoCheckBox.CheckedChanged += new System.EventHandler(this.autoCheckBox_CheckedChanged);
            this.maxTextBox.Location = new Point(277, 95);
            this.maxTextBox.Name = HiddenStrings.CoreStrings.Get(-942801692 << 5 ^ -104877148);
            this.maxTextBox.Size = new Size(57, 20);
            this.maxTextBox.TabIndex = 17;
            this.maxTextBox.TextAlign = HorizontalAlignment.Right;
            this.maxLabel.Location = new Point(163, 95);
            this.maxLabel.Name = HiddenStrings.CoreStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841141399);
            this.maxLabel.Size = new Size(113, 20);
            this.maxLabel.TabIndex = 16;
            this.maxLabel.Text = HiddenStrings.CoreStrings.Get(unchecked(488909907 - -2145286189) ^ -1660769138);
            this.maxLabel.TextAlign = ContentAlignment.MiddleRight;
            this.minTextBox.Location = new Point(100, 95);
            this.minTextBox.Name = HiddenStrings.CoreStrings.Get(-1979914693 ^ -1979922203);
            this.minTextBox.Size = new Size(57, 20);
            this.minTextBox.TabIndex = 15;
            this.minTextBox.TextAlign = HorizontalAlignment.Right;
            this.minLabel.Location = new Point(3, 95);
            this.minLabel.Name = HiddenStrings.CoreStrings.Get(~1582417295 ^ -1582427560);
            this.minLabel.Size = new Size(96, 20);
            this.minLabel.TabIndex = 14;
            this.minLabel.Text = HiddenStrings.CoreStrings.Get(unchecked(1262018005 - 1646246638) ^ -384226645);
            this.minLabel.TextAlign = ContentAlignment.MiddleRight;
            this.colorLabel.Location = new Point(14, 46);
            this.colorLabel.Name = HiddenStrings.CoreStrings.Get(unchecked(-(621508173)) ^ -621498795);
            this.colorLabel.Size = new Size(80, 20);
            this.colorLabel.TabIndex = 12;
            this.colorLabel.Text = HiddenStrings.CoreStrings.Get(91990982 ^ 91988812);
            this.colorLabel.TextAlign = ContentAlignment.MiddleRight;
            this.shadingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.shadingComboBox.FormattingEnabled = true;
            this.shadingComboBox.Items.AddRange(new object[]
            {
                HiddenStrings.CoreStrings.Get(54768780 ^ 54757738),
                HiddenStrings.CoreStrings.Get(279283912 ^ 279295688),
                HiddenStrings.CoreStrings.Get(-465711655 ^ -465701945),
                HiddenStrings.CoreStrings.Get(1247486763 ^ 1247485261)
            });
            this.shadingComboBox.Location = new Point(100, 18);
            this.shadingComboBox.Name = HiddenStrings.CoreStrings.Get(-1866506439 ^ -1866506193);
            this.shadingComboBox.Size = new Size(235, 21);
            this.shadingComboBox.TabIndex = 11;
            this.shadingComboBox.SelectedIndexChanged += new System.EventHandler(this.shadingComboBox_SelectedIndexChanged);
            this.shadingLabel.Location = new Point(15, 19);
            this.shadingLabel.Name = HiddenStrings.CoreStrings.Get(1984545335 << 4 ^ 1687946232);
            this.shadingLabel.Size = new Size(79, 20);
            this.shadingLabel.TabIndex = 10;
            this.shadingLabel.Text = HiddenStrings.CoreStrings.Get(unchecked(926649025 + -1612466031) ^ -685815234);
            this.shadingLabel.TextAlign = ContentAlignment.MiddleRight;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.groupBox);
            base.Name = HiddenStrings.CoreStrings.Get(128374093 ^ 128379519);
            base.Size = new Size(340, 126);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
