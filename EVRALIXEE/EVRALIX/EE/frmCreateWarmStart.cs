/*
 * Dialog that turns a chosen date, a duration and a title into a warm-start copy of the model in a
 * folder the user picks. The date box takes either a day count from the model base date or a date;
 * leaving it or pressing Enter normalises the text, resets the duration to reach the model end and
 * warns if the time is out of range. Generate parses both boxes again, checks the time against
 * TBEGIN, and passes everything to EFDC_Restart.Generate, which reports progress through the
 * form's status strip. Only when that succeeds does it write the settings file, the log, any wave
 * settings, the recent-models entry and the result message.
 */
namespace EVRALIX.EE
{
    using EVRALIX;
    using EVRALIX.EFDC;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Media;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that builds a warm-start copy of the model at a chosen date and time. It writes the
    /// restart, the settings and an optional wave settings file into a folder the user picks.
    /// </summary>
    public class frmCreateWarmStart : Form
    {
        /// <summary>
        /// Source model whose Timing values (DateBase, DateEnd, TBEGIN, TEND) drive every date
        /// conversion and range check, and which becomes the Model of the generated options.
        /// </summary>
        private EVRALIX.EFDC.Model efdcModel;
        /// <summary>
        /// Shared by the Leave handler and Generate. Either one may overwrite it, and a failed
        /// parse in either leaves DateTime.MinValue here.
        /// </summary>
        private DateTime warmStartTime;
        /// <summary>
        /// Run length in days. It is set from DateEnd minus warmStartTime and is replaced whenever
        /// the date box is normalised.
        /// </summary>
        private double simDuration;
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Read only to add the new folder to the recent-models list, which happens only when the
        /// parent is a frmMain.
        /// </summary>
        protected Form m_parent;
        /// <summary>
        /// Holds toolTip1 so that Dispose can release it.
        /// </summary>
        private IContainer components;
        private Label label1;
        private TextBox tbWarmStartDate;
        private Label label2;
        private TextBox tbSimDuration;
        private CheckBox cbUpdateToNewBathymetry;
        private Label label3;
        private TextBox tbWarmStartTitle;
        private Button btGenerate;
        private Button btCancel;
        private ToolTip toolTip1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lbStatus;
        private ToolStripStatusLabel Filler;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar pbStatus;

        public frmCreateWarmStart(Form parent, EVRALIX.EFDC.Model model, DateTime time)
        {
            // Must run first, because the text boxes assigned below are created there.
            this.InitializeComponent();
            this.efdcModel = model;
            this.warmStartTime = time;
            this.m_parent = parent;
            // Default duration runs from the warm-start time to the model end, in days. An end 10
            // days and 6 hours later gives 10.25.
            this.simDuration = model.Timing.DateEnd.Subtract(this.warmStartTime).TotalDays;
            // Same format the Leave handler writes back, so the box looks the same before and
            // after editing.
            this.tbWarmStartDate.Text = time.ToString(StringConstants.FormatDateTime);
            // Default double formatting of the current culture, which double.TryParse in Generate
            // reads back.
            this.tbSimDuration.Text = this.simDuration.ToString();
            this.tbWarmStartTitle.Text = model.RunTitle;
        }

        private void InitializeBackgroundWorker()
        {
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Order is validate, check the demo level, pick the folder, generate, then write the extra
        /// files. Each rejection shows a message and leaves the form open for correction.
        /// </summary>
        private void btGenerate_Click(object sender, EventArgs e)
        {
            // The text boxes are parsed again here, so any values typed after the Leave handler
            // ran take effect. If parsing fails, TryParse leaves DateTime.MinValue and 0 in the
            // fields.
            DateTime.TryParse(this.tbWarmStartDate.Text, out this.warmStartTime);
            double.TryParse(this.tbSimDuration.Text, out this.simDuration);
            // Days elapsed since the model base date, the same quantity compared with TBEGIN and
            // passed as TimeStart. For example, a base of 1 Jan 00:00 and a warm start of 3 Jan
            // 12:00 gives 2.5.
            double num = this.warmStartTime.Subtract(this.efdcModel.Timing.DateBase).TotalDays;
            // Only the lower bound is tested here. For example, with TBEGIN 0 a warm start exactly
            // at the base date gives 0 and is rejected, and a failed date parse (MinValue) gives a
            // large negative value and is rejected too.
            if (num <= this.efdcModel.Timing.TBEGIN)
            {
                MessageBox.Show("The start date of the warm start must be greater than the base date of the model. The start time of the warm start must be positive. The time of the warm start must be after the base date of the model.", "Warm Start", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (Act_Program.DemoLevel > 2)
            {
                // Levels above 2 stop here, before any dialog or file is touched.
                MessageBox.Show("Sorry, this functionality is not enabled in the demo version of the software.");
            }
            else
            {
                try
                {
                    // The default name includes a WARM_START subfolder. Only the directory of the
                    // chosen path is used later; the file name itself is discarded.
                    SaveFileDialog dialog = new SaveFileDialog {
                        InitialDirectory = this.efdcModel.WorkPath,
                        RestoreDirectory = true,
                        FileName = @"WARM_START\ws_wq.inp"
                    };
                    // Returning here leaves the cursor and the working folder unchanged.
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // Both update flags are always true. The bathymetry checkbox is disabled and
                    // is never read.
                    WarmStartOptions options = new WarmStartOptions {
                        Model = this.efdcModel,
                        ModelFolder = Path.GetDirectoryName(dialog.FileName),
                        ModelTitle = this.tbWarmStartTitle.Text,
                        TimeStart = num,
                        TimeDuration = this.simDuration,
                        IsUpdateRestart = true,
                        IsUpdateBathymetry = true
                    };
                    // The catch block also restores the default cursor, so an exception thrown by
                    // Generate does not leave the wait cursor showing.
                    this.Cursor = Cursors.WaitCursor;
                    // Binds Generate's progress output to this form's status label and its hidden
                    // progress bar. The empty last argument is passed as shown.
                    IODiagnostic diagnostic = new IODiagnostic(this.statusStrip1, this.lbStatus, this.pbStatus.ProgressBar, "");
                    EFDC_Restart restart = new EFDC_Restart();
                    // Returns false rather than throwing for an ordinary failure, so the
                    // success-only steps below are skipped without reaching the catch block.
                    bool generated = restart.Generate(options, diagnostic);
                    // Reset before the result is examined, so the later message boxes appear with
                    // the normal cursor.
                    this.Cursor = Cursors.Default;
                    // Settings, log, wave file, recent-models entry and the result message are
                    // produced only when Generate reports success.
                    if (generated)
                    {
                        // Settings are built from the same model object Generate used and written
                        // in the EE10 format next to the new restart.
                        EE_Config config = new EE_Config(options.Model);
                        config.WriteToFile(Path.Combine(options.ModelFolder, "e2k.cfg"), Constants.InputFormat.EE10);
                        // Writes the log into the warm-start folder rather than the model's own
                        // WorkPath.
                        config.WriteEFDC_Log(options.ModelFolder);
                        // This path is built from the new warm-start folder.
                        string wSwanFileName = Path.Combine(options.ModelFolder, "SWANCOM3.WSWANFileNameS");
                        // Only models with waves switched on get this file; otherwise the folder
                        // holds just the restart output, e2k.cfg and the log.
                        if (options.Model.IsWaveOn)
                        {
                            // A failure writing the wave settings is reported on its own and does
                            // not stop the remaining steps or the success message.
                            try
                            {
                                using (StreamWriter writer = new StreamWriter(wSwanFileName))
                                {
                                    // The using block closes the writer even if WriteSettingSWAN
                                    // throws, so the inner catch never leaves the file open.
                                    options.Model.WaveModule.SwanModel.WriteSettingSWAN(writer);
                                }
                            }
                            catch (Exception exception)
                            {
                                CommonLib.ShowReadWriteFileError(wSwanFileName, exception, true);
                            }
                        }
                        // Any other parent type skips the recent-models update without error.
                        if (this.m_parent is frmMain)
                        {
                            (this.m_parent as frmMain).UpdateRecentModels(options.ModelFolder);
                        }
                        // The time here uses DateTime's default ToString, which may differ from
                        // the FormatDateTime text shown in the box.
                        MessageBox.Show(string.Format("The warm start for {0} has been created for the date/time, {1}.\n\nIt can be found in the folder: {2}.\n\nNOTE: Remember to move the model files into a destination model folder using the Save Model As function in the Main ribbon.", this.tbWarmStartTitle.Text, this.warmStartTime, options.ModelFolder), "EFDC Explorer 10");
                    }
                    // The working folder is set to the chosen directory even when Generate returns
                    // false.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                }
                catch (Exception exception2)
                {
                    // Reached for exceptions from the file dialog, Generate, or the config and log
                    // writers. Wave-file errors never get here, because they are caught above.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(exception2.Message, "Warm Start", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Changes the button text and disables it first. The worker check guards against a worker
        /// that was never created or is idle.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.btCancel.Text = "Stopping";
            this.btCancel.Enabled = false;
            if ((this.backgroundWorker != null) && this.backgroundWorker.IsBusy)
            {
                this.backgroundWorker.CancelAsync();
            }
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            EFDC_Restart restart = new EFDC_Restart();
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (typeof(string[]) == e.UserState.GetType())
            {
                string[] strArray = (string[]) e.UserState;
                int length = strArray.GetLength(0);
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.efdcModel.Form is frmModelControl)
            {
                (this.efdcModel.Form as frmModelControl).RefreshInfo();
            }
            MessageBox.Show(string.Format("The warm start for {0} has been created for the date/time, {1}.", this.tbWarmStartTitle.Text, this.warmStartTime) + "\r\n");
        }

        private void frmCreateWarmStart_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Accepts either a plain number or a date. A number is read as days after the model base
        /// date and is tried first, so "12.5" becomes base date plus 12 days and 12 hours. If
        /// neither parses, the box keeps its text and nothing is recomputed.
        /// </summary>
        private void tbWarmStartDate_Leave(object sender, EventArgs e)
        {
            float num = 0f;
            // The float parse runs before the date parse. A date string such as a day-month-year
            // value fails here and falls through, while "3" means base date plus 3 days.
            if (float.TryParse(this.tbWarmStartDate.Text, out num))
            {
                this.warmStartTime = this.efdcModel.Timing.DateBase.AddDays((double) num);
            }
            else if (!DateTime.TryParse(this.tbWarmStartDate.Text, out this.warmStartTime))
            {
                return;
            }
            // The box is rewritten in the standard format, and the duration is reset to reach the
            // model end, which overwrites any duration the user typed.
            this.tbWarmStartDate.Text = this.warmStartTime.ToString(StringConstants.FormatDateTime);
            this.simDuration = this.efdcModel.Timing.DateEnd.Subtract(this.warmStartTime).TotalDays;
            this.tbSimDuration.Text = this.simDuration.ToString();
            // Recomputed from the normalised time, so it matches what Generate will compute. For
            // example, with TEND 365 a time 400 days after the base gives 400 and triggers the
            // end-date warning.
            double num1 = this.warmStartTime.Subtract(this.efdcModel.Timing.DateBase).TotalDays;
            // Valid range is TBEGIN < days since base <= TEND. A value outside it only shows a
            // warning; the field keeps the out-of-range time.
            if (num1 <= this.efdcModel.Timing.TBEGIN)
            {
                MessageBox.Show("The start date of the warm start must be greater than the base date of the model. The start time of the warm start must be positive. The time of the warm start must be after the base date of the model.", "Warm Start", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (num1 > this.efdcModel.Timing.TEND)
            {
                MessageBox.Show("The date of the warm start must be before the end date of the model.", "Warm Start", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void tbWarmStartDate_TextChanged(object sender, EventArgs e)
        {
        }

        private void tbWarmStartDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter runs the same normalisation and range check as leaving the box.
            if (e.KeyChar == '\r')
            {
                this.tbWarmStartDate_Leave(sender, e);
            }
        }

        private void frmCreateWarmStart_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The title-bar help button and F1 both open the same help for this form.
            CommonLib.ShowHelp(this);
        }

        private void frmCreateWarmStart_HelpRequested(object sender, HelpEventArgs e)
        {
            Control control = (Control) sender;
            CommonLib.ShowHelp(this);
            // Setting Handled stops the help request from reaching parent controls after help has
            // been shown.
            e.Handled = true;
        }

        /// <summary>
        /// Only the components container is released here. The child controls are disposed by the
        /// base Form through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout inside SuspendLayout and ResumeLayout so it is applied in one pass.
        /// Generate and Close carry DialogResult OK and Cancel, so when the form is shown with
        /// ShowDialog either click closes it once the handler returns, even after a warning
        /// message. The date tooltip shows the expected text format. The bathymetry checkbox starts
        /// disabled, and the progress bar starts hidden until IODiagnostic uses it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmCreateWarmStart));
            this.label1 = new Label();
            this.tbWarmStartDate = new TextBox();
            this.label2 = new Label();
            this.tbSimDuration = new TextBox();
            this.cbUpdateToNewBathymetry = new CheckBox();
            this.label3 = new Label();
            this.tbWarmStartTitle = new TextBox();
            this.btGenerate = new Button();
            this.btCancel = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.statusStrip1 = new StatusStrip();
            this.lbStatus = new ToolStripStatusLabel();
            this.Filler = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.pbStatus = new ToolStripProgressBar();
            this.statusStrip1.SuspendLayout();
            base.SuspendLayout();
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.Location = new Point(13, 11);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(232, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Date and Time of the Warm Start";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.tbWarmStartDate.Location = new Point(248, 11);
            this.tbWarmStartDate.Margin = new Padding(2);
            this.tbWarmStartDate.Name = "tbWarmStartDate";
            this.tbWarmStartDate.Size = new Size(136, 20);
            this.tbWarmStartDate.TabIndex = 2;
            this.toolTip1.SetToolTip(this.tbWarmStartDate, "dd-MMM-yyyy HH:mm:ss");
            this.tbWarmStartDate.TextChanged += new EventHandler(this.tbWarmStartDate_TextChanged);
            this.tbWarmStartDate.KeyPress += new KeyPressEventHandler(this.tbWarmStartDate_KeyPress);
            this.tbWarmStartDate.Leave += new EventHandler(this.tbWarmStartDate_Leave);
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.Location = new Point(13, 33);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(232, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Duration of Simulation";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            this.tbSimDuration.Location = new Point(248, 33);
            this.tbSimDuration.Margin = new Padding(2);
            this.tbSimDuration.Name = "tbSimDuration";
            this.tbSimDuration.Size = new Size(61, 20);
            this.tbSimDuration.TabIndex = 4;
            this.cbUpdateToNewBathymetry.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbUpdateToNewBathymetry.CheckAlign = ContentAlignment.MiddleRight;
            this.cbUpdateToNewBathymetry.Enabled = false;
            this.cbUpdateToNewBathymetry.Location = new Point(13, 55);
            this.cbUpdateToNewBathymetry.Margin = new Padding(2);
            this.cbUpdateToNewBathymetry.Name = "cbUpdateToNewBathymetry";
            this.cbUpdateToNewBathymetry.Size = new Size(249, 20);
            this.cbUpdateToNewBathymetry.TabIndex = 5;
            this.cbUpdateToNewBathymetry.Text = "Use Updated Bathymetry";
            this.cbUpdateToNewBathymetry.TextAlign = ContentAlignment.MiddleRight;
            this.cbUpdateToNewBathymetry.UseVisualStyleBackColor = true;
            this.label3.Location = new Point(1, 0x4f);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x71, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "Warm Start Title";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.tbWarmStartTitle.Location = new Point(0x74, 0x4f);
            this.tbWarmStartTitle.Margin = new Padding(2);
            this.tbWarmStartTitle.Name = "tbWarmStartTitle";
            this.tbWarmStartTitle.Size = new Size(0x18e, 20);
            this.tbWarmStartTitle.TabIndex = 7;
            this.btGenerate.DialogResult = DialogResult.OK;
            this.btGenerate.Location = new Point(14, 110);
            this.btGenerate.Margin = new Padding(2);
            this.btGenerate.Name = "btGenerate";
            this.btGenerate.Size = new Size(0x1a0, 0x17);
            this.btGenerate.TabIndex = 8;
            this.btGenerate.Text = "Generate Restart File";
            this.btGenerate.UseVisualStyleBackColor = true;
            this.btGenerate.Click += new EventHandler(this.btGenerate_Click);
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(0x1c5, 110);
            this.btCancel.Margin = new Padding(2);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(60, 0x17);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = "Close";
            this.btCancel.UseVisualStyleBackColor = true;
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.ImageScalingSize = new Size(20, 20);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.lbStatus, this.Filler, this.toolStripStatusLabel1, this.pbStatus });
            this.statusStrip1.Location = new Point(0, 0x90);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(0x20a, 0x17);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new Size(0, 0x12);
            this.Filler.Name = "Filler";
            this.Filler.Size = new Size(0, 0x12);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0x1fb, 0x12);
            this.toolStripStatusLabel1.Spring = true;
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new Size(180, 0x11);
            this.pbStatus.Visible = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x20a, 0xa7);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.btCancel);
            base.Controls.Add(this.btGenerate);
            base.Controls.Add(this.cbUpdateToNewBathymetry);
            base.Controls.Add(this.tbWarmStartTitle);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.tbSimDuration);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.tbWarmStartDate);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.HelpButton = true;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Margin = new Padding(2);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmCreateWarmStart";
            base.Tag = "6,6,10,0";
            this.Text = "Generate Warm Start Initial Conditions File";
            base.HelpButtonClicked += new CancelEventHandler(this.frmCreateWarmStart_HelpButtonClicked);
            base.Load += new EventHandler(this.frmCreateWarmStart_Load);
            base.HelpRequested += new HelpEventHandler(this.frmCreateWarmStart_HelpRequested);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
