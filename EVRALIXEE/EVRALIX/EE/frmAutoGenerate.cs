/*
 * Collects settings for automatic plot and report generation, writes them into
 * m_model.Calibration, and runs the generation and saved-plot exports. The constructors that take
 * a model set m_model and then call SetControls. SetControls loads folders, option boxes, plot
 * types, error boxes, saved-plot counts and the plot extension from the model, and greys out plot
 * types that do not belong to the menu group in m_group. After SetControls the error check boxes
 * and the model share one bool array through Errors, which LoadErrorChecks, StoreErrorChecks and
 * the m_updating flag keep in step. OK copies the remaining choices into the model. Generate
 * refreshes FilePaths, stores plot types in CalPlots and calls the EE_Calibration generators
 * picked by the menu group, while the saved-plot buttons edit or export the model's four saved
 * plot lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public class frmAutoGenerate : Form
    {
        #region Fields
        /// <summary>
        /// Every handler that reads or writes settings goes through this model, so a form built
        /// with no model can show its controls but must not run those handlers.
        /// </summary>
        private Model m_model;
        /// <summary>
        /// Indexed by the parsed Tag of each error check box. After SetControls this is the same
        /// array object as m_model.Calibration.chkErrors, so a write here is a write to the model.
        /// </summary>
        public bool[] Errors;
        /// <summary>
        /// One entry per plot type, indexed by the parsed Tag of each box in grpPlotTypes.
        /// btnGenerate_Click reads entries 0 to 6, each of which drives one GenAutoPlot call.
        /// </summary>
        public bool[] CalPlots;
        /// <summary>
        /// Assigned only by the constructor that takes stations and a comparison type. It ends as
        /// the per-type subfolder under the model's work path.
        /// </summary>
        private string m_outputFolder;
        private string m_workPath;
        private string m_runId;
        private List<Station> m_stations;
        private ComparisonType m_comparisonType;
        /// <summary>
        /// True while code is setting check boxes itself, so the CheckedChanged handlers return at
        /// once instead of reacting to each change.
        /// </summary>
        private bool m_updating;
        /// <summary>
        /// Three folders, kept in step with txtPath0 to txtPath2 by SetControls and
        /// UpdateFilePaths. The same array is handed to every generate call.
        /// </summary>
        public string[] FilePaths;
        /// <summary>
        /// Set to 1 in the constructor. Nothing in this form changes it afterwards, and it is
        /// passed as it is to each generate call.
        /// </summary>
        public int FileOpt;
        /// <summary>
        /// Refreshed from chkReload on OK and on Generate. Generate also passes it on to the
        /// generators.
        /// </summary>
        public bool Reload;
        /// <summary>
        /// Created in SetControls and bound to this form's status strip. The export and generate
        /// handlers use it for progress text.
        /// </summary>
        protected IODiagnostic m_diag;
        /// <summary>
        /// When true, SetControls hides the saved-plots group and its check box and shortens the
        /// form.
        /// </summary>
        private bool m_isCalibration;
        /// <summary>
        /// Cast to MainMenuItems to pick which plot types stay enabled and which generators
        /// Generate runs. The value 8000000 also changes the final message.
        /// </summary>
        private int m_group;

        private System.ComponentModel.IContainer components;
        private GroupBox grpErrors;
        private CheckBox chkError2;
        private CheckBox chkError13;
        private ToolTip toolTip;
        private CheckBox chkError11;
        private CheckBox chkError9;
        private CheckBox chkError8;
        private CheckBox chkError5;
        private CheckBox chkError3;
        private CheckBox chkError12;
        private CheckBox chkError10;
        private CheckBox chkError7;
        private CheckBox chkAllErrors;
        private CheckBox chkError6;
        private CheckBox chkError4;
        private Panel pnlMain;
        private GroupBox grpGeneral;
        private TextBox txtPath2;
        private Label lblPath2;
        private Button btnBrowsePath2;
        private TextBox txtPath1;
        private Label lblPath1;
        private Button btnBrowsePath1;
        private TextBox txtPath0;
        private Label lblPath0;
        private Button btnBrowsePath0;
        private Button btnOK;
        private Button btnCancel;
        private RadioButton rdoPlainReport;
        private RadioButton rdoHtmlReport;
        private CheckBox chkReload;
        private GroupBox grpSavedPlots;
        private GroupBox grpSavedLP;
        private Button btnExportLP;
        private Button btnEditLP;
        private TextBox txtCountLP;
        private Label lblCountLP;
        private GroupBox grpSaved2DV;
        private Button btnExport2DV;
        private Button btnEdit2DV;
        private TextBox txtCount2DV;
        private Label lblCount2DV;
        private GroupBox grpSaved2DH;
        private Button btnExport2DH;
        private Button btnEdit2DH;
        private TextBox txtCount2DH;
        private Label lblCount2DH;
        private GroupBox grpSaved3D;
        private Button btnExport3D;
        private Button btnEdit3D;
        private TextBox txtCount3D;
        private Label lblPlotFormat;
        private Button btnGenerate;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatusCaption;
        private ToolStripStatusLabel lblStatus;
        private ToolStripProgressBar progressBar;
        private GroupBox grpPlotTypes;
        private CheckBox chkPlotCR;
        private CheckBox chkPlotCRProfile;
        private CheckBox chkPlotTS;
        private CheckBox chkPlotCP;
        private CheckBox chkPlotVP;
        private CheckBox chkPlotFX;
        private CheckBox chkPlotHF;
        private CheckBox chkSavedPlots;
        private CheckBox chkErrorStats;
        private CheckBox chkOption0;
        private CheckBox chkOption3;
        private CheckBox chkOption2;
        private CheckBox chkMultiColumn;
        private CheckBox chkError1;
        private ComboBox cboPlotExtension;
        #endregion

        #region Constructor
        public frmAutoGenerate()
        {
            // Errors, CalPlots and FilePaths are sized here so the form still works without a
            // model. SetControls later replaces Errors with the model's own array. CalPlots must
            // hold indices 0 to 6, the ones btnGenerate_Click reads. FilePaths holds the three
            // folders shown in txtPath0 to txtPath2.
            Errors = new bool[20];
            CalPlots = new bool[7];
            FilePaths = new string[3];
            // FileOpt must be set before any generate call reads it, and no other assignment
            // exists in this form.
            FileOpt = 1;
            // InitializeComponent has to run before SetControls, which writes to the controls. The
            // other constructors chain to this one, so that order is kept.
            InitializeComponent();
            // The window uses the running executable's icon.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        /// <summary>
        /// Builds the dialog for a menu group. iscalib and group must be stored before SetControls,
        /// because SetControls reads m_isCalibration and m_group.
        /// </summary>
        public frmAutoGenerate(Model model, bool iscalib = false, int group = 0)
            : this()
        {
            m_model = model;
            m_isCalibration = iscalib;
            m_group = group;
            // SetControls reads m_model, not its argument, so m_model is assigned first.
            SetControls(model);
        }

        /// <summary>
        /// InitializeComponent wires this handler to chkError2 through chkError13. Each change
        /// re-derives chkAllErrors from the whole group and then copies every tagged box into
        /// Errors.
        /// </summary>
        private void chkError_CheckedChanged(object sender, EventArgs e)
        {
            // Starts true, so the result turns false only when some check box in the group is
            // found unchecked.
            bool allChecked = true;
            // m_updating guards against re-entry. Setting chkAllErrors.Checked below raises
            // chkAllErrors_CheckedChanged, which would otherwise force every box to match it.
            if (m_updating)
            {
                return;
            }
            m_updating = true;
            foreach (Control ctl in grpErrors.Controls)
            {
                // The loop visits every check box in the group, including chkAllErrors itself.
                if (ctl is CheckBox && !((CheckBox)ctl).Checked)
                {
                    allChecked = false;
                }
            }
            chkAllErrors.Checked = allChecked;
            m_updating = false;
            // Runs after the flag is cleared. StoreErrorChecks only reads the boxes, so it raises
            // no further CheckedChanged events.
            StoreErrorChecks();
        }

        /// <summary>
        /// Builds the dialog for one comparison type and its stations. This constructor leaves
        /// m_isCalibration false and m_group at 0, so SetControls runs with those values.
        /// </summary>
        public frmAutoGenerate(Model model, List<Station> stations, ComparisonType caliType)
            : this()
        {
            // With no model the form is left with only the defaults from the parameterless
            // constructor. SetControls is not called, since it reads m_model.
            if (model == null)
            {
                return;
            }
            m_model = model;
            m_stations = stations;
            m_comparisonType = caliType;
            // The work path and run ID are kept in fields as they are read from the model at
            // construction time.
            m_workPath = m_model.WorkPath;
            m_runId = m_model.RunID;
            // The parent output folder is created first. Each comparison type then adds its own
            // subfolder, and a type not listed keeps the parent folder.
            m_outputFolder = global::System.IO.Path.Combine(m_model.WorkPath, EncodedStrings.Get(-276598196 >> 3 ^ -34564047));
            // CreateDirectory also creates any missing parent folders, so only the existence of
            // the full path matters here.
            if (!System.IO.Directory.Exists(m_outputFolder))
            {
                System.IO.Directory.CreateDirectory(m_outputFolder);
            }
            switch (caliType)
            {
                case ComparisonType.TS:
                    m_outputFolder = global::System.IO.Path.Combine(m_outputFolder, EncodedStrings.Get(~204069436 ^ -204025003));
                    break;
                case ComparisonType.CP:
                    m_outputFolder = global::System.IO.Path.Combine(m_outputFolder, EncodedStrings.Get(128374093 ^ 128328689));
                    break;
                case ComparisonType.VP:
                    m_outputFolder = global::System.IO.Path.Combine(m_outputFolder, EncodedStrings.Get(
                unchecked(-1343176046 - -232924495) ^ -1110306557));
                    break;
                case ComparisonType.CR:
                    m_outputFolder = global::System.IO.Path.Combine(m_outputFolder, EncodedStrings.Get(993408909 ^ 993443973));
                    break;
                case ComparisonType.CRP:
                    m_outputFolder = global::System.IO.Path.Combine(m_outputFolder, EncodedStrings.Get(1247486763 ^ 1247532037));
                    break;
                case ComparisonType.FX:
                    m_outputFolder = global::System.IO.Path.Combine(m_outputFolder, EncodedStrings.Get(
                unchecked(-(-1142169957)) ^ 1142216241));
                    break;
                case ComparisonType.HF:
                    m_outputFolder = global::System.IO.Path.Combine(m_outputFolder, EncodedStrings.Get(
                unchecked(488909907 - -2145286189) ^ -1660791814));
                    break;
            }
            // This runs on the per-type path built above, after the parent folder is known to
            // exist.
            EVRALIX.Utilities.DeleteFile(m_outputFolder);
            SetControls(model);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads every control from the model in a set order. Errors is re-pointed first so
        /// LoadErrorChecks reads the model's flags. chkOption2 is loaded after
        /// chkMultiColumn.Enabled is taken from it. The combo box and m_diag are set before the
        /// calibration and menu-group changes to the layout.
        /// </summary>
        public void SetControls(Model model)
        {
            // Errors now refers to the model's array, not a copy. Every StoreErrorChecks call
            // writes straight into m_model.Calibration.chkErrors, before OK is pressed.
            Errors = m_model.Calibration.chkErrors;
            // Each folder comes from FolderEE.CheckFolder under the work path. The same three
            // strings then fill the text boxes, so FilePaths and the boxes match when the form
            // opens.
            FilePaths[0] = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(1688014803 ^ 1969550528 ^ 301538315));
            FilePaths[1] = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(140242155 ^ 140182667));
            FilePaths[2] = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(-1514479675 << 3 ^ 769001552));
            txtPath0.Text = FilePaths[0];
            txtPath1.Text = FilePaths[1];
            txtPath2.Text = FilePaths[2];
            // Enabled is taken from chkOption2 before chkOption2 is loaded from the model. If
            // loading changes chkOption2, chkOption2_CheckedChanged brings this back in line. If
            // it does not change, the designer value already matches.
            chkMultiColumn.Enabled = chkOption2.Checked;
            // The multi-column flag is loaded even while the box is disabled, so its stored value
            // survives a round trip through OK.
            chkMultiColumn.Checked = m_model.Calibration.isMultiColumn;
            chkOption0.Checked = m_model.Calibration.chkGeneralOpt[0];
            chkSavedPlots.Checked = m_model.Calibration.chkGeneralOpt[1];
            chkOption2.Checked = m_model.Calibration.chkGeneralOpt[2];
            chkOption3.Checked = m_model.Calibration.chkGeneralOpt[3];
            chkErrorStats.Checked = m_model.Calibration.chkGeneralOpt[4];
            // The loop runs over the model's array length. A model entry with no box of the same
            // tag is not shown, and one without a tag match on the form keeps its designer value.
            for (int i = 0; i < m_model.Calibration.chkCalType.Length; i++)
            {
                foreach (Control ctl in grpPlotTypes.Controls)
                {
                    // Each model flag i goes to the box whose Tag parses to i. A box with no
                    // matching tag keeps its designer default, which is checked for every plot
                    // type.
                    if (ctl is CheckBox && EVRALIX.Utilities.ParseInt((string)ctl.Tag, -1) == i)
                    {
                        ((CheckBox)ctl).Checked = m_model.Calibration.chkCalType[i];
                        break;
                    }
                }
            }
            rdoHtmlReport.Checked = m_model.Calibration.htmlReport;
            // This is set explicitly because unchecking the HTML button does not by itself check
            // its partner. Both buttons always end up in opposite states.
            rdoPlainReport.Checked = !rdoHtmlReport.Checked;
            chkReload.Checked = m_model.Calibration.ReloadResult;
            // This has to come after Errors is replaced at the top of the method, so the boxes
            // show the model's flags and not the blank 20-entry array.
            LoadErrorChecks();
            // The counts are plain text built from each list's Count. The edit handlers refresh
            // them after a dialog ends with OK.
            txtCount2DH.Text = m_model.SavedPlots_2DH.Count.ToString();
            txtCount3D.Text = m_model.SavedPlots_3D.Count.ToString();
            txtCount2DV.Text = m_model.SavedPlots_2DV.Count.ToString();
            txtCountLP.Text = m_model.SavedPlots_LP.Count.ToString();
            // The comparison uses the lower-cased value, so a stored extension in any case still
            // matches. The combo box is given the stored text as it is, and anything unrecognised
            // falls back to the first item.
            string extension = EFDC.FileEE.PlotExtention.ToLower();
            if (extension == EncodedStrings.Get(1260025738 ^ 1260027946)
                || extension == EncodedStrings.Get(-1265281856 << 4 ^ 1230355372)
                || extension == EncodedStrings.Get(-973872551 >> 3 ^ -121730061)
                || extension == EncodedStrings.Get(
                    1812863419 ^ 802984910 ^ 1137868209)
                || extension == EncodedStrings.Get(
                    unchecked(1004306901 + -166119206) ^ 838159743))
            {
                cboPlotExtension.SelectedItem = EFDC.FileEE.PlotExtention;
            }
            else
            {
                // Setting the index from -1 to 0 raises SelectedIndexChanged, which writes the
                // first item's text into FileEE.PlotExtention. An unrecognised stored extension is
                // therefore replaced as soon as the form loads.
                cboPlotExtension.SelectedIndex = 0;
            }
            // Progress and status text from the generate and export calls go to this form's status
            // strip.
            m_diag = new IODiagnostic(statusStrip, lblStatus, progressBar.ProgressBar, "");
            if (m_isCalibration)
            {
                grpSavedPlots.Visible = false;
                // The form shrinks by the hidden group's height plus a 5-pixel gap. With the
                // designer height of 100 that is 105 pixels.
                this.Height -= grpSavedPlots.Height + 5;
                chkSavedPlots.Visible = false;
            }
            // This disables the plot types that do not belong to the menu group that opened the
            // dialog. Output, and any group not listed, leaves all types enabled.
            switch ((MainMenuItems)m_group)
            {
                // Time-series calibration leaves only chkPlotTS and chkPlotCP enabled. These match
                // the CalPlots[0] and CalPlots[1] calls in btnGenerate_Click.
                case MainMenuItems.TimeSeriesCalibration:
                    chkPlotCR.Enabled = false;
                    chkPlotFX.Enabled = false;
                    chkPlotHF.Enabled = false;
                    chkPlotCRProfile.Enabled = false;
                    chkPlotVP.Enabled = false;
                    break;
                // High-frequency calibration leaves only chkPlotHF enabled, which matches the
                // CalPlots[2] call.
                case MainMenuItems.HiFreqCalibration:
                    chkPlotCR.Enabled = false;
                    chkPlotFX.Enabled = false;
                    chkPlotTS.Enabled = false;
                    chkPlotCRProfile.Enabled = false;
                    chkPlotVP.Enabled = false;
                    chkPlotCP.Enabled = false;
                    break;
                // Transect calibration leaves only chkPlotFX enabled, which matches the
                // CalPlots[6] call.
                case MainMenuItems.TransectCalibration:
                    chkPlotCR.Enabled = false;
                    chkPlotHF.Enabled = false;
                    chkPlotTS.Enabled = false;
                    chkPlotCRProfile.Enabled = false;
                    chkPlotVP.Enabled = false;
                    chkPlotCP.Enabled = false;
                    break;
                // Vertical profile leaves only chkPlotVP enabled, which matches the CalPlots[3]
                // call.
                case MainMenuItems.VProfilePlot:
                    chkPlotCR.Enabled = false;
                    chkPlotFX.Enabled = false;
                    chkPlotTS.Enabled = false;
                    chkPlotCRProfile.Enabled = false;
                    chkPlotHF.Enabled = false;
                    chkPlotCP.Enabled = false;
                    break;
                // Cruise tracks leaves chkPlotCR and chkPlotCRProfile enabled, which match the
                // CalPlots[4] and CalPlots[5] calls.
                case MainMenuItems.CruiseTracks:
                    chkPlotHF.Enabled = false;
                    chkPlotFX.Enabled = false;
                    chkPlotTS.Enabled = false;
                    chkPlotVP.Enabled = false;
                    chkPlotCP.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Pushes Errors into the check boxes. For each index i it searches grpErrors for the box
        /// whose Tag parses to i. A Tag that does not parse yields -1 and never matches, and an
        /// index with no box is skipped. chkAllErrors is not recomputed here.
        /// </summary>
        private void LoadErrorChecks()
        {
            // The flag stops chkError_CheckedChanged from running for each box as it is set.
            // Otherwise StoreErrorChecks would copy the not-yet-loaded boxes back over the later
            // Errors entries partway through the loop.
            m_updating = true;
            // With Errors from the model, the loop length is the model array's length and not the
            // 20 set in the constructor.
            for (int i = 0; i < Errors.Length; i++)
            {
                foreach (Control ctl in grpErrors.Controls)
                {
                    if (ctl is CheckBox && EVRALIX.Utilities.ParseInt((string)ctl.Tag, -1) == i)
                    {
                        ((CheckBox)ctl).Checked = Errors[i];
                        break;
                    }
                }
            }
            m_updating = false;
        }

        /// <summary>
        /// The reverse of LoadErrorChecks. Every check box in grpErrors that has a Tag writes its
        /// Checked state into Errors. chkAllErrors has no Tag in InitializeComponent, so it is
        /// skipped. The state is stored whether or not grpErrors is enabled.
        /// </summary>
        private void StoreErrorChecks()
        {
            // Counts every control in grpErrors, including the radio buttons, text box, label and
            // button placed there. It serves only as the fallback index.
            int index = 0;
            foreach (Control ctl in grpErrors.Controls)
            {
                if (ctl is CheckBox && ctl.Tag != null)
                {
                    if (((CheckBox)ctl).Checked)
                    {
                        // A Tag that does not parse falls back to the control's position in
                        // grpErrors.Controls. That position counts every control, not just check
                        // boxes. Any tag or position of 20 or more is outside Errors.
                        Errors[EVRALIX.Utilities.ParseInt((string)ctl.Tag, index)] = true;
                    }
                    else
                    {
                        Errors[EVRALIX.Utilities.ParseInt((string)ctl.Tag, index)] = false;
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Copies the plot-type boxes into CalPlots. The Enabled test makes the result depend on
        /// both the menu group and the grpPlotTypes.Enabled value set by btnGenerate_Click. An
        /// entry whose box is missing keeps its earlier value.
        /// </summary>
        private void StorePlotTypeChecks()
        {
            int index = 0;
            foreach (Control ctl in grpPlotTypes.Controls)
            {
                if (ctl is CheckBox && ctl.Tag != null)
                {
                    // Only a box that is both checked and enabled counts. A type that SetControls
                    // greyed out for this menu group, or that sits in a disabled group, is stored
                    // as false even if it shows a tick.
                    if (((CheckBox)ctl).Checked && ((CheckBox)ctl).Enabled)
                    {
                        // Plot-type tags must lie in 0 to 6 to fit CalPlots. The same fallback to
                        // the control position applies as for the error boxes.
                        CalPlots[EVRALIX.Utilities.ParseInt((string)ctl.Tag, index)] = true;
                    }
                    else
                    {
                        CalPlots[EVRALIX.Utilities.ParseInt((string)ctl.Tag, index)] = false;
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// btnOK has DialogResult OK, so this handler runs and then the modal dialog closes.
        /// Everything the user chose is copied into m_model.Calibration here, while Cancel copies
        /// nothing. Error flags and the plot extension were already written as they changed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validated folders are copied into FilePaths first. Folders typed but not existing
            // are dropped in favour of the earlier paths.
            UpdateFilePaths();
            m_model.Calibration.htmlReport = rdoHtmlReport.Checked;
            // Reload is public so the caller can read the choice after the dialog closes.
            Reload = chkReload.Checked;
            m_model.Calibration.chkGeneralOpt[0] = chkOption0.Checked;
            m_model.Calibration.chkGeneralOpt[1] = chkSavedPlots.Checked;
            m_model.Calibration.chkGeneralOpt[2] = chkOption2.Checked;
            m_model.Calibration.chkGeneralOpt[3] = chkOption3.Checked;
            m_model.Calibration.chkGeneralOpt[4] = chkErrorStats.Checked;
            m_model.Calibration.isMultiColumn = chkMultiColumn.Checked;
            // Uses whatever grpPlotTypes.Enabled was left at. After a Generate that disabled the
            // group, every entry is stored as false.
            StorePlotTypeChecks();
            // The model takes the same CalPlots array the form holds, so later StorePlotTypeChecks
            // calls also change the model.
            m_model.Calibration.chkCalType = CalPlots;
            // After SetControls, Errors already refers to chkErrors, so this keeps the same
            // reference.
            m_model.Calibration.chkErrors = Errors;
            m_model.Calibration.ReloadResult = chkReload.Checked;
        }

        /// <summary>
        /// Called by both OK and Generate, so the generators and the model only ever receive
        /// folders that existed at that moment.
        /// </summary>
        private void UpdateFilePaths()
        {
            // A text box only replaces the stored path when it names an existing folder. Otherwise
            // the earlier value, from CheckFolder or a previous call, is kept.
            if (System.IO.Directory.Exists(txtPath0.Text))
            {
                FilePaths[0] = txtPath0.Text;
            }
            if (System.IO.Directory.Exists(txtPath1.Text))
            {
                FilePaths[1] = txtPath1.Text;
            }
            if (System.IO.Directory.Exists(txtPath2.Text))
            {
                FilePaths[2] = txtPath2.Text;
            }
        }

        /// <summary>
        /// Sets every check box in grpErrors to match chkAllErrors and stores the result once.
        /// </summary>
        private void chkAllErrors_CheckedChanged(object sender, EventArgs e)
        {
            if (m_updating)
            {
                return;
            }
            // While the flag is set, each box's own CheckedChanged returns at once. The boxes are
            // then stored once, after the loop, rather than once per box.
            m_updating = true;
            // The loop also reaches chkAllErrors itself. Setting a check box to its current value
            // raises no CheckedChanged, so that step changes nothing.
            foreach (Control ctl in grpErrors.Controls)
            {
                if (ctl is CheckBox)
                {
                    if (chkAllErrors.Checked)
                    {
                        ((CheckBox)ctl).Checked = true;
                    }
                    else
                    {
                        ((CheckBox)ctl).Checked = false;
                    }
                }
            }
            m_updating = false;
            // Storing happens after the flag is cleared, so the final states of all boxes reach
            // Errors.
            StoreErrorChecks();
        }

        /// <summary>
        /// The third folder lives in grpErrors. The dialog result goes only into txtPath2, and
        /// FilePaths[2] follows on the next OK or Generate through UpdateFilePaths.
        /// </summary>
        private void btnBrowsePath2_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                // Name validation and the file-exists check are off so the fixed placeholder name
                // can be accepted. Only the folder part of the chosen path is kept below.
                dialog.ValidateNames = false;
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                // The dialog opens on the folder currently in FilePaths[2], not on any unconfirmed
                // text in txtPath2.
                dialog.InitialDirectory = FilePaths[2];
                dialog.FileName = EncodedStrings.Get(87534535 ^ 87514139);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtPath2.Text = Path.GetDirectoryName(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog is reported in a message box with a stop icon, and
                // the text box is left unchanged.
                MessageBox.Show(ex.Message, EncodedStrings.Get(
                    -999926740 ^ -999928772), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow as btnBrowsePath2_Click, but with a save dialog, FilePaths[0] as the start
        /// folder and txtPath0 as the target.
        /// </summary>
        private void btnBrowsePath0_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.ValidateNames = false;
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                dialog.InitialDirectory = FilePaths[0];
                dialog.FileName = EncodedStrings.Get(1812863419 ^ 802984910 ^ 1137865333);
                // GetDirectoryName strips the file name, so only the folder of the picked or typed
                // path is kept.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtPath0.Text = Path.GetDirectoryName(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EncodedStrings.Get(
                    2001387665 ^ 
                    2001393793), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow as btnBrowsePath0_Click for the second folder, writing into txtPath1.
        /// </summary>
        private void btnBrowsePath1_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.ValidateNames = false;
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = true;
                dialog.InitialDirectory = FilePaths[1];
                dialog.FileName = EncodedStrings.Get(~1582417295 ^ -1582382480);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtPath1.Text = Path.GetDirectoryName(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EncodedStrings.Get(587445569 ^ -1964034138 ^ -1444111625), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the saved-plot editor on the model's 2DH list. Only when it closes with OK does
        /// the model take the editor's list and the count box update.
        /// </summary>
        private void btnEdit2DH_Click(object sender, EventArgs e)
        {
            frmSavedPlots form = new frmSavedPlots(this, m_model, 
                SavedPlotType.View2DH, m_model.SavedPlots_2DH);
            // The filter is set before the dialog is shown, so the editor uses it from the start.
            form.EEFilter = EncodedStrings.Get(-1043233429 ^ -1043235471);
            EVRALIX.Utilities.SetControlCenter(this, form);
            if (form.ShowDialog() == DialogResult.OK)
            {
                m_model.SavedPlots_2DH = form.SavedPlots;
                txtCount2DH.Text = m_model.SavedPlots_2DH.Count.ToString();
            }
        }

        /// <summary>
        /// Same flow as btnEdit2DH_Click, for the vertical section list and txtCount2DV.
        /// </summary>
        private void btnEdit2DV_Click(object sender, EventArgs e)
        {
            frmSavedPlots form = new frmSavedPlots(this, m_model, 
                SavedPlotType.View2DV, m_model.SavedPlots_2DV);
            m_model.SavedPlots_2DV = form.SavedPlots;
            form.EEFilter = EncodedStrings.Get(~-1546326241 ^ 1546381460);
            EVRALIX.Utilities.SetControlCenter(this, form);
            if (form.ShowDialog() == DialogResult.OK)
            {
                m_model.SavedPlots_2DV = form.SavedPlots;
                txtCount2DV.Text = m_model.SavedPlots_2DV.Count.ToString();
            }
        }

        /// <summary>
        /// Same flow as btnEdit2DH_Click, for the longitudinal profile list and txtCountLP.
        /// </summary>
        private void btnEditLP_Click(object sender, EventArgs e)
        {
            frmSavedPlots form = new frmSavedPlots(this, m_model, 
                SavedPlotType.LongitudinalProfile, m_model.SavedPlots_LP);
            form.EEFilter = EncodedStrings.Get(1384072543 ^ 1384103311);
            EVRALIX.Utilities.SetControlCenter(this, form);
            if (form.ShowDialog() == DialogResult.OK)
            {
                m_model.SavedPlots_LP = form.SavedPlots;
                txtCountLP.Text = m_model.SavedPlots_LP.Count.ToString();
            }
        }

        /// <summary>
        /// Exports every usable saved 2DV plot as an image, one plot at a time, using a single
        /// hidden plot form. The image goes into the folder in txtPath0.
        /// </summary>
        private void btnExport2DV_Click(object sender, EventArgs e)
        {
            frmPlot2DVView plot = new frmPlot2DVView(this, m_model, m_model.Manager);
            Cursor = Cursors.WaitCursor;
            // The status strip shows a start message, then one message per file with its name, and
            // is cleared at the end.
            m_diag.Text = EncodedStrings.Get(1396931732 ^ 1396934106);
            plot.Hide();
            // One plot form is reused for all saved plots and closed once after the loop. Entries
            // that are unused or whose data file is gone are skipped without notice.
            foreach (SavedPlot saved in m_model.SavedPlots_2DV)
            {
                // A saved plot is exported only when it is marked used and its settings file
                // exists.
                if (saved.IsUsed && System.IO.File.Exists(saved.FileData))
                {
                    using (IniFile ini = new IniFile(saved.FileData))
                    {
                        m_diag.Text = string.Format(EncodedStrings.Get(
                            -212853004 ^ 
                            -212801676), System.IO.Path.GetFileName(saved.FileData));
                        plot.ReadIniFile(ini,
                        EncodedStrings.Get(
                            1543412711 ^ 
                            1543397975), true, false, true, false, null);
                        // saved.Time counts days from the model's base date. For example, 1.5
                        // gives the base date plus 36 hours.
                        plot.SetTime(false, m_model.Timing.DateBase.AddDays(saved.Time));
                    }
                    if (plot.Parent == null)
                    {
                        // The window is sized from the chart: 16 is added to the width, and 171 to
                        // the height when the form has no parent. A chart of 800 by 600 gives a
                        // window of 816 by 771. With a parent it gives 816 by 720, since 120 drops
                        // to 69.
                        plot.Size = new global::System.Drawing.Size(plot.EFDC_Chart.cWidth + 16,
                            plot.EFDC_Chart.cHeight + 120 + 51);
                    }
                    else
                    {
                        plot.Size = new global::System.Drawing.Size(plot.EFDC_Chart.cWidth + 16,
                            plot.EFDC_Chart.cHeight + 69 + 51);
                    }
                    // The folder is read from txtPath0.Text directly, not from FilePaths[0], so it
                    // is whatever the box holds at that moment. The file name is the saved plot's
                    // Name followed by a fixed suffix.
                    string fileName = System.IO.Path.Combine(txtPath0.Text, saved.Name + 
                        EncodedStrings.Get(
                            unchecked(-814769718 + 260628345) ^ -554139519));
                    plot.ExportGraphic(fileName, false);
                }
            }
            // The form is created and closed even when the list is empty.
            plot.Close();
            m_diag.Text = "";
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Exports every usable saved 2DH plot through a fresh frmView2D each time, into the
        /// txtPath0 folder.
        /// </summary>
        private void btnExport2DH_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // This tracks only the current plot's load result. The value after the loop is not
            // used.
            bool loaded = false;
            // A new view is created for each saved plot. It is closed whether or not its settings
            // file loaded.
            foreach (SavedPlot saved in m_model.SavedPlots_2DH)
            {
                if (saved.IsUsed && System.IO.File.Exists(saved.FileData))
                {
                    frmView2D view = new frmView2D(this, m_model.Manager);
                    view.timeControl1_GlobalCheck(null, null);
                    // loaded is reset for each plot so that a failed load cannot export with the
                    // previous plot's state.
                    loaded = false;
                    using (IniFile ini = new IniFile(saved.FileData))
                    {
                        loaded = view.LoadIniFile(ini, 
                            EncodedStrings.Get(368546410 >> 2 ^ 92085580), false, true);
                    }
                    // Only a successful load is given the saved time, shown and exported. A failed
                    // load just closes the view.
                    if (loaded)
                    {
                        view.StartPosition = FormStartPosition.Manual;
                        // The saved Time is added in days to the model's base date, as in the
                        // other exports.
                        view.UpdateTime(true, m_model.Timing.DateBase.AddDays(saved.Time), false);
                        view.Show();
                        string fileName = System.IO.Path.Combine(txtPath0.Text, saved.Name + 
                            EncodedStrings.Get(-78597962 >> 4 ^ -4850517));
                        view.AutoExport(fileName);
                        view.Close();
                    }
                    else
                    {
                        view.Close();
                    }
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same flow as btnEdit2DH_Click, for the 3D list and txtCount3D.
        /// </summary>
        private void btnEdit3D_Click(object sender, EventArgs e)
        {
            frmSavedPlots form = new frmSavedPlots(this, m_model, 
                SavedPlotType.View3D, m_model.SavedPlots_3D);
            form.EEFilter = EncodedStrings.Get(-1308978409 ^ -1308988687);
            EVRALIX.Utilities.SetControlCenter(this, form);
            if (form.ShowDialog() == DialogResult.OK)
            {
                m_model.SavedPlots_3D = form.SavedPlots;
                txtCount3D.Text = m_model.SavedPlots_3D.Count.ToString();
            }
        }

        /// <summary>
        /// Exports every usable saved 3D plot through one frmView3D, into the txtPath0 folder.
        /// </summary>
        private void btnExport3D_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Unlike the 2DH export, a single 3D view is shared by all saved plots. The view is
            // closed after each export and shown again for the next.
            frmView3D view = new frmView3D(this, m_model.Manager);
            foreach (SavedPlot saved in m_model.SavedPlots_3D)
            {
                if (saved.IsUsed && System.IO.File.Exists(saved.FileData))
                {
                    view.StartPosition = FormStartPosition.Manual;
                    // The view is shown before its settings are loaded and its time is set, then
                    // exported and closed.
                    view.Show();
                    using (IniFile ini = new IniFile(saved.FileData))
                    {
                        view.LoadIniFile(ini, 
                            EncodedStrings.Get(587445569 ^ -1964034138 ^ -1444120409), false, true);
                    }
                    // The time is applied after the settings file is read.
                    view.SetTime(m_model.Timing.DateBase.AddDays(saved.Time));
                    string fileName = System.IO.Path.Combine(txtPath0.Text, saved.Name + 
                        EncodedStrings.Get(-1514479675 << 3 ^ 769001864));
                    view.AutoExport(fileName);
                    view.Close();
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs the generators for the current menu group. Folders and Reload are refreshed first,
        /// then the options array is built and plot types are stored. The calls follow, in a fixed
        /// order per group, and a closing message names the run ID.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Every generator receives FilePaths, so the folders are validated from the text boxes
            // before any call.
            UpdateFilePaths();
            Reload = chkReload.Checked;
            // The order of options does not follow chkGeneralOpt. Index 1 here is chkOption2 and
            // index 4 is the saved-plots box, while chkGeneralOpt[1] is saved plots and [2] is
            // chkOption2.
            bool[] options = new bool[6];
            options[0] = chkOption0.Checked;
            options[1] = chkOption2.Checked;
            options[2] = chkOption3.Checked;
            options[3] = chkErrorStats.Checked;
            options[4] = chkSavedPlots.Checked;
            options[5] = chkMultiColumn.Checked;
            // Disabling the group also makes every plot-type box report Enabled as false.
            // StorePlotTypeChecks then stores all of CalPlots as false, and no calibration plot
            // runs unless option 0, 2 or the error-stats box is on.
            grpPlotTypes.Enabled = options[0] || options[1] || options[3];
            // grpPlotTypes keeps this Enabled state after the click, so a later OK also stores
            // plot types through it.
            StorePlotTypeChecks();
            // Each menu group runs only the plot types that SetControls left enabled for it.
            // Output runs every checked type, in the order listed.
            switch ((MainMenuItems)m_group)
            {
                // CalPlots indices map to calls: 0 time series, 1 CP, 2 HF, 3 VP, 4 CR, 5 CR
                // profile, 6 FX. Each call gets the same options, folders, Errors, FileOpt and
                // m_diag.
                case MainMenuItems.TimeSeriesCalibration:
                    if (CalPlots[0])
                    {
                        EE_Calibration.GenAutoPlot_TS(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    if (CalPlots[1])
                    {
                        // When time-series plots have just run with Reload on, the comparison pass
                        // gets false, so results are reloaded only once per generate run. If
                        // CalPlots[0] is off, the user's Reload choice passes through unchanged.
                        if (CalPlots[0] && Reload)
                        {
                            EE_Calibration.GenAutoPlot_CP(this, m_model, options, FilePaths, Errors, false, FileOpt, m_diag, false);
                        }
                        else
                        {
                            EE_Calibration.GenAutoPlot_CP(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                        }
                    }
                    break;
                // Only CalPlots[2] is checked, which matches the one box SetControls leaves
                // enabled for this group.
                case MainMenuItems.HiFreqCalibration:
                    if (CalPlots[2])
                    {
                        EE_Calibration.GenAutoPlot_HF(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    break;
                // Only CalPlots[6] is checked.
                case MainMenuItems.TransectCalibration:
                    if (CalPlots[6])
                    {
                        EE_Calibration.GenAutoPlot_FX(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    break;
                // Only CalPlots[3] is checked.
                case MainMenuItems.VProfilePlot:
                    if (CalPlots[3])
                    {
                        EE_Calibration.GenAutoPlot_VP(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    break;
                // CR runs before its profile pass so the Reload rule below can pass false to the
                // second call.
                case MainMenuItems.CruiseTracks:
                    if (CalPlots[4])
                    {
                        EE_Calibration.GenAutoPlot_CR(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    if (CalPlots[5])
                    {
                        // The profile pass follows the same rule as the comparison pass above.
                        // Reload goes only to the first of the pair that runs, so the results are
                        // not read twice.
                        if (CalPlots[4] && Reload)
                        {
                            EE_Calibration.GenAutoPlot_CRProfile(this, m_model, options, FilePaths, Errors, false, FileOpt, m_diag, false);
                        }
                        else
                        {
                            EE_Calibration.GenAutoPlot_CRProfile(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                        }
                    }
                    break;
                // This group runs every type whose CalPlots entry is set. The two pairs keep the
                // same reload-once rule as in their own groups.
                case MainMenuItems.Output:
                    if (CalPlots[0])
                    {
                        EE_Calibration.GenAutoPlot_TS(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    if (CalPlots[1])
                    {
                        if (CalPlots[0] && Reload)
                        {
                            EE_Calibration.GenAutoPlot_CP(this, m_model, options, FilePaths, Errors, false, FileOpt, m_diag, false);
                        }
                        else
                        {
                            EE_Calibration.GenAutoPlot_CP(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                        }
                    }
                    if (CalPlots[2])
                    {
                        EE_Calibration.GenAutoPlot_HF(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    if (CalPlots[6])
                    {
                        EE_Calibration.GenAutoPlot_FX(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    if (CalPlots[4])
                    {
                        EE_Calibration.GenAutoPlot_CR(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    if (CalPlots[5])
                    {
                        if (CalPlots[4] && Reload)
                        {
                            EE_Calibration.GenAutoPlot_CRProfile(this, m_model, options, FilePaths, Errors, false, FileOpt, m_diag, false);
                        }
                        else
                        {
                            EE_Calibration.GenAutoPlot_CRProfile(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                        }
                    }
                    if (CalPlots[3])
                    {
                        EE_Calibration.GenAutoPlot_VP(this, m_model, options, FilePaths, Errors, Reload, FileOpt, m_diag, false);
                    }
                    // Saved map, 3D, section and long-term plots are generated only in the Output
                    // group. No other menu group reaches these calls.
                    if (options[4])
                    {
                        EE_Calibration.GenAutoSP_2DH(this, m_model, FilePaths, Errors, Reload, FileOpt, m_diag);
                        EE_Calibration.GenAutoSP_3D(this, m_model, FilePaths, Errors, Reload, FileOpt, m_diag);
                        EE_Calibration.GenAutoSP_2DV(this, m_model, FilePaths, Errors, Reload, FileOpt, m_diag);
                        EE_Calibration.GenAutoSP_LP(this, m_model, FilePaths, Errors, Reload, FileOpt, m_diag);
                    }
                    break;
            }
            // The cursor is restored before the message box, which stays open until the user
            // dismisses it.
            Cursor = Cursors.Default;
            // The message names the run ID in every case. Group 8000000 gets its own fixed text,
            // and every other group gets its menu description appended.
            MessageBox.Show(string.Concat(
                EncodedStrings.Get(-289089772 ^ -289133244) + (m_group == 8000000 ?
                EncodedStrings.Get(
                    unchecked(-(36108237)) ^ -36083395) : 
                    EncodedStrings.Get(
                87534535 ^ 87511407) + EVRALIX.Utilities.GetDescription<MainMenuItems>((MainMenuItems)m_group)), 
                EncodedStrings.Get(-1750658569 ^ 627969585 ^ -1295391374), 
                m_model.RunID));
        }

        private void pnlMain_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Same flow as btnExport2DV_Click, using a frmPlotLP form and the saved longitudinal
        /// profile list.
        /// </summary>
        private void btnExportLP_Click(object sender, EventArgs e)
        {
            frmPlotLP plot = new frmPlotLP(this, m_model, m_model.Manager);
            Cursor = Cursors.WaitCursor;
            // Unlike the 2DV export, the status text is not cleared at the end, so the last
            // per-file message stays shown.
            m_diag.Text = EncodedStrings.Get(-111779355 ^ -111764675);
            plot.Hide();
            foreach (SavedPlot saved in m_model.SavedPlots_LP)
            {
                if (saved.IsUsed && System.IO.File.Exists(saved.FileData))
                {
                    using (IniFile ini = new IniFile(saved.FileData))
                    {
                        m_diag.Text = string.Format(EncodedStrings.Get(
                            841039941 ^ 
                            841071437), System.IO.Path.GetFileName(saved.FileData));
                        plot.ReadIniFile(ini,
                        EncodedStrings.Get(
                            unchecked(-1330938153 + -1782524272) ^ 1181527633), true, false, true, false, null);
                        // saved.Time is days after the model's base date. A value of 0 gives the
                        // base date itself.
                        plot.SetTime(false, m_model.Timing.DateBase.AddDays(saved.Time));
                    }
                    // The window size is worked out in the same way as in the 2DV export, with the
                    // same constants.
                    if (plot.Parent == null)
                    {
                        plot.Size = new global::System.Drawing.Size(plot.EFDC_Chart.cWidth + 16,
                            plot.EFDC_Chart.cHeight + 120 + 51);
                    }
                    else
                    {
                        plot.Size = new global::System.Drawing.Size(plot.EFDC_Chart.cWidth + 16,
                            plot.EFDC_Chart.cHeight + 69 + 51);
                    }
                    // The output folder is again taken straight from txtPath0.Text.
                    string fileName = System.IO.Path.Combine(txtPath0.Text, saved.Name + 
                        EncodedStrings.Get(841039941 ^ 841070565));
                    plot.ExportGraphic(fileName, false);
                }
            }
            plot.Close();
            Cursor = Cursors.Default;
        }

        private void chkOption0_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// grpErrors also holds the report-format buttons and the third folder box, so unchecking
        /// error statistics disables those as well. The error flags stay in Errors as they are.
        /// </summary>
        private void chkErrorStats_CheckedChanged(object sender, EventArgs e)
        {
            grpErrors.Enabled = chkErrorStats.Checked;
        }

        /// <summary>
        /// Disabling grpSavedPlots greys out its four edit and export subgroups. Whether Generate
        /// runs the saved-plot calls depends on options[4] from this same box.
        /// </summary>
        private void chkSavedPlots_CheckedChanged(object sender, EventArgs e)
        {
            grpSavedPlots.Enabled = chkSavedPlots.Checked;
        }

        private void chkMultiColumn_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps chkMultiColumn usable only while chkOption2 is checked. SetControls relies on this
        /// when it loads chkOption2.
        /// </summary>
        private void chkOption2_CheckedChanged(object sender, EventArgs e)
        {
            chkMultiColumn.Enabled = chkOption2.Checked;
        }

        /// <summary>
        /// Asks for a plot extension through an input box, offering the current one in lower case.
        /// The result is stored in the shared FileEE.PlotExtention setting and not in the model.
        /// </summary>
        private void btnPlotExtension_Click(object sender, EventArgs e)
        {
            // This string is appended to the prompt text, and the variable is reused below for the
            // lower-cased result.
            string extension = EncodedStrings.Get(~204069436 ^ -204022135);
            EVRALIX.InputBoxResult result = EVRALIX.InputBox.Show(
                EncodedStrings.Get(
                    140242155 ^ 140187471) + extension,
                EncodedStrings.Get(2104714646 ^ 2104729184),
                EFDC.FileEE.PlotExtention.ToLower());
            // Any result other than OK leaves the stored extension as it was.
            if (result.ReturnCode == DialogResult.OK)
            {
                // The typed text is stored first and then checked in lower case. Anything outside
                // the five accepted extensions is replaced by a fixed default, so the shared
                // setting never keeps an unknown value.
                EFDC.FileEE.PlotExtention = result.Text;
                extension = EFDC.FileEE.PlotExtention.ToLower();
                if (extension != EncodedStrings.Get(1424425023 ^ 1424488443)
                    && extension != EncodedStrings.Get(
                        703875731 ^ 703905075)
                    && extension != EncodedStrings.Get(
                        313918051 + 1404598871 ^ 1718520598)
                    && extension != EncodedStrings.Get(
                        unchecked(-1330938153 + -1782524272) ^ 1181524703)
                    && extension != EncodedStrings.Get(1191104363 ^ 1191065787))
                {
                    EFDC.FileEE.PlotExtention = EncodedStrings.Get(
                        -1717593296 ^ 1486974028 ^ -1052901156);
                }
            }
        }

        /// <summary>
        /// Also fires when SetControls picks the initial item, so opening the form can rewrite the
        /// stored extension.
        /// </summary>
        private void cboPlotExtension_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change writes the shared static plot extension at once, before OK or
            // Cancel. Other plot exports pick it up straight away.
            EFDC.FileEE.PlotExtention = cboPlotExtension.Text;
        }

        /// <summary>
        /// Lets the user pick the layout file kept in LayoutFile[0]. The dialog is pre-filled with
        /// the stored file if it exists, or else with a default name in a folder from
        /// FolderEE.CheckFolder under the work path. The model entry changes only on OK.
        /// </summary>
        private void btnLayoutFile0_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(1396931732 ^ 1396939660));
                string fileName = global::System.IO.Path.Combine(folder, EncodedStrings.Get(703875731 ^ 703900985));
                string current = m_model.Calibration.LayoutFile[0];
                // The stored layout file is offered only if it still exists. Otherwise the default
                // name in the checked folder is offered.
                fileName = System.IO.File.Exists(current) ? current : fileName;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = fileName;
                // The dialog starts in the file's folder when the file exists, or else in the
                // default layout folder.
                dialog.InitialDirectory = File.Exists(fileName) ? global::System.IO.Path.GetDirectoryName(fileName) : folder;
                // The dialog is owned by this form, so it stays in front of it.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_model.Calibration.LayoutFile[0] = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                // An exception from CheckFolder or the dialog is shown in a message box, and
                // LayoutFile is left unchanged.
                MessageBox.Show(ex.Message, EncodedStrings.Get(1984545335 << 4 ^ 1687960416), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same steps as btnLayoutFile0_Click, for LayoutFile[1] with its own folder and default
        /// name.
        /// </summary>
        private void btnLayoutFile1_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(-1657897911 ^ -1657889967));
                string fileName = global::System.IO.Path.Combine(folder, EncodedStrings.Get(1947294410 ^ -1481966143 ^ -742696147));
                string current = m_model.Calibration.LayoutFile[1];
                fileName = System.IO.File.Exists(current) ? current : fileName;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = fileName;
                dialog.InitialDirectory = File.Exists(fileName) ? global::System.IO.Path.GetDirectoryName(fileName) : folder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_model.Calibration.LayoutFile[1] = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EncodedStrings.Get(
                    1381170779 ^ 1381164619), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same steps as btnLayoutFile0_Click, for LayoutFile[2].
        /// </summary>
        private void btnLayoutFile2_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(-731545453 ^ -731551861));
                string fileName = global::System.IO.Path.Combine(folder, EncodedStrings.Get(unchecked(-(-1142169957)) ^ 1142216085));
                string current = m_model.Calibration.LayoutFile[2];
                fileName = System.IO.File.Exists(current) ? current : fileName;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = fileName;
                dialog.InitialDirectory = File.Exists(fileName) ? global::System.IO.Path.GetDirectoryName(fileName) : folder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_model.Calibration.LayoutFile[2] = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EncodedStrings.Get(
                    unchecked(-(-802676743)) ^ 802682903), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same steps as btnLayoutFile0_Click, for LayoutFile[7]. LayoutFile must have at least
        /// eight entries.
        /// </summary>
        private void btnLayoutFile7_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(54768780 ^ 54743956));
                string fileName = global::System.IO.Path.Combine(folder, 
                    EncodedStrings.Get(-1308978409 ^ -1308987555));
                string current = m_model.Calibration.LayoutFile[7];
                fileName = System.IO.File.Exists(current) ? current : fileName;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = fileName;
                dialog.InitialDirectory = File.Exists(fileName) ? global::System.IO.Path.GetDirectoryName(fileName) : folder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_model.Calibration.LayoutFile[7] = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EncodedStrings.Get(-1750658569 ^ 627969585 ^ -1295448106), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same steps as btnLayoutFile0_Click, for LayoutFile[5].
        /// </summary>
        private void btnLayoutFile5_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(-1265281856 << 4 ^ 1230351128));
                string fileName = global::System.IO.Path.Combine(folder, 
                    EncodedStrings.Get(-1592106431 ^ -1592091089));
                string current = m_model.Calibration.LayoutFile[5];
                fileName = System.IO.File.Exists(current) ? current : fileName;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = fileName;
                dialog.InitialDirectory = File.Exists(fileName) ? global::System.IO.Path.GetDirectoryName(fileName) : folder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_model.Calibration.LayoutFile[5] = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EncodedStrings.Get(
                    -1592106431 ^ -1592100271), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same steps as btnLayoutFile0_Click, for LayoutFile[4].
        /// </summary>
        private void btnLayoutFile4_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(1004576597 ^ 1004566605));
                string fileName = global::System.IO.Path.Combine(folder, 
                    EncodedStrings.Get(-1662272793 ^ -1662302605));
                string current = m_model.Calibration.LayoutFile[4];
                fileName = System.IO.File.Exists(current) ? current : fileName;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = fileName;
                dialog.InitialDirectory = File.Exists(fileName) ? global::System.IO.Path.GetDirectoryName(fileName) : folder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_model.Calibration.LayoutFile[4] = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EncodedStrings.Get(
                    -1657897911 ^ -1657904039), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same steps as btnLayoutFile0_Click, for LayoutFile[3].
        /// </summary>
        private void btnLayoutFile3_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = FolderEE.CheckFolder(m_model.WorkPath, EncodedStrings.Get(993408909 ^ 993448085));
                string fileName = global::System.IO.Path.Combine(folder, EncodedStrings.Get(unchecked(-(36108237)) ^ -36049147));
                string current = m_model.Calibration.LayoutFile[3];
                fileName = System.IO.File.Exists(current) ? current : fileName;
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = fileName;
                dialog.InitialDirectory = File.Exists(fileName) ? global::System.IO.Path.GetDirectoryName(fileName) : folder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_model.Calibration.LayoutFile[3] = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EncodedStrings.Get(
                    902842452 ^ 902844484), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The title-bar help button and the help key both open help for this form through
        /// CommonLib.ShowHelp.
        /// </summary>
        private void frmAutoGenerate_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Help is shown for the form as a whole, whichever control raised the request.
        /// </summary>
        private void frmAutoGenerate_HelpRequested(object sender, HelpEventArgs e)
        {
            Control ctl = (Control)sender;
            EVRALIX.CommonLib.ShowHelp(this);
            // Marking the event handled stops parent forms from showing help a second time.
            e.Handled = true;
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            // Components such as the tool tip are owned by the container and are freed with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and wires the event handlers. Every plot-type box starts
        /// checked and has no CheckedChanged handler. rdoHtmlReport starts checked, chkMultiColumn
        /// starts disabled, and chkAllErrors has no Tag. The report buttons and the third folder
        /// controls sit inside grpErrors, so they count in its Controls order. btnOK and btnCancel
        /// carry DialogResult values, so either one closes the modal dialog.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpErrors = new GroupBox();
            chkError1 = new CheckBox();
            rdoPlainReport = new RadioButton();
            rdoHtmlReport = new RadioButton();
            txtPath2 = new TextBox();
            lblPath2 = new Label();
            btnBrowsePath2 = new Button();
            chkError13 = new CheckBox();
            chkError11 = new CheckBox();
            chkError9 = new CheckBox();
            chkError8 = new CheckBox();
            chkError5 = new CheckBox();
            chkError3 = new CheckBox();
            chkError12 = new CheckBox();
            chkError10 = new CheckBox();
            chkError7 = new CheckBox();
            chkAllErrors = new CheckBox();
            chkError6 = new CheckBox();
            chkError4 = new CheckBox();
            chkError2 = new CheckBox();
            toolTip = new ToolTip(components);
            chkReload = new CheckBox();
            chkMultiColumn = new CheckBox();
            cboPlotExtension = new ComboBox();
            pnlMain = new Panel();
            grpPlotTypes = new GroupBox();
            chkPlotCR = new CheckBox();
            chkPlotCRProfile = new CheckBox();
            chkPlotTS = new CheckBox();
            chkPlotCP = new CheckBox();
            chkPlotVP = new CheckBox();
            chkPlotFX = new CheckBox();
            chkPlotHF = new CheckBox();
            statusStrip = new StatusStrip();
            lblStatusCaption = new ToolStripStatusLabel();
            lblStatus = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar();
            lblPlotFormat = new Label();
            btnGenerate = new Button();
            grpSavedPlots = new GroupBox();
            grpSavedLP = new GroupBox();
            btnExportLP = new Button();
            btnEditLP = new Button();
            txtCountLP = new TextBox();
            lblCountLP = new Label();
            grpSaved2DV = new GroupBox();
            btnExport2DV = new Button();
            btnEdit2DV = new Button();
            txtCount2DV = new TextBox();
            lblCount2DV = new Label();
            grpSaved3D = new GroupBox();
            btnExport3D = new Button();
            btnEdit3D = new Button();
            txtCount3D = new TextBox();
            grpSaved2DH = new GroupBox();
            btnExport2DH = new Button();
            btnEdit2DH = new Button();
            txtCount2DH = new TextBox();
            lblCount2DH = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            grpGeneral = new GroupBox();
            chkSavedPlots = new CheckBox();
            chkErrorStats = new CheckBox();
            chkOption0 = new CheckBox();
            chkOption3 = new CheckBox();
            chkOption2 = new CheckBox();
            txtPath1 = new TextBox();
            lblPath1 = new Label();
            btnBrowsePath1 = new Button();
            txtPath0 = new TextBox();
            lblPath0 = new Label();
            btnBrowsePath0 = new Button();
            grpErrors.SuspendLayout();
            pnlMain.SuspendLayout();
            grpPlotTypes.SuspendLayout();
            statusStrip.SuspendLayout();
            grpSavedPlots.SuspendLayout();
            grpSavedLP.SuspendLayout();
            grpSaved2DV.SuspendLayout();
            grpSaved3D.SuspendLayout();
            grpSaved2DH.SuspendLayout();
            grpGeneral.SuspendLayout();
            SuspendLayout();
            // 
            // grpErrors
            // 
            grpErrors.Controls.Add(chkError1);
            grpErrors.Controls.Add(rdoPlainReport);
            grpErrors.Controls.Add(rdoHtmlReport);
            grpErrors.Controls.Add(txtPath2);
            grpErrors.Controls.Add(lblPath2);
            grpErrors.Controls.Add(btnBrowsePath2);
            grpErrors.Controls.Add(chkError13);
            grpErrors.Controls.Add(chkError11);
            grpErrors.Controls.Add(chkError9);
            grpErrors.Controls.Add(chkError8);
            grpErrors.Controls.Add(chkError5);
            grpErrors.Controls.Add(chkError3);
            grpErrors.Controls.Add(chkError12);
            grpErrors.Controls.Add(chkError10);
            grpErrors.Controls.Add(chkError7);
            grpErrors.Controls.Add(chkAllErrors);
            grpErrors.Controls.Add(chkError6);
            grpErrors.Controls.Add(chkError4);
            grpErrors.Controls.Add(chkError2);
            grpErrors.Location = new System.Drawing.Point(7, 250);
            grpErrors.Name = EncodedStrings.Get(-1979914693 ^ -1979966845);
            grpErrors.Size = new System.Drawing.Size(795, 115);
            grpErrors.TabIndex = 0;
            grpErrors.TabStop = false;
            grpErrors.Text = EncodedStrings.Get(-979539361 << 4 ^ 1507219744);
            // 
            // chkError1
            // 
            chkError1.AutoSize = true;
            chkError1.Location = new System.Drawing.Point(10, 19);
            chkError1.Name = EncodedStrings.Get(-2049530230 ^ -2049549432);
            chkError1.Size = new System.Drawing.Size(95, 17);
            chkError1.TabIndex = 49;
            chkError1.Tag = EncodedStrings.Get(1396931732 ^ 1396921864);
            chkError1.Text = EncodedStrings.Get(~1582417295 ^ -1582381214);
            toolTip.SetToolTip(chkError1, EncodedStrings.Get(unchecked(488909907 - -2145286189) ^ -1660790350));
            chkError1.UseVisualStyleBackColor = true;
            // 
            // rdoPlainReport
            // 
            rdoPlainReport.AutoSize = true;
            rdoPlainReport.Location = new System.Drawing.Point(155, 91);
            rdoPlainReport.Name = EncodedStrings.Get(~-635665781 ^ 635666436);
            rdoPlainReport.Size = new System.Drawing.Size(106, 17);
            rdoPlainReport.TabIndex = 28;
            rdoPlainReport.Text = EncodedStrings.Get(-1662198512 ^ -1662246768);
            rdoPlainReport.UseVisualStyleBackColor = true;
            // 
            // rdoHtmlReport
            // 
            rdoHtmlReport.AutoSize = true;
            rdoHtmlReport.Checked = true;
            rdoHtmlReport.Location = new System.Drawing.Point(16, 91);
            rdoHtmlReport.Name = EncodedStrings.Get(-1810818877 ^ -1810766491);
            rdoHtmlReport.Size = new System.Drawing.Size(103, 17);
            rdoHtmlReport.TabIndex = 27;
            rdoHtmlReport.TabStop = true;
            rdoHtmlReport.Text = EncodedStrings.Get(-124136686 ^ -124178780);
            rdoHtmlReport.UseVisualStyleBackColor = true;
            // 
            // txtPath2
            // 
            txtPath2.Location = new System.Drawing.Point(109, 64);
            txtPath2.Name = EncodedStrings.Get(1191104363 ^ 1191064243);
            txtPath2.Size = new System.Drawing.Size(588, 20);
            txtPath2.TabIndex = 25;
            // 
            // lblPath2
            // 
            lblPath2.Location = new System.Drawing.Point(7, 65);
            lblPath2.Name = EncodedStrings.Get(~-635665781 ^ 635664618);
            lblPath2.Size = new System.Drawing.Size(98, 20);
            lblPath2.TabIndex = 48;
            lblPath2.Text = EncodedStrings.Get(778933192 ^ 778923582);
            lblPath2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBrowsePath2
            // 
            btnBrowsePath2.Location = new System.Drawing.Point(702, 63);
            btnBrowsePath2.Name = EncodedStrings.Get(722003583 ^ 721963893);
            btnBrowsePath2.Size = new System.Drawing.Size(75, 23);
            btnBrowsePath2.TabIndex = 26;
            btnBrowsePath2.Text = EncodedStrings.Get(-1130842100 >> 6 ^ -17678594);
            btnBrowsePath2.UseVisualStyleBackColor = true;
            btnBrowsePath2.Click += new EventHandler(btnBrowsePath2_Click);
            // 
            // chkError13
            // 
            chkError13.AutoSize = true;
            chkError13.Location = new System.Drawing.Point(713, 19);
            chkError13.Name = EncodedStrings.Get(unchecked(-(36108237)) ^ -36047323);
            chkError13.Size = new System.Drawing.Size(77, 17);
            chkError13.TabIndex = 23;
            chkError13.Tag = EncodedStrings.Get(1258307930 ^ 1258323506);
            chkError13.Text = EncodedStrings.Get(368546410 >> 2 ^ 92084906);
            toolTip.SetToolTip(chkError13, EncodedStrings.Get(-1735819957 ^ -1735818483));
            chkError13.UseVisualStyleBackColor = true;
            chkError13.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError11
            // 
            chkError11.AutoSize = true;
            chkError11.Location = new System.Drawing.Point(585, 19);
            chkError11.Name = EncodedStrings.Get(778933192 ^ 778923446);
            chkError11.Size = new System.Drawing.Size(118, 17);
            chkError11.TabIndex = 21;
            chkError11.Tag = EncodedStrings.Get(unchecked(669550058 - -2125352678) ^ -1500054024);
            chkError11.Text = EncodedStrings.Get(279283912 ^ 279279212);
            toolTip.SetToolTip(chkError11, EncodedStrings.Get(~-635665781 ^ 635667408));
            chkError11.UseVisualStyleBackColor = true;
            chkError11.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError9
            // 
            chkError9.AutoSize = true;
            chkError9.Location = new System.Drawing.Point(453, 19);
            chkError9.Name = EncodedStrings.Get(1381170779 ^ 1381105815);
            chkError9.Size = new System.Drawing.Size(112, 17);
            chkError9.TabIndex = 19;
            chkError9.Tag = EncodedStrings.Get(unchecked(313918051 + 1404598871) ^ 1718506614);
            chkError9.Text = EncodedStrings.Get(~-1546326241 ^ 1546382852);
            toolTip.SetToolTip(chkError9, EncodedStrings.Get(-78597962 >> 4 ^ -4852731));
            chkError9.UseVisualStyleBackColor = true;
            chkError9.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError8
            // 
            chkError8.AutoSize = true;
            chkError8.Location = new System.Drawing.Point(329, 42);
            chkError8.Name = EncodedStrings.Get(1413307526 ^ 1413325762);
            chkError8.Size = new System.Drawing.Size(97, 17);
            chkError8.TabIndex = 17;
            chkError8.Tag = EncodedStrings.Get(-1607504012 >> 4 ^ -100475175);
            chkError8.Text = EncodedStrings.Get(-667032687 ^ 1318815818 ^ -1767467841);
            toolTip.SetToolTip(chkError8, EncodedStrings.Get(unchecked(-(36108237)) ^ -36046925));
            chkError8.UseVisualStyleBackColor = true;
            chkError8.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError5
            // 
            chkError5.AutoSize = true;
            chkError5.Location = new System.Drawing.Point(215, 19);
            chkError5.Name = EncodedStrings.Get(-111779355 ^ -111763931);
            chkError5.Size = new System.Drawing.Size(99, 17);
            chkError5.TabIndex = 15;
            chkError5.Tag = EncodedStrings.Get(-999926740 ^ -999904312);
            chkError5.Text = EncodedStrings.Get(unchecked(1004306901 + -166119206) ^ 838157637);
            toolTip.SetToolTip(chkError5, EncodedStrings.Get(unchecked(-(272509495)) ^ -272575039));
            chkError5.UseVisualStyleBackColor = true;
            chkError5.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError3
            // 
            chkError3.AutoSize = true;
            chkError3.Location = new System.Drawing.Point(114, 19);
            chkError3.Name = EncodedStrings.Get(1260025738 ^ 1260091328);
            chkError3.Size = new System.Drawing.Size(57, 17);
            chkError3.TabIndex = 13;
            chkError3.Tag = EncodedStrings.Get(279283912 ^ 279218324);
            chkError3.Text = EncodedStrings.Get(-965466887 >> 5 ^ -30236347);
            toolTip.SetToolTip(chkError3, EncodedStrings.Get(~-1546326241 ^ 1546260622));
            chkError3.UseVisualStyleBackColor = true;
            chkError3.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError12
            // 
            chkError12.AutoSize = true;
            chkError12.Location = new System.Drawing.Point(585, 42);
            chkError12.Name = EncodedStrings.Get(unchecked(-(142190750)) ^ -142125060);
            chkError12.Size = new System.Drawing.Size(92, 17);
            chkError12.TabIndex = 22;
            chkError12.Tag = EncodedStrings.Get(722003583 ^ 722069181);
            chkError12.Text = EncodedStrings.Get(-1372840115 << 1 ^ 1549352528);
            toolTip.SetToolTip(chkError12, EncodedStrings.Get(527848753 ^ 527914459));
            chkError12.UseVisualStyleBackColor = true;
            chkError12.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError10
            // 
            chkError10.AutoSize = true;
            chkError10.Location = new System.Drawing.Point(453, 42);
            chkError10.Name = EncodedStrings.Get(87534535 ^ 87468777);
            chkError10.Size = new System.Drawing.Size(91, 17);
            chkError10.TabIndex = 20;
            chkError10.Tag = EncodedStrings.Get(-2049530230 ^ -2049464378);
            chkError10.Text = EncodedStrings.Get(~204069436 ^ -204004201);
            toolTip.SetToolTip(chkError10, EncodedStrings.Get(1543412711 ^ 1543477911));
            chkError10.UseVisualStyleBackColor = true;
            chkError10.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError7
            // 
            chkError7.AutoSize = true;
            chkError7.Location = new System.Drawing.Point(329, 19);
            chkError7.Name = EncodedStrings.Get(-1888641184 >> 4 ^ -117974964);
            chkError7.Size = new System.Drawing.Size(97, 17);
            chkError7.TabIndex = 18;
            chkError7.Tag = EncodedStrings.Get(-276598196 >> 3 ^ -34586069);
            chkError7.Text = EncodedStrings.Get(1493908599 ^ 392485439 ^ 1315891074);
            toolTip.SetToolTip(chkError7, EncodedStrings.Get(1335921129 << 6 ^ -400327768));
            chkError7.UseVisualStyleBackColor = true;
            chkError7.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkAllErrors
            // 
            chkAllErrors.AutoSize = true;
            chkAllErrors.Location = new System.Drawing.Point(713, 42);
            chkAllErrors.Name = EncodedStrings.Get(~-2130192606 ^ 2130258671);
            chkAllErrors.Size = new System.Drawing.Size(37, 17);
            chkAllErrors.TabIndex = 24;
            chkAllErrors.Text = EncodedStrings.Get(unchecked(-(1394420997)) ^ -1394356039);
            chkAllErrors.UseVisualStyleBackColor = true;
            chkAllErrors.CheckedChanged += new EventHandler(chkAllErrors_CheckedChanged);
            // 
            // chkError6
            // 
            chkError6.AutoSize = true;
            chkError6.Location = new System.Drawing.Point(215, 42);
            chkError6.Name = EncodedStrings.Get(-1662272793 ^ -1662338901);
            chkError6.Size = new System.Drawing.Size(102, 17);
            chkError6.TabIndex = 16;
            chkError6.Tag = EncodedStrings.Get(-748495839 ^ -748429743);
            chkError6.Text = EncodedStrings.Get(-289089772 ^ -289024670);
            toolTip.SetToolTip(chkError6, EncodedStrings.Get(unchecked(679318654 + -360028858) ^ 319224668));
            chkError6.UseVisualStyleBackColor = true;
            chkError6.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError4
            // 
            chkError4.AutoSize = true;
            chkError4.Location = new System.Drawing.Point(114, 42);
            chkError4.Name = EncodedStrings.Get(-753834057 ^ 2076477289 ^ -1462443418);
            chkError4.Size = new System.Drawing.Size(90, 17);
            chkError4.TabIndex = 14;
            chkError4.Tag = EncodedStrings.Get(~129881141 ^ -129816296);
            chkError4.Text = EncodedStrings.Get(~1418312919 ^ -1418247696);
            toolTip.SetToolTip(chkError4, EncodedStrings.Get(2130271355 ^ 2130206371));
            chkError4.UseVisualStyleBackColor = true;
            chkError4.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkError2
            // 
            chkError2.AutoSize = true;
            chkError2.Location = new System.Drawing.Point(10, 42);
            chkError2.Name = EncodedStrings.Get(755366490 ^ 755300514);
            chkError2.Size = new System.Drawing.Size(78, 17);
            chkError2.TabIndex = 12;
            chkError2.Tag = EncodedStrings.Get(-1607504012 >> 4 ^ -100500835);
            chkError2.Text = EncodedStrings.Get(-402020454 ^ -402086766);
            toolTip.SetToolTip(chkError2, EncodedStrings.Get(54768780 ^ 54704044));
            chkError2.UseVisualStyleBackColor = true;
            chkError2.CheckedChanged += new EventHandler(chkError_CheckedChanged);
            // 
            // chkReload
            // 
            chkReload.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkReload.AutoSize = true;
            chkReload.Location = new System.Drawing.Point(8, 512);
            chkReload.Name = EncodedStrings.Get(1984545335 << 4 ^ 1688019022);
            chkReload.Size = new System.Drawing.Size(160, 17);
            chkReload.TabIndex = 41;
            chkReload.Tag = EncodedStrings.Get(unchecked(1525325642 - -914271059) ^ -1855436095);
            chkReload.Text = EncodedStrings.Get(-1077998522 ^ -1078063342);
            toolTip.SetToolTip(chkReload, EncodedStrings.Get(-979539361 << 4 ^ 1507305086));
            chkReload.UseVisualStyleBackColor = true;
            // 
            // chkMultiColumn
            // 
            chkMultiColumn.AutoSize = true;
            chkMultiColumn.Enabled = false;
            chkMultiColumn.Location = new System.Drawing.Point(53, 86);
            chkMultiColumn.Name = EncodedStrings.Get(1947294410 ^ -1481966143 ^ -742700267);
            chkMultiColumn.Size = new System.Drawing.Size(123, 17);
            chkMultiColumn.TabIndex = 63;
            chkMultiColumn.Text = EncodedStrings.Get(1004576597 ^ 1004565355);
            toolTip.SetToolTip(chkMultiColumn, EncodedStrings.Get(~1582417295 ^ -1582377448));
            chkMultiColumn.UseVisualStyleBackColor = true;
            chkMultiColumn.CheckedChanged += new EventHandler(chkMultiColumn_CheckedChanged);
            // 
            // cboPlotExtension
            // 
            cboPlotExtension.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cboPlotExtension.FormattingEnabled = true;
            cboPlotExtension.Items.AddRange(new object[] {
                EncodedStrings.Get(-124136686 ^ -124181290),
                EncodedStrings.Get(1688014803 ^ 1969550528 ^ 301534387),
                EncodedStrings.Get(-1372840115 << 1 ^ 1549322550),
                EncodedStrings.Get(unchecked(313918051 + 1404598871) ^ 1718520578),
                EncodedStrings.Get(~-2130192606 ^ 2130239245)});
            cboPlotExtension.Location = new System.Drawing.Point(278, 510);
            cboPlotExtension.Margin = new Padding(2, 2, 2, 2);
            cboPlotExtension.Name = EncodedStrings.Get(unchecked(-(1394420997)) ^ -1394355907);
            cboPlotExtension.Size = new System.Drawing.Size(44, 21);
            cboPlotExtension.TabIndex = 62;
            toolTip.SetToolTip(cboPlotExtension, EncodedStrings.Get(1335921129 << 6 ^ -400328288));
            cboPlotExtension.SelectedIndexChanged += new EventHandler(cboPlotExtension_SelectedIndexChanged);
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(cboPlotExtension);
            pnlMain.Controls.Add(grpPlotTypes);
            pnlMain.Controls.Add(statusStrip);
            pnlMain.Controls.Add(lblPlotFormat);
            pnlMain.Controls.Add(btnGenerate);
            pnlMain.Controls.Add(grpSavedPlots);
            pnlMain.Controls.Add(btnOK);
            pnlMain.Controls.Add(btnCancel);
            pnlMain.Controls.Add(grpErrors);
            pnlMain.Controls.Add(grpGeneral);
            pnlMain.Controls.Add(chkReload);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = EncodedStrings.Get(-628761013 ^ -628778495);
            pnlMain.Size = new System.Drawing.Size(838, 565);
            pnlMain.TabIndex = 4;
            pnlMain.Paint += new PaintEventHandler(pnlMain_Paint);
            // 
            // grpPlotTypes
            // 
            grpPlotTypes.Controls.Add(chkPlotCR);
            grpPlotTypes.Controls.Add(chkPlotCRProfile);
            grpPlotTypes.Controls.Add(chkPlotTS);
            grpPlotTypes.Controls.Add(chkPlotCP);
            grpPlotTypes.Controls.Add(chkPlotVP);
            grpPlotTypes.Controls.Add(chkPlotFX);
            grpPlotTypes.Controls.Add(chkPlotHF);
            grpPlotTypes.Location = new System.Drawing.Point(7, 174);
            grpPlotTypes.Name = EncodedStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193181744);
            grpPlotTypes.Size = new System.Drawing.Size(794, 72);
            grpPlotTypes.TabIndex = 61;
            grpPlotTypes.TabStop = false;
            grpPlotTypes.Text = EncodedStrings.Get(-965466887 >> 5 ^ -30235269);
            // 
            // chkPlotCR
            // 
            chkPlotCR.AutoSize = true;
            chkPlotCR.Checked = true;
            chkPlotCR.CheckState = CheckState.Checked;
            chkPlotCR.Location = new System.Drawing.Point(414, 19);
            chkPlotCR.Name = EncodedStrings.Get(1260025738 ^ 1260090116);
            chkPlotCR.Size = new System.Drawing.Size(78, 17);
            chkPlotCR.TabIndex = 9;
            chkPlotCR.Tag = EncodedStrings.Get(~-1814783058 ^ 1814789659);
            chkPlotCR.Text = EncodedStrings.Get(~1418312919 ^ -1418246262);
            chkPlotCR.UseVisualStyleBackColor = true;
            // 
            // chkPlotCRProfile
            // 
            chkPlotCRProfile.AutoSize = true;
            chkPlotCRProfile.Checked = true;
            chkPlotCRProfile.CheckState = CheckState.Checked;
            chkPlotCRProfile.Location = new System.Drawing.Point(414, 42);
            chkPlotCRProfile.Name = EncodedStrings.Get(-324982385 ^ -325046989);
            chkPlotCRProfile.Size = new System.Drawing.Size(87, 17);
            chkPlotCRProfile.TabIndex = 10;
            chkPlotCRProfile.Tag = EncodedStrings.Get(1496166135 ^ 1496130205);
            chkPlotCRProfile.Text = EncodedStrings.Get(968233399 ^ 968299877);
            chkPlotCRProfile.UseVisualStyleBackColor = true;
            // 
            // chkPlotTS
            // 
            chkPlotTS.AutoSize = true;
            chkPlotTS.Checked = true;
            chkPlotTS.CheckState = CheckState.Checked;
            chkPlotTS.Location = new System.Drawing.Point(20, 19);
            chkPlotTS.Name = EncodedStrings.Get(527848753 ^ 527913411);
            chkPlotTS.Size = new System.Drawing.Size(144, 17);
            chkPlotTS.TabIndex = 5;
            chkPlotTS.Tag = EncodedStrings.Get(-1810818877 ^ -1810818341);
            chkPlotTS.Text = EncodedStrings.Get(-979539361 << 4 ^ 1507303670);
            chkPlotTS.UseVisualStyleBackColor = true;
            // 
            // chkPlotCP
            // 
            chkPlotCP.AutoSize = true;
            chkPlotCP.Checked = true;
            chkPlotCP.CheckState = CheckState.Checked;
            chkPlotCP.Location = new System.Drawing.Point(20, 43);
            chkPlotCP.Name = EncodedStrings.Get(~-1814783058 ^ 1814716777);
            chkPlotCP.Size = new System.Drawing.Size(76, 17);
            chkPlotCP.TabIndex = 6;
            chkPlotCP.Tag = EncodedStrings.Get(703875731 ^ 703875243);
            chkPlotCP.Text = EncodedStrings.Get(-1657897911 ^ -1657833211);
            chkPlotCP.UseVisualStyleBackColor = true;
            // 
            // chkPlotVP
            // 
            chkPlotVP.AutoSize = true;
            chkPlotVP.Checked = true;
            chkPlotVP.CheckState = CheckState.Checked;
            chkPlotVP.Location = new System.Drawing.Point(194, 42);
            chkPlotVP.Name = EncodedStrings.Get(527848753 ^ 527913047);
            chkPlotVP.Size = new System.Drawing.Size(98, 17);
            chkPlotVP.TabIndex = 8;
            chkPlotVP.Tag = EncodedStrings.Get(91990982 ^ 91992426);
            chkPlotVP.Text = EncodedStrings.Get(116573156 ^ 116639390);
            chkPlotVP.UseVisualStyleBackColor = true;
            // 
            // chkPlotFX
            // 
            chkPlotFX.AutoSize = true;
            chkPlotFX.Checked = true;
            chkPlotFX.CheckState = CheckState.Checked;
            chkPlotFX.Location = new System.Drawing.Point(561, 19);
            chkPlotFX.Name = EncodedStrings.Get(unchecked(669550058 - -2125352678) ^ -1499999888);
            chkPlotFX.Size = new System.Drawing.Size(95, 17);
            chkPlotFX.TabIndex = 11;
            chkPlotFX.Tag = EncodedStrings.Get(-1265281856 << 4 ^ 1230261970);
            chkPlotFX.Text = EncodedStrings.Get(1493908599 ^ 392485439 ^ 1315890172);
            chkPlotFX.UseVisualStyleBackColor = true;
            // 
            // chkPlotHF
            // 
            chkPlotHF.AutoSize = true;
            chkPlotHF.Checked = true;
            chkPlotHF.CheckState = CheckState.Checked;
            chkPlotHF.Location = new System.Drawing.Point(194, 19);
            chkPlotHF.Name = EncodedStrings.Get(-1265281856 << 4 ^ 1230260692);
            chkPlotHF.Size = new System.Drawing.Size(162, 17);
            chkPlotHF.TabIndex = 7;
            chkPlotHF.Tag = EncodedStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060806240);
            chkPlotHF.Text = EncodedStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074222464);
            chkPlotHF.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            statusStrip.Items.AddRange(new ToolStripItem[] { lblStatusCaption, lblStatus, progressBar });
            statusStrip.Location = new System.Drawing.Point(0, 540);
            statusStrip.Name = EncodedStrings.Get(~1418312919 ^ -1418321082);
            statusStrip.Size = new System.Drawing.Size(838, 25);
            statusStrip.TabIndex = 58;
            statusStrip.Text = EncodedStrings.Get(-1866506439 ^ -1866514511);
            // 
            // lblStatusCaption
            // 
            lblStatusCaption.Name = EncodedStrings.Get(-1735819957 ^ -1735844375);
            lblStatusCaption.Size = new System.Drawing.Size(42, 20);
            lblStatusCaption.Text = EncodedStrings.Get(unchecked(1262018005 - 1646246638) ^ -384220631);
            // 
            // lblStatus
            // 
            lblStatus.Name = EncodedStrings.Get(1381170779 ^ 1381146299);
            lblStatus.Size = new System.Drawing.Size(599, 20);
            lblStatus.Spring = true;
            lblStatus.Text = EncodedStrings.Get(-1657897911 ^ -1657922233);
            lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            progressBar.Name = EncodedStrings.Get(unchecked(1525325642 - -914271059) ^ -1855378551);
            progressBar.Size = new System.Drawing.Size(180, 19);
            // 
            // lblPlotFormat
            // 
            lblPlotFormat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblPlotFormat.AutoSize = true;
            lblPlotFormat.Location = new System.Drawing.Point(216, 514);
            lblPlotFormat.Name = EncodedStrings.Get(1812863419 ^ 802984910 ^ 1137872599);
            lblPlotFormat.Size = new System.Drawing.Size(53, 13);
            lblPlotFormat.TabIndex = 3;
            lblPlotFormat.Text = EncodedStrings.Get(unchecked(-(1700524139)) ^ -1700460105);
            // 
            // btnGenerate
            // 
            btnGenerate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnGenerate.Location = new System.Drawing.Point(503, 509);
            btnGenerate.Name = EncodedStrings.Get(-731545453 ^ -731609431);
            btnGenerate.Size = new System.Drawing.Size(132, 23);
            btnGenerate.TabIndex = 42;
            btnGenerate.Text = EncodedStrings.Get(-1888641184 >> 4 ^ -118040396);
            btnGenerate.UseVisualStyleBackColor = true;
            btnGenerate.Click += new EventHandler(btnGenerate_Click);
            // 
            // grpSavedPlots
            // 
            grpSavedPlots.Controls.Add(grpSavedLP);
            grpSavedPlots.Controls.Add(grpSaved2DV);
            grpSavedPlots.Controls.Add(grpSaved3D);
            grpSavedPlots.Controls.Add(grpSaved2DH);
            grpSavedPlots.Location = new System.Drawing.Point(7, 367);
            grpSavedPlots.Name = EncodedStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074222790);
            grpSavedPlots.Size = new System.Drawing.Size(795, 100);
            grpSavedPlots.TabIndex = 56;
            grpSavedPlots.TabStop = false;
            grpSavedPlots.Text = EncodedStrings.Get(-1657897911 ^ -1657832903);
            // 
            // grpSavedLP
            // 
            grpSavedLP.Controls.Add(btnExportLP);
            grpSavedLP.Controls.Add(btnEditLP);
            grpSavedLP.Controls.Add(txtCountLP);
            grpSavedLP.Controls.Add(lblCountLP);
            grpSavedLP.Location = new System.Drawing.Point(585, 19);
            grpSavedLP.Name = EncodedStrings.Get(unchecked(926649025 + -1612466031) ^ -685805132);
            grpSavedLP.Size = new System.Drawing.Size(166, 75);
            grpSavedLP.TabIndex = 29;
            grpSavedLP.TabStop = false;
            grpSavedLP.Text = EncodedStrings.Get(1493908599 ^ 392485439 ^ 1315889346);
            // 
            // btnExportLP
            // 
            btnExportLP.Location = new System.Drawing.Point(63, 46);
            btnExportLP.Name = EncodedStrings.Get(-1514479675 << 3 ^ 769128630);
            btnExportLP.Size = new System.Drawing.Size(94, 23);
            btnExportLP.TabIndex = 40;
            btnExportLP.Text = EncodedStrings.Get(unchecked(313918051 + 1404598871) ^ 1718581766);
            btnExportLP.UseVisualStyleBackColor = true;
            btnExportLP.Click += new EventHandler(btnExportLP_Click);
            // 
            // btnEditLP
            // 
            btnEditLP.Location = new System.Drawing.Point(63, 17);
            btnEditLP.Name = EncodedStrings.Get(-979539361 << 4 ^ 1507304236);
            btnEditLP.Size = new System.Drawing.Size(94, 23);
            btnEditLP.TabIndex = 39;
            btnEditLP.Text = EncodedStrings.Get(-78597962 >> 4 ^ -4977159);
            btnEditLP.UseVisualStyleBackColor = true;
            btnEditLP.Click += new EventHandler(btnEditLP_Click);
            // 
            // txtCountLP
            // 
            txtCountLP.Location = new System.Drawing.Point(26, 20);
            txtCountLP.Name = EncodedStrings.Get(-124136686 ^ -124201954);
            txtCountLP.Size = new System.Drawing.Size(31, 20);
            txtCountLP.TabIndex = 38;
            // 
            // lblCountLP
            // 
            lblCountLP.AutoSize = true;
            lblCountLP.Location = new System.Drawing.Point(6, 22);
            lblCountLP.Name = EncodedStrings.Get(1451493529 ^ 1451494603);
            lblCountLP.Size = new System.Drawing.Size(17, 13);
            lblCountLP.TabIndex = 3;
            lblCountLP.Text = EncodedStrings.Get(-753834057 ^ 2076477289 ^ -1462414204);
            // 
            // grpSaved2DV
            // 
            grpSaved2DV.Controls.Add(btnExport2DV);
            grpSaved2DV.Controls.Add(btnEdit2DV);
            grpSaved2DV.Controls.Add(txtCount2DV);
            grpSaved2DV.Controls.Add(lblCount2DV);
            grpSaved2DV.Location = new System.Drawing.Point(394, 19);
            grpSaved2DV.Name = EncodedStrings.Get(-289089772 ^ -289083778);
            grpSaved2DV.Size = new System.Drawing.Size(166, 75);
            grpSaved2DV.TabIndex = 29;
            grpSaved2DV.TabStop = false;
            grpSaved2DV.Text = EncodedStrings.Get(-1265281856 << 4 ^ 1230261024);
            // 
            // btnExport2DV
            // 
            btnExport2DV.Location = new System.Drawing.Point(63, 42);
            btnExport2DV.Name = EncodedStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060743856);
            btnExport2DV.Size = new System.Drawing.Size(94, 23);
            btnExport2DV.TabIndex = 37;
            btnExport2DV.Text = EncodedStrings.Get(-973872551 >> 3 ^ -121668873);
            btnExport2DV.UseVisualStyleBackColor = true;
            btnExport2DV.Click += new EventHandler(btnExport2DV_Click);
            // 
            // btnEdit2DV
            // 
            btnEdit2DV.Location = new System.Drawing.Point(63, 14);
            btnEdit2DV.Name = EncodedStrings.Get(-324982385 ^ -325046567);
            btnEdit2DV.Size = new System.Drawing.Size(94, 23);
            btnEdit2DV.TabIndex = 36;
            btnEdit2DV.Text = EncodedStrings.Get(~-2130192606 ^ 2130259503);
            btnEdit2DV.UseVisualStyleBackColor = true;
            btnEdit2DV.Click += new EventHandler(btnEdit2DV_Click);
            // 
            // txtCount2DV
            // 
            txtCount2DV.Location = new System.Drawing.Point(26, 16);
            txtCount2DV.Name = EncodedStrings.Get(-681744763 ^ -681811477);
            txtCount2DV.Size = new System.Drawing.Size(31, 20);
            txtCount2DV.TabIndex = 35;
            // 
            // lblCount2DV
            // 
            lblCount2DV.AutoSize = true;
            lblCount2DV.Location = new System.Drawing.Point(7, 19);
            lblCount2DV.Name = EncodedStrings.Get(-2049530230 ^ -2049529868);
            lblCount2DV.Size = new System.Drawing.Size(17, 13);
            lblCount2DV.TabIndex = 3;
            lblCount2DV.Text = EncodedStrings.Get(~-1814783058 ^ 1814810635);
            // 
            // grpSaved3D
            // 
            grpSaved3D.Controls.Add(btnExport3D);
            grpSaved3D.Controls.Add(btnEdit3D);
            grpSaved3D.Controls.Add(txtCount3D);
            grpSaved3D.Location = new System.Drawing.Point(206, 19);
            grpSaved3D.Name = EncodedStrings.Get(unchecked(1024178455 - 1987982814) ^ -963793725);
            grpSaved3D.Size = new System.Drawing.Size(166, 75);
            grpSaved3D.TabIndex = 29;
            grpSaved3D.TabStop = false;
            grpSaved3D.Text = EncodedStrings.Get(1688014803 ^ 1969550528 ^ 301530263);
            // 
            // btnExport3D
            // 
            btnExport3D.Location = new System.Drawing.Point(65, 43);
            btnExport3D.Name = EncodedStrings.Get(unchecked(1525325642 - -914271059) ^ -1855435515);
            btnExport3D.Size = new System.Drawing.Size(94, 23);
            btnExport3D.TabIndex = 34;
            btnExport3D.Text = EncodedStrings.Get(unchecked(1189073019 + 299803130) ^ 1488942281);
            btnExport3D.UseVisualStyleBackColor = true;
            btnExport3D.Click += new EventHandler(btnExport3D_Click);
            // 
            // btnEdit3D
            // 
            btnEdit3D.Location = new System.Drawing.Point(65, 14);
            btnEdit3D.Name = EncodedStrings.Get(993408909 ^ 993472571);
            btnEdit3D.Size = new System.Drawing.Size(94, 23);
            btnEdit3D.TabIndex = 33;
            btnEdit3D.Text = EncodedStrings.Get(-942801692 << 5 ^ -104949134);
            btnEdit3D.UseVisualStyleBackColor = true;
            btnEdit3D.Click += new EventHandler(btnEdit3D_Click);
            // 
            // txtCount3D
            // 
            txtCount3D.Location = new System.Drawing.Point(26, 16);
            txtCount3D.Name = EncodedStrings.Get(703875731 ^ 703941983);
            txtCount3D.Size = new System.Drawing.Size(31, 20);
            txtCount3D.TabIndex = 32;
            // 
            // grpSaved2DH
            // 
            grpSaved2DH.Controls.Add(btnExport2DH);
            grpSaved2DH.Controls.Add(btnEdit2DH);
            grpSaved2DH.Controls.Add(txtCount2DH);
            grpSaved2DH.Controls.Add(lblCount2DH);
            grpSaved2DH.Location = new System.Drawing.Point(12, 19);
            grpSaved2DH.Name = EncodedStrings.Get(unchecked(367687729 - -402334483) ^ 770027356);
            grpSaved2DH.Size = new System.Drawing.Size(166, 75);
            grpSaved2DH.TabIndex = 29;
            grpSaved2DH.TabStop = false;
            grpSaved2DH.Text = EncodedStrings.Get(-1735819957 ^ -1735886165);
            // 
            // btnExport2DH
            // 
            btnExport2DH.Location = new System.Drawing.Point(65, 43);
            btnExport2DH.Name = EncodedStrings.Get(-541746003 ^ -541811877);
            btnExport2DH.Size = new System.Drawing.Size(94, 23);
            btnExport2DH.TabIndex = 31;
            btnExport2DH.Text = EncodedStrings.Get(-564937786 ^ -565002886);
            btnExport2DH.UseVisualStyleBackColor = true;
            btnExport2DH.Click += new EventHandler(btnExport2DH_Click);
            // 
            // btnEdit2DH
            // 
            btnEdit2DH.Location = new System.Drawing.Point(65, 14);
            btnEdit2DH.Name = EncodedStrings.Get(368546410 >> 2 ^ 92073098);
            btnEdit2DH.Size = new System.Drawing.Size(94, 23);
            btnEdit2DH.TabIndex = 30;
            btnEdit2DH.Text = EncodedStrings.Get(2001387665 ^ 2001454691);
            btnEdit2DH.UseVisualStyleBackColor = true;
            btnEdit2DH.Click += new EventHandler(btnEdit2DH_Click);
            // 
            // txtCount2DH
            // 
            txtCount2DH.Location = new System.Drawing.Point(26, 16);
            txtCount2DH.Name = EncodedStrings.Get(unchecked(313918051 + 1404598871) ^ 1718580370);
            txtCount2DH.Size = new System.Drawing.Size(31, 20);
            txtCount2DH.TabIndex = 29;
            // 
            // lblCount2DH
            // 
            lblCount2DH.AutoSize = true;
            lblCount2DH.Location = new System.Drawing.Point(7, 19);
            lblCount2DH.Name = EncodedStrings.Get(-1662198512 ^ -1662199636);
            lblCount2DH.Size = new System.Drawing.Size(17, 13);
            lblCount2DH.TabIndex = 3;
            lblCount2DH.Text = EncodedStrings.Get(unchecked(-(142190750)) ^ -142154952);
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(655, 509);
            btnOK.Name = EncodedStrings.Get(-1904949066 ^ 1251708884 ^ -990952368);
            btnOK.Size = new System.Drawing.Size(62, 23);
            btnOK.TabIndex = 43;
            btnOK.Text = EncodedStrings.Get(2001387665 ^ 2001399631);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(736, 509);
            btnCancel.Name = EncodedStrings.Get(-124136686 ^ -124137382);
            btnCancel.Size = new System.Drawing.Size(62, 23);
            btnCancel.TabIndex = 44;
            btnCancel.Text = EncodedStrings.Get(-1657897911 ^ -1657908319);
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpGeneral
            // 
            grpGeneral.Controls.Add(chkMultiColumn);
            grpGeneral.Controls.Add(chkSavedPlots);
            grpGeneral.Controls.Add(chkErrorStats);
            grpGeneral.Controls.Add(chkOption0);
            grpGeneral.Controls.Add(chkOption3);
            grpGeneral.Controls.Add(chkOption2);
            grpGeneral.Controls.Add(txtPath1);
            grpGeneral.Controls.Add(lblPath1);
            grpGeneral.Controls.Add(btnBrowsePath1);
            grpGeneral.Controls.Add(txtPath0);
            grpGeneral.Controls.Add(lblPath0);
            grpGeneral.Controls.Add(btnBrowsePath0);
            grpGeneral.Location = new System.Drawing.Point(8, 8);
            grpGeneral.Name = EncodedStrings.Get(-324982385 ^ -324982453);
            grpGeneral.Size = new System.Drawing.Size(794, 160);
            grpGeneral.TabIndex = 1;
            grpGeneral.TabStop = false;
            grpGeneral.Text = EncodedStrings.Get(-1750658569 ^ 627969585 ^ -1295509512);
            // 
            // chkSavedPlots
            // 
            chkSavedPlots.AutoSize = true;
            chkSavedPlots.Checked = true;
            chkSavedPlots.CheckState = CheckState.Checked;
            chkSavedPlots.Location = new System.Drawing.Point(326, 19);
            chkSavedPlots.Name = EncodedStrings.Get(-212853004 ^ -212789610);
            chkSavedPlots.Size = new System.Drawing.Size(195, 17);
            chkSavedPlots.TabIndex = 55;
            chkSavedPlots.Tag = EncodedStrings.Get(-731545453 ^ -731544949);
            chkSavedPlots.Text = EncodedStrings.Get(-731545453 ^ -731609069);
            chkSavedPlots.UseVisualStyleBackColor = true;
            chkSavedPlots.CheckedChanged += new EventHandler(chkSavedPlots_CheckedChanged);
            // 
            // chkErrorStats
            // 
            chkErrorStats.AutoSize = true;
            chkErrorStats.Checked = true;
            chkErrorStats.CheckState = CheckState.Checked;
            chkErrorStats.Location = new System.Drawing.Point(20, 137);
            chkErrorStats.Name = EncodedStrings.Get(-996008377 ^ -995944817);
            chkErrorStats.Size = new System.Drawing.Size(175, 17);
            chkErrorStats.TabIndex = 56;
            chkErrorStats.Tag = EncodedStrings.Get(91990982 ^ 91990494);
            chkErrorStats.Text = EncodedStrings.Get(~-635665781 ^ 635598228);
            chkErrorStats.UseVisualStyleBackColor = true;
            chkErrorStats.CheckedChanged += new EventHandler(chkErrorStats_CheckedChanged);
            // 
            // chkOption0
            // 
            chkOption0.AutoSize = true;
            chkOption0.Checked = true;
            chkOption0.CheckState = CheckState.Checked;
            chkOption0.Location = new System.Drawing.Point(20, 19);
            chkOption0.Name = EncodedStrings.Get(1396931732 ^ 1396864436);
            chkOption0.Size = new System.Drawing.Size(201, 17);
            chkOption0.TabIndex = 57;
            chkOption0.Tag = EncodedStrings.Get(2131573345 ^ -1795189775 ^ -336417912);
            chkOption0.Text = EncodedStrings.Get(87534535 ^ 87466739);
            chkOption0.UseVisualStyleBackColor = true;
            chkOption0.CheckedChanged += new EventHandler(chkOption0_CheckedChanged);
            // 
            // chkOption3
            // 
            chkOption3.AutoSize = true;
            chkOption3.Location = new System.Drawing.Point(326, 66);
            chkOption3.Name = EncodedStrings.Get(unchecked(1846382877 - -1512613015) ^ -935904204);
            chkOption3.Size = new System.Drawing.Size(171, 17);
            chkOption3.TabIndex = 58;
            chkOption3.Tag = EncodedStrings.Get(-1866506439 ^ -1866507007);
            chkOption3.Text = EncodedStrings.Get(1543412711 ^ 1543403285);
            chkOption3.UseVisualStyleBackColor = true;
            // 
            // chkOption2
            // 
            chkOption2.AutoSize = true;
            chkOption2.Checked = true;
            chkOption2.CheckState = CheckState.Checked;
            chkOption2.Location = new System.Drawing.Point(20, 66);
            chkOption2.Name = EncodedStrings.Get(unchecked(-(36108237)) ^ -36175461);
            chkOption2.Size = new System.Drawing.Size(238, 17);
            chkOption2.TabIndex = 58;
            chkOption2.Tag = EncodedStrings.Get(-1607504012 >> 4 ^ -100469553);
            chkOption2.Text = EncodedStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841084385);
            chkOption2.UseVisualStyleBackColor = true;
            chkOption2.CheckedChanged += new EventHandler(chkOption2_CheckedChanged);
            // 
            // txtPath1
            // 
            txtPath1.Location = new System.Drawing.Point(107, 111);
            txtPath1.Name = EncodedStrings.Get(-1445686252 ^ -1445618126);
            txtPath1.Size = new System.Drawing.Size(588, 20);
            txtPath1.TabIndex = 3;
            // 
            // lblPath1
            // 
            lblPath1.Location = new System.Drawing.Point(6, 111);
            lblPath1.Name = EncodedStrings.Get(unchecked(-(-1951455934)) ^ 1951455314);
            lblPath1.Size = new System.Drawing.Size(98, 20);
            lblPath1.TabIndex = 54;
            lblPath1.Text = EncodedStrings.Get(968233399 ^ 968301559);
            lblPath1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBrowsePath1
            // 
            btnBrowsePath1.Location = new System.Drawing.Point(700, 109);
            btnBrowsePath1.Name = EncodedStrings.Get(722003583 ^ 722070563);
            btnBrowsePath1.Size = new System.Drawing.Size(75, 23);
            btnBrowsePath1.TabIndex = 4;
            btnBrowsePath1.Text = EncodedStrings.Get(-276598196 >> 3 ^ -34590121);
            btnBrowsePath1.UseVisualStyleBackColor = true;
            btnBrowsePath1.Click += new EventHandler(btnBrowsePath1_Click);
            // 
            // txtPath0
            // 
            txtPath0.Location = new System.Drawing.Point(107, 40);
            txtPath0.Name = EncodedStrings.Get(587445569 ^ -1964034138 ^ -1444050787);
            txtPath0.Size = new System.Drawing.Size(588, 20);
            txtPath0.TabIndex = 1;
            // 
            // lblPath0
            // 
            lblPath0.Location = new System.Drawing.Point(6, 40);
            lblPath0.Name = EncodedStrings.Get(-965466887 >> 5 ^ -30170571);
            lblPath0.Size = new System.Drawing.Size(98, 20);
            lblPath0.TabIndex = 51;
            lblPath0.Text = EncodedStrings.Get(-1514479675 << 3 ^ 769127612);
            lblPath0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBrowsePath0
            // 
            btnBrowsePath0.Location = new System.Drawing.Point(700, 37);
            btnBrowsePath0.Name = EncodedStrings.Get(-2130204973 ^ -2130269087);
            btnBrowsePath0.Size = new System.Drawing.Size(75, 23);
            btnBrowsePath0.TabIndex = 2;
            btnBrowsePath0.Text = EncodedStrings.Get(unchecked(1189073019 + 299803130) ^ 1488858731);
            btnBrowsePath0.UseVisualStyleBackColor = true;
            btnBrowsePath0.Click += new EventHandler(btnBrowsePath0_Click);
            // 
            // frmAutoGenerate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(838, 565);
            Controls.Add(pnlMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            MaximizeBox = false;
            Name = EncodedStrings.Get(-1657897911 ^ -1657833831);
            ShowIcon = false;
            Tag = EncodedStrings.Get(~-1814783058 ^ 1814720163);
            Text = EncodedStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193181552);
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmAutoGenerate_HelpButtonClicked);
            HelpRequested += new HelpEventHandler(frmAutoGenerate_HelpRequested);
            grpErrors.ResumeLayout(false);
            grpErrors.PerformLayout();
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            grpPlotTypes.ResumeLayout(false);
            grpPlotTypes.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            grpSavedPlots.ResumeLayout(false);
            grpSavedLP.ResumeLayout(false);
            grpSavedLP.PerformLayout();
            grpSaved2DV.ResumeLayout(false);
            grpSaved2DV.PerformLayout();
            grpSaved3D.ResumeLayout(false);
            grpSaved3D.PerformLayout();
            grpSaved2DH.ResumeLayout(false);
            grpSaved2DH.PerformLayout();
            grpGeneral.ResumeLayout(false);
            grpGeneral.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
