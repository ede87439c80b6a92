/*
 * Edits an AnimateRotationZOptions object in a dialog. The constructor copies the option fields
 * into the controls, and the OK handler parses them back into that same object. Rotate on the
 * options object moves Angle by one step per call and tells the caller whether to keep going. The
 * file name box and its Set button are enabled only while the to-file box is checked. The Set
 * button opens a save dialog that starts in the folder of the current name, or in the working
 * folder when there is no name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class AnimateRotationZOptions
    {
        /// <summary>
        /// Milliseconds; the constructor divides by 1000 for display and OK multiplies back.
        /// </summary>
        public int Delay = 10;
        public float Angle;
        /// <summary>
        /// Degrees per call, going by the label. A negative Step turns Angle the opposite way to
        /// what Reverse picks, but the stop count still grows by its size.
        /// </summary>
        public float Step = 1;
        /// <summary>
        /// Neither the form nor Rotate reads or writes X, Y or Z; the center point boxes stay
        /// disabled.
        /// </summary>
        public float X;
        public float Y;
        public float Z;
        public bool Reverse;
        public bool Cyclic = true;
        // animate file properies
        public bool ToFile = false;
        public string FileName = "";
        /// <summary>
        /// Degrees turned since the last Reset; Rotate only adds to it, so with Cyclic on it keeps
        /// growing.
        /// </summary>
        protected float m_rotation;
        /// <summary>
        /// Call before each run, or a non-cyclic animation stops early after an earlier run.
        /// </summary>
        public void Reset()
        {
            m_rotation = 0f;
        }
        /// <summary>
        /// Angle is never wrapped: 400 calls with Step 1 and Reverse off leave it at 400 below its
        /// start.
        /// </summary>
        public bool Rotate()
        {
            // Reverse off turns Angle down by Step on each call; Reverse on turns it up.
            Angle += Reverse ? Step : -Step;
            // Counts the distance turned apart from Angle, so the stop test does not depend on the
            // start angle or direction.
            m_rotation += Math.Abs(Step);
            // With Cyclic off, a Step of 10 gives 36 calls; the 36th brings the count to 360 and
            // returns false.
            return (Cyclic || m_rotation < 360);
        }
    }

    public class frmAnimateRotationZ : Form
    {
        /// <summary>
        /// The same object the caller passed in, so the caller reads the edited values from it
        /// after the dialog closes.
        /// </summary>
        private AnimateRotationZOptions m_Options;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private CheckBox chkCyclic;
        private CheckBox chkToFile;
        private CheckBox chkReverse;
        private Label label1;
        private TextBox text_delay;
        private Button btnOk;
        private Button btnCancel;
        private Button btnSetOutPutFile;
        private Label label7;
        private TextBox txtFileOut;
        private TextBox text_step;
        private Label label8;
        private TextBox text_yaxis;
        private Label label14;
        private GroupBox grpSetupPoint;
        private TextBox text_zaxis;
        private Label label2;
        private TextBox text_xaxis;
        private Label label1x;

        public frmAnimateRotationZ(AnimateRotationZOptions options)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // With a null argument, the chosen values stay in a private object that the caller
            // cannot see.
            m_Options = options ?? new AnimateRotationZOptions();
            // Delay is held in milliseconds but shown in seconds, e.g. 10 shows as "0.01".
            text_delay.Text = (0.001 * m_Options.Delay).ToString("0.###");
            // Shown and parsed back in the current culture, so the two match.
            text_step.Text = m_Options.Step.ToString();
            chkReverse.Checked = m_Options.Reverse;
            chkCyclic.Checked = m_Options.Cyclic;
            // Setting this to true fires chkToFile_CheckedChanged, so the file controls open to
            // match the loaded option.
            chkToFile.Checked = m_Options.ToFile;
            txtFileOut.Text = m_Options.FileName;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts; base.Dispose still runs when it is null.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAnimateRotationZ));
            this.chkCyclic = new System.Windows.Forms.CheckBox();
            this.chkToFile = new System.Windows.Forms.CheckBox();
            this.chkReverse = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.text_delay = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSetOutPutFile = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFileOut = new System.Windows.Forms.TextBox();
            this.text_step = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.text_yaxis = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.grpSetupPoint = new System.Windows.Forms.GroupBox();
            this.text_zaxis = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.text_xaxis = new System.Windows.Forms.TextBox();
            this.label1x = new System.Windows.Forms.Label();
            this.grpSetupPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkCyclic
            // 
            this.chkCyclic.Checked = true;
            this.chkCyclic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCyclic.Location = new System.Drawing.Point(13, 79);
            this.chkCyclic.Margin = new System.Windows.Forms.Padding(2);
            this.chkCyclic.Name = "chkCyclic";
            this.chkCyclic.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkCyclic.Size = new System.Drawing.Size(232, 19);
            this.chkCyclic.TabIndex = 5;
            this.chkCyclic.Tag = "";
            this.chkCyclic.Text = "Rotate in a cycle";
            this.chkCyclic.UseVisualStyleBackColor = true;
            // 
            // chkToFile
            // 
            this.chkToFile.Location = new System.Drawing.Point(30, 101);
            this.chkToFile.Margin = new System.Windows.Forms.Padding(2);
            this.chkToFile.Name = "chkToFile";
            this.chkToFile.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkToFile.Size = new System.Drawing.Size(215, 19);
            this.chkToFile.TabIndex = 6;
            this.chkToFile.Tag = "";
            this.chkToFile.Text = "Animate to AVI file";
            this.chkToFile.UseVisualStyleBackColor = true;
            this.chkToFile.CheckedChanged += new System.EventHandler(this.chkToFile_CheckedChanged);
            // 
            // chkReverse
            // 
            this.chkReverse.Location = new System.Drawing.Point(69, 56);
            this.chkReverse.Margin = new System.Windows.Forms.Padding(2);
            this.chkReverse.Name = "chkReverse";
            this.chkReverse.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkReverse.Size = new System.Drawing.Size(176, 19);
            this.chkReverse.TabIndex = 4;
            this.chkReverse.Tag = "";
            this.chkReverse.Text = "Reverse rotation direction";
            this.chkReverse.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Delay (sec)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // text_delay
            // 
            this.text_delay.Location = new System.Drawing.Point(183, 10);
            this.text_delay.Margin = new System.Windows.Forms.Padding(2);
            this.text_delay.Name = "text_delay";
            this.text_delay.Size = new System.Drawing.Size(61, 20);
            this.text_delay.TabIndex = 1;
            this.text_delay.Text = "0.010";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(186, 179);
            this.btnOk.Margin = new System.Windows.Forms.Padding(2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(56, 22);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 179);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSetOutPutFile
            // 
            this.btnSetOutPutFile.Enabled = false;
            this.btnSetOutPutFile.Location = new System.Drawing.Point(355, 142);
            this.btnSetOutPutFile.Margin = new System.Windows.Forms.Padding(2);
            this.btnSetOutPutFile.Name = "btnSetOutPutFile";
            this.btnSetOutPutFile.Size = new System.Drawing.Size(22, 19);
            this.btnSetOutPutFile.TabIndex = 10;
            this.btnSetOutPutFile.Text = "Set";
            this.btnSetOutPutFile.UseVisualStyleBackColor = true;
            this.btnSetOutPutFile.Click += new System.EventHandler(this.btnSetOutPutFile_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 127);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Animate file name";
            // 
            // txtFileOut
            // 
            this.txtFileOut.Enabled = false;
            this.txtFileOut.Location = new System.Drawing.Point(11, 143);
            this.txtFileOut.Margin = new System.Windows.Forms.Padding(2);
            this.txtFileOut.Name = "txtFileOut";
            this.txtFileOut.Size = new System.Drawing.Size(343, 20);
            this.txtFileOut.TabIndex = 9;
            // 
            // text_step
            // 
            this.text_step.Location = new System.Drawing.Point(183, 32);
            this.text_step.Margin = new System.Windows.Forms.Padding(2);
            this.text_step.Name = "text_step";
            this.text_step.Size = new System.Drawing.Size(61, 20);
            this.text_step.TabIndex = 3;
            this.text_step.Text = "10";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 32);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(173, 20);
            this.label8.TabIndex = 2;
            this.label8.Text = "Rotation step (deg)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // text_yaxis
            // 
            this.text_yaxis.Enabled = false;
            this.text_yaxis.Location = new System.Drawing.Point(56, 23);
            this.text_yaxis.Margin = new System.Windows.Forms.Padding(2);
            this.text_yaxis.Name = "text_yaxis";
            this.text_yaxis.Size = new System.Drawing.Size(76, 20);
            this.text_yaxis.TabIndex = 1;
            this.text_yaxis.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(16, 25);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(34, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Y - Axis";
            // 
            // grpSetupPoint
            // 
            this.grpSetupPoint.Controls.Add(this.text_zaxis);
            this.grpSetupPoint.Controls.Add(this.label2);
            this.grpSetupPoint.Controls.Add(this.text_xaxis);
            this.grpSetupPoint.Controls.Add(this.label1x);
            this.grpSetupPoint.Controls.Add(this.text_yaxis);
            this.grpSetupPoint.Controls.Add(this.label14);
            this.grpSetupPoint.Location = new System.Drawing.Point(290, 10);
            this.grpSetupPoint.Margin = new System.Windows.Forms.Padding(2);
            this.grpSetupPoint.Name = "grpSetupPoint";
            this.grpSetupPoint.Padding = new System.Windows.Forms.Padding(2);
            this.grpSetupPoint.Size = new System.Drawing.Size(141, 106);
            this.grpSetupPoint.TabIndex = 7;
            this.grpSetupPoint.TabStop = false;
            this.grpSetupPoint.Text = "Center Point";
            // 
            // text_zaxis
            // 
            this.text_zaxis.Enabled = false;
            this.text_zaxis.Location = new System.Drawing.Point(56, 68);
            this.text_zaxis.Margin = new System.Windows.Forms.Padding(2);
            this.text_zaxis.Name = "text_zaxis";
            this.text_zaxis.Size = new System.Drawing.Size(76, 20);
            this.text_zaxis.TabIndex = 5;
            this.text_zaxis.Text = "50";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 71);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Z- Axis";
            // 
            // text_xaxis
            // 
            this.text_xaxis.Enabled = false;
            this.text_xaxis.Location = new System.Drawing.Point(56, 46);
            this.text_xaxis.Margin = new System.Windows.Forms.Padding(2);
            this.text_xaxis.Name = "text_xaxis";
            this.text_xaxis.Size = new System.Drawing.Size(76, 20);
            this.text_xaxis.TabIndex = 3;
            this.text_xaxis.Text = "0";
            // 
            // label1x
            // 
            this.label1x.AutoSize = true;
            this.label1x.Location = new System.Drawing.Point(16, 48);
            this.label1x.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1x.Name = "label1x";
            this.label1x.Size = new System.Drawing.Size(34, 13);
            this.label1x.TabIndex = 2;
            this.label1x.Text = "X - Axis";
            // 
            // frmAnimateRotationZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 213);
            this.Controls.Add(this.grpSetupPoint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnSetOutPutFile);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtFileOut);
            this.Controls.Add(this.chkCyclic);
            this.Controls.Add(this.chkToFile);
            this.Controls.Add(this.chkReverse);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.text_step);
            this.Controls.Add(this.text_delay);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAnimateRotationZ";
            this.Tag = "7";
            this.Text = "Animate rotation";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmAnimateRotationZ_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAnimateRotationZ_HelpRequested);
            this.grpSetupPoint.ResumeLayout(false);
            this.grpSetupPoint.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion //Windows Form Designer generated code

        /// <summary>
        /// Runs only from OK; Cancel leaves the options as they were.
        /// </summary>
        private void OkClick(object _sender, EventArgs _e)
        {
            double v2;
            // Text that fails to parse in the current culture keeps the previous Delay. 0.25
            // becomes 250 ms.
            if (double.TryParse(text_delay.Text, out v2))
            {
                // Rounds to whole milliseconds, so 0.0104 s gives 10 and anything under 0.0005 s
                // gives 0.
                m_Options.Delay = (int)Math.Round(1000 * v2);
            }
            // A zero step is rejected because the animation would never advance.
            if (double.TryParse(text_step.Text, out double v) && (v != 0))
            {
                // The value is narrowed to float, so digits past float precision are lost.
                m_Options.Step = (float)v;
            }
            m_Options.Reverse = chkReverse.Checked;
            m_Options.Cyclic = chkCyclic.Checked;
            // animate file properties
            m_Options.ToFile = chkToFile.Checked;
            // Saved even when ToFile is off, so the name returns the next time the dialog opens.
            m_Options.FileName = txtFileOut.Text;
        }

        private void chkToFile_CheckedChanged(object _sender, EventArgs _e)
        {
            // The box and its button are always enabled or disabled together.
            btnSetOutPutFile.Enabled = chkToFile.Checked;
            txtFileOut.Enabled = chkToFile.Checked;
        }

        /// <summary>
        /// filenameExtArg must use the "description|pattern" filter form, as btnSetOutPutFile_Click
        /// passes it.
        /// </summary>
        private string SelectFileForExtruded(string filenameExtArg)
        {
            try
            {
                using (SaveFileDialog fileDlg = new SaveFileDialog())
                {
                fileDlg.Filter = filenameExtArg;
                fileDlg.FilterIndex = 1;
                fileDlg.RestoreDirectory = true;
                // This is the fallback start folder; a typed name replaces it below.
                fileDlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (txtFileOut.Text.Length > 0)
                {
                    // When the name has no backslash this is empty, and the save dialog picks its
                    // own start folder.
                    fileDlg.InitialDirectory = RemoveFileFromName();
                }

                // The working folder is updated only when the user confirms a file.
                DialogResult __fileDlgVar_ShowDialog = fileDlg.ShowDialog(this);

                if (__fileDlgVar_ShowDialog == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(fileDlg.FileName));
                    return fileDlg.FileName;
                }
                // Null means cancel or error; the caller then keeps the existing name.
                return null;
                }
            }
            catch (System.Exception eExcp)
            {
                // Any exception from the dialog or the folder settings is shown here and reported
                // to the caller as null.
                System.Windows.Forms.MessageBox.Show(eExcp.Message, "Set Animate File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }
        }

        private string RemoveFileFromName()
        {
            // Keeps the trailing backslash. A name with no backslash gives an empty string.
            return txtFileOut.Text.Substring(0, txtFileOut.Text.LastIndexOf("\\") + 1);
        }

        private void btnSetOutPutFile_Click(object _sender, EventArgs _e)
        {
            string __result = "";
            __result = SelectFileForExtruded("AVI File (*.avi)|*.avi");
            if (__result != null)
            {
                txtFileOut.Text = __result;
            }
        }

        private void frmAnimateRotationZ_HelpButtonClicked(object _sender, CancelEventArgs _e)
        {
            // Both help paths open the same help for this form.
            CommonLib.ShowHelp(this);
        }

        private void frmAnimateRotationZ_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control ctl = (Control)sender;
            CommonLib.ShowHelp(this);
            // Marking the request handled stops it from being passed on to parent controls.
            hlpevent.Handled = true;
        }
    }
}
