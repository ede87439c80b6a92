/*
 * Builds a fixed-size dialog whose group holds two rows, each a checkbox, a label and a short text
 * box, and keeps the model passed to SetControls in _model.
 */
using EVRALIX.EE;
using EVRALIX.EFDC;
using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
	/// <summary>
	/// Starts disabled and centred on its parent, so the caller must enable it before the user can
	/// edit anything.
	/// </summary>
	public class frmHiFreqDates : Form
	{
		/// <summary>
		/// Stays null until SetControls receives a non-null model.
		/// </summary>
		private EVRALIX.EFDC.Model _model;

		private System.ComponentModel.IContainer components;

		private GroupBox grpHiFreq;

		private Label lblFirst;

		private CheckBox chkFirst;

		private TextBox txtFirst;

		private CheckBox chkSecond;

		private TextBox txtSecond;

		private Label lblSecond;

		public frmHiFreqDates()
		{
			// Called before InitializeComponent, which reads every control name and caption
			// through HiddenStrings.EEStrings.Get.
			HiddenStrings.EERuntime.Initialize();
			InitializeComponent();
			// Runs after InitializeComponent so the icon from the running executable replaces any
			// set during layout.
			base.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
		}

		/// <summary>
		/// A null model is ignored, leaving any earlier model in place.
		/// </summary>
		public void SetControls(EVRALIX.EFDC.Model model)
		{
			if (model == null)
			{
				return;
			}
			_model = model;
		}

		private void OnApply(object sender, EventArgs e)
		{
			_ = _model;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Tab indexes 0 to 5 run across each row in turn (checkbox, label, then text box), with
		/// the first row before the second.
		/// </summary>
		private void InitializeComponent()
		{
			grpHiFreq = new GroupBox();
			txtSecond = new TextBox();
			txtFirst = new TextBox();
			chkSecond = new CheckBox();
			chkFirst = new CheckBox();
			lblSecond = new Label();
			lblFirst = new Label();
			grpHiFreq.SuspendLayout();
			SuspendLayout();
			grpHiFreq.Controls.Add(txtSecond);
			grpHiFreq.Controls.Add(txtFirst);
			grpHiFreq.Controls.Add(chkSecond);
			grpHiFreq.Controls.Add(chkFirst);
			grpHiFreq.Controls.Add(lblSecond);
			grpHiFreq.Controls.Add(lblFirst);
			grpHiFreq.Location = new System.Drawing.Point(16, 15);
			grpHiFreq.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			grpHiFreq.Name = HiddenStrings.EEStrings.Get(140242155 ^ 140241967);
			grpHiFreq.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			grpHiFreq.Size = new System.Drawing.Size(292, 101);
			grpHiFreq.TabIndex = 28;
			grpHiFreq.TabStop = false;
			grpHiFreq.Text = HiddenStrings.EEStrings.Get(-1043233429 ^ -1043054151);
			txtSecond.Location = new System.Drawing.Point(232, 53);
			txtSecond.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			txtSecond.Name = HiddenStrings.EEStrings.Get(-1657897911 ^ -1657801367);
			txtSecond.Size = new System.Drawing.Size(45, 22);
			txtSecond.TabIndex = 5;
			txtFirst.Location = new System.Drawing.Point(232, 21);
			txtFirst.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			txtFirst.Name = HiddenStrings.EEStrings.Get(2001387665 ^ 2001430743);
			txtFirst.Size = new System.Drawing.Size(45, 22);
			txtFirst.TabIndex = 2;
			chkSecond.AutoSize = true;
			chkSecond.Location = new System.Drawing.Point(19, 55);
			chkSecond.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			chkSecond.Name = HiddenStrings.EEStrings.Get(unchecked(-814769718 + 260628345) ^ -554117835);
			chkSecond.Size = new System.Drawing.Size(60, 21);
			chkSecond.TabIndex = 3;
			chkSecond.Text = HiddenStrings.EEStrings.Get(-57865215 ^ -58144359);
			chkSecond.UseVisualStyleBackColor = true;
			chkFirst.AutoSize = true;
			chkFirst.Location = new System.Drawing.Point(19, 23);
			chkFirst.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			chkFirst.Name = HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 769094694);
			chkFirst.Size = new System.Drawing.Size(78, 21);
			chkFirst.TabIndex = 0;
			chkFirst.Text = HiddenStrings.EEStrings.Get(1004576597 ^ 1004886665);
			chkFirst.UseVisualStyleBackColor = true;
			lblSecond.AutoSize = true;
			lblSecond.Location = new System.Drawing.Point(163, 56);
			lblSecond.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lblSecond.Name = HiddenStrings.EEStrings.Get(-710900204 ^ -710900474);
			lblSecond.Size = new System.Drawing.Size(61, 17);
			lblSecond.TabIndex = 4;
			lblSecond.Text = HiddenStrings.EEStrings.Get(-212853004 ^ -212477024);
			lblFirst.AutoSize = true;
			lblFirst.Location = new System.Drawing.Point(163, 24);
			lblFirst.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			lblFirst.Name = HiddenStrings.EEStrings.Get(-541746003 ^ -541746927);
			lblFirst.Size = new System.Drawing.Size(61, 17);
			lblFirst.TabIndex = 1;
			lblFirst.Text = HiddenStrings.EEStrings.Get(1688014803 ^ 1969550528 ^ 301743687);
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(352, 139);
			Controls.Add(grpHiFreq);
			base.Enabled = false;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = HiddenStrings.EEStrings.Get(902842452 ^ 903185692);
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = HiddenStrings.EEStrings.Get(587445569 ^ -1964034138 ^ -1444329931);
			grpHiFreq.ResumeLayout(false);
			grpHiFreq.PerformLayout();
			ResumeLayout(false);
		}
	}
}
