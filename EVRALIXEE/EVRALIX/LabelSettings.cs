/*
 * Edits label appearance (text color, fill color, box outline and alignment) through child
 * controls and keeps the result in one LabelStyle instance. The Style setter copies values into
 * that instance and pushes them to the controls. GetSettings does the reverse, reading the
 * controls back into the instance. Color box and alignment changes run GetSettings and then raise
 * SettingChanged. Outline edits are not subscribed, so callers should call GetSettings before
 * reading Style if the outline may have changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Label appearance panel; edits are copied into one LabelStyle instance owned by this control.
    /// </summary>
    public class LabelSettings : UserControl
    {
        /// <summary>
        /// Created in the constructor and never reassigned, so the Style getter always returns the
        /// same object.
        /// </summary>
        private LabelStyle m_style;
        private IContainer components;
        private AlignmentOptions alignmentOptions;
        private ColorBox textColorBox;
        private Label textColorLabel;
        private Label fillColorLabel;
        private ColorBox fillColorBox;
        private LineSettings outlineSettings;
        private Button button;
        private GroupBox groupBox;

        /// <summary>
        /// Raised after the edited values have been copied into Style.
        /// </summary>
        public event System.EventHandler SettingChanged;

        public LabelSettings()
        {
            // Runs before any field setup or InitializeComponent.
            HiddenStrings.CoreRuntime.Initialize();
            this.m_style = new LabelStyle();
            this.InitializeComponent();
            // Changes from the outline panel do not raise SettingChanged; they are picked up only
            // by GetSettings.
            this.alignmentOptions.AlignmentChanged += new System.EventHandler(this.Setting_Changed);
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

        public LabelStyle Style
        {
            get
            {
                return this.m_style;
            }
            set
            {
                // Values are copied into the owned instance rather than replacing it, so
                // references handed out by the getter stay current. Font is copied but has no
                // control here.
                this.m_style.TextColor = value.TextColor;
                this.m_style.FillColor = value.FillColor;
                this.m_style.BoxOutline = value.BoxOutline;
                this.m_style.Align = value.Align;
                this.m_style.Font = value.Font;
                this.textColorBox.Color = this.m_style.TextColor;
                this.fillColorBox.Color = this.m_style.FillColor;
                this.outlineSettings.Style = this.m_style.BoxOutline;
                this.alignmentOptions.Value = this.m_style.Align;
            }
        }

        public void GetSettings()
        {
            // Font is not touched here, so a font set through Style survives every GetSettings
            // call.
            this.m_style.TextColor = this.textColorBox.Color;
            this.m_style.FillColor = this.fillColorBox.Color;
            this.m_style.BoxOutline = this.outlineSettings.Style;
            this.m_style.Align = this.alignmentOptions.Value;
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            this.GetSettings();
            if (this.SettingChanged != null)
            {
                // The sender passed on is the child control that changed, not this panel.
                this.SettingChanged(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout; both color boxes feed Setting_Changed, and the button gets no
        /// Click handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.alignmentOptions = new AlignmentOptions();
            this.textColorBox = new ColorBox();
            this.textColorLabel = new System.Windows.Forms.Label();
            this.fillColorLabel = new System.Windows.Forms.Label();
            this.fillColorBox = new ColorBox();
            this.outlineSettings = new LineSettings();
            this.button = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.groupBox.SuspendLayout();
            base.SuspendLayout();
            this.alignmentOptions.Caption = HiddenStrings.CoreStrings.Get(unchecked(1004306901 + -166119206) ^ 838173623);
            this.alignmentOptions.Horizontal = System.Windows.Forms.HorizontalAlignment.Left;
            this.alignmentOptions.Location = new System.Drawing.Point(11, 41);
            this.alignmentOptions.Margin = new System.Windows.Forms.Padding(2);
            this.alignmentOptions.Name = HiddenStrings.CoreStrings.Get(unchecked(488909907 - -2145286189) ^ -1660773426);
            this.alignmentOptions.Size = new System.Drawing.Size(145, 116);
            this.alignmentOptions.TabIndex = 0;
            this.alignmentOptions.Value = 0;
            this.alignmentOptions.Vertical = System.Windows.Forms.VisualStyles.VerticalAlignment.Top;
            this.textColorBox.AnchorSize = new System.Drawing.Size(75, 21);
            this.textColorBox.BackColor = System.Drawing.Color.White;
            this.textColorBox.Color = System.Drawing.Color.White;
            this.textColorBox.DockSide = DropDownControl.DockSideStyle.Left;
            this.textColorBox.Location = new System.Drawing.Point(326, 17);
            this.textColorBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.textColorBox.Name = HiddenStrings.CoreStrings.Get(1095179205 >> 2 ^ 273807763);
            this.textColorBox.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.textColorBox.Size = new System.Drawing.Size(75, 21);
            this.textColorBox.TabIndex = 1;
            this.textColorBox.ColorChanged += new System.EventHandler(this.Setting_Changed);
            this.textColorLabel.Location = new System.Drawing.Point(213, 19);
            this.textColorLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.textColorLabel.Name = HiddenStrings.CoreStrings.Get(unchecked(-(-1128854551)) ^ 1128856907);
            this.textColorLabel.Size = new System.Drawing.Size(109, 20);
            this.textColorLabel.TabIndex = 2;
            this.textColorLabel.Text = HiddenStrings.CoreStrings.Get(~-1144502855 ^ 1144489266);
            this.textColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fillColorLabel.Location = new System.Drawing.Point(176, 47);
            this.fillColorLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.fillColorLabel.Name = HiddenStrings.CoreStrings.Get(1260025738 ^ 1260027888);
            this.fillColorLabel.Size = new System.Drawing.Size(146, 20);
            this.fillColorLabel.TabIndex = 2;
            this.fillColorLabel.Text = HiddenStrings.CoreStrings.Get(~129881141 ^ -129887164);
            this.fillColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fillColorBox.AnchorSize = new System.Drawing.Size(75, 21);
            this.fillColorBox.BackColor = System.Drawing.Color.White;
            this.fillColorBox.Color = System.Drawing.Color.White;
            this.fillColorBox.DockSide = DropDownControl.DockSideStyle.Left;
            this.fillColorBox.Location = new System.Drawing.Point(326, 47);
            this.fillColorBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.fillColorBox.Name = HiddenStrings.CoreStrings.Get(703875731 ^ 703886631);
            this.fillColorBox.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.fillColorBox.Size = new System.Drawing.Size(75, 21);
            this.fillColorBox.TabIndex = 1;
            this.fillColorBox.ColorChanged += new System.EventHandler(this.Setting_Changed);
            this.outlineSettings.Caption = HiddenStrings.CoreStrings.Get(1424425023 ^ 1424441337);
            this.outlineSettings.Location = new System.Drawing.Point(162, 79);
            this.outlineSettings.Margin = new System.Windows.Forms.Padding(4);
            this.outlineSettings.Name = HiddenStrings.CoreStrings.Get(1926056488 ^ 1926067650);
            this.outlineSettings.SelectedIndex = -1;
            this.outlineSettings.Size = new System.Drawing.Size(246, 72);
            this.outlineSettings.TabIndex = 3;
            this.button.Location = new System.Drawing.Point(11, 17);
            this.button.Margin = new System.Windows.Forms.Padding(2);
            this.button.Name = HiddenStrings.CoreStrings.Get(1004576597 ^ 1004592983);
            this.button.Size = new System.Drawing.Size(56, 22);
            this.button.TabIndex = 4;
            this.button.Text = HiddenStrings.CoreStrings.Get(-1750658569 ^ 627969585 ^ -1295436192);
            this.button.UseVisualStyleBackColor = true;
            this.groupBox.Controls.Add(this.button);
            this.groupBox.Controls.Add(this.alignmentOptions);
            this.groupBox.Controls.Add(this.outlineSettings);
            this.groupBox.Controls.Add(this.textColorBox);
            this.groupBox.Controls.Add(this.fillColorLabel);
            this.groupBox.Controls.Add(this.fillColorBox);
            this.groupBox.Controls.Add(this.textColorLabel);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox.Name = HiddenStrings.CoreStrings.Get(-1866506439 ^ -1866508245);
            this.groupBox.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox.Size = new System.Drawing.Size(418, 164);
            this.groupBox.TabIndex = 5;
            this.groupBox.TabStop = false;
            this.groupBox.Text = HiddenStrings.CoreStrings.Get(527848753 ^ 527832357);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.groupBox);
            this.Margin = new System.Windows.Forms.Padding(2);
            base.Name = HiddenStrings.CoreStrings.Get(-465711655 ^ -465728019);
            base.Size = new System.Drawing.Size(418, 164);
            this.groupBox.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
