namespace EVRALIX.EE
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using EVRALIX.EFDC;

	public class frmWaveRunSWAN: Form
 {
		private string FullPath;

		private string FilePath;

		private string dsifile;

		private EVRALIX.EFDC.Model mod;

		private IContainer components;

		private System.Windows.Forms.TextBox textBox1;

		private Label label1;

		private System.Windows.Forms.TextBox FilenameText;

		private Label label2;

		private Button btnCancel;

		private Button btnExe;

		private Button btnBrowse;

		private Button btnBrowse2;

		private CheckBox isLinux;

		private CheckBox autoPostProc;

		public frmWaveRunSWAN(EVRALIX.EFDC.Model model, string workPath)
		{
			this.FullPath = HiddenStrings.EEStrings.Get(-1503228310 - 337923221 ^ -1840917409);
			this.FilePath = "";
			this.dsifile = HiddenStrings.EEStrings.Get(1688014803 ^ 1969550528 ^ 301887155);
			this.InitializeComponent();
			base.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			this.mod = model;
			this.FilePath = this.mod.WaveModule.SwanModel
				.FilePath;
			this.FullPath = CommonLib.GetSetting(HiddenStrings.EEStrings.Get(1496166135 ^ 1495939913), this.FullPath);
			if (!File.Exists(this.FullPath))
			{
				this.FullPath = Path.Combine(Application.StartupPath, HiddenStrings.EEStrings.Get(~204069436 ^ -204361711), HiddenStrings.EEStrings.Get(-1343176046 - -232924495 ^ -1110085057));
			}
			this.isLinux.Checked = CommonLib.GetSetting(HiddenStrings.EEStrings.Get(946153512 << 5 ^ 211980530), bool.FalseString) == bool.TrueString;
			this.autoPostProc.Checked = CommonLib.GetSetting(HiddenStrings.EEStrings.Get(-731545453 ^ -731769215), bool.FalseString) == bool.TrueString;
			this.DisplaySettings();
		}

		private void DisplaySettings()
		{
			this.FilenameText.Text = this.FullPath;
			this.textBox1.Text = this.FilePath;
		}

		private void isLinux_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (!File.Exists(this.FullPath))
			{
				this.btnBrowse_Click(sender, e);
			}
			if (!Directory.Exists(this.FilePath))
			{
				this.btnBrowse2_Click(sender, e);
			}
			this.Exit();
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.FileName = this.FullPath;
				openFileDialog.InitialDirectory = Path.GetDirectoryName(Path.Combine(HiddenStrings.EEStrings.Get(-1662272793 ^ -1662339391), this.FullPath));
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.FullPath = openFileDialog.FileName;
					this.FilenameText.Text = this.FullPath;
					CommonLib.SaveSetting(HiddenStrings.EEStrings.Get(1451493529 ^ 1451466023), this.FullPath);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(1926056488 ^ 1926058552), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void Exit()
		{
			if (this.FullPath != HiddenStrings.EEStrings.Get(802676743 ^ 802190733) && File.Exists(this.FullPath))
			{
				CommonLib.SaveSetting(HiddenStrings.EEStrings.Get(1260025738 ^ 1260249652), this.FullPath);
				CommonLib.SaveSetting(HiddenStrings.EEStrings.Get(946153512 << 5 ^ 211980530), this.isLinux.Checked.ToString());
				CommonLib.SaveSetting(HiddenStrings.EEStrings.Get(-731545453 ^ -731769215), this.autoPostProc.Checked.ToString());
				this.Cursor = Cursors.WaitCursor;
				string text = Path.Combine(this.FilePath, this.dsifile);
				if (SwanModel.CreateBatchScript(text, this.FilePath, this.FullPath, !this.autoPostProc.Checked) && File.Exists(text))
				{
					try
					{
						// Through the command processor stand-in where Windows does not run the batch itself.
						RunFiles.Start(text);
					}
					catch
					{
					}
				}
				Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
				this.Cursor = Cursors.Default;
				this.Close();
			}
		}

		private void btnBrowse2_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.FileName = HiddenStrings.EEStrings.Get(-1662272793 ^ -1662243639);
				if (this.FilePath != null)
				{
					openFileDialog.InitialDirectory = this.FilePath;
				}
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.FilePath = Path.GetDirectoryName(openFileDialog.FileName);
					this.textBox1.Text = this.FilePath;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(-276598196 >> 3 ^ -34572711), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void Form1_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			CommonLib.ShowHelp(this);
		}

		private void Form1_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Control control = (Control)sender;
			CommonLib.ShowHelp(this);
			hlpevent.Handled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.FilenameText = new System.Windows.Forms.TextBox();
			this.label1 = new Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new Label();
			this.btnCancel = new Button();
			this.btnBrowse2 = new Button();
			this.btnBrowse = new Button();
			this.btnExe = new Button();
			this.isLinux = new CheckBox();
			this.autoPostProc = new CheckBox();
			this.SuspendLayout();
			this.FilenameText.Location = new Point(159, 38);
			this.FilenameText.Name = HiddenStrings.EEStrings.Get(-1592106431 ^ -1591872501);
			this.FilenameText.Size = new Size(343, 20);
			this.FilenameText.TabIndex = 5;
			this.label1.Location = new Point(5, 38);
			this.label1.Name = HiddenStrings.EEStrings.Get(435681046 ^ 435680762);
			this.label1.Size = new Size(152, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = HiddenStrings.EEStrings.Get(902842452 ^ 903339580);
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			this.textBox1.Location = new Point(159, 12);
			this.textBox1.Name = HiddenStrings.EEStrings.Get(-208256076 ^ -208546526);
			this.textBox1.Size = new Size(343, 20);
			this.textBox1.TabIndex = 2;
			this.label2.Location = new Point(5, 12);
			this.label2.Name = HiddenStrings.EEStrings.Get(-1662198512 ^ -1662198270);
			this.label2.Size = new Size(152, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = HiddenStrings.EEStrings.Get(778933192 ^ 778700152);
			this.label2.TextAlign = ContentAlignment.MiddleRight;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(495, 113);
			this.btnCancel.Name = HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -121733373);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = HiddenStrings.EEStrings.Get(2001387665 ^ 2001399673);
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnBrowse2.Location = new Point(512, 37);
			this.btnBrowse2.Name = HiddenStrings.EEStrings.Get(-541746003 ^ -541980043);
			this.btnBrowse2.Size = new Size(58, 23);
			this.btnBrowse2.TabIndex = 6;
			this.btnBrowse2.Text = HiddenStrings.EEStrings.Get(~1418312919 ^ -1418322122);
			this.btnBrowse2.UseVisualStyleBackColor = true;
			this.btnBrowse2.Click += new EventHandler(this.btnBrowse_Click);
			this.btnBrowse.Location = new Point(512, 11);
			this.btnBrowse.Name = HiddenStrings.EEStrings.Get(1493908599 ^ 392485439 ^ 1315467450);
			this.btnBrowse.Size = new Size(58, 23);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = HiddenStrings.EEStrings.Get(802676743 ^ 802667545);
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new EventHandler(this.btnBrowse2_Click);
			this.btnExe.DialogResult = DialogResult.OK;
			this.btnExe.Location = new Point(402, 113);
			this.btnExe.Name = HiddenStrings.EEStrings.Get(unchecked(669550058 - -2125352678) ^ -1500063774);
			this.btnExe.Size = new Size(75, 23);
			this.btnExe.TabIndex = 9;
			this.btnExe.Text = HiddenStrings.EEStrings.Get(-1503228310 - 337923221 ^ -1840916775);
			this.btnExe.UseVisualStyleBackColor = true;
			this.btnExe.Click += new EventHandler(this.btnOk_Click);
			this.isLinux.CheckAlign = ContentAlignment.MiddleRight;
			this.isLinux.Location = new Point(220, 63);
			this.isLinux.Name = HiddenStrings.EEStrings.Get(-710900204 ^ -710830222);
			this.isLinux.Size = new Size(285, 17);
			this.isLinux.TabIndex = 7;
			this.isLinux.Text = HiddenStrings.EEStrings.Get(-324982385 ^ -324616553);
			this.isLinux.TextAlign = ContentAlignment.MiddleRight;
			this.isLinux.UseVisualStyleBackColor = true;
			this.isLinux.CheckedChanged += new EventHandler(this.isLinux_CheckedChanged);
			this.autoPostProc.CheckAlign = ContentAlignment.MiddleRight;
			this.autoPostProc.ImageAlign = ContentAlignment.MiddleLeft;
			this.autoPostProc.Location = new Point(281, 87);
			this.autoPostProc.Name = HiddenStrings.EEStrings.Get(1384072543 ^ 1383616761);
			this.autoPostProc.Size = new Size(223, 17);
			this.autoPostProc.TabIndex = 8;
			this.autoPostProc.Text = HiddenStrings.EEStrings.Get(-1265281856 << 4 ^ 1230166906);
			this.autoPostProc.TextAlign = ContentAlignment.MiddleRight;
			this.autoPostProc.UseVisualStyleBackColor = true;
			this.autoPostProc.CheckedChanged += new EventHandler(this.isLinux_CheckedChanged);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(582, 149);
			this.Controls.Add(this.autoPostProc);
			this.Controls.Add(this.isLinux);
			this.Controls.Add(this.FilenameText);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnBrowse2);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.btnExe);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 768698860);
			this.Tag = HiddenStrings.EEStrings.Get(-753834057 ^ 2076477289 ^ -1462356748);
			this.Text = HiddenStrings.EEStrings.Get(-1735819957 ^ -1735464273);
			this.HelpButtonClicked += new CancelEventHandler(this.Form1_HelpButtonClicked);
			this.HelpRequested += new HelpEventHandler(this.Form1_HelpRequested);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
