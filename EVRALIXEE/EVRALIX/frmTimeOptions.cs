/*
 * A dialog for editing a TimeArray's date format, snapshot playback pacing and time-window
 * options. The constructor builds the controls, hides the time-window group unless opened from the
 * main form, then copies the TimeArray values into the controls. Only OK writes them back; Cancel
 * has no handler, so the TimeArray stays unchanged. The radio handlers switch between precision
 * and custom input and log choices made by the user through TrackLogs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVRALIX
{
	public class frmTimeOptions : Form
	{
		private TimeArray timeArray;
		private IContainer components;
		private GroupBox grpFormat;
		private TextBox txtCustom;
		private NumericUpDown nudPrecision;
		private Label lblCustom;
		private Label lblPrecision;
		private RadioButton rbYearMonthDay;
		private RadioButton rbJulian;
		private Button btnOK;
		private Button btnCancel;
		private GroupBox grpPlayback;
		private NumericUpDown nudFrameDelay;
		private Label lblFrameDelay;
		private NumericUpDown nudSnapshotSkip;
		private Label lblSnapshotSkip;
		private RadioButton rbSliding;
		private RadioButton rbJumping;
		private GroupBox grpTimeWindow;
		private TextBox txtTolerance;
		private Label lblTolerance;

		public frmTimeOptions(TimeArray time, bool isMainForm)
		{
			InitializeComponent();
			timeArray = time;
			AdjustLayout(isMainForm);
			LoadSettings();
		}

		private void AdjustLayout(bool isMainForm)
		{
			if (isMainForm) return;

			int padding = 5;

			grpTimeWindow.Visible = false;
			grpPlayback.Top = grpTimeWindow.Top;
			btnOK.Top = grpPlayback.Top + grpPlayback.Height + padding;
			btnCancel.Top = btnOK.Top;

			// Frame height is window height minus client height. With the group hidden, btnOK.Top
			// becomes 90 + 78 + 5 = 173, so the client area shrinks to 173 + 23 + 5 = 201.
			int captionHeight = Height - ClientRectangle.Height;
			Height = captionHeight + btnOK.Top + btnOK.Height + padding;
		}

		private void LoadSettings()
		{
			if (timeArray == null) return;

			bool julian = timeArray.IsJulian;
			rbYearMonthDay.Checked = !julian;
			rbJulian.Checked = julian;

			// Assigning a value outside a NumericUpDown's Minimum and Maximum throws. Snapshot
			// skip has a minimum of 1, and the other ranges are the control defaults.
			nudPrecision.Value = timeArray.Precision;
			txtCustom.Text = timeArray.Format;

			nudSnapshotSkip.Value = timeArray.SnapshotSkip;
			nudFrameDelay.Value = (decimal)timeArray.FrameDelay;

			rbSliding.Checked = timeArray.IsTimeWS;
			rbJumping.Checked = !timeArray.IsTimeWS;

			txtTolerance.Text = timeArray.Tolerance.ToString();
		}

		private void SaveSettings()
		{
			if (timeArray == null) return;

			timeArray.IsJulian = rbJulian.Checked;
			timeArray.Precision = (int)nudPrecision.Value;
			timeArray.Format = txtCustom.Text;

			timeArray.SnapshotSkip = (int)nudSnapshotSkip.Value;
			timeArray.FrameDelay = (double)nudFrameDelay.Value;

			// When the time-window group is hidden, these values are still written back unchanged
			// from LoadSettings.
			timeArray.IsTimeWS = rbSliding.Checked;

			double tolerance = 0;
			// If parsing fails, TryParse sets tolerance to 0, so unparsable text saves as zero.
			double.TryParse(txtTolerance.Text, out tolerance);
			timeArray.Tolerance = tolerance;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SaveSettings();
		}

		private void rbFormat_CheckedChanged(object sender, EventArgs e)
		{
			// The Julian tag "0" enables precision, and any other tag enables the custom format.
			// The Focused checks log only user clicks, not programmatic changes from LoadSettings.
			if (Convert.ToInt16((sender as RadioButton).Tag) == 0)
			{
				nudPrecision.Enabled = true;
				txtCustom.Enabled = false;

				if ((sender as RadioButton).Focused) TrackLogs.InsertCode(14001, "");
			}
			else
			{
				nudPrecision.Enabled = false;
				txtCustom.Enabled = true;

				if ((sender as RadioButton).Focused) TrackLogs.InsertCode(14002, "");
			}
		}

		private void rbSliding_CheckedChanged(object sender, EventArgs e)
		{
			if (rbSliding.Focused) 
			{
				TrackLogs.InsertCode(14003, "");
			}
		}

		private void rbJumping_CheckedChanged(object sender, EventArgs e)
		{
			if (rbJumping.Focused)
			{
				TrackLogs.InsertCode(14004, "");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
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

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimeOptions));
			this.grpFormat = new System.Windows.Forms.GroupBox();
			this.txtCustom = new System.Windows.Forms.TextBox();
			this.nudPrecision = new System.Windows.Forms.NumericUpDown();
			this.lblCustom = new System.Windows.Forms.Label();
			this.lblPrecision = new System.Windows.Forms.Label();
			this.rbYearMonthDay = new System.Windows.Forms.RadioButton();
			this.rbJulian = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpPlayback = new System.Windows.Forms.GroupBox();
			this.nudFrameDelay = new System.Windows.Forms.NumericUpDown();
			this.lblFrameDelay = new System.Windows.Forms.Label();
			this.nudSnapshotSkip = new System.Windows.Forms.NumericUpDown();
			this.lblSnapshotSkip = new System.Windows.Forms.Label();
			this.rbSliding = new System.Windows.Forms.RadioButton();
			this.rbJumping = new System.Windows.Forms.RadioButton();
			this.grpTimeWindow = new System.Windows.Forms.GroupBox();
			this.txtTolerance = new System.Windows.Forms.TextBox();
			this.lblTolerance = new System.Windows.Forms.Label();
			this.grpFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPrecision)).BeginInit();
			this.grpPlayback.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudFrameDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSnapshotSkip)).BeginInit();
			this.grpTimeWindow.SuspendLayout();
			this.SuspendLayout();
			this.grpFormat.Controls.Add(this.txtCustom);
			this.grpFormat.Controls.Add(this.nudPrecision);
			this.grpFormat.Controls.Add(this.lblCustom);
			this.grpFormat.Controls.Add(this.lblPrecision);
			this.grpFormat.Controls.Add(this.rbYearMonthDay);
			this.grpFormat.Controls.Add(this.rbJulian);
			this.grpFormat.Location = new System.Drawing.Point(9, 10);
			this.grpFormat.Margin = new System.Windows.Forms.Padding(2);
			this.grpFormat.Name = "grpFormat";
			this.grpFormat.Padding = new System.Windows.Forms.Padding(2);
			this.grpFormat.Size = new System.Drawing.Size(367, 76);
			this.grpFormat.TabIndex = 1;
			this.grpFormat.TabStop = false;
			this.grpFormat.Text = "Format";
			this.txtCustom.Enabled = false;
			this.txtCustom.Location = new System.Drawing.Point(238, 47);
			this.txtCustom.Margin = new System.Windows.Forms.Padding(2);
			this.txtCustom.Name = "txtCustom";
			this.txtCustom.Size = new System.Drawing.Size(113, 20);
			this.txtCustom.TabIndex = 6;
			this.nudPrecision.Location = new System.Drawing.Point(238, 18);
			this.nudPrecision.Margin = new System.Windows.Forms.Padding(2);
			this.nudPrecision.Name = "nudPrecision";
			this.nudPrecision.Size = new System.Drawing.Size(41, 20);
			this.nudPrecision.TabIndex = 4;
			this.lblCustom.Location = new System.Drawing.Point(140, 47);
			this.lblCustom.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblCustom.Name = "lblCustom";
			this.lblCustom.Size = new System.Drawing.Size(95, 20);
			this.lblCustom.TabIndex = 5;
			this.lblCustom.Text = "Custom:";
			this.lblCustom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblPrecision.Location = new System.Drawing.Point(140, 18);
			this.lblPrecision.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblPrecision.Name = "lblPrecision";
			this.lblPrecision.Size = new System.Drawing.Size(95, 20);
			this.lblPrecision.TabIndex = 3;
			this.lblPrecision.Text = "Precision:";
			this.lblPrecision.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.rbYearMonthDay.AutoSize = true;
			this.rbYearMonthDay.Location = new System.Drawing.Point(10, 47);
			this.rbYearMonthDay.Margin = new System.Windows.Forms.Padding(2);
			this.rbYearMonthDay.Name = "rbYearMonthDay";
			this.rbYearMonthDay.Size = new System.Drawing.Size(97, 17);
			this.rbYearMonthDay.TabIndex = 2;
			this.rbYearMonthDay.Tag = "1";
			this.rbYearMonthDay.Text = "Year-Month-Day";
			this.rbYearMonthDay.UseVisualStyleBackColor = true;
			this.rbYearMonthDay.CheckedChanged += new System.EventHandler(this.rbFormat_CheckedChanged);
			this.rbJulian.AutoSize = true;
			this.rbJulian.Checked = true;
			this.rbJulian.Location = new System.Drawing.Point(10, 18);
			this.rbJulian.Margin = new System.Windows.Forms.Padding(2);
			this.rbJulian.Name = "rbJulian";
			this.rbJulian.Size = new System.Drawing.Size(78, 17);
			this.rbJulian.TabIndex = 1;
			this.rbJulian.TabStop = true;
			this.rbJulian.Tag = "0";
			this.rbJulian.Text = "Julian";
			this.rbJulian.UseVisualStyleBackColor = true;
			this.rbJulian.CheckedChanged += new System.EventHandler(this.rbFormat_CheckedChanged);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(189, 250);
			this.btnOK.Margin = new System.Windows.Forms.Padding(2);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(60, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(300, 250);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.grpPlayback.Controls.Add(this.nudFrameDelay);
			this.grpPlayback.Controls.Add(this.lblFrameDelay);
			this.grpPlayback.Controls.Add(this.nudSnapshotSkip);
			this.grpPlayback.Controls.Add(this.lblSnapshotSkip);
			this.grpPlayback.Location = new System.Drawing.Point(9, 161);
			this.grpPlayback.Margin = new System.Windows.Forms.Padding(2);
			this.grpPlayback.Name = "grpPlayback";
			this.grpPlayback.Padding = new System.Windows.Forms.Padding(2);
			this.grpPlayback.Size = new System.Drawing.Size(367, 78);
			this.grpPlayback.TabIndex = 3;
			this.grpPlayback.TabStop = false;
			this.grpPlayback.Text = "Snapshot playback parameters";
			this.nudFrameDelay.DecimalPlaces = 3;
			this.nudFrameDelay.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.nudFrameDelay.Location = new System.Drawing.Point(238, 50);
			this.nudFrameDelay.Margin = new System.Windows.Forms.Padding(2);
			this.nudFrameDelay.Name = "nudFrameDelay";
			this.nudFrameDelay.Size = new System.Drawing.Size(49, 20);
			this.nudFrameDelay.TabIndex = 4;
			this.lblFrameDelay.Location = new System.Drawing.Point(10, 50);
			this.lblFrameDelay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblFrameDelay.Name = "lblFrameDelay";
			this.lblFrameDelay.Size = new System.Drawing.Size(225, 20);
			this.lblFrameDelay.TabIndex = 3;
			this.lblFrameDelay.Text = "The delay between frames (seconds):";
			this.lblFrameDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nudSnapshotSkip.Location = new System.Drawing.Point(238, 26);
			this.nudSnapshotSkip.Margin = new System.Windows.Forms.Padding(2);
			this.nudSnapshotSkip.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudSnapshotSkip.Name = "nudSnapshotSkip";
			this.nudSnapshotSkip.Size = new System.Drawing.Size(49, 20);
			this.nudSnapshotSkip.TabIndex = 2;
			this.nudSnapshotSkip.Value = new decimal(new int[] {1, 0, 0, 0});
			this.lblSnapshotSkip.Location = new System.Drawing.Point(10, 26);
			this.lblSnapshotSkip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblSnapshotSkip.Name = "lblSnapshotSkip";
			this.lblSnapshotSkip.Size = new System.Drawing.Size(225, 20);
			this.lblSnapshotSkip.TabIndex = 1;
			this.lblSnapshotSkip.Text = "Skip every n-th snapshot:";
			this.lblSnapshotSkip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.rbSliding.AutoSize = true;
			this.rbSliding.Checked = true;
			this.rbSliding.Location = new System.Drawing.Point(10, 17);
			this.rbSliding.Margin = new System.Windows.Forms.Padding(2);
			this.rbSliding.Name = "rbSliding";
			this.rbSliding.Size = new System.Drawing.Size(132, 17);
			this.rbSliding.TabIndex = 1;
			this.rbSliding.TabStop = true;
			this.rbSliding.Tag = "1";
			this.rbSliding.Text = "Time window sliding";
			this.rbSliding.UseVisualStyleBackColor = true;
			this.rbSliding.CheckedChanged += new System.EventHandler(this.rbSliding_CheckedChanged);
			this.rbJumping.AutoSize = true;
			this.rbJumping.Location = new System.Drawing.Point(195, 17);
			this.rbJumping.Margin = new System.Windows.Forms.Padding(2);
			this.rbJumping.Name = "rbJumping";
			this.rbJumping.Size = new System.Drawing.Size(128, 17);
			this.rbJumping.TabIndex = 2;
			this.rbJumping.Tag = "0";
			this.rbJumping.Text = "Time window jumping";
			this.rbJumping.UseVisualStyleBackColor = true;
			this.rbJumping.CheckedChanged += new System.EventHandler(this.rbJumping_CheckedChanged);
			this.grpTimeWindow.Controls.Add(this.txtTolerance);
			this.grpTimeWindow.Controls.Add(this.rbSliding);
			this.grpTimeWindow.Controls.Add(this.rbJumping);
			this.grpTimeWindow.Controls.Add(this.lblTolerance);
			this.grpTimeWindow.Location = new System.Drawing.Point(9, 90);
			this.grpTimeWindow.Margin = new System.Windows.Forms.Padding(2);
			this.grpTimeWindow.Name = "grpTimeWindow";
			this.grpTimeWindow.Padding = new System.Windows.Forms.Padding(2);
			this.grpTimeWindow.Size = new System.Drawing.Size(367, 67);
			this.grpTimeWindow.TabIndex = 2;
			this.grpTimeWindow.TabStop = false;
			this.grpTimeWindow.Text = "Time windows moving algorithm";
			this.txtTolerance.Location = new System.Drawing.Point(238, 40);
			this.txtTolerance.Margin = new System.Windows.Forms.Padding(2);
			this.txtTolerance.Name = "txtTolerance";
			this.txtTolerance.Size = new System.Drawing.Size(50, 20);
			this.txtTolerance.TabIndex = 4;
			this.txtTolerance.Text = "0.00001";
			this.lblTolerance.Location = new System.Drawing.Point(38, 40);
			this.lblTolerance.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblTolerance.Name = "lblTolerance";
			this.lblTolerance.Size = new System.Drawing.Size(197, 20);
			this.lblTolerance.TabIndex = 3;
			this.lblTolerance.Text = "Add tolerance:";
			this.lblTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(387, 284);
			this.Controls.Add(this.grpTimeWindow);
			this.Controls.Add(this.grpPlayback);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpFormat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Time Options";
			this.grpFormat.ResumeLayout(false);
			this.grpFormat.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPrecision)).EndInit();
			this.grpPlayback.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudFrameDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudSnapshotSkip)).EndInit();
			this.grpTimeWindow.ResumeLayout(false);
			this.grpTimeWindow.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
