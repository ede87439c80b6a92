/*
 * Shows a folder chooser that works in two modes, opening an existing model folder or picking a
 * folder to save into, with the mode fixed when the form is built. The constructor sets up the
 * mode's panels, fills the recent-models list and moves to the starting path. Drive changes,
 * folder double-clicks, typed paths, recent-model picks and new folders all end in ChangeFolder,
 * which syncs the folder list, path box and file list and decides whether OK is enabled. The OK
 * handler checks the folder again, writes the save options back into the shared model object and
 * records the chosen grid format. After the dialog closes, callers read GetPath and
 * SaveModelFormat.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Folder picker used both to open an existing model and to choose a save folder. The mode is
    /// fixed by the constructor and decides which option panels show and when OK is enabled.
    /// </summary>
    public class frmExplorer2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// True only while the constructor fills the recent list and moves to the starting path, so
        /// the combo box handler does not navigate during setup.
        /// </summary>
        private bool pIsValidationPending;
        /// <summary>
        /// Assigned only in save mode and null in open mode, so the OK handler writes options back
        /// only when saving.
        /// </summary>
        private EFDC.Model pEFDCModel;
        /// <summary>
        /// Set only by the parameterised constructor. It decides whether ChangeFolder requires
        /// EFDC.INP and whether OK writes the save options.
        /// </summary>
        private bool pIsOpenMode;
        /// <summary>
        /// Filled by the OK handler from the grid-version radio buttons.
        /// </summary>
        private EFDC.Constants.InputFormat pSaveModelFormat;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox lstModels;
        private System.Windows.Forms.Button btnNewFolder;
        private System.Windows.Forms.RadioButton optWriteFull;
        private System.Windows.Forms.RadioButton optWriteStatic;
        private System.Windows.Forms.RadioButton optWriteDynamic;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList ImageList1;
        private System.Windows.Forms.SplitContainer SplitContainer1;
        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.GroupBox pnlModel;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.TextBox TextBox1;
        private System.Windows.Forms.CheckBox CheckBox1;
        private System.Windows.Forms.CheckBox CheckBox2;
        private System.Windows.Forms.CheckBox CheckBox3;
        private System.Windows.Forms.SplitContainer SplitContainer2;
        private System.Windows.Forms.GroupBox grpWQoptions;
        private System.Windows.Forms.CheckBox chkWQPSL;
        private System.Windows.Forms.TextBox txtWQPSLMaxDepth;
        private System.Windows.Forms.Label lblWQPSLMaxDepth;
        private System.Windows.Forms.GroupBox grpGridVersion;
        private System.Windows.Forms.RadioButton optSaveGridVersionC;
        private System.Windows.Forms.RadioButton butOptGridVersionD;
        private Microsoft.VisualBasic.Compatibility.VB6.FileListBox FileListBox1;
        private Microsoft.VisualBasic.Compatibility.VB6.DriveListBox DriveListBox1;
        private Microsoft.VisualBasic.Compatibility.VB6.DirListBox DirListBox1;
        private System.Windows.Forms.ToolTip ToolTip1;

        /// <summary>
        /// Holds the enum's default value until OK is clicked, so it means something only after the
        /// dialog closes with OK.
        /// </summary>
        public EFDC.Constants.InputFormat SaveModelFormat => pSaveModelFormat;

        /// <summary>
        /// Used alone, this leaves pIsOpenMode false and pEFDCModel null.
        /// </summary>
        public frmExplorer2()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Uses the executable's own icon so the dialog matches the application.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        /// <summary>
        /// When isOpen is false, model must be given, because its grid version, water quality
        /// settings and write option fill the save options.
        /// </summary>
        public frmExplorer2(string path, EFDC.IODiagnostic diag, bool isOpen = true, EFDC.Model model = null)
                : this()
        {
            // diag is used at once without a null check, so callers must supply it.
            diag.Text = "Init Open File Dialog";
            // Stored first because ChangeFolder, called later in this constructor, reads it to
            // decide whether OK is enabled.
            pIsOpenMode = isOpen;
            if (isOpen)
            {
                Text = "Select Folder Containing an EDFC Model";
                pnlModel.Visible = true;
                GroupBox1.Visible = false;
                btnNewFolder.Enabled = false;
                grpWQoptions.Visible = false;
            }
            else
            {
                Text = "Select Folder to Save Model";
                pnlModel.Visible = false;
                GroupBox1.Visible = true;
                btnNewFolder.Enabled = true;
                grpWQoptions.Visible = false;

                // The reset goes into the model itself, so it stays even if the dialog is
                // cancelled. For example, WriteOption 5 becomes 0 and Dynamic is checked.
                if (model.WriteOption < 0 || model.WriteOption > 2)
                {
                    model.WriteOption = 0;
                }
                if (model.WriteOption == 1)
                    optWriteStatic.Checked = true;
                else if (model.WriteOption == 2)
                    optWriteFull.Checked = true;
                else
                    optWriteDynamic.Checked = true;

                // Keeping the reference lets the OK handler change the caller's model object in
                // place.
                pEFDCModel = model;
                // A GVC model can only be saved as GVC, because the Non-GVC choice is disabled.
                if (pEFDCModel.IsEFDC_GVC)
                {
                    // Both grid buttons sit in grpGridVersion, so checking GVC unchecks Non-GVC.
                    optSaveGridVersionC.Checked = true;
                    butOptGridVersionD.Enabled = false;
                }
                else
                {
                    // Non-GVC models start on Non-GVC but may still choose GVC.
                    butOptGridVersionD.Enabled = true;
                    butOptGridVersionD.Checked = true;
                }

                // Water quality load options appear only when ISTRAN[8] is positive and IWQPSL is
                // 2. The same IWQPSL test guards the write-back on OK.
                if (model != null && model.ISTRAN[8] > 0 && model.WQModule != null && pEFDCModel.WQModule.IWQPSL == 2)
                {
                    grpWQoptions.Visible = true;
                    chkWQPSL.Enabled = true;
                    txtWQPSLMaxDepth.Enabled = true;

                    // Shows the current value as text. On OK it is parsed back into the same
                    // field.
                    txtWQPSLMaxDepth.Text = pEFDCModel.WQModule.WQPSL_Int.ToString();
                }
            }

            // Keeps lstModels_SelectedIndexChanged from navigating while listModels selects its
            // first entry. Otherwise the most recent model would override the path passed in.
            pIsValidationPending = true;
            // Selecting index 0 inside listModels raises SelectedIndexChanged, which the flag set
            // above turns into a no-op.
            listModels();
            try
            {
                // An empty or missing path skips navigation and leaves the folder list where the
                // controls start.
                if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                {
                    // Substring(0, 2) keeps the drive letter and colon, so "C:\Runs\Bay" selects
                    // drive "C:".
                    if (!path.StartsWith("http://") && !path.StartsWith("https://"))
                        DriveListBox1.Drive = path.Substring(0, 2);
                    // The drive is set before the folder so the directory list sits on the right
                    // drive before it moves to the path.
                    ChangeFolder(path);
                }
            }
            catch
            {
            }
            finally
            {
                // Cleared even when navigation throws, so later recent-model picks navigate
                // normally.
                pIsValidationPending = false;
            }

            // Clears the status text set at the start once setup is done.
            diag.Text = "";
        }

        //*************************************************************
        // Function: Get path.
        //*************************************************************
        public string GetPath()
        {
            // Returns the box text as typed, not trimmed, whether or not it names an existing
            // folder.
            string sel = txtPath.Text;

            // Clean-up in the case the user typed in the model input file.
            if (!string.IsNullOrEmpty(sel))
            {
                // Only these two casings are recognised. "C:\Run\EFDC.INP" returns "C:\Run", and
                // any other text is returned unchanged.
                if (sel.EndsWith("EFDC.INP") || sel.EndsWith("EFDC.inp"))
                {
                    return Path.GetDirectoryName(sel);
                }
            }

            return sel;
        }

        /// <summary>
        /// Rebuilds the recent-models combo box from EE_Settings.RecentModels, newest first, and
        /// selects the first entry.
        /// </summary>
        private void listModels()
        {
            lstModels.Items.Clear();
            // Walks the list backwards, so the last entry in RecentModels becomes the first item
            // in the combo box.
            for (int i = EE_Settings.RecentModels.Models.Count; i > 0; i -= 1)
            {
                // With three models, the loop adds Models[2], then Models[1], then Models[0].
                lstModels.Items.Add(EE_Settings.RecentModels.Models[i - 1]);
            }
            // change the value of the combo box to match the available selections in the
            // drop down list
            try
            {
                // With no recent models, index 0 is out of range and the exception is swallowed,
                // leaving the box empty.
                lstModels.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Non-existent folders are ignored silently. In open mode, OK is enabled only when the
        /// folder holds EFDC.INP.
        /// </summary>
        private void ChangeFolder(string a)
        {
            // Directory.Exists is false for null or empty text, so those return here and leave OK
            // as it was.
            if (!Directory.Exists(a))
            {
                return;
            }

            try
            {
                // Setting txtPath.Text raises txtPath_TextChanged when the text changes, and that
                // runs ChangeFolder again for the same folder.
                DirListBox1.Path = a;
                txtPath.Text = a;
                FileListBox1.Path = a;
                FileListBox1.Refresh();
                // Starts false, so a folder with no files leaves OK disabled in open mode.
                bool isEFDC = false;

                var foo = Directory.GetFiles(FileListBox1.Path);
                // Only bare file names are kept, so the check below compares names without their
                // folder part.
                string[] getFileNames = Directory.GetFiles(a).Select(file => Path.GetFileName(file)).ToArray();

                foreach (string file in getFileNames)
                {
                    // The name is compared in upper case, so "efdc.inp" or "Efdc.Inp" also marks
                    // the folder as a model.
                    if (file.ToUpper() == "EFDC.INP")
                    {
                        isEFDC = true;
                        break;
                    }
                }

                if (pIsOpenMode)
                {
                    btnOpen.Enabled = isEFDC;
                }
                else
                {
                    // Any existing folder is acceptable as a save target.
                    btnOpen.Enabled = true;
                }
            }
            catch
            {
                // Catches any failure from the list controls or the file listing, such as a folder
                // the process may not read. OK stays in its previous state.
                MessageBox.Show("Invalid Path", "Open File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtPath_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Typing navigates only once the text forms an existing folder. Partial text such
                // as "C:\Ru" is ignored until it is complete.
                if (Directory.Exists(txtPath.Text))
                {
                    DirListBox1.Path = txtPath.Text.Trim();
                    ChangeFolder(txtPath.Text);
                }
            }
            catch (Exception)
            {
                // Any exception from the list controls shows a message and leaves the typed text
                // in place.
                MessageBox.Show("Invalid Path", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Bound to the form's Load event and does nothing.
        /// </summary>
        private void ListModification(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs before the dialog closes with OK, since btnOpen.DialogResult is OK. Setting
        /// DialogResult to None keeps the dialog open.
        /// </summary>
        private void UpdateOpenFileDialogBox(object sender, System.EventArgs e)
        {
            try
            {
                // Checked again here because the path text may have been edited after ChangeFolder
                // last enabled OK.
                if (pIsOpenMode && !File.Exists(Path.Combine(txtPath.Text, "EFDC.INP")))
                {
                    MessageBox.Show("Folder does not contain the model input file 'EFDC.INP'", "Open File", MessageBoxButtons.OK);
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }
            catch (Exception ex)
            {
                // Errors while building the file path, such as characters Path.Combine rejects,
                // are shown, and the dialog stays open.
                MessageBox.Show(ex.Message, "Open File", MessageBoxButtons.OK);
                DialogResult = DialogResult.None;
                return;
            }

            // In save mode the radio buttons were set from the model in the constructor, so an
            // unchanged choice writes back the same value.
            if (pEFDCModel != null)
            {
                var foo = optSaveGridVersionC.Checked;
                // Write options map as Dynamic 0, Static 1 and Full 2, the same 0 to 2 range the
                // constructor enforces.
                if (optWriteDynamic.Checked)
                {
                    pEFDCModel.WriteOption = 0;
                    // Each write option logs its own tracking code.
                    TrackLogs.InsertCode(3004);
                }
                else if (optWriteStatic.Checked)
                {
                    pEFDCModel.WriteOption = 1;
                    TrackLogs.InsertCode(3005);
                }
                else if (optWriteFull.Checked)
                {
                    pEFDCModel.WriteOption = 2;
                    TrackLogs.InsertCode(3006);
                }
            }

            if (!pIsOpenMode)
            {
                if (pEFDCModel.ISTRAN[8] > 0 && pEFDCModel.WQModule != null && pEFDCModel.WQModule.IWQPSL == 2)
                {
                    // The checkbox is disabled and hidden unless the panel was shown, and the same
                    // condition guards this write.
                    pEFDCModel.WQModule.isWQPSL_Gen = this.chkWQPSL.Checked;

                    // If the text does not parse, TryParse still writes 0 into WQPSL_Int.
                    float.TryParse(this.txtWQPSLMaxDepth.Text, out pEFDCModel.WQModule.WQPSL_Int);
                }
            }

            // Read by callers through SaveModelFormat after the dialog closes.
            pSaveModelFormat = butOptGridVersionD.Checked ? EFDC.Constants.InputFormat.NonGVC : EFDC.Constants.InputFormat.GVC;

            // The format is set in both modes. In open mode the save panel is hidden and Non-GVC
            // keeps its initial check, so SaveModelFormat reads NonGVC.
            if (butOptGridVersionD.Checked)
            {
                TrackLogs.InsertCode(3007);
            }
            else
            {
                TrackLogs.InsertCode(3008);
            }
        }

        /// <summary>
        /// Selecting a recent model jumps straight to its folder once construction has finished.
        /// </summary>
        private void lstModels_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignores the selections listModels makes while the constructor is still running.
            if (!pIsValidationPending)
            {
                TrackLogs.InsertCode(2005);
                // The entry text is used as the folder path. A recent model whose folder no longer
                // exists is silently ignored by ChangeFolder.
                ChangeFolder(lstModels.Text);
            }
        }

        /// <summary>
        /// Appends a trailing backslash when missing, so "C:\Data" becomes "C:\Data\". An empty
        /// string makes Substring throw.
        /// </summary>
        private string addSlash(string a)
        {
            string a_slash = a;
            // Compares only the last character. "C:\" stays "C:\" and "C:" becomes "C:\".
            if (a_slash.Substring(a_slash.Length - 1) != "\\")
            {
                a_slash = a_slash + "\\";
            }
            return a_slash;
        }

        private void btnNewFolder_Click(object sender, System.EventArgs e)
        {
            // Returns both the button pressed and the typed text.
            var inputResult = InputBox.Show("Enter new folder name:", "Create New Folder", "");

            if (inputResult.ReturnCode == DialogResult.OK)
            {
                // A blank or whitespace-only name closes without a message or any change.
                if (inputResult.Text.Trim() == "")
                {
                    return;
                }
                try
                {
                    // The new folder is created under the folder currently shown in the directory
                    // list, not the text in txtPath.
                    string newPath = Path.Combine(DirListBox1.Path, inputResult.Text.Trim());

                    // A path rejected by the helper stops here, before anything is created on
                    // disk.
                    if (!EVRALIX.Utilities.IsValidFilePath(newPath))
                    {
                        MessageBox.Show("A output path " + newPath + " contains invalid characters");
                        return;
                    }

                    // An existing name is rejected rather than reused, so the user always ends up
                    // in a newly created folder.
                    if (Directory.Exists(newPath))
                    {
                        MessageBox.Show("Folder already exists...");
                        return;
                    }
                    // Created only after the name has passed the validity and existence checks
                    // above.
                    Directory.CreateDirectory(newPath);

                    ChangeFolder(newPath);
                    if (pIsOpenMode == false)
                    {
                        // In save mode a new, empty folder always starts on the Dynamic write
                        // option.
                        optWriteDynamic.Checked = true;
                    }
                    // Re-enables OK after ChangeFolder. In open mode the OK handler still refuses
                    // a folder without EFDC.INP.
                    btnOpen.Enabled = true;
                    // Moving focus to OK lets the next key press confirm the new folder.
                    btnOpen.Focus();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, EE_Config.ApplicationName());
                }
            }
        }

        private void txtPath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter re-applies the typed path even when the text did not change, which refreshes
            // the lists and OK state.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                ChangeFolder(txtPath.Text);
            }
        }

        /// <summary>
        /// Bound to the GVC radio button's CheckedChanged event and does nothing.
        /// </summary>
        private void fraResultsData_Enter(object sender, System.EventArgs e)
        {
        }

        private void frmExportData_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Raised by the title-bar help button, which exists because HelpButton is true.
            CommonLib.ShowHelp(this);
        }

        private void frmExplorer2_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            CommonLib.ShowHelp(this);
            // Marking the request handled stops F1 from passing on to parent controls.
            e.Handled = true;
        }

        /// <summary>
        /// Changing drive moves only the directory list. Files and txtPath update when a folder is
        /// double-clicked.
        /// </summary>
        private void DriveListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // If the drive cannot be listed, for example an empty drive, a message is shown
                // and the directory list stays where it was.
                DirListBox1.Path = DriveListBox1.Drive;
            }
            catch
            {
                MessageBox.Show("Invalid Path", "Open File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Wired to DoubleClick, so a single click only highlights a folder without changing the
        /// current path.
        /// </summary>
        private void DirListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // DirListBox1.Path already points at the double-clicked folder, so this syncs the path
            // box, the file list and OK.
            ChangeFolder(DirListBox1.Path);
        }

        private void Label1_Click(object sender, System.EventArgs e)
        {
        }

        private void DirListBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Right-click is handled on MouseDown, so it does not change the selection or
            // navigate.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right-click copies only the last folder name of the current path, not the full
                // path.
                System.Windows.Forms.Clipboard.SetText(Path.GetFileName(DirListBox1.Path));
            }
        }

        /// <summary>
        /// The components container owns ImageList1 and ToolTip1, so disposing it frees them along
        /// with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. btnOpen is both AcceptButton and a DialogResult.OK
        /// button, so Enter or a click closes the dialog unless the OK handler sets DialogResult to
        /// None. Dynamic and Non-GVC start checked, and open mode keeps these defaults. Form Load,
        /// GVC CheckedChanged and chkWQPSL CheckedChanged are bound to empty handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExplorer2));
            lstModels = new System.Windows.Forms.ComboBox();
            btnNewFolder = new System.Windows.Forms.Button();
            optWriteFull = new System.Windows.Forms.RadioButton();
            optWriteStatic = new System.Windows.Forms.RadioButton();
            optWriteDynamic = new System.Windows.Forms.RadioButton();
            txtPath = new System.Windows.Forms.TextBox();
            ImageList1 = new System.Windows.Forms.ImageList(components);
            btnOpen = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SplitContainer1 = new System.Windows.Forms.SplitContainer();
            DirListBox1 = new Microsoft.VisualBasic.Compatibility.VB6.DirListBox();
            DriveListBox1 = new Microsoft.VisualBasic.Compatibility.VB6.DriveListBox();
            SplitContainer2 = new System.Windows.Forms.SplitContainer();
            FileListBox1 = new Microsoft.VisualBasic.Compatibility.VB6.FileListBox();
            grpWQoptions = new System.Windows.Forms.GroupBox();
            txtWQPSLMaxDepth = new System.Windows.Forms.TextBox();
            lblWQPSLMaxDepth = new System.Windows.Forms.Label();
            chkWQPSL = new System.Windows.Forms.CheckBox();
            GroupBox1 = new System.Windows.Forms.GroupBox();
            grpGridVersion = new System.Windows.Forms.GroupBox();
            optSaveGridVersionC = new System.Windows.Forms.RadioButton();
            butOptGridVersionD = new System.Windows.Forms.RadioButton();
            pnlModel = new System.Windows.Forms.GroupBox();
            CheckBox1 = new System.Windows.Forms.CheckBox();
            CheckBox2 = new System.Windows.Forms.CheckBox();
            CheckBox3 = new System.Windows.Forms.CheckBox();
            Label1 = new System.Windows.Forms.Label();
            TextBox1 = new System.Windows.Forms.TextBox();
            ToolTip1 = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)SplitContainer1).BeginInit();
            SplitContainer1.Panel1.SuspendLayout();
            SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SplitContainer2).BeginInit();
            SplitContainer2.Panel1.SuspendLayout();
            SplitContainer2.Panel2.SuspendLayout();
            SplitContainer2.SuspendLayout();
            grpWQoptions.SuspendLayout();
            GroupBox1.SuspendLayout();
            grpGridVersion.SuspendLayout();
            pnlModel.SuspendLayout();
            SuspendLayout();
            //
            // lstModels
            //
            lstModels.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lstModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            lstModels.FormattingEnabled = true;
            lstModels.Location = new System.Drawing.Point(10, 436);
            lstModels.Name = "lstModels";
            lstModels.Size = new System.Drawing.Size(740, 21);
            lstModels.TabIndex = 26;
            lstModels.SelectedIndexChanged += new System.EventHandler(lstModels_SelectedIndexChanged);
            //
            // btnNewFolder
            //
            btnNewFolder.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnNewFolder.Location = new System.Drawing.Point(10, 464);
            btnNewFolder.Name = "btnNewFolder";
            btnNewFolder.Size = new System.Drawing.Size(123, 23);
            btnNewFolder.TabIndex = 27;
            btnNewFolder.Text = "Create New Folder";
            btnNewFolder.UseVisualStyleBackColor = true;
            btnNewFolder.Click += new System.EventHandler(btnNewFolder_Click);
            //
            // optWriteFull
            //
            optWriteFull.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            optWriteFull.AutoSize = true;
            optWriteFull.Location = new System.Drawing.Point(304, 25);
            optWriteFull.Name = "optWriteFull";
            optWriteFull.Size = new System.Drawing.Size(179, 17);
            optWriteFull.TabIndex = 12;
            optWriteFull.TabStop = true;
            optWriteFull.Text = "Full";
            optWriteFull.UseVisualStyleBackColor = true;
            //
            // optWriteStatic
            //
            optWriteStatic.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            optWriteStatic.AutoSize = true;
            optWriteStatic.Location = new System.Drawing.Point(101, 25);
            optWriteStatic.Name = "optWriteStatic";
            optWriteStatic.Size = new System.Drawing.Size(181, 17);
            optWriteStatic.TabIndex = 11;
            optWriteStatic.TabStop = true;
            optWriteStatic.Text = "Static Sized";
            optWriteStatic.UseVisualStyleBackColor = true;
            //
            // optWriteDynamic
            //
            optWriteDynamic.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            optWriteDynamic.AutoSize = true;
            optWriteDynamic.Checked = true;
            optWriteDynamic.Location = new System.Drawing.Point(14, 25);
            optWriteDynamic.Name = "optWriteDynamic";
            optWriteDynamic.Size = new System.Drawing.Size(69, 17);
            optWriteDynamic.TabIndex = 10;
            optWriteDynamic.TabStop = true;
            optWriteDynamic.Text = "Dynamic";
            optWriteDynamic.UseVisualStyleBackColor = true;
            //
            // txtPath
            //
            txtPath.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPath.Location = new System.Drawing.Point(9, 344);
            txtPath.Name = "txtPath";
            txtPath.Size = new System.Drawing.Size(737, 20);
            txtPath.TabIndex = 8;
            txtPath.TextChanged += new System.EventHandler(txtPath_TextChanged);
            txtPath.KeyDown += new System.Windows.Forms.KeyEventHandler(txtPath_KeyDown);
            //
            // ImageList1
            //
            ImageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
            ImageList1.TransparentColor = System.Drawing.Color.Transparent;
            ImageList1.Images.SetKeyName(0, "Image0");
            ImageList1.Images.SetKeyName(1, "Image1");
            ImageList1.Images.SetKeyName(2, "Image2");
            ImageList1.Images.SetKeyName(3, "Image3");
            ImageList1.Images.SetKeyName(4, "Image4");
            ImageList1.Images.SetKeyName(5, "Image5");
            ImageList1.Images.SetKeyName(6, "Image6");
            ImageList1.Images.SetKeyName(7, "Image7");
            ImageList1.Images.SetKeyName(8, "Image8");
            ImageList1.Images.SetKeyName(9, "Image9");
            ImageList1.Images.SetKeyName(10, "Image10");
            ImageList1.Images.SetKeyName(11, "Image11");
            ImageList1.Images.SetKeyName(12, "Image12");
            //
            // btnOpen
            //
            btnOpen.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOpen.Location = new System.Drawing.Point(550, 464);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new System.Drawing.Size(94, 23);
            btnOpen.TabIndex = 28;
            btnOpen.Text = "OK";
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += new System.EventHandler(UpdateOpenFileDialogBox);
            //
            // btnCancel
            //
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(655, 464);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(94, 23);
            btnCancel.TabIndex = 29;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // SplitContainer1
            //
            SplitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            SplitContainer1.Location = new System.Drawing.Point(9, 12);
            SplitContainer1.Name = "SplitContainer1";
            SplitContainer1.Panel1.Controls.Add(DirListBox1);
            SplitContainer1.Panel1.Controls.Add(DriveListBox1);
            SplitContainer1.Panel2.Controls.Add(SplitContainer2);
            SplitContainer1.Size = new System.Drawing.Size(734, 326);
            SplitContainer1.SplitterDistance = 473;
            SplitContainer1.TabIndex = 0;
            //
            // DirListBox1
            //
            DirListBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            DirListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            DirListBox1.FormattingEnabled = true;
            DirListBox1.IntegralHeight = false;
            DirListBox1.Location = new System.Drawing.Point(0, 21);
            DirListBox1.Name = "DirListBox1";
            DirListBox1.Size = new System.Drawing.Size(473, 305);
            DirListBox1.TabIndex = 2;
            DirListBox1.DoubleClick += new System.EventHandler(DirListBox1_SelectedIndexChanged);
            DirListBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(DirListBox1_MouseDown);
            //
            // DriveListBox1
            //
            DriveListBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            DriveListBox1.Dock = System.Windows.Forms.DockStyle.Top;
            DriveListBox1.FormattingEnabled = true;
            DriveListBox1.Location = new System.Drawing.Point(0, 0);
            DriveListBox1.Name = "DriveListBox1";
            DriveListBox1.Size = new System.Drawing.Size(473, 21);
            DriveListBox1.TabIndex = 1;
            DriveListBox1.SelectedIndexChanged += new System.EventHandler(DriveListBox1_SelectedIndexChanged);
            //
            // SplitContainer2
            //
            SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            SplitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            SplitContainer2.Location = new System.Drawing.Point(0, 0);
            SplitContainer2.Name = "SplitContainer2";
            SplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            SplitContainer2.Panel1.Controls.Add(FileListBox1);
            SplitContainer2.Panel2.Controls.Add(grpWQoptions);
            SplitContainer2.Size = new System.Drawing.Size(257, 326);
            SplitContainer2.SplitterDistance = 250;
            SplitContainer2.TabIndex = 3;
            //
            // FileListBox1
            //
            FileListBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            FileListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            FileListBox1.FormattingEnabled = true;
            FileListBox1.HorizontalScrollbar = true;
            FileListBox1.Location = new System.Drawing.Point(0, 0);
            FileListBox1.Name = "FileListBox1";
            FileListBox1.Pattern = "*.*";
            FileListBox1.ScrollAlwaysVisible = true;
            FileListBox1.Size = new System.Drawing.Size(257, 238);
            FileListBox1.TabIndex = 4;
            //
            // grpWQoptions
            //
            grpWQoptions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpWQoptions.Controls.Add(txtWQPSLMaxDepth);
            grpWQoptions.Controls.Add(lblWQPSLMaxDepth);
            grpWQoptions.Controls.Add(chkWQPSL);
            grpWQoptions.Location = new System.Drawing.Point(7, 6);
            grpWQoptions.Name = "grpWQoptions";
            grpWQoptions.Size = new System.Drawing.Size(239, 53);
            grpWQoptions.TabIndex = 4;
            grpWQoptions.TabStop = false;
            grpWQoptions.Text = "Water Quality Options";
            //
            // txtWQPSLMaxDepth
            //
            txtWQPSLMaxDepth.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            txtWQPSLMaxDepth.Location = new System.Drawing.Point(185, 17);
            txtWQPSLMaxDepth.Name = "txtWQPSLMaxDepth";
            txtWQPSLMaxDepth.Size = new System.Drawing.Size(48, 20);
            txtWQPSLMaxDepth.TabIndex = 7;
            //
            // lblWQPSLMaxDepth
            //
            lblWQPSLMaxDepth.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lblWQPSLMaxDepth.AutoSize = true;
            lblWQPSLMaxDepth.Location = new System.Drawing.Point(119, 21);
            lblWQPSLMaxDepth.Name = "lblWQPSLMaxDepth";
            lblWQPSLMaxDepth.Size = new System.Drawing.Size(60, 13);
            lblWQPSLMaxDepth.TabIndex = 6;
            lblWQPSLMaxDepth.Text = "Max Depth:";
            //
            // chkWQPSL
            //
            chkWQPSL.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            chkWQPSL.AutoSize = true;
            chkWQPSL.Location = new System.Drawing.Point(16, 20);
            chkWQPSL.Name = "chkWQPSL";
            chkWQPSL.Size = new System.Drawing.Size(70, 17);
            chkWQPSL.TabIndex = 5;
            chkWQPSL.Text = "WQPSL";
            ToolTip1.SetToolTip(chkWQPSL, "Generate the water quality point source loads");
            chkWQPSL.UseVisualStyleBackColor = true;
            chkWQPSL.CheckedChanged += new System.EventHandler(Label1_Click);
            //
            // GroupBox1
            //
            GroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            GroupBox1.Controls.Add(grpGridVersion);
            GroupBox1.Controls.Add(optWriteFull);
            GroupBox1.Controls.Add(optWriteDynamic);
            GroupBox1.Controls.Add(optWriteStatic);
            GroupBox1.Location = new System.Drawing.Point(9, 371);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(736, 59);
            GroupBox1.TabIndex = 9;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Save Options";
            //
            // grpGridVersion
            //
            grpGridVersion.Controls.Add(optSaveGridVersionC);
            grpGridVersion.Controls.Add(butOptGridVersionD);
            grpGridVersion.Location = new System.Drawing.Point(496, 11);
            grpGridVersion.Name = "grpGridVersion";
            grpGridVersion.Size = new System.Drawing.Size(200, 43);
            grpGridVersion.TabIndex = 13;
            grpGridVersion.TabStop = false;
            grpGridVersion.Text = "Grid Version";
            //
            // optSaveGridVersionC
            //
            optSaveGridVersionC.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            optSaveGridVersionC.AutoSize = true;
            optSaveGridVersionC.Location = new System.Drawing.Point(112, 14);
            optSaveGridVersionC.Name = "optSaveGridVersionC";
            optSaveGridVersionC.Size = new System.Drawing.Size(73, 17);
            optSaveGridVersionC.TabIndex = 15;
            optSaveGridVersionC.Text = "GVC";
            optSaveGridVersionC.UseVisualStyleBackColor = true;
            optSaveGridVersionC.CheckedChanged += new System.EventHandler(fraResultsData_Enter);
            //
            // butOptGridVersionD
            //
            butOptGridVersionD.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            butOptGridVersionD.AutoSize = true;
            butOptGridVersionD.Checked = true;
            butOptGridVersionD.Location = new System.Drawing.Point(16, 14);
            butOptGridVersionD.Name = "butOptGridVersionD";
            butOptGridVersionD.Size = new System.Drawing.Size(70, 17);
            butOptGridVersionD.TabIndex = 14;
            butOptGridVersionD.TabStop = true;
            butOptGridVersionD.Text = "Non-GVC";
            butOptGridVersionD.UseVisualStyleBackColor = true;
            //
            // pnlModel
            //
            pnlModel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlModel.Controls.Add(CheckBox1);
            pnlModel.Controls.Add(CheckBox2);
            pnlModel.Controls.Add(CheckBox3);
            pnlModel.Controls.Add(Label1);
            pnlModel.Controls.Add(TextBox1);
            pnlModel.Location = new System.Drawing.Point(10, 370);
            pnlModel.Name = "pnlModel";
            pnlModel.Size = new System.Drawing.Size(736, 59);
            pnlModel.TabIndex = 20;
            pnlModel.TabStop = false;
            pnlModel.Text = "Model Options";
            //
            // CheckBox1
            //
            CheckBox1.AutoSize = true;
            CheckBox1.Location = new System.Drawing.Point(436, 13);
            CheckBox1.Name = "CheckBox1";
            CheckBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            CheckBox1.Size = new System.Drawing.Size(169, 17);
            CheckBox1.TabIndex = 24;
            CheckBox1.Text = "Option 1";
            CheckBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            CheckBox1.UseVisualStyleBackColor = true;
            //
            // CheckBox2
            //
            CheckBox2.AutoSize = true;
            CheckBox2.Location = new System.Drawing.Point(231, 13);
            CheckBox2.Name = "CheckBox2";
            CheckBox2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            CheckBox2.Size = new System.Drawing.Size(169, 17);
            CheckBox2.TabIndex = 23;
            CheckBox2.Text = "Option 2";
            CheckBox2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            CheckBox2.UseVisualStyleBackColor = true;
            //
            // CheckBox3
            //
            CheckBox3.AutoSize = true;
            CheckBox3.Location = new System.Drawing.Point(175, 37);
            CheckBox3.Name = "CheckBox3";
            CheckBox3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            CheckBox3.Size = new System.Drawing.Size(432, 17);
            CheckBox3.TabIndex = 25;
            CheckBox3.Text = "Option 3";
            CheckBox3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            CheckBox3.UseVisualStyleBackColor = true;
            //
            // Label1
            //
            Label1.Location = new System.Drawing.Point(6, 25);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(63, 18);
            Label1.TabIndex = 21;
            Label1.Text = "Value:";
            Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // TextBox1
            //
            TextBox1.Location = new System.Drawing.Point(75, 24);
            TextBox1.Name = "TextBox1";
            TextBox1.Size = new System.Drawing.Size(48, 20);
            TextBox1.TabIndex = 22;
            TextBox1.Text = "0";
            //
            // frmExplorer2
            //
            AcceptButton = btnOpen;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(755, 500);
            Controls.Add(GroupBox1);
            Controls.Add(pnlModel);
            Controls.Add(SplitContainer1);
            Controls.Add(btnOpen);
            Controls.Add(btnCancel);
            Controls.Add(lstModels);
            Controls.Add(btnNewFolder);
            Controls.Add(txtPath);
            HelpButton = true;
            MinimizeBox = false;
            Name = "frmExplorer2";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Tag = "frmExplorer2";
            Text = "Open Model";
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmExportData_HelpButtonClicked);
            Load += new System.EventHandler(ListModification);
            HelpRequested += new System.Windows.Forms.HelpEventHandler(frmExplorer2_HelpRequested);
            SplitContainer1.Panel1.ResumeLayout(false);
            SplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)SplitContainer1).EndInit();
            SplitContainer1.ResumeLayout(false);
            SplitContainer2.Panel1.ResumeLayout(false);
            SplitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)SplitContainer2).EndInit();
            SplitContainer2.ResumeLayout(false);
            grpWQoptions.ResumeLayout(false);
            grpWQoptions.PerformLayout();
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            grpGridVersion.ResumeLayout(false);
            grpGridVersion.PerformLayout();
            pnlModel.ResumeLayout(false);
            pnlModel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
