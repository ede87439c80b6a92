/*
 * A WinForms dialog edits a chart's main title and subtitle and, in its legend constructors, the
 * legend fonts. Each constructor copies the caller's two titles into working ChartTitle objects,
 * fills the preview text boxes and colour boxes from them, and sizes the form. The font and title
 * buttons change the pending fonts or the working titles. OK writes the text boxes, fonts, colours
 * and visibility into the working titles, then copies those onto the caller's titles. The legend
 * font buttons change the legend immediately and repaint it, so Cancel does not undo them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EE;

namespace EVRALIX
{
    public class frmChartViewSetting : System.Windows.Forms.Form
    {

        #region 控件定义

        //标题字体
        private ChartTitle m_Title, m_SubTitle;
        /// <summary>
        /// Pending full-size fonts that are applied to the working titles on OK; the preview text
        /// boxes only show an 8-point version of them.
        /// </summary>
        private Font m_TitleFont, m_SubTitleFont;
        /// <summary>
        /// Working copies that the title dialogs and OK edit; the caller's titles, kept in m_Title
        /// and m_SubTitle, change only when OK copies these onto them.
        /// </summary>
        private ChartTitle mainChartTitle, subChartTitle;
        /// <summary>
        /// Target of the legend font buttons; while null, those buttons do nothing.
        /// </summary>
        private ChartLegend myLegend=null;

        //事件
        public event EventHandler OnChange;

        private global::System.ComponentModel.IContainer components;

        private Button button3;

        private TextBox txtMTitle;

        private Label lbMTitleFont;

        private Button button2;

        private TextBox txtmain;

        private Label lbMainFont;

        private Panel pnBottom;

        private Button btnCancel;

        private Button btnOK;

        private CheckBox ckSTitle;

        private CheckBox ckMTitle;

        private ColorBox cklbm_Title;

        private ColorBox cklbsub_Title;

        private GroupBox gbMTitle;

        private GroupBox gbMark;

        private Button btMarkFont;

        private Button btMarkSubFont;

        private GroupBox gbSMark;

        private Button button6;
        /// <summary>
        /// Set only by the EFDCChart constructors and stays null after the BeltaVia ones.
        /// </summary>
        public EFDCChart EFDCChart;

        #endregion

        /// <summary>
        /// Shows or hides the first axis group and resizes the form to fit. The base of 170 equals
        /// the title-only height; with gbMark visible at its designer height of 61, the form
        /// becomes 170 + 61 + 55 = 286. gbSMark is not touched here.
        /// </summary>
        public void LegendSetting(ChartLegend legend, bool visible)
        {
            this.gbMark.Visible = visible;
            this.myLegend = legend;
            int height = 170;
            if (this.gbMark.Visible)
            {
                height += this.gbMark.Height + 55;
            }
            this.Height = height;
        }

        #region 构造函数

        public frmChartViewSetting(BeltaVia parent, ChartTitle maintitle, ChartTitle subtitle)
        {
            InitializeComponent();
            // The working titles are built on the same parent and then take the caller's settings
            // through SetProperties, so edits in this dialog stay off the caller's titles until
            // OK.
            mainChartTitle = new ChartTitle(parent, DockStyle.Top, maintitle.Visible, maintitle.Text);
            subChartTitle = new ChartTitle(parent, DockStyle.Top, subtitle.Visible, subtitle.Text);
            mainChartTitle.SetProperties(maintitle, true, false);
            subChartTitle.SetProperties(subtitle, true, false);
            m_Title = maintitle;
            m_SubTitle = subtitle;
            if (mainChartTitle != null)
            {
                txtmain.Text = mainChartTitle.Text;
                // The preview keeps the title's face and style but fixes the size at 8 points, so
                // a large title font still fits the 20-pixel text box.
                txtmain.Font = new Font(mainChartTitle.Font.Name, 8, mainChartTitle.Font.Style);
                txtmain.ForeColor = mainChartTitle.Color;
                if (mainChartTitle.BgColor != Color.Transparent
                    && mainChartTitle.IsFillBgColor)
                {
                    // Alpha is forced to 255, so a translucent fill such as alpha 80 is previewed
                    // fully opaque. A transparent or unfilled background shows as white.
                    txtmain.BackColor = Color.FromArgb(255, mainChartTitle.BgColor);
                }
                else
                {
                    txtmain.BackColor = Color.White;
                }
                // Seeds the pending font, so pressing OK without opening a font dialog writes back
                // the title's current font.
                m_TitleFont = new Font(mainChartTitle.Font, mainChartTitle.Font.Style);
            }
            if (subChartTitle != null)
            {
                txtMTitle.Text = subChartTitle.Text;
                txtMTitle.Font = new Font(subChartTitle.Font.Name, 8, subChartTitle.Font.Style);
                txtMTitle.ForeColor = subChartTitle.Color;
                if (subChartTitle.BgColor != Color.Transparent
                    && subChartTitle.IsFillBgColor)
                {
                    txtMTitle.BackColor = Color.FromArgb(255, subChartTitle.BgColor);
                }
                else
                {
                    txtMTitle.BackColor = Color.White;
                }
                m_SubTitleFont = new Font(subChartTitle.Font, subChartTitle.Font.Style);
            }
            this.cklbm_Title.Color = mainChartTitle.Color;
            this.cklbsub_Title.Color = subChartTitle.Color;
            this.ckMTitle.Checked = mainChartTitle.Visible;
            this.ckSTitle.Checked = subChartTitle.Visible;
            // With the designer layout this is 12 + 78 + 80 = 170, which is the same base height
            // that LegendSetting uses.
            this.Height = (this.gbMTitle.Top + this.gbMTitle.Height) + 80;
        }

        public frmChartViewSetting(EFDCChart parent, ChartTitle maintitle, ChartTitle subtitle)
        {
            InitializeComponent();
            EFDCChart= parent;
            // Same set-up as the BeltaVia overload, except that the parent is also kept in
            // EFDCChart.
            mainChartTitle = new ChartTitle(parent, DockStyle.Top, maintitle.Visible, maintitle.Text);
            subChartTitle = new ChartTitle(parent, DockStyle.Top, subtitle.Visible, subtitle.Text);
            mainChartTitle.SetProperties(maintitle, true, false);
            subChartTitle.SetProperties(subtitle, true, false);
            m_Title = maintitle;
            m_SubTitle = subtitle;
            if (mainChartTitle != null)
            {
                txtmain.Text = mainChartTitle.Text;
                txtmain.Font = new Font(mainChartTitle.Font.Name, 8, mainChartTitle.Font.Style);
                txtmain.ForeColor = mainChartTitle.Color;
                if (mainChartTitle.BgColor != Color.Transparent
                    && mainChartTitle.IsFillBgColor)
                {
                    txtmain.BackColor = Color.FromArgb(255, mainChartTitle.BgColor);
                }
                else
                {
                    txtmain.BackColor = Color.White;
                }
                m_TitleFont = new Font(mainChartTitle.Font, mainChartTitle.Font.Style);
            }
            if (subChartTitle != null)
            {
                txtMTitle.Text = subChartTitle.Text;
                txtMTitle.Font = new Font(subChartTitle.Font.Name, 8, subChartTitle.Font.Style);
                txtMTitle.ForeColor = subChartTitle.Color;
                if (subChartTitle.BgColor != Color.Transparent
                    && subChartTitle.IsFillBgColor)
                {
                    txtMTitle.BackColor = Color.FromArgb(255, subChartTitle.BgColor);
                }
                else
                {
                    txtMTitle.BackColor = Color.White;
                }
                m_SubTitleFont = new Font(subChartTitle.Font, subChartTitle.Font.Style);
            }
            this.cklbm_Title.Color = mainChartTitle.Color;
            this.cklbsub_Title.Color = subChartTitle.Color;
            this.ckMTitle.Checked = mainChartTitle.Visible;
            this.ckSTitle.Checked = subChartTitle.Visible;
            this.Height = (this.gbMTitle.Top + this.gbMTitle.Height) + 80;
        }

        /// <summary>
        /// Same set-up as the three-argument overload, plus the legend target. Both axis groups are
        /// shown, and the height becomes 95 + 61 + 50 = 206 from gbMark's designer bounds.
        /// </summary>
        public frmChartViewSetting(BeltaVia parent, ChartTitle maintitle, ChartTitle subtitle, ChartLegend legend)
            : this(parent, maintitle, subtitle)
        {
            this.gbMark.Visible = true;
            this.gbSMark.Visible = true;
            this.myLegend = legend;
            this.Text = "图形设置与坐标轴设置";
            this.Height = (this.gbMark.Top + this.gbMark.Height) + 50;
        }

        public frmChartViewSetting(EFDCChart parent, ChartTitle maintitle, ChartTitle subtitle, ChartLegend legend)
            : this(parent, maintitle, subtitle)
        {
            this.gbMark.Visible = true;
            this.gbSMark.Visible = true;
            this.myLegend = legend;
            this.Text = "图形设置与坐标轴设置";
            this.Height = (this.gbMark.Top + this.gbMark.Height) + 50;
        }
        #endregion

        #region 按键事件

        /// <summary>
        /// frmChartTitle edits mainChartTitle itself, so on OK the preview is rebuilt from that
        /// object and its font becomes the pending font.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            frmChartTitle aForm = new frmChartTitle(mainChartTitle, "");
            Utilities.SetControlCenter(this, aForm);
            if (aForm.ShowDialog(this) == DialogResult.OK)
            {
                txtmain.Font = new Font(mainChartTitle.Font.Name, 8, mainChartTitle.Font.Style);
                txtmain.Text = mainChartTitle.Text;
                txtmain.ForeColor = mainChartTitle.Color;
                if (mainChartTitle.BgColor != Color.Transparent
                    && mainChartTitle.IsFillBgColor)
                {
                    txtmain.BackColor = Color.FromArgb(255, mainChartTitle.BgColor);
                }
                else
                {
                    txtmain.BackColor = Color.White;
                }
                m_TitleFont = mainChartTitle.Font;
            }
        }

        /// <summary>
        /// Subtitle counterpart of button4_Click, working on subChartTitle and m_SubTitleFont.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            frmChartTitle aForm = new frmChartTitle(subChartTitle, "");
            Utilities.SetControlCenter(this, aForm);
            if (aForm.ShowDialog(this) == DialogResult.OK)
            {
                txtMTitle.Font = new Font(subChartTitle.Font.Name, 8, subChartTitle.Font.Style);
                txtMTitle.Text = subChartTitle.Text;
                txtMTitle.ForeColor = subChartTitle.Color;
                if (subChartTitle.BgColor != Color.Transparent
                    && subChartTitle.IsFillBgColor)
                {
                    txtMTitle.BackColor = Color.FromArgb(255, subChartTitle.BgColor);
                }
                else
                {
                    txtMTitle.BackColor = Color.White;
                }
                m_SubTitleFont = subChartTitle.Font;
            }
        }

        /// <summary>
        /// The dialog opens on the 8-point preview font. The full chosen size is kept as the
        /// pending font, while the preview drops back to 8 points.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = txtMTitle.Font;
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                txtMTitle.Font = new Font(fd.Font.Name, 8, fd.Font.Style);
                m_SubTitleFont = fd.Font;
            }
        }

        /// <summary>
        /// Main-title counterpart of button2_Click.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = txtmain.Font;
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                txtmain.Font = new Font(fd.Font.Name, 8, fd.Font.Style);
                m_TitleFont = fd.Font;
            }
        }

        /// <summary>
        /// OK handler; btnOK's DialogResult closes the form after it runs. The working titles are
        /// updated first, because SetProperties then copies them onto the caller's titles. Any
        /// background set through the title dialogs is already in the working titles.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.mainChartTitle.Text = txtmain.Text;
            this.mainChartTitle.Font = m_TitleFont;
            this.mainChartTitle.Color = cklbm_Title.Color;
            // The working titles already hold the background colours; the previews show them opaque.
            this.subChartTitle.Text = txtMTitle.Text;
            this.subChartTitle.Font = m_SubTitleFont;
            this.subChartTitle.Color = cklbsub_Title.Color;

            // Visibility comes only from the check boxes, overriding anything set in the title
            // dialogs.
            this.subChartTitle.Visible = ckSTitle.Checked;
            this.mainChartTitle.Visible = ckMTitle.Checked;
            m_Title.SetProperties(mainChartTitle, true, false);
            m_SubTitle.SetProperties(subChartTitle, true, false);
            // Text is copied again after SetProperties so that the caller's titles get the edited
            // text.
            m_Title.Text = mainChartTitle.Text;
            m_SubTitle.Text = subChartTitle.Text;
        }

        /// <summary>
        /// Wired to btMarkSubFont. It sets the legend's subtitle font directly and invalidates the
        /// legend so it repaints at once.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (myLegend != null)
            {
                FontDialog fd = new FontDialog();
                fd.Font = myLegend.SubTitle.Font;
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    myLegend.SubTitle.Font = fd.Font;
                    myLegend.Invalidate();
                }
            }
        }

        /// <summary>
        /// Wired to btMarkFont. It changes the legend's own font and repaints it, without waiting
        /// for OK.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (myLegend != null)
            {
                FontDialog fd = new FontDialog();
                fd.Font = myLegend.Font;
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    myLegend.Font = fd.Font;
                    myLegend.Invalidate();
                }
            }
        }

        private void cklbsub_Title_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Keeps the main preview's text colour in step with its colour box. OK reads the colour
        /// box, not the preview.
        /// </summary>
        private void cklbm_Title_ForeColorChanged(object sender, EventArgs e)
        {
            txtmain.ForeColor = cklbm_Title.Color;
        }

        /// <summary>
        /// Subtitle counterpart of cklbm_Title_ForeColorChanged.
        /// </summary>
        private void cklbsub_Title_ForeColorChanged(object sender, EventArgs e)
        {
            txtMTitle.ForeColor = cklbsub_Title.Color;
        }

        /// <summary>
        /// Wired to button6 in the second axis group. It raises OnChange with the form as sender
        /// and then sets changePar, so the caller can also check the flag after the dialog closes.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (OnChange != null)
                OnChange(this, e);
            changePar = true;
        }
        /// <summary>
        /// Stays false until button8_Click runs and is never reset by this form.
        /// </summary>
        public bool changePar;
        #endregion

        /// <summary>
        /// Disposes the designer container, then lets the base form release its controls.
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
        /// Designer layout. Both axis groups start hidden, and the button names do not match their
        /// handlers: btnOK runs button1_Click, btMarkFont runs button7_Click, btMarkSubFont runs
        /// button6_Click and button6 runs button8_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChartViewSetting));
            this.button2 = new System.Windows.Forms.Button();
            this.txtMTitle = new System.Windows.Forms.TextBox();
            this.lbMTitleFont = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.txtmain = new System.Windows.Forms.TextBox();
            this.lbMainFont = new System.Windows.Forms.Label();
            this.pnBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ckSTitle = new System.Windows.Forms.CheckBox();
            this.ckMTitle = new System.Windows.Forms.CheckBox();
            this.gbMTitle = new System.Windows.Forms.GroupBox();
            this.cklbsub_Title = new EVRALIX.ColorBox();
            this.cklbm_Title = new EVRALIX.ColorBox();
            this.gbMark = new System.Windows.Forms.GroupBox();
            this.btMarkFont = new System.Windows.Forms.Button();
            this.btMarkSubFont = new System.Windows.Forms.Button();
            this.gbSMark = new System.Windows.Forms.GroupBox();
            this.button6 = new System.Windows.Forms.Button();
            this.pnBottom.SuspendLayout();
            this.gbMTitle.SuspendLayout();
            this.gbMark.SuspendLayout();
            this.gbSMark.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(461, 44);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(44, 23);
            this.button2.TabIndex = 13;
            this.button2.Text = "字体";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtMTitle
            // 
            this.txtMTitle.Location = new System.Drawing.Point(83, 45);
            this.txtMTitle.Name = "txtMTitle";
            this.txtMTitle.Size = new System.Drawing.Size(324, 20);
            this.txtMTitle.TabIndex = 12;
            // 
            // lbMTitleFont
            // 
            this.lbMTitleFont.Location = new System.Drawing.Point(4, 45);
            this.lbMTitleFont.Name = "lbMTitleFont";
            this.lbMTitleFont.Size = new System.Drawing.Size(73, 20);
            this.lbMTitleFont.TabIndex = 11;
            this.lbMTitleFont.Text = "副标题内容:";
            this.lbMTitleFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(460, 16);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(44, 23);
            this.button3.TabIndex = 10;
            this.button3.Text = "字体";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // txtmain
            // 
            this.txtmain.Location = new System.Drawing.Point(83, 17);
            this.txtmain.Name = "txtmain";
            this.txtmain.Size = new System.Drawing.Size(324, 20);
            this.txtmain.TabIndex = 7;
            // 
            // lbMainFont
            // 
            this.lbMainFont.Location = new System.Drawing.Point(4, 17);
            this.lbMainFont.Name = "lbMainFont";
            this.lbMainFont.Size = new System.Drawing.Size(73, 20);
            this.lbMainFont.TabIndex = 6;
            this.lbMainFont.Text = "主标题内容:";
            this.lbMainFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnBottom
            // 
            this.pnBottom.Controls.Add(this.btnCancel);
            this.pnBottom.Controls.Add(this.btnOK);
            this.pnBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnBottom.Location = new System.Drawing.Point(0, 161);
            this.pnBottom.Name = "pnBottom";
            this.pnBottom.Size = new System.Drawing.Size(588, 46);
            this.pnBottom.TabIndex = 14;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(501, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(420, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // ckSTitle
            // 
            this.ckSTitle.AutoSize = true;
            this.ckSTitle.Location = new System.Drawing.Point(511, 47);
            this.ckSTitle.Name = "ckSTitle";
            this.ckSTitle.Size = new System.Drawing.Size(56, 17);
            this.ckSTitle.TabIndex = 51;
            this.ckSTitle.Text = "可见?";
            this.ckSTitle.UseVisualStyleBackColor = true;
            // 
            // ckMTitle
            // 
            this.ckMTitle.AutoSize = true;
            this.ckMTitle.Location = new System.Drawing.Point(510, 19);
            this.ckMTitle.Name = "ckMTitle";
            this.ckMTitle.Size = new System.Drawing.Size(56, 17);
            this.ckMTitle.TabIndex = 50;
            this.ckMTitle.Text = "可见?";
            this.ckMTitle.UseVisualStyleBackColor = true;
            // 
            // gbMTitle
            // 
            this.gbMTitle.Controls.Add(this.ckMTitle);
            this.gbMTitle.Controls.Add(this.ckSTitle);
            this.gbMTitle.Controls.Add(this.lbMainFont);
            this.gbMTitle.Controls.Add(this.cklbsub_Title);
            this.gbMTitle.Controls.Add(this.txtmain);
            this.gbMTitle.Controls.Add(this.button3);
            this.gbMTitle.Controls.Add(this.button2);
            this.gbMTitle.Controls.Add(this.cklbm_Title);
            this.gbMTitle.Controls.Add(this.txtMTitle);
            this.gbMTitle.Controls.Add(this.lbMTitleFont);
            this.gbMTitle.Location = new System.Drawing.Point(12, 12);
            this.gbMTitle.Name = "gbMTitle";
            this.gbMTitle.Size = new System.Drawing.Size(571, 78);
            this.gbMTitle.TabIndex = 52;
            this.gbMTitle.TabStop = false;
            this.gbMTitle.Text = "标题";
            // 
            // cklbsub_Title
            // 
            this.cklbsub_Title.AnchorSize = new System.Drawing.Size(44, 21);
            this.cklbsub_Title.BackColor = System.Drawing.Color.White;
            this.cklbsub_Title.Color = System.Drawing.Color.Transparent;
            this.cklbsub_Title.DockSide = EVRALIX.ColorBox.DockSideStyle.Left;
            this.cklbsub_Title.Location = new System.Drawing.Point(411, 45);
            this.cklbsub_Title.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cklbsub_Title.Name = "cklbsub_Title";
            this.cklbsub_Title.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.cklbsub_Title.Size = new System.Drawing.Size(44, 21);
            this.cklbsub_Title.TabIndex = 49;
            this.cklbsub_Title.Load += new System.EventHandler(this.cklbsub_Title_Load);
            this.cklbsub_Title.ForeColorChanged += new System.EventHandler(this.cklbsub_Title_ForeColorChanged);
            // 
            // cklbm_Title
            // 
            this.cklbm_Title.AnchorSize = new System.Drawing.Size(44, 21);
            this.cklbm_Title.BackColor = System.Drawing.Color.White;
            this.cklbm_Title.Color = System.Drawing.Color.Transparent;
            this.cklbm_Title.DockSide = EVRALIX.ColorBox.DockSideStyle.Left;
            this.cklbm_Title.Location = new System.Drawing.Point(411, 17);
            this.cklbm_Title.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cklbm_Title.Name = "cklbm_Title";
            this.cklbm_Title.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.cklbm_Title.Size = new System.Drawing.Size(44, 21);
            this.cklbm_Title.TabIndex = 48;
            this.cklbm_Title.ForeColorChanged += new System.EventHandler(this.cklbm_Title_ForeColorChanged);
            // 
            // gbMark
            // 
            this.gbMark.Controls.Add(this.btMarkFont);
            this.gbMark.Controls.Add(this.btMarkSubFont);
            this.gbMark.Location = new System.Drawing.Point(12, 95);
            this.gbMark.Margin = new System.Windows.Forms.Padding(2);
            this.gbMark.Name = "gbMark";
            this.gbMark.Padding = new System.Windows.Forms.Padding(2);
            this.gbMark.Size = new System.Drawing.Size(202, 61);
            this.gbMark.TabIndex = 53;
            this.gbMark.TabStop = false;
            this.gbMark.Text = "坐标轴1";
            this.gbMark.Visible = false;
            // 
            // btMarkFont
            // 
            this.btMarkFont.Location = new System.Drawing.Point(112, 24);
            this.btMarkFont.Name = "btMarkFont";
            this.btMarkFont.Size = new System.Drawing.Size(75, 23);
            this.btMarkFont.TabIndex = 33;
            this.btMarkFont.Text = "坐标标签字体";
            this.btMarkFont.UseVisualStyleBackColor = true;
            this.btMarkFont.Click += new System.EventHandler(this.button7_Click);
            // 
            // btMarkSubFont
            // 
            this.btMarkSubFont.Location = new System.Drawing.Point(16, 24);
            this.btMarkSubFont.Name = "btMarkSubFont";
            this.btMarkSubFont.Size = new System.Drawing.Size(75, 23);
            this.btMarkSubFont.TabIndex = 33;
            this.btMarkSubFont.Text = "概要字体";
            this.btMarkSubFont.UseVisualStyleBackColor = true;
            this.btMarkSubFont.Click += new System.EventHandler(this.button6_Click);
            // 
            // gbSMark
            // 
            this.gbSMark.Controls.Add(this.button6);
            this.gbSMark.Location = new System.Drawing.Point(229, 95);
            this.gbSMark.Margin = new System.Windows.Forms.Padding(2);
            this.gbSMark.Name = "gbSMark";
            this.gbSMark.Padding = new System.Windows.Forms.Padding(2);
            this.gbSMark.Size = new System.Drawing.Size(138, 61);
            this.gbSMark.TabIndex = 53;
            this.gbSMark.TabStop = false;
            this.gbSMark.Text = "坐标轴2";
            this.gbSMark.Visible = false;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(16, 24);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 33;
            this.button6.Text = "坐标字体";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button8_Click);
            // 
            // frmChartViewSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 207);
            this.Controls.Add(this.gbSMark);
            this.Controls.Add(this.gbMark);
            this.Controls.Add(this.gbMTitle);
            this.Controls.Add(this.pnBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChartViewSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "图形设置";
            this.pnBottom.ResumeLayout(false);
            this.gbMTitle.ResumeLayout(false);
            this.gbMTitle.PerformLayout();
            this.gbMark.ResumeLayout(false);
            this.gbSMark.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
