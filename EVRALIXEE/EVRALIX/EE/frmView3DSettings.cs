/*
 * Edits the settings of a 3D viewer and its legend in a dialog. The constructor copies the
 * viewer's exaggerations, compass scale and offsets, titles, colours, axes flag and background
 * into the controls. The Apply handler writes them back, and changes each numeric field only when
 * its text parses. The font buttons skip Apply and write the chosen font to a viewer title or the
 * legend as soon as the font dialog is confirmed. The title colour boxes only recolour their text
 * boxes until Apply runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EVRALIX.EE
{
	/// <summary>
	/// Summary description for frmView3DSettings.
	/// </summary>
	public class frmView3DSettings : Form
	{
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Button btnTimeFont;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.CheckBox chkSubTitleVisible;
		private System.Windows.Forms.CheckBox chkMainTitleVisible;
		private EVRALIX.ColorBox cboSubTitleColor;
		private EVRALIX.ColorBox cboMainTitleColor;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnSubFont;
		private System.Windows.Forms.TextBox txtSubTitle;
		private System.Windows.Forms.Button btnMainFont;
		private System.Windows.Forms.TextBox txtMainTitle;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.TextBox txtEE;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtNE;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtVE;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkAxes;
		private System.Windows.Forms.GroupBox groupBox16;
		private EVRALIX.ColorBox cboBackGround;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.TextBox txtAxesOffsetY;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtAxesOffsetX;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtAxesScale;
		private System.Windows.Forms.Label label26;

		/// <summary>
		/// Both objects are changed in place for as long as the form lives. The constructor reads
		/// the viewer without a null check, so a viewer must always be passed. The legend may be
		/// null, in which case the two legend font buttons do nothing.
		/// </summary>
		protected EVRALIX.View3D m_viewer;
		protected EVRALIX.EE_Legend m_legend;

		/// <summary>
		/// Copies the viewer's current settings into the controls. The numbers are formatted with
		/// the current culture, which is the same culture the Apply handler parses with.
		/// </summary>
		public frmView3DSettings(
			EVRALIX.View3D viewer,
			EVRALIX.EE_Legend legend)
		{
			// This must run first because it creates every control that the following lines fill,
			// and those fields are null before it runs.
			InitializeComponent();

			// Uses the icon of the running executable, so the dialog matches the main application
			// window.
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

			m_viewer = viewer;
			m_legend = legend;

			// The east and north boxes are set read-only in the designer, so these two values are
			// shown here but not meant to be edited.
			txtEE.Text = m_viewer.EastExaggeration.ToString();
			txtNE.Text = m_viewer.NorthExaggeration.ToString();
			txtVE.Text = m_viewer.VerticalExaggeration.ToString();
			txtAxesScale.Text = m_viewer.AxesScale.ToString();
			txtAxesOffsetX.Text = m_viewer.AxesOffsetX.ToString();
			txtAxesOffsetY.Text = m_viewer.AxesOffsetY.ToString();
			
			txtMainTitle.Text = m_viewer.MainTitle.Text;
			txtSubTitle.Text = m_viewer.SubTitle.Text;
			cboMainTitleColor.Color = m_viewer.MainTitle.ForeColor;
			cboSubTitleColor.Color = m_viewer.SubTitle.ForeColor;
			chkMainTitleVisible.Checked = m_viewer.MainTitle.Visible;
			chkSubTitleVisible.Checked = m_viewer.SubTitle.Visible;

			chkAxes.Checked = m_viewer.IsDrawAxes;
			cboBackGround.Color = m_viewer.BackgroundColor;
		}

		/// <summary>
		/// The designer code never creates components, so it stays null and only the base disposal
		/// runs. The check keeps that from throwing.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.btnTimeFont = new System.Windows.Forms.Button();
			this.btnFont = new System.Windows.Forms.Button();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.chkSubTitleVisible = new System.Windows.Forms.CheckBox();
			this.chkMainTitleVisible = new System.Windows.Forms.CheckBox();
			this.cboSubTitleColor = new EVRALIX.ColorBox();
			this.cboMainTitleColor = new EVRALIX.ColorBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.btnSubFont = new System.Windows.Forms.Button();
			this.txtSubTitle = new System.Windows.Forms.TextBox();
			this.btnMainFont = new System.Windows.Forms.Button();
			this.txtMainTitle = new System.Windows.Forms.TextBox();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.txtVE = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txtNE = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtEE = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.chkAxes = new System.Windows.Forms.CheckBox();
			this.groupBox16 = new System.Windows.Forms.GroupBox();
			this.cboBackGround = new EVRALIX.ColorBox();
			this.label23 = new System.Windows.Forms.Label();
			this.groupBox17 = new System.Windows.Forms.GroupBox();
			this.txtAxesOffsetY = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txtAxesOffsetX = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txtAxesScale = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox10.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox16.SuspendLayout();
			this.groupBox17.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.btnTimeFont);
			this.groupBox10.Controls.Add(this.btnFont);
			this.groupBox10.Location = new System.Drawing.Point(591, 11);
			this.groupBox10.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox10.Size = new System.Drawing.Size(95, 71);
			this.groupBox10.TabIndex = 7;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Fonts";
			// 
			// btnTimeFont
			// 
			this.btnTimeFont.Location = new System.Drawing.Point(12, 41);
			this.btnTimeFont.Name = "btnTimeFont";
			this.btnTimeFont.Size = new System.Drawing.Size(75, 23);
			this.btnTimeFont.TabIndex = 2;
			this.btnTimeFont.Text = "Time...";
			this.btnTimeFont.UseVisualStyleBackColor = true;
			this.btnTimeFont.Click += new System.EventHandler(this.btnTimeFont_Click);
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(12, 15);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(75, 23);
			this.btnFont.TabIndex = 1;
			this.btnFont.Text = "Legend...";
			this.btnFont.UseVisualStyleBackColor = true;
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.chkSubTitleVisible);
			this.groupBox11.Controls.Add(this.chkMainTitleVisible);
			this.groupBox11.Controls.Add(this.cboSubTitleColor);
			this.groupBox11.Controls.Add(this.cboMainTitleColor);
			this.groupBox11.Controls.Add(this.label11);
			this.groupBox11.Controls.Add(this.label12);
			this.groupBox11.Controls.Add(this.btnSubFont);
			this.groupBox11.Controls.Add(this.txtSubTitle);
			this.groupBox11.Controls.Add(this.btnMainFont);
			this.groupBox11.Controls.Add(this.txtMainTitle);
			this.groupBox11.Location = new System.Drawing.Point(10, 11);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(576, 71);
			this.groupBox11.TabIndex = 5;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Titles (Main && Subtitle)";
			// 
			// chkSubTitleVisible
			// 
			this.chkSubTitleVisible.AutoSize = true;
			this.chkSubTitleVisible.Location = new System.Drawing.Point(505, 43);
			this.chkSubTitleVisible.Name = "chkSubTitleVisible";
			this.chkSubTitleVisible.Size = new System.Drawing.Size(56, 17);
			this.chkSubTitleVisible.TabIndex = 10;
			this.chkSubTitleVisible.Text = "Visible";
			this.chkSubTitleVisible.UseVisualStyleBackColor = true;
			// 
			// chkMainTitleVisible
			// 
			this.chkMainTitleVisible.AutoSize = true;
			this.chkMainTitleVisible.Location = new System.Drawing.Point(505, 19);
			this.chkMainTitleVisible.Name = "chkMainTitleVisible";
			this.chkMainTitleVisible.Size = new System.Drawing.Size(56, 17);
			this.chkMainTitleVisible.TabIndex = 5;
			this.chkMainTitleVisible.Text = "Visible";
			this.chkMainTitleVisible.UseVisualStyleBackColor = true;
			// 
			// cboSubTitleColor
			// 
			this.cboSubTitleColor.AnchorSize = new System.Drawing.Size(44, 21);
			this.cboSubTitleColor.BackColor = System.Drawing.Color.White;
			this.cboSubTitleColor.Color = System.Drawing.Color.Transparent;
			this.cboSubTitleColor.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
			this.cboSubTitleColor.Location = new System.Drawing.Point(404, 40);
			this.cboSubTitleColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
			this.cboSubTitleColor.Name = "cboSubTitleColor";
			this.cboSubTitleColor.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
			this.cboSubTitleColor.Size = new System.Drawing.Size(44, 21);
			this.cboSubTitleColor.TabIndex = 8;
			this.cboSubTitleColor.ColorChanged += new System.EventHandler(this.cboSubTitleColor_ColorChanged);
			// 
			// cboMainTitleColor
			// 
			this.cboMainTitleColor.AnchorSize = new System.Drawing.Size(44, 21);
			this.cboMainTitleColor.BackColor = System.Drawing.Color.White;
			this.cboMainTitleColor.Color = System.Drawing.Color.Transparent;
			this.cboMainTitleColor.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
			this.cboMainTitleColor.Location = new System.Drawing.Point(404, 16);
			this.cboMainTitleColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
			this.cboMainTitleColor.Name = "cboMainTitleColor";
			this.cboMainTitleColor.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
			this.cboMainTitleColor.Size = new System.Drawing.Size(44, 21);
			this.cboMainTitleColor.TabIndex = 3;
			this.cboMainTitleColor.ColorChanged += new System.EventHandler(this.cboMainTitleColor_ColorChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(6, 42);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(74, 20);
			this.label11.TabIndex = 6;
			this.label11.Text = "Sub Title:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 20);
			this.label12.TabIndex = 1;
			this.label12.Text = "Main Title:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnSubFont
			// 
			this.btnSubFont.Location = new System.Drawing.Point(454, 40);
			this.btnSubFont.Name = "btnSubFont";
			this.btnSubFont.Size = new System.Drawing.Size(45, 23);
			this.btnSubFont.TabIndex = 9;
			this.btnSubFont.Text = "...";
			this.btnSubFont.UseVisualStyleBackColor = true;
			this.btnSubFont.Click += new System.EventHandler(this.btnSubFont_Click);
			// 
			// txtSubTitle
			// 
			this.txtSubTitle.Location = new System.Drawing.Point(84, 42);
			this.txtSubTitle.Name = "txtSubTitle";
			this.txtSubTitle.Size = new System.Drawing.Size(316, 20);
			this.txtSubTitle.TabIndex = 7;
			this.txtSubTitle.Text = "";
			// 
			// btnMainFont
			// 
			this.btnMainFont.Location = new System.Drawing.Point(454, 15);
			this.btnMainFont.Name = "btnMainFont";
			this.btnMainFont.Size = new System.Drawing.Size(45, 23);
			this.btnMainFont.TabIndex = 4;
			this.btnMainFont.Text = "...";
			this.btnMainFont.UseVisualStyleBackColor = true;
			this.btnMainFont.Click += new System.EventHandler(this.btnMainFont_Click);
			// 
			// txtMainTitle
			// 
			this.txtMainTitle.Location = new System.Drawing.Point(84, 18);
			this.txtMainTitle.Name = "txtMainTitle";
			this.txtMainTitle.Size = new System.Drawing.Size(316, 20);
			this.txtMainTitle.TabIndex = 2;
			this.txtMainTitle.Text = "";
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.txtVE);
			this.groupBox15.Controls.Add(this.label22);
			this.groupBox15.Controls.Add(this.txtNE);
			this.groupBox15.Controls.Add(this.label21);
			this.groupBox15.Controls.Add(this.txtEE);
			this.groupBox15.Controls.Add(this.label20);
			this.groupBox15.Location = new System.Drawing.Point(10, 89);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(221, 95);
			this.groupBox15.TabIndex = 6;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "Exaggeration";
			// 
			// txtVE
			// 
			this.txtVE.Location = new System.Drawing.Point(165, 66);
			this.txtVE.Name = "txtVE";
			this.txtVE.Size = new System.Drawing.Size(51, 20);
			this.txtVE.TabIndex = 6;
			this.txtVE.Text = "";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(6, 64);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(156, 20);
			this.label22.TabIndex = 5;
			this.label22.Text = "Vertical Axis (VE):";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNE
			// 
			this.txtNE.Location = new System.Drawing.Point(165, 42);
			this.txtNE.Name = "txtNE";
			this.txtNE.ReadOnly = true;
			this.txtNE.Size = new System.Drawing.Size(51, 20);
			this.txtNE.TabIndex = 4;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(6, 41);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(156, 20);
			this.label21.TabIndex = 3;
			this.label21.Text = "North/South Axis (NE):";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtEE
			// 
			this.txtEE.Location = new System.Drawing.Point(165, 18);
			this.txtEE.Name = "txtEE";
			this.txtEE.ReadOnly = true;
			this.txtEE.Size = new System.Drawing.Size(51, 20);
			this.txtEE.TabIndex = 2;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(4, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(158, 20);
			this.label20.TabIndex = 1;
			this.label20.Text = "East/West Axis (EE):";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(603, 151);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnApply
			// 
			this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnApply.Location = new System.Drawing.Point(603, 103);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 8;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// chkAxes
			// 
			this.chkAxes.AutoSize = true;
			this.chkAxes.Location = new System.Drawing.Point(5, 20);
			this.chkAxes.Name = "chkAxes";
			this.chkAxes.Size = new System.Drawing.Size(53, 17);
			this.chkAxes.TabIndex = 10;
			this.chkAxes.Text = "Visible";
			this.chkAxes.UseVisualStyleBackColor = true;
			// 
			// groupBox16
			// 
			this.groupBox16.Controls.Add(this.cboBackGround);
			this.groupBox16.Controls.Add(this.label23);
			this.groupBox16.Location = new System.Drawing.Point(458, 89);
			this.groupBox16.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox16.Size = new System.Drawing.Size(128, 95);
			this.groupBox16.TabIndex = 11;
			this.groupBox16.TabStop = false;
			this.groupBox16.Text = "Background";
			// 
			// cboBackGround
			// 
			this.cboBackGround.AnchorSize = new System.Drawing.Size(58, 21);
			this.cboBackGround.BackColor = System.Drawing.Color.White;
			this.cboBackGround.Color = System.Drawing.Color.Transparent;
			this.cboBackGround.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
			this.cboBackGround.Location = new System.Drawing.Point(66, 19);
			this.cboBackGround.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
			this.cboBackGround.Name = "cboBackGround";
			this.cboBackGround.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
			this.cboBackGround.Size = new System.Drawing.Size(58, 21);
			this.cboBackGround.TabIndex = 9;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(5, 20);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(56, 20);
			this.label23.TabIndex = 5;
			this.label23.Text = "Color:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox17
			// 
			this.groupBox17.Controls.Add(this.txtAxesOffsetY);
			this.groupBox17.Controls.Add(this.label24);
			this.groupBox17.Controls.Add(this.txtAxesOffsetX);
			this.groupBox17.Controls.Add(this.label25);
			this.groupBox17.Controls.Add(this.txtAxesScale);
			this.groupBox17.Controls.Add(this.label26);
			this.groupBox17.Controls.Add(this.chkAxes);
			this.groupBox17.Location = new System.Drawing.Point(236, 89);
			this.groupBox17.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox17.Size = new System.Drawing.Size(218, 95);
			this.groupBox17.TabIndex = 12;
			this.groupBox17.TabStop = false;
			this.groupBox17.Text = "Compass";
			// 
			// txtAxesOffsetY
			// 
			this.txtAxesOffsetY.Location = new System.Drawing.Point(162, 66);
			this.txtAxesOffsetY.Name = "txtAxesOffsetY";
			this.txtAxesOffsetY.Size = new System.Drawing.Size(51, 20);
			this.txtAxesOffsetY.TabIndex = 6;
			this.txtAxesOffsetY.Text = "";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(45, 65);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(114, 20);
			this.label24.TabIndex = 5;
			this.label24.Text = "Y-Position:";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAxesOffsetX
			// 
			this.txtAxesOffsetX.Location = new System.Drawing.Point(162, 43);
			this.txtAxesOffsetX.Name = "txtAxesOffsetX";
			this.txtAxesOffsetX.Size = new System.Drawing.Size(51, 20);
			this.txtAxesOffsetX.TabIndex = 6;
			this.txtAxesOffsetX.Text = "";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(42, 43);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(117, 20);
			this.label25.TabIndex = 5;
			this.label25.Text = "X-Position:";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAxesScale
			// 
			this.txtAxesScale.Location = new System.Drawing.Point(162, 18);
			this.txtAxesScale.Name = "txtAxesScale";
			this.txtAxesScale.Size = new System.Drawing.Size(51, 20);
			this.txtAxesScale.TabIndex = 6;
			this.txtAxesScale.Text = "";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(81, 17);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(78, 20);
			this.label26.TabIndex = 5;
			this.label26.Text = "Scale:";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmView3DSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(696, 192);
			this.Controls.Add(this.groupBox17);
			this.Controls.Add(this.groupBox16);
			this.Controls.Add(this.groupBox10);
			this.Controls.Add(this.groupBox11);
			this.Controls.Add(this.groupBox15);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmView3DSettings";
			this.Text = "3D Viewer Settings";
			this.groupBox10.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox15.ResumeLayout(false);
			this.groupBox15.PerformLayout();
			this.groupBox16.ResumeLayout(false);
			this.groupBox17.ResumeLayout(false);
			this.groupBox17.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		/// <summary>
		/// Runs before the form closes, because btnApply's DialogResult is OK. Cancel has no
		/// handler, so nothing here is applied when the user cancels.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			float ee;
			float.TryParse(txtEE.Text, out ee);
			float ne;
			float.TryParse(txtNE.Text, out ne);
			if(ee < 1) ee = 1;
			if(ne < 1) ne = 1;
			float ve;
			// The vertical exaggeration is assigned only if the text parses. Empty or non-numeric
			// input leaves the viewer's current value in place.
			if(float.TryParse(txtVE.Text, out ve)) m_viewer.VerticalExaggeration = ve;

			// The same rule holds for the compass offsets and scale. Each one is set only when its
			// text parses, otherwise the viewer keeps its old value.
			if(float.TryParse(txtAxesOffsetX.Text, out ee)) m_viewer.AxesOffsetX = ee;
			// The three scratch variables are reused here. TryParse uses the current culture, so
			// where '.' is the decimal point and ',' the group separator, the text "2,5" parses as
			// 25 rather than 2.5 and is stored that way.
			if(float.TryParse(txtAxesOffsetY.Text, out ne)) m_viewer.AxesOffsetY = ne;
			if(float.TryParse(txtAxesScale.Text, out ve)) m_viewer.AxesScale = ve;

			// Titles, colours, visibility and background are assigned unconditionally. An empty
			// title box gives the viewer an empty title.
			m_viewer.MainTitle.Text = txtMainTitle.Text;
			m_viewer.SubTitle.Text = txtSubTitle.Text;
			m_viewer.MainTitle.ForeColor = cboMainTitleColor.Color;
			m_viewer.SubTitle.ForeColor = cboSubTitleColor.Color;
			m_viewer.MainTitle.Visible = chkMainTitleVisible.Checked;
			// Text and visibility are set separately, so an unchecked box hides a title while its
			// new text is still stored.
			m_viewer.SubTitle.Visible = chkSubTitleVisible.Checked;
			m_viewer.IsDrawAxes = chkAxes.Checked;
			// The background colour box has no ColorChanged handler, so unlike the title colours
			// it gets no preview before this line runs.
			m_viewer.BackgroundColor = cboBackGround.Color;
		}

		/// <summary>
		/// The chosen font goes straight to the viewer's title, not on Apply. Cancelling this
		/// settings dialog does not undo it.
		/// </summary>
		private void btnMainFont_Click(object sender, System.EventArgs e)
		{
			if(m_viewer.MainTitle != null) 
			{
				System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog();
				// The font dialog opens on the title's current font. If it is closed with Cancel,
				// neither the viewer nor the text box changes.
				fontDialog.Font = m_viewer.MainTitle.Font;
				if (fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) 
				{
					m_viewer.MainTitle.Font = fontDialog.Font;
					// Shows the chosen font in the text box as a preview of the title.
					txtMainTitle.Font = fontDialog.Font;
				}
			}
		}

		/// <summary>
		/// Like the main title, the chosen font is applied to the viewer straight away, and Cancel
		/// does not undo it.
		/// </summary>
		private void btnSubFont_Click(object sender, System.EventArgs e)
		{
			if(m_viewer.SubTitle != null) 
			{
				System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog();
				fontDialog.Font = m_viewer.SubTitle.Font;
				if (fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) 
				{
					m_viewer.SubTitle.Font = fontDialog.Font;
					// This gives the same preview as for the main title: the sub title box shows
					// the new font.
					txtSubTitle.Font = fontDialog.Font;
				}
			}
		}

		/// <summary>
		/// Preview only. The title colour reaches the viewer when Apply is clicked.
		/// </summary>
		private void cboMainTitleColor_ColorChanged(object sender, System.EventArgs e)
		{
			txtMainTitle.ForeColor = cboMainTitleColor.Color;
		}

		/// <summary>
		/// This mirrors the main title handler. The sub title box is recoloured as a preview, and
		/// the viewer's colour changes only on Apply.
		/// </summary>
		private void cboSubTitleColor_ColorChanged(object sender, System.EventArgs e)
		{
			txtSubTitle.ForeColor = cboSubTitleColor.Color;
		}

		/// <summary>
		/// The legend font changes take effect as soon as the font dialog is confirmed, independent
		/// of Apply or Cancel.
		/// </summary>
		private void btnFont_Click(object sender, System.EventArgs e)
		{
			if (m_legend != null)
			{
				System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog();
				fontDialog.Font = m_legend.TextFont;
				if (fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// The font is assigned straight to the legend, so the change is live while
					// this dialog is still open.
					m_legend.TextFont = fontDialog.Font;
				}
			}
		}

		/// <summary>
		/// This follows the same pattern as the legend font button, but for the time font. A
		/// confirmed choice stays even if the settings dialog is cancelled afterwards.
		/// </summary>
		private void btnTimeFont_Click(object sender, System.EventArgs e)
		{
			if (m_legend != null)
			{
				System.Windows.Forms.FontDialog fontDialog = new System.Windows.Forms.FontDialog();
				fontDialog.Font = m_legend.TimeFont;
				if (fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					m_legend.TimeFont = fontDialog.Font;
				}
			}
		}
		#endregion
	}
}
