/*
 * Edits the SWAN import settings of a WaveModule and its SwanModel, then reads the chosen SWAN
 * files into the wave module when OK is pressed. SetControls copies the stored mode, file names
 * and interpolation options into the controls. The three browse handlers only fill text boxes,
 * except the times-file browse, which also reads the times at once. Button1_Click writes the
 * controls back and calls ReadWaveTimes, then either ReadSwanGroup or ReadSwanLocation followed by
 * ReadSwanTable. The constructor taking a WaveModule must be used, because the parameterless one
 * leaves mvarWave, mvarSWANData and diag null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public class frmWaveImportSWAN : Form
    {
        private WaveModule mvarWave;
        /// <summary>
        /// Set from mvarWave.SwanModel in SetControls and stays null until then; browse handlers
        /// check it before offering stored names.
        /// </summary>
        private SwanModel mvarSWANData;
        /// <summary>
        /// Carries the status label and progress bar to the Read* calls on the wave module so they
        /// can report progress on this form.
        /// </summary>
        private IODiagnostic diag;

        private IContainer components;

        private GroupBox groupSWANFile;

        private TextBox txtSWANfile;

        private Label Label31;

        private RadioButton RadioSWANTablefile;

        private RadioButton RadioSWANGroup;

        private ComboBox comboTimeMode;

        private Button cancelButton;

        private Button Button26;

        private Label Label86;

        private TextBox txtTableFile;

        private Button btnSWANGroup;

        private Button Button18;

        private Button Button17;

        private Label Label19;

        private TextBox txtTableLocFile;

        private GroupBox GroupBox6;

        private CheckBox checkBox2;

        private RadioButton radioButton8;

        private RadioButton radioButton10;

        private StatusStrip statusStrip1;

        private ToolStripStatusLabel ToolStripStatusLabel1;

        private ToolStripProgressBar ToolStripProgressBar1;

        private CheckBox chkInterp2D;

        private Label Label1;

        public frmWaveImportSWAN()
        {
            InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        public frmWaveImportSWAN(WaveModule wave, int imode)
            : this()
        {
            mvarWave = wave;            
            // SetControls runs before diag exists; the handlers it raises by changing controls do
            // not use diag.
            SetControls();

            diag = new IODiagnostic(statusStrip1, ToolStripStatusLabel1, ToolStripProgressBar1.ProgressBar, "");
        }

        public void SetControls()
        {
            // FilePath is set to an empty string when null so the Path.Combine calls below get a
            // non-null first argument.
            if (mvarWave == null) return;

            mvarSWANData = mvarWave.SwanModel;
            if (mvarSWANData.FilePath == null) mvarSWANData.FilePath = "";

            // ISSTEAD 1 selects index 0 ("Steady State") and any other value selects "Transient".
            // The list starts with no selection, so this always raises
            // comboTimeMode_SelectedIndexChanged, which shows or hides the times-file row.
            this.comboTimeMode.SelectedIndex = mvarWave.ISSTEAD == 1 ? 0 : 1;
            groupSWANFile.Enabled = true;

            // Only ISSTEAD 0 fills the times box; another nonzero value such as 2 shows Transient
            // with an empty box.
            if (mvarWave.ISSTEAD == 0) this.txtSWANfile.Text = Path.Combine(mvarSWANData.FilePath, mvarSWANData.FileTimes);

            // SWANGRP 1 means group mode and any other value means table mode. Setting Checked
            // also raises RadioSWANGroup_CheckedChanged, which sets the same visibility and text.
            if (mvarWave.SWANGRP == 1)
            {
                this.RadioSWANTablefile.Checked = false;
                this.RadioSWANGroup.Checked = true;

                Label19.Visible = false;
                txtTableLocFile.Visible = false;
                Button17.Visible = false;
                GroupBox6.Visible = false;

                this.txtTableFile.Text = Path.Combine(mvarSWANData.FilePath, mvarSWANData.FileOutput);
            }
            else
            {
                this.RadioSWANGroup.Checked = false;
                this.RadioSWANTablefile.Checked = true;

                Label19.Visible = true;
                txtTableLocFile.Visible = true;
                Button17.Visible = true;
                GroupBox6.Visible = true;

                this.txtTableFile.Text = Path.Combine(mvarSWANData.FilePath, mvarSWANData.FileTable);
                this.txtTableLocFile.Text = Path.Combine(mvarSWANData.FilePath, mvarSWANData.FilePoints);
            }

            // iInterOpt 0 checks radioButton8; 1 checks radioButton10; 2 checks radioButton10 and
            // checkBox2. Example: iInterOpt 2 gives radioButton10 on, checkBox2 enabled and
            // checked.
            this.chkInterp2D.Checked = mvarWave.isInter;
            radioButton8.Checked = mvarWave.iInterOpt == 0;
            radioButton10.Checked = !radioButton8.Checked;
            checkBox2.Enabled = radioButton10.Checked;
            checkBox2.Checked = mvarWave.iInterOpt == 2;
        }

        /// <summary>
        /// Wired to btnSWANGroup; browses for the times file. The stored FilePath overrides the
        /// working folder as the starting directory when SwanModel is loaded. Any exception is
        /// shown in a message box and the form stays open.
        /// </summary>
        private void Button14_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog OpenFileDialog1 = new OpenFileDialog();

                OpenFileDialog1.Filter = "SWAN Time Files(*.3tp)|*.3tp|All files (*.*)|*.*";
                OpenFileDialog1.FilterIndex = 1;
                // Returns before any dialog is shown when the wave module has no model.
                if (mvarWave.Model == null) return;

                OpenFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder(mvarWave.Model.AnalysisPath);
                if (mvarSWANData != null)
                {
                    OpenFileDialog1.FileName = mvarSWANData.FileTimes;
                    OpenFileDialog1.InitialDirectory = mvarSWANData.FilePath;
                }

                if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtSWANfile.Text = OpenFileDialog1.FileName;
                    // Times are read as soon as the file is picked; OK reads them again from the
                    // text box in transient mode.
                    mvarWave.ReadWaveTimes(OpenFileDialog1.FileName, diag);

                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(OpenFileDialog1.FileName));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Open SWAN Time File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Wired to Button18; browses for the data file. In table mode the filter also offers .inp
        /// files and FileTable is proposed, while group mode proposes FileOutput. Only the text box
        /// changes; nothing is read until OK.
        /// </summary>
        private void Button17_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog OpenFileDialog1 = new OpenFileDialog();

                OpenFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder(mvarWave.Model.AnalysisPath);
                if (RadioSWANGroup.Checked)
                {
                    OpenFileDialog1.Filter = "SWAN Data Files(*.wnd)|*.wnd|All files (*.*)|*.*";
                    if (mvarSWANData != null)
                    {
                        OpenFileDialog1.FileName = mvarSWANData.FileOutput;
                        OpenFileDialog1.InitialDirectory = mvarSWANData.FilePath;
                    }
                }
                else
                {
                    OpenFileDialog1.Filter = "SWAN Data Files(*.wnd)|*.wnd|Table Files(*.inp)|*.inp|All files (*.*)|*.*";
                    if (mvarSWANData != null)
                    {
                        OpenFileDialog1.FileName = mvarSWANData.FileTable;
                        OpenFileDialog1.InitialDirectory = mvarSWANData.FilePath;
                    }
                }

                OpenFileDialog1.FilterIndex = 1;
                if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtTableFile.Text = OpenFileDialog1.FileName;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Open SWAN Table Files", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Wired to Button17, the button hidden in group mode; browses for the table location file
        /// and only fills txtTableLocFile.
        /// </summary>
        private void Button18_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
                OpenFileDialog1.Filter = "SWAN Data Files(*.wnd)|*.wnd|All files (*.*)|*.*";
                OpenFileDialog1.FilterIndex = 1;
                OpenFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder(mvarWave.Model.AnalysisPath);

                if (mvarSWANData != null)
                {
                    OpenFileDialog1.FileName = mvarSWANData.FilePoints;
                    OpenFileDialog1.InitialDirectory = mvarSWANData.FilePath;
                }

                if (OpenFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtTableLocFile.Text = OpenFileDialog1.FileName;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Open SWAN Table Locations Files", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Click handler of the OK button (Button26). Its DialogResult is OK, so the form closes
        /// after this returns. It stores the settings first and then reads the files named in the
        /// text boxes.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            // Reverses the mapping in SetControls: index 0 stores ISSTEAD 1, index 1 stores 0;
            // group mode stores SWANGRP 1, table mode 2.
            mvarWave.ISSTEAD = comboTimeMode.SelectedIndex == 0 ? 1 : 0;
            mvarWave.SWANGRP = RadioSWANGroup.Checked ? 1 : 2;

            mvarWave.isInter = chkInterp2D.Checked;
            // radioButton8 stores 0; otherwise checkBox2 picks 2 over 1, matching how SetControls
            // restores them.
            if (radioButton8.Checked) mvarWave.iInterOpt = 0;
            else mvarWave.iInterOpt = checkBox2.Checked ? 2 : 1;

            if (mvarWave.ISSTEAD == 0)
            {
                // FilePath is overwritten by the next branch, so the data file's folder is the one
                // that is kept. The times file is stored as a name alone when it shares the data
                // file's folder, and with its full path otherwise.
                mvarSWANData.FilePath = Path.GetDirectoryName(this.txtSWANfile.Text);
                // Example: times C:\a\t.3tp and data C:\a\d.wnd store "t.3tp"; with data in C:\b
                // the full C:\a\t.3tp path is kept.
                mvarSWANData.FileTimes = string.Equals(mvarSWANData.FilePath, Path.GetDirectoryName(this.txtTableFile.Text), StringComparison.OrdinalIgnoreCase)
                    ? Path.GetFileName(this.txtSWANfile.Text) : this.txtSWANfile.Text;
                mvarWave.ReadWaveTimes(this.txtSWANfile.Text, diag);
            }
            if (mvarWave.SWANGRP == 1)
            {
                mvarSWANData.FilePath = Path.GetDirectoryName(this.txtTableFile.Text);
                mvarSWANData.FileOutput = Path.GetFileName(this.txtTableFile.Text);
            }
            else
            {
                mvarSWANData.FilePath = Path.GetDirectoryName(this.txtTableFile.Text);
                mvarSWANData.FileTable = Path.GetFileName(this.txtTableFile.Text);
                // Only the file name of the location file is kept. SetControls later rebuilds it
                // with the data file's folder, so a location file in another folder is not found
                // again from these settings.
                mvarSWANData.FilePoints = Path.GetFileName(this.txtTableLocFile.Text);
            }

            // The reads use the full paths in the text boxes, not the stored names. In table mode
            // the locations are read before the table.
            if (RadioSWANGroup.Checked) mvarWave.ReadSwanGroup(this.txtTableFile.Text,  diag);
            else
            {
                mvarWave.ReadSwanLocation(this.txtTableLocFile.Text,  diag);
                mvarWave.ReadSwanTable(this.txtTableFile.Text, chkInterp2D.Checked, mvarWave.iInterOpt, diag);
            }
        }

        /// <summary>
        /// Shared by both SWAN mode radios. Switching raises it for the radio losing its check and
        /// for the one gaining it, so it tests each radio. Either branch replaces whatever was
        /// typed in the path boxes with paths built from the stored SwanModel names.
        /// </summary>
        private void RadioSWANGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioSWANGroup.Checked)
            {
                Label19.Visible = false;
                txtTableLocFile.Visible = false;
                Button17.Visible = false;
                GroupBox6.Visible = false;

                this.txtTableFile.Text = Path.Combine(mvarSWANData.FilePath, mvarSWANData.FileOutput);
            }
            if (RadioSWANTablefile.Checked)
            {
                Label19.Visible = true;
                txtTableLocFile.Visible = true;
                Button17.Visible = true;
                GroupBox6.Visible = true;
                this.txtTableFile.Text = Path.Combine(mvarSWANData.FilePath, mvarSWANData.FileTable);
                this.txtTableLocFile.Text = Path.Combine(mvarSWANData.FilePath, mvarSWANData.FilePoints);
            }
        }

        /// <summary>
        /// The subtract-constant-wind option can be used only with the U(V+Vw)-U(Vw) formula.
        /// </summary>
        private void RadioButton10_CheckedChanged(object sender, EventArgs e)
        {
            checkBox2.Enabled = radioButton10.Checked;
        }

        /// <summary>
        /// Handler of chkInterp2D, which the designer makes invisible; it shows or hides the
        /// interpolation mode group.
        /// </summary>
        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            GroupBox6.Visible = chkInterp2D.Checked;
        }

        /// <summary>
        /// Index 0 (Steady State) needs no times file, so its label, box and browse button are
        /// hidden.
        /// </summary>
        private void comboTimeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtSWANfile.Visible = comboTimeMode.SelectedIndex != 0;
            Label31.Visible = comboTimeMode.SelectedIndex != 0;
            btnSWANGroup.Visible = comboTimeMode.SelectedIndex != 0;
        }

        private void frmImportSWAN_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Marks the request handled so no other help handling runs after the form's own help is
        /// shown.
        /// </summary>
        private void frmImportSWAN_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control pb = (Control)sender;
            CommonLib.ShowHelp(this);

            hlpevent.Handled = true;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The browse buttons' Click handlers do not follow their names:
        /// btnSWANGroup calls Button14_Click, Button18 calls Button17_Click and Button17 calls
        /// Button18_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupSWANFile = new System.Windows.Forms.GroupBox();
            this.RadioSWANTablefile = new System.Windows.Forms.RadioButton();
            this.RadioSWANGroup = new System.Windows.Forms.RadioButton();
            this.chkInterp2D = new System.Windows.Forms.CheckBox();
            this.txtSWANfile = new System.Windows.Forms.TextBox();
            this.Label31 = new System.Windows.Forms.Label();
            this.comboTimeMode = new System.Windows.Forms.ComboBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.Button26 = new System.Windows.Forms.Button();
            this.Label86 = new System.Windows.Forms.Label();
            this.txtTableFile = new System.Windows.Forms.TextBox();
            this.btnSWANGroup = new System.Windows.Forms.Button();
            this.Button18 = new System.Windows.Forms.Button();
            this.Button17 = new System.Windows.Forms.Button();
            this.Label19 = new System.Windows.Forms.Label();
            this.txtTableLocFile = new System.Windows.Forms.TextBox();
            this.GroupBox6 = new System.Windows.Forms.GroupBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.Label1 = new System.Windows.Forms.Label();
            this.groupSWANFile.SuspendLayout();
            this.GroupBox6.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupSWANFile
            // 
            this.groupSWANFile.Controls.Add(this.RadioSWANTablefile);
            this.groupSWANFile.Controls.Add(this.RadioSWANGroup);
            this.groupSWANFile.Enabled = false;
            this.groupSWANFile.Location = new System.Drawing.Point(10, 11);
            this.groupSWANFile.Name = "groupSWANFile";
            this.groupSWANFile.Size = new System.Drawing.Size(230, 48);
            this.groupSWANFile.TabIndex = 1;
            this.groupSWANFile.TabStop = false;
            this.groupSWANFile.Text = "SWAN File Type";
            // 
            // RadioSWANTablefile
            // 
            this.RadioSWANTablefile.AutoSize = true;
            this.RadioSWANTablefile.Location = new System.Drawing.Point(130, 18);
            this.RadioSWANTablefile.Name = "RadioSWANTablefile";
            this.RadioSWANTablefile.Size = new System.Drawing.Size(89, 17);
            this.RadioSWANTablefile.TabIndex = 1;
            this.RadioSWANTablefile.Text = "SWAN Table";
            this.RadioSWANTablefile.UseVisualStyleBackColor = true;
            this.RadioSWANTablefile.CheckedChanged += new System.EventHandler(this.RadioSWANGroup_CheckedChanged);
            // 
            // RadioSWANGroup
            // 
            this.RadioSWANGroup.AutoSize = true;
            this.RadioSWANGroup.Checked = true;
            this.RadioSWANGroup.Location = new System.Drawing.Point(16, 18);
            this.RadioSWANGroup.Name = "RadioSWANGroup";
            this.RadioSWANGroup.Size = new System.Drawing.Size(92, 17);
            this.RadioSWANGroup.TabIndex = 0;
            this.RadioSWANGroup.TabStop = true;
            this.RadioSWANGroup.Text = "SWAN Group";
            this.RadioSWANGroup.UseVisualStyleBackColor = true;
            this.RadioSWANGroup.CheckedChanged += new System.EventHandler(this.RadioSWANGroup_CheckedChanged);
            // 
            // chkInterp2D
            // 
            this.chkInterp2D.AutoSize = true;
            this.chkInterp2D.Location = new System.Drawing.Point(246, 28);
            this.chkInterp2D.Name = "chkInterp2D";
            this.chkInterp2D.Size = new System.Drawing.Size(110, 17);
            this.chkInterp2D.TabIndex = 2;
            this.chkInterp2D.Text = "2D Interpolation";
            this.chkInterp2D.UseVisualStyleBackColor = true;
            this.chkInterp2D.Visible = false;
            this.chkInterp2D.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
            // 
            // txtSWANfile
            // 
            this.txtSWANfile.Location = new System.Drawing.Point(107, 68);
            this.txtSWANfile.Name = "txtSWANfile";
            this.txtSWANfile.Size = new System.Drawing.Size(397, 20);
            this.txtSWANfile.TabIndex = 5;
            // 
            // Label31
            // 
            this.Label31.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.Label31.Location = new System.Drawing.Point(8, 68);
            this.Label31.Name = "Label31";
            this.Label31.Size = new System.Drawing.Size(97, 20);
            this.Label31.TabIndex = 4;
            this.Label31.Text = "SWAN file:";
            this.Label31.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboTimeMode
            // 
            this.comboTimeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTimeMode.FormattingEnabled = true;
            this.comboTimeMode.Items.AddRange(new object[] {
            "Steady State",
            "Transient"});
            this.comboTimeMode.Location = new System.Drawing.Point(383, 28);
            this.comboTimeMode.Name = "comboTimeMode";
            this.comboTimeMode.Size = new System.Drawing.Size(121, 21);
            this.comboTimeMode.TabIndex = 3;
            this.comboTimeMode.SelectedIndexChanged += new System.EventHandler(this.comboTimeMode_SelectedIndexChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(492, 155);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 49;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // Button26
            // 
            this.Button26.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Button26.Location = new System.Drawing.Point(367, 155);
            this.Button26.Name = "Button26";
            this.Button26.Size = new System.Drawing.Size(75, 23);
            this.Button26.TabIndex = 48;
            this.Button26.Text = "OK";
            this.Button26.UseVisualStyleBackColor = true;
            this.Button26.Click += new System.EventHandler(this.Button1_Click);
            // 
            // Label86
            // 
            this.Label86.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.Label86.Location = new System.Drawing.Point(8, 94);
            this.Label86.Name = "Label86";
            this.Label86.Size = new System.Drawing.Size(97, 20);
            this.Label86.TabIndex = 7;
            this.Label86.Text = "SWAN Data File:";
            this.Label86.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtTableFile
            // 
            this.txtTableFile.Location = new System.Drawing.Point(107, 94);
            this.txtTableFile.Name = "txtTableFile";
            this.txtTableFile.Size = new System.Drawing.Size(397, 20);
            this.txtTableFile.TabIndex = 8;
            // 
            // btnSWANGroup
            // 
            this.btnSWANGroup.Location = new System.Drawing.Point(509, 67);
            this.btnSWANGroup.Name = "btnSWANGroup";
            this.btnSWANGroup.Size = new System.Drawing.Size(58, 23);
            this.btnSWANGroup.TabIndex = 6;
            this.btnSWANGroup.Text = "...";
            this.btnSWANGroup.UseVisualStyleBackColor = true;
            this.btnSWANGroup.Click += new System.EventHandler(this.Button14_Click);
            // 
            // Button18
            // 
            this.Button18.Location = new System.Drawing.Point(510, 93);
            this.Button18.Name = "Button18";
            this.Button18.Size = new System.Drawing.Size(58, 23);
            this.Button18.TabIndex = 9;
            this.Button18.Text = "...";
            this.Button18.UseVisualStyleBackColor = true;
            this.Button18.Click += new System.EventHandler(this.Button17_Click);
            // 
            // Button17
            // 
            this.Button17.Location = new System.Drawing.Point(509, 119);
            this.Button17.Name = "Button17";
            this.Button17.Size = new System.Drawing.Size(58, 23);
            this.Button17.TabIndex = 12;
            this.Button17.Text = "...";
            this.Button17.UseVisualStyleBackColor = true;
            this.Button17.Click += new System.EventHandler(this.Button18_Click);
            // 
            // Label19
            // 
            this.Label19.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.Label19.Location = new System.Drawing.Point(8, 120);
            this.Label19.Name = "Label19";
            this.Label19.Size = new System.Drawing.Size(97, 20);
            this.Label19.TabIndex = 10;
            this.Label19.Text = "Location:";
            this.Label19.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtTableLocFile
            // 
            this.txtTableLocFile.Location = new System.Drawing.Point(107, 120);
            this.txtTableLocFile.Name = "txtTableLocFile";
            this.txtTableLocFile.Size = new System.Drawing.Size(397, 20);
            this.txtTableLocFile.TabIndex = 11;
            // 
            // GroupBox6
            // 
            this.GroupBox6.Controls.Add(this.checkBox2);
            this.GroupBox6.Controls.Add(this.radioButton10);
            this.GroupBox6.Controls.Add(this.radioButton8);
            this.GroupBox6.Enabled = false;
            this.GroupBox6.Location = new System.Drawing.Point(12, 196);
            this.GroupBox6.Name = "GroupBox6";
            this.GroupBox6.Size = new System.Drawing.Size(494, 43);
            this.GroupBox6.TabIndex = 13;
            this.GroupBox6.TabStop = false;
            this.GroupBox6.Text = "Interpolation Mode";
            this.GroupBox6.Visible = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(357, 19);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(133, 17);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.Text = "Subtract constant wind";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new System.Drawing.Point(168, 19);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(147, 17);
            this.radioButton10.TabIndex = 2;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "U(Vft)=U(V+Vw)-U(Vw)";
            this.radioButton10.UseVisualStyleBackColor = true;
            this.radioButton10.CheckedChanged += new System.EventHandler(this.RadioButton10_CheckedChanged);
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(16, 19);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(135, 17);
            this.radioButton8.TabIndex = 1;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "U(Vft)= U(V) - U(Vw)";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabel1,
            this.ToolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 187);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(577, 22);
            this.statusStrip1.TabIndex = 50;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // ToolStripStatusLabel1
            // 
            this.ToolStripStatusLabel1.Name = "ToolStripStatusLabel1";
            this.ToolStripStatusLabel1.Size = new System.Drawing.Size(425, 17);
            this.ToolStripStatusLabel1.Spring = true;
            this.ToolStripStatusLabel1.Text = "Status:";
            this.ToolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripProgressBar1
            // 
            this.ToolStripProgressBar1.Name = "ToolStripProgressBar1";
            this.ToolStripProgressBar1.Size = new System.Drawing.Size(135, 16);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(381, 11);
            this.Label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(75, 13);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "SWAN Mode";
            // 
            // frmWaveImportSWAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 209);
            this.Controls.Add(this.chkInterp2D);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txtTableLocFile);
            this.Controls.Add(this.Label19);
            this.Controls.Add(this.txtTableFile);
            this.Controls.Add(this.Label86);
            this.Controls.Add(this.txtSWANfile);
            this.Controls.Add(this.Label31);
            this.Controls.Add(this.Button17);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.Button18);
            this.Controls.Add(this.btnSWANGroup);
            this.Controls.Add(this.Button26);
            this.Controls.Add(this.comboTimeMode);
            this.Controls.Add(this.GroupBox6);
            this.Controls.Add(this.groupSWANFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaveImportSWAN";
            this.Tag = "38";
            this.Text = "Import SWAN";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmImportSWAN_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmImportSWAN_HelpRequested);
            this.groupSWANFile.ResumeLayout(false);
            this.groupSWANFile.PerformLayout();
            this.GroupBox6.ResumeLayout(false);
            this.GroupBox6.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
