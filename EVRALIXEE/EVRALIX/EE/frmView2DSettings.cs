/*
 * Lets the user edit a 2D viewer's X and Y scale, rotation angle, two titles and background
 * colour, plus a legend's visibility and time flag. The constructor copies the current values from
 * the viewer and legend into the controls, and btnOK_Click copies them back, so the two must stay
 * in step whenever a setting is added. The font buttons skip that round trip and write straight
 * into the viewer or legend while the dialog is still open. The constructor and every handler read
 * the shared m_viewer and m_legend references, which the dialog changes in place.
 */
using EVRALIX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmView2DSettings : Form
    {
        /// <summary>
        /// The viewer edited in place. Every change the dialog makes lands on this object, so the
        /// caller sees it without reading anything back from the form.
        /// </summary>
        protected View2D m_viewer = null;
        /// <summary>
        /// Legend whose Visible, ShowTime and fonts this dialog edits. Like m_viewer, it is written
        /// to directly.
        /// </summary>
        protected EE_Legend m_legend = null;
        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox gbTransform;
        private TextBox tbAngle;
        private Label label5;
        private TextBox tbSYScale;
        private Label label4;
        private TextBox tbSXScale;
        private Label label3;
        private Button bThemeMain;
        private Label label1;
        private TextBox tbMainTitle;
        private GroupBox gbTitles;
        private Label label2;
        private Button bThemeSub;
        private TextBox tbSubTitle;
        private ColorBox cbSubTitle;
        private ColorBox cbMainTitle;
        private CheckBox cbSub;
        private CheckBox cbShow;
        private GroupBox gbMainTitle;
        private Button bThemeText;
        private Button bThemeTimeLabel;
        private GroupBox gbBackground;
        private ColorBox cbBackground;
        private CheckBox cbShowLegend;
        private CheckBox cbShowTime;

        /// <summary>
        /// Loads the current viewer and legend state into the controls. The viewer's titles and the
        /// legend must be non-null here.
        /// </summary>
        public frmView2DSettings(View2D viewer, EE_Legend legend)
        {
            InitializeComponent();

            // Reuses the running program's own icon for the dialog's title bar.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            this.m_viewer = viewer;
            this.m_legend = legend;

            // Shown with the current culture's ToString, which matches the culture that
            // float.TryParse uses in btnOK_Click, so the values round-trip.
            tbSXScale.Text = m_viewer.Scale.X.ToString();
            tbSYScale.Text = m_viewer.Scale.Y.ToString();
            tbAngle.Text = m_viewer.Angle.ToString();

            // These six assignments mirror the six title assignments in btnOK_Click, in the same
            // order, so each control reads from and writes to exactly one property.
            tbMainTitle.Text = m_viewer.MainTitle.Text;
            tbSubTitle.Text = m_viewer.SubTitle.Text;
            cbMainTitle.Color = m_viewer.MainTitle.ForeColor;
            cbSubTitle.Color = m_viewer.SubTitle.ForeColor;
            cbShow.Checked = m_viewer.MainTitle.Visible;
            cbSub.Checked = m_viewer.SubTitle.Visible;

            // The background colour has no preview handler, so the new colour reaches the viewer
            // only when OK is pressed.
            cbBackground.Color = m_viewer.BackgroundColor;

            cbShowLegend.Checked = m_legend.Visible;
            cbShowTime.Checked = m_legend.ShowTime;
        }

        /// <summary>
        /// Used by the designer. Both m_viewer and m_legend stay null.
        /// </summary>
        public frmView2DSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before the dialog closes, because btnOK has DialogResult.OK set. Cancel skips all
        /// of these assignments, but font changes made through the "..." and font buttons have
        /// already been applied.
        /// </summary>
        private void btnOK_Click( object sender, EventArgs e )
        {
            // If the text does not parse, the previous X or Y scale is kept.
            float v0 = Utilities.ParseFlt(tbSXScale.Text, m_viewer.Scale.X);
            float v1 = Utilities.ParseFlt(tbSYScale.Text, m_viewer.Scale.Y);
            // Only X and Y are editable here; Z is always written as 1.
            m_viewer.Scale = new OpenTK.Vector3(v0, v1, 1);

            // The angle box is labelled in radians. Text that does not parse applies an angle of
            // 0.
            float.TryParse(tbAngle.Text, out v0);
            // v0 is reused as a scratch variable. The X scale is already stored in Scale, so
            // overwriting v0 here changes nothing that has been applied.
            m_viewer.Angle = v0;

            // Text and colours are copied without checks, so an empty title string is applied as
            // it is. Visibility is set separately by the two checkboxes.
            m_viewer.MainTitle.Text = tbMainTitle.Text;
            m_viewer.SubTitle.Text = tbSubTitle.Text;
            m_viewer.MainTitle.ForeColor = cbMainTitle.Color;
            m_viewer.SubTitle.ForeColor = cbSubTitle.Color;
            m_viewer.MainTitle.Visible = cbShow.Checked;
            m_viewer.SubTitle.Visible = cbSub.Checked;

            m_viewer.BackgroundColor = cbBackground.Color;

            m_legend.Visible = cbShowLegend.Checked;
            m_legend.ShowTime = cbShowTime.Checked;
        }

        /// <summary>
        /// Applies the chosen font to the viewer at once, without waiting for OK. It also sets the
        /// font on the text box so it previews the title's look.
        /// </summary>
        private void bMainTheme_Click( object sender, EventArgs e )
        {
            // When the viewer has no main title, the dialog is skipped and the button does
            // nothing.
            if ( m_viewer.MainTitle != null )
            {
                System.Windows.Forms.FontDialog fdialog = new FontDialog();
                // Preloads the current font, so the dialog opens on it and a plain OK keeps the
                // same font.
                fdialog.Font = this.m_viewer.MainTitle.Font;

                if ( fdialog.ShowDialog( this ) == DialogResult.OK )
                {
                    m_viewer.MainTitle.Font = fdialog.Font;
                    // Only the text box's font changes here. Its text is still written to the
                    // viewer only on OK.
                    tbMainTitle.Font = fdialog.Font;
                }
            }
        }

        /// <summary>
        /// Same as the main title: the font goes to the viewer immediately and is previewed in the
        /// text box.
        /// </summary>
        private void bSubTheme_Click( object sender, EventArgs e )
        {
            if ( m_viewer.SubTitle != null )
            {
                System.Windows.Forms.FontDialog fdialog = new FontDialog();
                fdialog.Font = this.m_viewer.SubTitle.Font;

                if ( fdialog.ShowDialog( this ) == DialogResult.OK )
                {
                    m_viewer.SubTitle.Font = fdialog.Font;
                    tbSubTitle.Font = fdialog.Font;
                }
            }
        }

        /// <summary>
        /// Keeps the title text box coloured like the chosen colour, as a preview.
        /// </summary>
        private void cbMainTitle_ForeColorChanged( object sender, EventArgs e )
        {
            // Reads the colour box's Color rather than its ForeColor, so the preview follows the
            // picked colour.
            this.tbMainTitle.ForeColor = cbMainTitle.Color;
        }

        private void cbSubTitle_ForeColorChanged( object sender, EventArgs e )
        {
            this.tbSubTitle.ForeColor = cbSubTitle.Color;
        }

        /// <summary>
        /// Legend fonts are applied at once. Cancel does not revert them.
        /// </summary>
        private void bThemeTimeLabel_Click(object sender, EventArgs e)
        {
            // Guards against the designer constructor, where m_legend is null.
            if ( m_legend != null )
            {
                System.Windows.Forms.FontDialog fontTD = new FontDialog();
                fontTD.Font = m_legend.TimeFont;

                // Cancelling the font dialog leaves TimeFont untouched.
                if ( fontTD.ShowDialog( this ) == DialogResult.OK )
                {
                    m_legend.TimeFont = fontTD.Font;
                }
            }
        }

        /// <summary>
        /// Same pattern as the time font, but for the legend's TextFont.
        /// </summary>
        private void bThemeText_Click(object sender, EventArgs e)
        {
            if ( m_legend != null )
            {
                System.Windows.Forms.FontDialog fontTD = new FontDialog();
                fontTD.Font = m_legend.TextFont;

                if ( fontTD.ShowDialog( this ) == DialogResult.OK )
                {
                    m_legend.TextFont = fontTD.Font;
                }
            }
        }

        /// <summary>
        /// Releases the designer's component container on explicit disposal. The controls
        /// themselves are disposed by base.Dispose through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && this.components != null )
            {
                this.components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds and places every control and wires the handlers: Click on OK, Click on the four
        /// font buttons, and ForeColorChanged on the two title colour boxes. The background colour
        /// box gets no handler. OK and Cancel carry DialogResult values, so clicking either one
        /// closes the dialog after any Click handler has run.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnOK = new Button();
            gbTransform = new GroupBox();
            tbAngle = new TextBox();
            label5 = new Label();
            tbSYScale = new TextBox();
            label4 = new Label();
            tbSXScale = new TextBox();
            label3 = new Label();
            bThemeMain = new Button();
            label1 = new Label();
            tbMainTitle = new TextBox();
            gbTitles = new GroupBox();
            cbSub = new CheckBox();
            cbShow = new CheckBox();
            cbSubTitle = new ColorBox();
            cbMainTitle = new ColorBox();
            label2 = new Label();
            bThemeSub = new Button();
            tbSubTitle = new TextBox();
            gbMainTitle = new GroupBox();
            bThemeText = new Button();
            bThemeTimeLabel = new Button();
            gbBackground = new GroupBox();
            cbBackground = new ColorBox();
            cbShowLegend = new CheckBox();
            cbShowTime = new CheckBox();
            gbTransform.SuspendLayout();
            gbTitles.SuspendLayout();
            gbMainTitle.SuspendLayout();
            gbBackground.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(542, 150);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(542, 105);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // gbTransform
            // 
            gbTransform.Controls.Add(tbAngle);
            gbTransform.Controls.Add(label5);
            gbTransform.Controls.Add(tbSYScale);
            gbTransform.Controls.Add(label4);
            gbTransform.Controls.Add(tbSXScale);
            gbTransform.Controls.Add(label3);
            gbTransform.Location = new System.Drawing.Point(10, 89);
            gbTransform.Name = "gbTransform";
            gbTransform.Size = new System.Drawing.Size(260, 95);
            gbTransform.TabIndex = 1;
            gbTransform.TabStop = false;
            gbTransform.Text = "Transform";
            // 
            // tbAngle
            // 
            tbAngle.Location = new System.Drawing.Point(195, 67);
            tbAngle.Name = "tbAngle";
            tbAngle.Size = new System.Drawing.Size(51, 20);
            tbAngle.TabIndex = 6;
            tbAngle.Text = "0.0";
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(8, 67);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(185, 20);
            label5.TabIndex = 5;
            label5.Text = "Angle (rads)";
            label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbSYScale
            // 
            tbSYScale.Location = new System.Drawing.Point(195, 43);
            tbSYScale.Name = "tbSYScale";
            tbSYScale.Size = new System.Drawing.Size(51, 20);
            tbSYScale.TabIndex = 4;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(9, 43);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(184, 20);
            label4.TabIndex = 3;
            label4.Text = "Y Scale";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbSXScale
            // 
            tbSXScale.Location = new System.Drawing.Point(195, 19);
            tbSXScale.Name = "tbSXScale";
            tbSXScale.Size = new System.Drawing.Size(51, 20);
            tbSXScale.TabIndex = 2;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(9, 19);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(184, 20);
            label3.TabIndex = 1;
            label3.Text = "X Scale";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // bThemeMain
            // 
            bThemeMain.Location = new System.Drawing.Point(433, 16);
            bThemeMain.Name = "bThemeMain";
            bThemeMain.Size = new System.Drawing.Size(45, 23);
            bThemeMain.TabIndex = 4;
            bThemeMain.Text = "...";
            bThemeMain.UseVisualStyleBackColor = true;
            bThemeMain.Click += new EventHandler(bMainTheme_Click);
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(6, 19);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(83, 20);
            label1.TabIndex = 1;
            label1.Text = "Title Text";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbMainTitle
            // 
            tbMainTitle.Location = new System.Drawing.Point(94, 19);
            tbMainTitle.Name = "tbMainTitle";
            tbMainTitle.Size = new System.Drawing.Size(285, 20);
            tbMainTitle.TabIndex = 2;
            tbMainTitle.Text = "Main Title";
            // 
            // gbTitles
            // 
            gbTitles.Controls.Add(cbSub);
            gbTitles.Controls.Add(cbShow);
            gbTitles.Controls.Add(cbSubTitle);
            gbTitles.Controls.Add(cbMainTitle);
            gbTitles.Controls.Add(label2);
            gbTitles.Controls.Add(label1);
            gbTitles.Controls.Add(bThemeSub);
            gbTitles.Controls.Add(tbSubTitle);
            gbTitles.Controls.Add(bThemeMain);
            gbTitles.Controls.Add(tbMainTitle);
            gbTitles.Location = new System.Drawing.Point(10, 11);
            gbTitles.Name = "gbTitles";
            gbTitles.Size = new System.Drawing.Size(607, 71);
            gbTitles.TabIndex = 0;
            gbTitles.TabStop = false;
            gbTitles.Text = "Titles";
            // 
            // cbSub
            // 
            cbSub.AutoSize = true;
            cbSub.Location = new System.Drawing.Point(486, 44);
            cbSub.Name = "cbSub";
            cbSub.Size = new System.Drawing.Size(56, 17);
            cbSub.TabIndex = 10;
            cbSub.Text = "Show";
            cbSub.UseVisualStyleBackColor = true;
            // 
            // cbShow
            // 
            cbShow.AutoSize = true;
            cbShow.Location = new System.Drawing.Point(486, 20);
            cbShow.Name = "cbShow";
            cbShow.Size = new System.Drawing.Size(56, 17);
            cbShow.TabIndex = 5;
            cbShow.Text = "Show";
            cbShow.UseVisualStyleBackColor = true;
            // 
            // cbSubTitle
            // 
            cbSubTitle.AnchorSize = new System.Drawing.Size(44, 21);
            cbSubTitle.BackColor = System.Drawing.Color.White;
            cbSubTitle.Color = System.Drawing.Color.Transparent;
            cbSubTitle.DockSide = DropDownControl.DockSideStyle.Left;
            cbSubTitle.Location = new System.Drawing.Point(383, 41);
            cbSubTitle.Margin = new Padding(2, 2, 2, 4);
            cbSubTitle.Name = "cbSubTitle";
            cbSubTitle.Padding = new Padding(0, 0, 2, 3);
            cbSubTitle.Size = new System.Drawing.Size(44, 21);
            cbSubTitle.TabIndex = 8;
            cbSubTitle.ForeColorChanged += new EventHandler(cbSubTitle_ForeColorChanged);
            // 
            // cbMainTitle
            // 
            cbMainTitle.AnchorSize = new System.Drawing.Size(44, 21);
            cbMainTitle.BackColor = System.Drawing.Color.White;
            cbMainTitle.Color = System.Drawing.Color.Transparent;
            cbMainTitle.DockSide = DropDownControl.DockSideStyle.Left;
            cbMainTitle.Location = new System.Drawing.Point(383, 17);
            cbMainTitle.Margin = new Padding(2, 2, 2, 4);
            cbMainTitle.Name = "cbMainTitle";
            cbMainTitle.Padding = new Padding(0, 0, 2, 3);
            cbMainTitle.Size = new System.Drawing.Size(44, 21);
            cbMainTitle.TabIndex = 3;
            cbMainTitle.ForeColorChanged += new EventHandler(cbMainTitle_ForeColorChanged);
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(6, 43);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(83, 20);
            label2.TabIndex = 6;
            label2.Text = "Subtitle";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // bThemeSub
            // 
            bThemeSub.Location = new System.Drawing.Point(433, 41);
            bThemeSub.Name = "bThemeSub";
            bThemeSub.Size = new System.Drawing.Size(45, 23);
            bThemeSub.TabIndex = 9;
            bThemeSub.Text = "...";
            bThemeSub.UseVisualStyleBackColor = true;
            bThemeSub.Click += new EventHandler(bSubTheme_Click);
            // 
            // tbSubTitle
            // 
            tbSubTitle.Location = new System.Drawing.Point(94, 43);
            tbSubTitle.Name = "tbSubTitle";
            tbSubTitle.Size = new System.Drawing.Size(285, 20);
            tbSubTitle.TabIndex = 7;
            tbSubTitle.Text = "Sub Title";
            // 
            // gbMainTitle
            // 
            gbMainTitle.Controls.Add(cbShowTime);
            gbMainTitle.Controls.Add(cbShowLegend);
            gbMainTitle.Controls.Add(bThemeText);
            gbMainTitle.Controls.Add(bThemeTimeLabel);
            gbMainTitle.Location = new System.Drawing.Point(275, 89);
            gbMainTitle.Margin = new Padding(2);
            gbMainTitle.Name = "gbMainTitle";
            gbMainTitle.Padding = new Padding(2);
            gbMainTitle.Size = new System.Drawing.Size(162, 95);
            gbMainTitle.TabIndex = 2;
            gbMainTitle.TabStop = false;
            gbMainTitle.Text = "Legend";
            // 
            // bThemeText
            // 
            bThemeText.Location = new System.Drawing.Point(16, 40);
            bThemeText.Name = "bThemeText";
            bThemeText.Size = new System.Drawing.Size(75, 23);
            bThemeText.TabIndex = 2;
            bThemeText.Text = "Text Font";
            bThemeText.UseVisualStyleBackColor = true;
            bThemeText.Click += new EventHandler(bThemeText_Click);
            // 
            // bThemeTimeLabel
            // 
            bThemeTimeLabel.Location = new System.Drawing.Point(16, 16);
            bThemeTimeLabel.Name = "bThemeTimeLabel";
            bThemeTimeLabel.Size = new System.Drawing.Size(75, 23);
            bThemeTimeLabel.TabIndex = 1;
            bThemeTimeLabel.Text = "Time Font";
            bThemeTimeLabel.UseVisualStyleBackColor = true;
            bThemeTimeLabel.Click += new EventHandler(bThemeTimeLabel_Click);
            // 
            // gbBackground
            // 
            gbBackground.Controls.Add(cbBackground);
            gbBackground.Location = new System.Drawing.Point(443, 93);
            gbBackground.Margin = new Padding(2);
            gbBackground.Name = "gbBackground";
            gbBackground.Padding = new Padding(2);
            gbBackground.Size = new System.Drawing.Size(88, 95);
            gbBackground.TabIndex = 12;
            gbBackground.TabStop = false;
            gbBackground.Text = "Background";
            // 
            // cbBackground
            // 
            cbBackground.AnchorSize = new System.Drawing.Size(58, 21);
            cbBackground.BackColor = System.Drawing.Color.White;
            cbBackground.Color = System.Drawing.Color.Transparent;
            cbBackground.DockSide = DropDownControl.DockSideStyle.Left;
            cbBackground.Location = new System.Drawing.Point(14, 24);
            cbBackground.Margin = new Padding(2, 2, 2, 4);
            cbBackground.Name = "cbBackground";
            cbBackground.Padding = new Padding(0, 0, 2, 3);
            cbBackground.Size = new System.Drawing.Size(58, 21);
            cbBackground.TabIndex = 9;
            // 
            // cbShowLegend
            // 
            cbShowLegend.AutoSize = true;
            cbShowLegend.Location = new System.Drawing.Point(16, 67);
            cbShowLegend.Name = "cbShowLegend";
            cbShowLegend.Size = new System.Drawing.Size(95, 17);
            cbShowLegend.TabIndex = 11;
            cbShowLegend.Text = "Show Legend";
            cbShowLegend.UseVisualStyleBackColor = true;
            // 
            // cbShowTime
            // 
            cbShowTime.AutoSize = true;
            cbShowTime.Location = new System.Drawing.Point(97, 21);
            cbShowTime.Name = "cbShowTime";
            cbShowTime.Size = new System.Drawing.Size(56, 17);
            cbShowTime.TabIndex = 12;
            cbShowTime.Text = "Show";
            cbShowTime.UseVisualStyleBackColor = true;
            // 
            // frmView2DSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(629, 194);
            Controls.Add(gbBackground);
            Controls.Add(gbMainTitle);
            Controls.Add(gbTitles);
            Controls.Add(gbTransform);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmView2DSettings";
            StartPosition = FormStartPosition.CenterParent;
            Text = "2D Viewer Settings";
            gbTransform.ResumeLayout(false);
            gbTransform.PerformLayout();
            gbTitles.ResumeLayout(false);
            gbTitles.PerformLayout();
            gbMainTitle.ResumeLayout(false);
            gbMainTitle.PerformLayout();
            gbBackground.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
