/*
 * Runs a modal WinForms dialog that gathers settings for stepping a 3D view through grid indices
 * in one direction, and writes them into the viewer's AnimateBlankingOptions object. The
 * constructor takes that options object from the viewer and picks the direction from the tag. It
 * bounds the index box by the grid's cell count, fills the layer list from the viewer and loads
 * the stored settings into the controls. While the dialog is open, the check-box handlers keep the
 * file controls and the start index in step. On Run, the handler copies every control value back,
 * and the buttons' DialogResult closes the form. AnimateBlankingOptions is a plain data holder
 * whose constructor supplies the defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// The options object is shared by reference, so Cancel does not undo everything: the
    /// constructor has already written Index and ToIndex into it before the user acts.
    /// </summary>
    public class frmAnimateBlanking : System.Windows.Forms.Form
    {
        #region Constructors and Destructors

        /// <summary>The layer parameters of the animation.</summary>
        private AnimateBlankingOptions AnimateBlankingOptions;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;
        private TextBox textBoxDelay;
        private Label label2;
        private NumericUpDown numToIndex;
        private CheckBox checkBoxReverse;
        private Label label7;
        private CheckBox checkBoxSaveFiles;
        private Label label8;
        private TextBox textBoxStepFile;
        private Button buttonSelectStepFile;
        private CheckBox checkBoxCyclic;
        private Button buttonOK;
        private Button buttonCancel;
        private GroupBox groupBox1;
        private CheckedListBox LayerList;
        private Button buttonSelectAll;
        private Button buttonSelectNone;
        private Button buttonSelectInvert;

        /// <summary>
        /// form supplies both the options object and the list of layers; model supplies the cell
        /// counts IC, JC and KC that bound the index.
        /// </summary>
        public frmAnimateBlanking(frmView3D form, EVRALIX.EFDC.Model model, int tag)
        {
            InitializeComponent();

            AnimateBlankingOptions = new AnimateBlankingOptions();
            // The new instance is replaced at once, so this dialog edits the viewer's own options
            // object and every change made in the OK handler is visible to the viewer without
            // copying back.
            AnimateBlankingOptions = form.AnimateBlankingOptions;
            // The tag selects the direction: 1 = I, 2 = J, 3 = K. Any other tag leaves the title
            // without a direction and the index range at its designer defaults.
            AnimateBlankingOptions.Index = tag;

            string name = Text;
            switch (tag)
            {
                case 1:
                    name += " in I direction";
                    SetLimits(3, model.Grid.IC);
                    TrackLogs.InsertCode(121011);
                    break;
                case 2:
                    name += " in J direction";
                    SetLimits(3, model.Grid.JC);
                    TrackLogs.InsertCode(121012);
                    break;
                case 3:
                    name += " in K direction";
                    SetLimits(1, model.Grid.KC);
                    TrackLogs.InsertCode(121013);
                    break;
            }

            // Closes the parenthesis left open by the designer title "Animate Active Layer(".
            name += ")";
            Text = name;

            // The layer objects themselves become the items, so each shows its ToString text and
            // CheckedItems returns them for the cast on Run. None is pre-checked, so the stored
            // Layers are not shown as checks.
            List<EVRALIX.EFDC_Layer> layers = form.GetAnimatableLayers();
            LayerList.Items.AddRange(layers.ToArray());

            // These assignments raise CheckedChanged only when the value differs from the designer
            // default. A stored Reverse of true runs checkBoxCyclic_CheckedChanged, which can move
            // the index to its minimum. A stored ToFile of true enables the file controls.
            // SetLimits must run first so the range is in place.
            checkBoxReverse.Checked = AnimateBlankingOptions.Reverse;
            checkBoxCyclic.Checked = AnimateBlankingOptions.Cyclic;
            checkBoxSaveFiles.Checked = AnimateBlankingOptions.ToFile;
            // Delay is stored in milliseconds but shown in seconds, e.g. 333 shows as "0.333".
            textBoxDelay.Text = $"{0.001 * AnimateBlankingOptions.Delay:f3}";
            textBoxStepFile.Text = AnimateBlankingOptions.FileName;


            SetToolTips();
        }

        /// <summary>
        /// Besides bounding the index box, this writes upperLimit into the shared ToIndex, so the
        /// default stop is the last cell.
        /// </summary>
        private void SetLimits(int lowerLimit, int upperLimit)
        {
            AnimateBlankingOptions.ToIndex = upperLimit;

            numToIndex.Maximum = upperLimit;
            // Value is set before Minimum is raised: with the default range of 0 to 100, raising
            // Minimum first to a limit above the current Value would clamp or throw. Setting
            // Maximum first lets Value reach upperLimit without an out-of-range error.
            numToIndex.Value = upperLimit;
            numToIndex.Minimum = lowerLimit;

            // With upperLimit at or below lowerLimit there is nothing to step through, so the
            // index box and the Run button are both disabled.
            numToIndex.Enabled = upperLimit > lowerLimit;
            buttonOK.Enabled = upperLimit > lowerLimit;
        }

        /// <summary>
        /// Only the enabled state changes; the typed file name stays and is still written back on
        /// Run when saving is off.
        /// </summary>
        private void saveFiles_CheckedChanged(object sender, EventArgs e)
        {
            buttonSelectStepFile.Enabled = checkBoxSaveFiles.Checked;
            textBoxStepFile.Enabled = checkBoxSaveFiles.Checked;
        }

        private void checkBoxCyclic_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the Reverse check box. A reverse run must not start at the top index, and
            // a forward run must not start at the bottom one, so the index is moved to the
            // opposite end when it sits on the start end.
            if (checkBoxReverse.Checked)
            {
                // With range 3 to 50 and value 50, checking Reverse sets 3; unchecking it while 3
                // is shown sets 50. A value in between, such as 20, is left alone either way.
                if (numToIndex.Value == numToIndex.Maximum)
                    numToIndex.Value = numToIndex.Minimum;
            }
            else
            {
                if (numToIndex.Value == numToIndex.Minimum)
                    numToIndex.Value = numToIndex.Maximum;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Both the display in the constructor and this parse use the current culture, so the
            // decimal separator round-trips.
            double nsec = 0.01;
            // If the text does not parse, the stored Delay is left unchanged. A parsed value is
            // rounded to whole milliseconds, e.g. "0.25" gives 250.
            if (Double.TryParse(textBoxDelay.Text, out nsec))
            {
                // A negative or very large entry is not range-checked before the cast.
                AnimateBlankingOptions.Delay = (int) Math.Round(1000 * nsec);
            }

            // Value is a decimal kept within Minimum and Maximum, so the cast gives an index
            // inside the limits set by SetLimits.
            AnimateBlankingOptions.ToIndex = (int) numToIndex.Value;
            AnimateBlankingOptions.Reverse = checkBoxReverse.Checked;
            AnimateBlankingOptions.Cyclic = checkBoxCyclic.Checked;
            AnimateBlankingOptions.ToFile = checkBoxSaveFiles.Checked;
            AnimateBlankingOptions.FileName = textBoxStepFile.Text;

            // The list is rebuilt from the checked items, so no checked layers leaves it empty
            // rather than keeping the earlier choice.
            AnimateBlankingOptions.Layers.Clear();
            // CheckedItems follows list order, so Layers keeps the order from GetAnimatableLayers
            // whatever order the boxes were clicked in.
            for (int i = 0; i < LayerList.CheckedItems.Count; i++)
                AnimateBlankingOptions.Layers.Add((EVRALIX.EFDC_Layer) LayerList.CheckedItems[i]);
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < LayerList.Items.Count; i++)
                LayerList.SetItemChecked(i, true);
        }

        private void buttonSelectNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < LayerList.Items.Count; i++)
                LayerList.SetItemChecked(i, false);
        }

        private void buttonSelectInvert_Click(object sender, EventArgs e)
        {
            // Each item is read and flipped on its own; checked, unchecked, checked becomes
            // unchecked, checked, unchecked.
            for (int i = 0; i < LayerList.Items.Count; i++)
            {
                bool check = LayerList.GetItemChecked(i);
                LayerList.SetItemChecked(i, !check);
            }
        }

        private void SetToolTips()
        {
            // Called once from the constructor, after InitializeComponent has created every
            // control named here.
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
            // Set up the ToolTip text for the object.
            ToolTip1.SetToolTip(this.numToIndex,
                "Enter the index to the final layer in your animation");
            ToolTip1.SetToolTip(this.checkBoxReverse,
                "Reverse the direction of your animation.");
            ToolTip1.SetToolTip(this.textBoxDelay, "Enter the amount of delay in seconds between each layer");
            ToolTip1.SetToolTip(this.checkBoxSaveFiles, "Save the animation to a file");
            ToolTip1.SetToolTip(this.textBoxStepFile,
                "Enter the path and file name to save the animation. Use the window button to navigate");
            ToolTip1.SetToolTip(this.buttonSelectAll, "Select all layers for your animation");
            ToolTip1.SetToolTip(this.buttonSelectNone, "Deselect all layers");
            ToolTip1.SetToolTip(this.buttonSelectInvert, "Toggle the selection for all layers");
            ToolTip1.SetToolTip(this.buttonOK, "Create the chart");
            ToolTip1.SetToolTip(this.buttonCancel, "Cancel your options");
            ToolTip1.SetToolTip(this.checkBoxCyclic, " Move through all results then reverse  direction");
        }

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            string fileName = "";
            fileName = GetSaveAsFile("AVI Animation|*.avi|Animated GIF|*.gif");

            if (fileName != null)
                textBoxStepFile.Text = fileName;
        }

        private string GetSaveAsFile(string typeFilter)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = typeFilter;
                    // FilterIndex is 1-based, so 1 selects the first pair and makes AVI the
                    // default type.
                    dialog.FilterIndex = 1;
                    // RestoreDirectory puts the process's current directory back after the dialog
                    // closes, so relative paths elsewhere are not affected by browsing.
                    dialog.RestoreDirectory = true;
                    dialog.InitialDirectory = FolderSettings.GetWorkingFolder();
                    // A typed file name starts the dialog in that file's folder, overriding the stored
                    // working folder.
                    if (textBoxStepFile.Text.Length > 0)
                        dialog.InitialDirectory = GetFolderName();

                    // Passing this makes the form the owner, so the save dialog stays above it.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen folder is remembered for the next save dialog.
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                        return dialog.FileName;
                    }

                    // Null signals cancel or failure, and the caller keeps the current text in that
                    // case.
                    return (null);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the folder calls or the dialog is shown to the user and
                // turned into null, so buttonSelectFile_Click leaves the text as it was.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return (null);
            }
        }

        /// <summary>
        /// A text of dir\anim.gif gives dir\. A path written only with forward slashes also gives
        /// an empty string.
        /// </summary>
        private string GetFolderName()
        {
            // Keeps the trailing backslash. With no backslash, LastIndexOf gives -1 and the result
            // is an empty string.
            return textBoxStepFile.Text.Substring(0, textBoxStepFile.Text.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// The title-bar help button appears because HelpButton is on and both Maximize and
        /// Minimize boxes are off. e.Cancel is left false, so the usual help-mode processing still
        /// follows.
        /// </summary>
        private void frmColorContour_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        private void frmColorContour_HelpRequested(object sender, HelpEventArgs e)
        {
            Control ctl = (Control) sender;
            CommonLib.ShowHelp(this);
            // Marking the request handled stops it from being passed on to the parent control.
            e.Handled = true;
        }

        /// <summary>
        /// Sets the defaults the constructor builds on: a title ending in an open parenthesis,
        /// delay text 0.333, Cyclic checked, file controls disabled and numToIndex at its default 0
        /// to 100 range. Run and Cancel carry DialogResult values, so either click closes a modal
        /// form after its Click handler runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAnimateBlanking));
            this.textBoxDelay = new TextBox();
            this.label2 = new Label();
            this.numToIndex = new NumericUpDown();
            this.checkBoxReverse = new CheckBox();
            this.label7 = new Label();
            this.checkBoxSaveFiles = new CheckBox();
            this.label8 = new Label();
            this.textBoxStepFile = new TextBox();
            this.buttonSelectStepFile = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.checkBoxCyclic = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.LayerList = new CheckedListBox();
            this.buttonSelectAll = new Button();
            this.buttonSelectNone = new Button();
            this.buttonSelectInvert = new Button();
            ((ISupportInitialize) (this.numToIndex)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxDelay
            // 
            this.textBoxDelay.Location = new System.Drawing.Point(347, 49);
            this.textBoxDelay.Margin = new Padding(2);
            this.textBoxDelay.Name = "textBoxDelay";
            this.textBoxDelay.Size = new System.Drawing.Size(61, 20);
            this.textBoxDelay.TabIndex = 10;
            this.textBoxDelay.Text = "0.333";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(227, 23);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 19);
            this.label2.TabIndex = 6;
            this.label2.Text = "To Index";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numToIndex
            // 
            this.numToIndex.Location = new System.Drawing.Point(347, 24);
            this.numToIndex.Margin = new Padding(2);
            this.numToIndex.Name = "numToIndex";
            this.numToIndex.Size = new System.Drawing.Size(60, 20);
            this.numToIndex.TabIndex = 7;
            // 
            // checkBoxReverse
            // 
            this.checkBoxReverse.Location = new System.Drawing.Point(227, 119);
            this.checkBoxReverse.Margin = new Padding(2);
            this.checkBoxReverse.Name = "checkBoxReverse";
            this.checkBoxReverse.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxReverse.Size = new System.Drawing.Size(176, 20);
            this.checkBoxReverse.TabIndex = 8;
            this.checkBoxReverse.Tag = "";
            this.checkBoxReverse.Text = "Reverse ";
            this.checkBoxReverse.UseVisualStyleBackColor = true;
            this.checkBoxReverse.CheckedChanged += new System.EventHandler(this.checkBoxCyclic_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(233, 49);
            this.label7.Margin = new Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(114, 19);
            this.label7.TabIndex = 9;
            this.label7.Text = "Delay Seconds";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxSaveFiles
            // 
            this.checkBoxSaveFiles.Location = new System.Drawing.Point(229, 94);
            this.checkBoxSaveFiles.Margin = new Padding(2);
            this.checkBoxSaveFiles.Name = "checkBoxSaveFiles";
            this.checkBoxSaveFiles.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxSaveFiles.Size = new System.Drawing.Size(173, 21);
            this.checkBoxSaveFiles.TabIndex = 12;
            this.checkBoxSaveFiles.Tag = "";
            this.checkBoxSaveFiles.Text = "Save Animation";
            this.checkBoxSaveFiles.UseVisualStyleBackColor = true;
            this.checkBoxSaveFiles.CheckedChanged += new System.EventHandler(this.saveFiles_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 261);
            this.label8.Margin = new Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Save Filename";
            // 
            // textBoxStepFile
            // 
            this.textBoxStepFile.Enabled = false;
            this.textBoxStepFile.Location = new System.Drawing.Point(9, 277);
            this.textBoxStepFile.Margin = new Padding(2);
            this.textBoxStepFile.Name = "textBoxStepFile";
            this.textBoxStepFile.Size = new System.Drawing.Size(338, 20);
            this.textBoxStepFile.TabIndex = 14;
            // 
            // buttonSelectStepFile
            // 
            this.buttonSelectStepFile.Enabled = false;
            this.buttonSelectStepFile.Location = new System.Drawing.Point(351, 277);
            this.buttonSelectStepFile.Margin = new Padding(2);
            this.buttonSelectStepFile.Name = "buttonSelectStepFile";
            this.buttonSelectStepFile.Size = new System.Drawing.Size(22, 19);
            this.buttonSelectStepFile.TabIndex = 15;
            this.buttonSelectStepFile.Text = "...";
            this.buttonSelectStepFile.UseVisualStyleBackColor = true;
            this.buttonSelectStepFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(250, 309);
            this.buttonOK.Margin = new Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(56, 22);
            this.buttonOK.TabIndex = 16;
            this.buttonOK.Text = "Run";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(316, 309);
            this.buttonCancel.Margin = new Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 22);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxCyclic
            // 
            this.checkBoxCyclic.Checked = true;
            this.checkBoxCyclic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCyclic.Location = new System.Drawing.Point(304, 73);
            this.checkBoxCyclic.Margin = new Padding(2);
            this.checkBoxCyclic.Name = "checkBoxCyclic";
            this.checkBoxCyclic.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxCyclic.Size = new System.Drawing.Size(99, 17);
            this.checkBoxCyclic.TabIndex = 11;
            this.checkBoxCyclic.Tag = "";
            this.checkBoxCyclic.Text = "Cyclic";
            this.checkBoxCyclic.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LayerList);
            this.groupBox1.Location = new System.Drawing.Point(9, 10);
            this.groupBox1.Margin = new Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(216, 206);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Layer List";
            // 
            // LayerList
            // 
            this.LayerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayerList.FormattingEnabled = true;
            this.LayerList.Location = new System.Drawing.Point(2, 15);
            this.LayerList.Margin = new Padding(2);
            this.LayerList.Name = "LayerList";
            this.LayerList.Size = new System.Drawing.Size(212, 189);
            this.LayerList.TabIndex = 6;
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(9, 219);
            this.buttonSelectAll.Margin = new Padding(2);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(56, 22);
            this.buttonSelectAll.TabIndex = 1;
            this.buttonSelectAll.Text = "All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonSelectNone
            // 
            this.buttonSelectNone.Location = new System.Drawing.Point(89, 219);
            this.buttonSelectNone.Margin = new Padding(2);
            this.buttonSelectNone.Name = "buttonSelectNone";
            this.buttonSelectNone.Size = new System.Drawing.Size(56, 22);
            this.buttonSelectNone.TabIndex = 2;
            this.buttonSelectNone.Text = "None";
            this.buttonSelectNone.UseVisualStyleBackColor = true;
            this.buttonSelectNone.Click += new System.EventHandler(this.buttonSelectNone_Click);
            // 
            // buttonSelectInvert
            // 
            this.buttonSelectInvert.Location = new System.Drawing.Point(169, 219);
            this.buttonSelectInvert.Margin = new Padding(2);
            this.buttonSelectInvert.Name = "buttonSelectInvert";
            this.buttonSelectInvert.Size = new System.Drawing.Size(56, 22);
            this.buttonSelectInvert.TabIndex = 3;
            this.buttonSelectInvert.Text = "Toggle";
            this.buttonSelectInvert.UseVisualStyleBackColor = true;
            this.buttonSelectInvert.Click += new System.EventHandler(this.buttonSelectInvert_Click);
            // 
            // frmAnimateBlanking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 341);
            this.Controls.Add(this.buttonSelectInvert);
            this.Controls.Add(this.buttonSelectNone);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonSelectStepFile);
            this.Controls.Add(this.checkBoxCyclic);
            this.Controls.Add(this.checkBoxSaveFiles);
            this.Controls.Add(this.checkBoxReverse);
            this.Controls.Add(this.numToIndex);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxStepFile);
            this.Controls.Add(this.textBoxDelay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAnimateBlanking";
            this.Tag = "animate";
            this.Text = "Animate Active Layer(";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmColorContour_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmColorContour_HelpRequested);
            ((ISupportInitialize) (this.numToIndex)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Methods
    }

    /// <summary>
    /// Options shared between this dialog and the 3D viewer; the dialog writes them, and the viewer
    /// reads them.
    /// </summary>
    public class AnimateBlankingOptions
    {
        #region Fields

        /// <summary>Delay in milliseconds.</summary>
        public int Delay;

        /// <summary>
        /// Step, frameRate, aviCompressed and rect are neither read nor written by the dialog
        /// above; the constructor sets the first three.
        /// </summary>
        public float Step;

        /// <summary>Direction of the animation (1 = I, 2 = J, 3 = K).</summary>
        public int Index;

        /// <summary> Value of where to stop at </summary>
        public int ToIndex;

        public bool Reverse;

        public bool Cyclic;

        /// <summary> Save animation to file</summary>
        public bool ToFile;

        /// <summary>File to save animations.</summary>
        public string FileName;

        public int frameRate;
        public bool aviCompressed;

        /// <summary>List of layers to animate.</summary>
        public List<EVRALIX.EFDC_Layer> Layers;

        public EVRALIX.Rect rect;
        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Layers starts as an empty list, so a fresh object can go straight to the dialog, whose
        /// Run handler clears and refills it. Index and ToIndex start at 0.
        /// </summary>
        public AnimateBlankingOptions()
        {
            // Matches the designer's default delay text of "0.333" seconds.
            this.Delay = 333;
            this.Step = 1;
            this.FileName = "";
            this.frameRate = 1;
            this.aviCompressed = true;
            this.Layers = new List<EVRALIX.EFDC_Layer>();
        }
        #endregion Constructors and Destructors
    }
}
