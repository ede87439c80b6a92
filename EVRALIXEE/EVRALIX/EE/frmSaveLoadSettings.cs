/*
 * Lets the user pick a settings file and then either reads it into, or writes it out from, the
 * window that opened the dialog. The constructors store the load or save mode, the parent form and
 * an exact filter string. SetFormat then uses that string to pick the caption, the checkbox labels
 * and visibility, the model, and a default path under the model folder's 2d or 3d subfolder. The
 * browse button replaces that path through a file dialog. The OK button opens the file and hands
 * it to the parent's own ReadIniFile, LoadIniFile or WriteIniFile, chosen by the parent's runtime
 * type. The static EE_Settings.LayoutSettingsFile and the per-model working path (group 4) are
 * shared state: SetFormat reads and rewrites them, and browsing and OK overwrite them with the
 * chosen path.
 */
using EVRALIX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace EVRALIX.EE
{
    /// <summary>
    /// No settings file is opened until OK is pressed, but SetFormat may already rewrite the shared
    /// settings path and create the 2d or 3d folder while the dialog is being built.
    /// </summary>
    public class frmSaveLoadSettings : System.Windows.Forms.Form
    {
        // Should load?
        bool ShouldLoad;
        /// <summary>
        /// True only when the four-argument constructor gets LoadTiming set. It shows checkBox2 and
        /// stops SetFormat from moving checkBox3 up into checkBox2's row.
        /// </summary>
        bool _KeepLoadingTimeData;

        /// <summary>
        /// The caller's form. Its runtime type alone decides which read or write method runs on OK,
        /// and for several filters it also supplies the model and the default file name.
        /// </summary>
        Form _parent;
        /// <summary>
        /// Compared by exact string equality, including the spaces around the bar, in SetFormat,
        /// the OK handler and the extension helpers. It is also handed unchanged to the file
        /// dialogs as their Filter. A string that matches no case leaves the generic caption and a
        /// default name of ".ees" plus the GetWhichEEFiles suffix.
        /// </summary>
        string _Filter;

        /// <summary>
        /// One-based FilterIndex for the browse dialogs. It starts at 1, and the browse handler
        /// raises it to 2 when the current path ends in .vrs; it then stays 2 for later browses.
        /// </summary>
        int InitFilterIndex;

        /// <summary>
        /// May be null. The second constructor sets it, and SetFormat replaces it when the parent
        /// is a view or plot that exposes a Model, or with frmMain's ActiveModel. Its MD5Hash keys
        /// the per-model working path read in SetFormat and written on browse and OK; when it is
        /// null those steps are skipped.
        /// </summary>
        EVRALIX.EFDC.Model _model;

        /// <summary>
        /// Container that owns toolTip1 and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// OK button; it carries DialogResult.OK and its Click runs btnSLOKAsp_Click.
        /// </summary>
        private System.Windows.Forms.Button btnSLOKAsp;
        /// <summary>
        /// Relabelled by SetFormat and the third constructor. On load it either selects LoadIniFile
        /// over ReadIniFile or is passed straight to ReadIniFile, and on a time series save it adds
        /// the .ets export. Its changes also drive checkBox4 and checkBox5.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        /// <summary>
        /// Tells a frmMain load to call CloseExistingModels first; it mirrors checkBox1's Enabled
        /// and Checked state.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox4;
        /// <summary>
        /// Tells a frmMain load to call CloseExistingWindows. It is consulted only when checkBox4
        /// is unchecked and is set to the inverse of checkBox4 whenever that box changes.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox5;
        /// <summary>
        /// Passed as the last argument to the ReadIniFile calls of frmMain and the plot forms; it
        /// starts checked.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Load or save without a model, and the only constructor that records a TrackLogs entry
        /// (13002 for load, 13001 for save). InitializeComponent must run first so the controls
        /// exist and the CheckedChanged handlers are wired before SetFormat sets them. ShouldLoad,
        /// _parent and _Filter must be stored before SetFormat because it reads all three.
        /// </summary>
        public frmSaveLoadSettings(Form parent, string filter, bool loadSettings = true)
        {
            // Set before SetFormat; its calibration cases set it to 1 again.
            InitFilterIndex = 1;
            InitializeComponent();

            // Gives the dialog the running executable's own icon.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            ShouldLoad = loadSettings;

            _parent = parent;

            _Filter = filter;

            SetFormat();

            if (loadSettings)
                TrackLogs.InsertCode(13002, "");
            else
                TrackLogs.InsertCode(13001, "");
            
        }

        /// <summary>
        /// Takes a model up front for parents whose SetFormat case does not supply one. The model
        /// is stored before SetFormat so the model-keyed path lookups there can use it. A parent
        /// that exposes its own Model, or an frmMain parent, replaces it.
        /// </summary>
        public frmSaveLoadSettings(Form parent, EVRALIX.EFDC.Model model,
            string filter, bool loadSettings = true)
        {
            InitFilterIndex = 1;
            InitializeComponent();

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            ShouldLoad = loadSettings;

            _parent = parent;

            _model = model;

            _Filter = filter;

            SetFormat();
        }

        /// <summary>
        /// Adds the LoadTiming flag, which must be stored before SetFormat so checkBox2 and
        /// checkBox3 are laid out for it. Every four-argument call binds here.
        /// </summary>
        public frmSaveLoadSettings(Form parent, string filter, bool loadSettings = true, bool LoadTiming = false)
        {
            InitFilterIndex = 1;
            InitializeComponent();

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            ShouldLoad = loadSettings;

            _KeepLoadingTimeData = LoadTiming;

            _parent = parent;

            _Filter = filter;

            SetFormat();

            // Runs after SetFormat, so this label replaces whatever text SetFormat chose for
            // checkBox1.
            this.checkBox1.Text = "Keep Existing Timeseries";

            this.checkBox2.Visible = _KeepLoadingTimeData;
        }

        /// <summary>
        /// Takes the text from three characters past the start of "EFDC" up to the first "files"
        /// and lowercases it, so the 'C' of "EFDC" is included. It returns empty when either word
        /// is missing. For example, "EFDC 3d files" gives n1 = 0 and n2 = 8, so Substring(3, 5)
        /// yields "c 3d ". None of the literal filters handled in SetFormat contains "EFDC", so for
        /// those the result is empty. If "files" starts fewer than three characters after "EFDC",
        /// the length is negative and Substring throws.
        /// </summary>
        private string GetWhichEEFiles()
        {
            int n1 = _Filter.IndexOf("EFDC");
            int n2 = _Filter.IndexOf("files");

            if (n1 != -1 && n2 != -1)
            {
                return _Filter.Substring(n1 + 3, n2 - n1 - 3).ToLower();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Configures the dialog from _Filter, ShouldLoad and _KeepLoadingTimeData, and fills
        /// textBox1 with a proposed path. It runs once from each constructor, after
        /// InitializeComponent. Setting checkBox1.Checked here raises checkBox1_CheckedChanged only
        /// when the value actually changes, and that handler then updates checkBox4 and checkBox5.
        /// </summary>
        private void SetFormat()
        {
            // Suffix appended after ".ees" in every settings name derived below.
            string type = GetWhichEEFiles();

            // Baseline that the switch cases adjust: checkBox1 and checkBox3 appear only in load
            // mode, checkBox2 only with timing data, and the frmMain close options start hidden.
            checkBox1.Visible = ShouldLoad;
            checkBox2.Visible = _KeepLoadingTimeData == true ? true : false;
            checkBox4.Visible = false;
            checkBox5.Visible = false;

            // calibration selects the 3d subfolder instead of 2d. dowithfile lets
            // TS_General.LayoutSettingsFile seed the settings path; the map, extract flows, plan
            // view and 3D view cases clear it.
            bool calibration = false;
            bool dowithfile = true;

            // With checkBox2 hidden, checkBox3 takes its row so no gap is left.
            if (!_KeepLoadingTimeData)
                this.checkBox3.Top = this.checkBox2.Top;

            this.checkBox3.Visible = ShouldLoad;

            this.checkBox3.Checked = true;

            string filename = "";
            string folder;
            string ft2;

            // Each case must match _Filter character for character. Plot cases build the default
            // name from the parent chart's file name plus ".ees" and the suffix, and take the
            // parent's Model. Calibration cases use a fixed file name and the 3d folder.
            switch (_Filter)
            {
                // Map settings is the only case that reveals the close-models and close-windows
                // options, and only in load mode.
                case "Map files (*.map) | *.map":

                    filename = "-" + ".2map" + type;
                    checkBox1.Text = "Save Plot Axis and Spatially varying Max/Min Settings";
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings";
                    checkBox4.Visible = ShouldLoad;
                    checkBox5.Visible = ShouldLoad;
                    dowithfile = false;
                    break;

                case "Extract Flows (*.eef) | *.eef":

                    filename = "-" + ".eef" + type;
                    checkBox1.Visible = false;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Extract Flows";
                    dowithfile = false;
                    break;

                // A frmView2D parent supplies both the default file name and the model; the
                // options box is hidden.
                case "Plan View files (*.pvw) | *.pvw":

                    filename = "-" + ".pvw" + type;
                    if (_parent is frmView2D)
                    {
                        filename = (_parent as frmView2D).GetExportFileName();
                        _model = (_parent as frmView2D).Model;
                    }
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Plan View";
                    dowithfile = false;
                    checkBox3.Visible = false;
                    break;

                case "3D View files (*.3dv) | *.3dv":

                    filename = "-" + ".3dv" + type;
                    if (_parent is frmView3D)
                        _model = (_parent as frmView3D).Model;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for 3D View";
                    dowithfile = false;
                    checkBox3.Visible = false;
                    break;

                // Plan Plot keeps dowithfile set, so a TS_General settings path can still seed
                // EE_Settings below.
                case "Plan Plot files (*.2dv) | *.2dv":
                    
                    filename = "-" + ".2dv" + type;

                    if (_parent is EVRALIX.frmPlot2DVView)
                    {
                        filename = Path.GetFileNameWithoutExtension((_parent as
                            EVRALIX.frmPlot2DVView).EFDC_Chart.FileName) + ".ees" + type;
                        _model = (_parent as EVRALIX.frmPlot2DVView).Model;
                    }
                    
                    this.Text = (ShouldLoad? "Load ": "Save ") + "Settings for Plan Plot";

                    break;

                // For profile and time series plots, checkBox1 is forced visible in both modes and
                // relabelled for diagnostic locations.
                case "Vertical Profile files (*.vpf) | *.vpf":

                    filename = "-" + ".vpf" + type;

                    checkBox1.Visible = true;
                    checkBox1.Text = ShouldLoad ? "Load Diagnostic Locations" : "Save Diagnostic Locations";

                    if (_parent is EVRALIX.frmPlotVP)
                    {
                        filename = Path.GetFileNameWithoutExtension((_parent as
                            EVRALIX.frmPlotVP).EFDC_Chart.FileName) + ".ees" + type;
                        
                        _model = (_parent as EVRALIX.frmPlotVP).Model;
                    }

                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Vertical Profile Plot";

                    break;

                case "Longitudinal Profile files (*.lpf) | *.lpf":

                    filename = "-" + ".lpf" + type;

                    checkBox1.Visible = true;
                    checkBox1.Text = ShouldLoad ? "Load Diagnostic Locations" : "Save Diagnostic Locations";

                    if (_parent is EVRALIX.frmPlotLP)
                    {
                        filename = Path.GetFileNameWithoutExtension((_parent as
                            EVRALIX.frmPlotLP).EFDC_Chart.FileName) + ".ees" + type;
                        
                        _model = (_parent as EVRALIX.frmPlotLP).Model;
                    }

                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Longitudinal Profile Plot";
                    break;

                // The model can come from frmPlotTS, which also supplies the default name, or from
                // frmExtractTS, which supplies only the model.
                case "Time Series files (*.ets) | *.ets":

                    filename = "-" + ".ets" + type;

                    checkBox1.Visible = true;
                    checkBox1.Text = ShouldLoad ? "Load Diagnostic Locations" : "Save Diagnostic Locations";

                    if (_parent is EVRALIX.frmPlotTS)
                    {
                        filename = Path.GetFileNameWithoutExtension((_parent as
                            EVRALIX.frmPlotTS).EFDC_Chart.FileName) + ".ees" + type;

                        _model = (_parent as EVRALIX.frmPlotTS).Model;
                    }
                    else if (_parent is frmExtractTS)
                        _model = (_parent as frmExtractTS).Model;

                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Time Series Plot";
                    break;

                // Calibration cases keep checkBox1's load-only visibility but always give it the
                // loading label, and reset the dialog filter index to 1.
                case "Calibration Time Series files (*.ctf) | *.ctf":

                    calibration = true;
                    checkBox1.Text = "Load Diagnostic Locations";
                    filename = "Calibration_TS.ctf";
                    InitFilterIndex = 1;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Calibration Time Series Plot";
                    break;

                case "Calibration Water Quality files (*.cwq) | *.cwq":

                    calibration = true;
                    checkBox1.Text = "Load Diagnostic Locations";
                    filename = "Calibration_WQ.cwq";
                    InitFilterIndex = 1;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Calibration Water Quality Plot";
                    break;

                case "Calibration Free Surface files (*.cfs) | *.cfs":

                    calibration = true;
                    checkBox1.Text = "Load Diagnostic Locations";
                    filename = "Calibration_FS.cfs";
                    InitFilterIndex = 1;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Calibration Free Surface Plot";
                    break;

                case "Calibration Vertical Profile files (*.cvp) | *.cvp":

                    calibration = true;
                    checkBox1.Text = "Load Diagnostic Locations";
                    filename = "Calibration_VP.cvp";
                    InitFilterIndex = 1;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Calibration Vertical Profile Plot";
                    break;

                case "Calibration Hydraulic files (*.chf) | *.chf":

                    calibration = true;
                    checkBox1.Text = "Load Diagnostic Locations";
                    filename = "Calibration_HF.chf";
                    InitFilterIndex = 1;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Calibration Hydraulic Plot";
                    break;

                case "Calibration Thermal Structure files (*.cts) | *.cts":

                    calibration = true;
                    checkBox1.Text = "Load Diagnostic Locations";
                    filename = "Calibration_ThermalTS.cts";
                    InitFilterIndex = 1;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Calibration Thermal Structure Plot";
                    break;

                case "Calibration Thermal Profile files (*.ctp) | *.ctp":

                    calibration = true;
                    checkBox1.Text = "Load Diagnostic Locations";
                    filename = "Calibration_ThermalVP.ctp";
                    InitFilterIndex = 1;
                    this.Text = (ShouldLoad ? "Load " : "Save ") + "Settings for Calibration Thermal Profile Plot";
                    break;

                // Unknown filter: caption, labels and flags keep their baseline values, and
                // filename stays empty.
                default:
                    break;
            }

            // frmMain's active model takes precedence over any model set earlier.
            if (_parent is frmMain)
                _model = (_parent as frmMain).ActiveModel;

            // Picks a seed for EE_Settings.LayoutSettingsFile, and the first match wins. With
            // dowithfile it is the TS_General file renamed to .ees plus the suffix; otherwise the
            // current EE_Settings file renamed the same way; otherwise the model's stored group-4
            // path. For example, with an empty suffix a TS_General file named run.vrs becomes
            // run.ees in the same folder.
            if (dowithfile && (!String.IsNullOrEmpty(EVRALIX.TS_General.LayoutSettingsFile)))
            {
                EE_Settings.LayoutSettingsFile = Path.Combine(Path.GetDirectoryName(EVRALIX.TS_General.LayoutSettingsFile), 
                    Path.GetFileNameWithoutExtension(EVRALIX.TS_General.LayoutSettingsFile) + ".ees"
                    + type);
            }
            else if (!String.IsNullOrEmpty(EE_Settings.LayoutSettingsFile))
            {
                EE_Settings.LayoutSettingsFile = Path.Combine(Path.GetDirectoryName(EE_Settings.LayoutSettingsFile),
                    Path.GetFileNameWithoutExtension(EE_Settings.LayoutSettingsFile) + ".ees" + type);
            }
            else if (_model != null)
            {
                EE_Settings.LayoutSettingsFile = FolderSettings.GetWorkingFolderByGroup(_model.MD5Hash, 4, EE_Settings.LayoutSettingsFile);
            }

            //
            // Fix up the filename
            folder = EVRALIX.FolderSettings.ModelFolder;
            // When the model folder is missing, scan RecentModels from its last entry back to its
            // first and take the first folder that exists.
            if (!Directory.Exists(folder))
            {
                for (int i = EE_Settings.RecentModels.Models.Count; i > 0; i--)
                {
                    if (Directory.Exists(EE_Settings.RecentModels.Models[i-1]))
                    {
                        folder = EE_Settings.RecentModels.Models[i-1];
                        break;
                    }
                }
            }
            // With no usable folder, the method returns here. textBox1 keeps its text (empty on a
            // new dialog), and the checkBox1 update below is skipped.
            if (!Directory.Exists(folder))
                return;

            // The 2d or 3d subfolder is created on demand so the proposed path points into an
            // existing directory.
            folder = calibration ? Path.Combine(folder, "3d") : Path.Combine(folder, "2d");
            
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            // A name with no extension, such as the empty default, gets ".ees" plus the suffix.
            // Names like "-.pvw" or "Calibration_TS.ctf" keep the extension they have.
            if (Path.GetExtension(filename).ToLower() == "")
                filename = filename + ".ees" + type;

            // Try to load last one or filename with the correct extension
            if (_model != null)
                EE_Settings.LayoutSettingsFile = FolderSettings.GetWorkingFolderByGroup(_model.MD5Hash, 4, "");

            // ft2 becomes the extension of EE_Settings.LayoutSettingsFile without its dot, but it
            // is read only when TS_General.LayoutSettingsFile is set. An extension shorter than
            // two characters, including none, counts as "3d". For example, ".ees" becomes "ees",
            // and an empty value becomes "3d".
            ft2 = "";
            
            if (!String.IsNullOrEmpty(EVRALIX.TS_General.LayoutSettingsFile))
            {
                ft2 = Path.GetExtension(EE_Settings.LayoutSettingsFile).ToLower();
            }

            if (ft2.Length < 2) ft2 = ".3d";

            ft2 = ft2.Substring(1, ft2.Length - 1);

            // When that extension differs from the expected suffix and a TS_General file is set,
            // the EE_Settings path is renamed in place to .ees plus the suffix.
            if (type != ft2 && (!String.IsNullOrEmpty(EVRALIX.TS_General.LayoutSettingsFile)))
            {
                EE_Settings.LayoutSettingsFile = Path.Combine(Path.GetDirectoryName(EE_Settings.LayoutSettingsFile),
                       Path.GetFileNameWithoutExtension(EE_Settings.LayoutSettingsFile) + ".ees"
                       + type);
            }

            // In load mode, when the remembered file exists, the dialog shows it and checks
            // checkBox1 only when the extension without its dot equals the suffix. In every other
            // case it proposes folder plus filename with checkBox1 checked.
            if (ShouldLoad && File.Exists(EE_Settings.LayoutSettingsFile))
            {
                // See what the file type is
                if (_model != null)
                    EE_Settings.LayoutSettingsFile = FolderSettings.GetWorkingFolderByGroup(_model.MD5Hash, 4, "");

                ft2 = Path.GetExtension(EE_Settings.LayoutSettingsFile).ToLower();
                // Same short-extension fallback as above: an extensionless file compares as "3d".
                if (ft2.Length < 2) ft2 = ".3d";

                ft2 = ft2.Substring(1, ft2.Length - 1);

                checkBox1.Checked = (ft2.ToLower() == type.ToLower());
                
                textBox1.Text = EE_Settings.LayoutSettingsFile;
            }
            else
            {
                // Checking here fires checkBox1_CheckedChanged. That checks checkBox4, which in
                // turn unchecks and disables checkBox5.
                checkBox1.Checked = true;
                textBox1.Text = Path.Combine(folder, filename);
            }

            type = Path.GetExtension(textBox1.Text).ToLower();
        }

        /// <summary>
        /// Loads or saves the path in textBox1. The path goes into EE_Settings.LayoutSettingsFile
        /// and the model's group-4 working path before any reading or writing, so it is remembered
        /// even if that step fails. Dispatch is an if/else chain on the parent's runtime type, so
        /// only the first matching branch runs, and several branches also require _Filter to equal
        /// their own filter. A parent that matches nothing reads nothing on load; on save the file
        /// is still created or overwritten with no settings written.
        /// </summary>
        private void btnSLOKAsp_Click(object sender, System.EventArgs e)
        {
            try
            { 
                String filename = textBox1.Text;

                // Sanity check
                if (ShouldLoad)
                {
                    // Only loading needs the file to exist; saving creates it.
                    if (!File.Exists(filename))
                    {
                        MessageBox.Show("Settings file does not exist.");
                        return;
                    }
                }
                // The wait cursor is reset both after the load or save block and in the outer
                // catch.
                Cursor.Current = Cursors.WaitCursor;

                EE_Settings.LayoutSettingsFile = filename;

                if (_model != null)
                    EVRALIX.FolderSettings.SetWorkingFolderByGroup(_model.MD5Hash,
                    4, filename);

                if (ShouldLoad)
                {
                    // Every load call below receives this false value.
                    bool readColors = false;
                    
                    using (IniFile file = new IniFile(filename))
                    {

                        #region 3D Model

                        if (_parent is frmMain)
                        {
                            // CloseExistingModels takes precedence; CloseExistingWindows runs only
                            // when checkBox4 is unchecked. The main form then reads the file using
                            // checkBox1 and checkBox3.
                            if (checkBox4.Checked)
                            {
                                (_parent as frmMain).CloseExistingModels();
                            }
                            else if (checkBox5.Checked)
                            {
                                (_parent as frmMain).CloseExistingWindows();
                            }

                            (_parent as frmMain).ReadIniFile(
                                file,
                                checkBox1.Checked,
                                checkBox3.Checked);
                        }
                        else if (_parent is frmView3D)
                        {
                            // The 3D and plan views act only for their own filter. Checking
                            // checkBox1 calls LoadIniFile; leaving it unchecked calls ReadIniFile.
                            if(_Filter == "3D View files (*.3dv) | *.3dv")
                            {
                                if (checkBox1.Checked)
                                {
                                    (_parent as frmView3D).LoadIniFile(file,
                                        FromCheckToLoadType.View3DVRS, readColors, true);
                                }
                                else
                                {
                                    (_parent as frmView3D).ReadIniFile(file,
                                        FromCheckToLoadType.View3DVRS, readColors, true);
                                }
                            }
                        }

                        #endregion 3D Model

                        #region Plan View

                        else if (_parent is frmView2D)
                        {
                            if (_Filter == "Plan View files (*.pvw) | *.pvw")
                            {
                                if (checkBox1.Checked)
                                {
                                    (_parent as frmView2D).LoadIniFile(
                                        file,
                                        FromCheckToLoadType.ViewPlanVRS,
                                        readColors,
                                        true);
                                }
                                else
                                {
                                    (_parent as frmView2D).ReadIniFile(
                                        file,
                                        FromCheckToLoadType.ViewPlanVRS,
                                        readColors,
                                        true);
                                }
                            }
                        }
                        else if (_parent is EVRALIX.frmPlot2DVView)
                        {
                            // Plot forms receive checkBox1 and checkBox3; frmPlotTS further down
                            // passes false in the fifth position, where these pass true.
                            if (_Filter == "Plan Plot files (*.2dv) | *.2dv")
                            {
                                (_parent as EVRALIX.frmPlot2DVView).ReadIniFile(
                                    file,
                                    "",
                                    checkBox1.Checked,
                                    readColors,
                                    true,
                                    checkBox3.Checked);
                            }
                        }
                        else if (_parent is EVRALIX.frmPlotLP)
                        {
                            if (_Filter == "Longitudinal Profile files (*.lpf) | *.lpf")
                            {
                                (_parent as EVRALIX.frmPlotLP).ReadIniFile(
                                    file,
                                    "",
                                    checkBox1.Checked,
                                    readColors,
                                    true,
                                    checkBox3.Checked);
                            }
                        }
                        else if (_parent is EVRALIX.frmPlotVP)
                        {
                            if (_Filter == "Vertical Profile files (*.vpf) | *.vpf")
                            {
                                (_parent as EVRALIX.frmPlotVP).ReadIniFile(
                                    file,
                                    "",
                                    checkBox1.Checked,
                                    readColors,
                                    true,
                                    checkBox3.Checked);
                            }
                        }

                        else if (_parent is frmLProfile)
                        {
                            // VPSlice picks the load type, ViewPlan for a slice and
                            // LongitudinalProfile otherwise; no filter check is made.
                            if ((_parent as frmLProfile).VPSlice)
                            {
                                (_parent as frmLProfile).ReadIniFile(file, FromCheckToLoadType.ViewPlan);
                            }
                            else
                            {
                                (_parent as frmLProfile).ReadIniFile(file, FromCheckToLoadType.LongitudinalProfile);
                            }
                        }

                        #endregion Plan View

                        #region Calibration

                        else if (_parent is EVRALIX.frmPlotCalibTS)
                        {
                            // Calibration loads go through a new helper form built from this
                            // dialog and the model, chosen by the plot's Calitype; each if tests a
                            // different ComparisonType member. TS and CP share frmCalibTS and
                            // differ only in the fourth argument, false for TS and true for CP.
                            EVRALIX.frmPlotCalibTS plotCalibTS = (EVRALIX.frmPlotCalibTS)_parent;

                            if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.TS)
                            {
                                frmCalibTS temp = new frmCalibTS(this, _model);

#pragma warning disable CS0618
                                temp.ReadIniFile(file, FromCheckToLoadType.TSPlot, _parent,
                                    false, checkBox1.Checked, readColors, true);
#pragma warning restore CS0618
                            }
                            if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.CP)
                            {
                                frmCalibTS temp = new frmCalibTS(this, _model);

#pragma warning disable CS0618
                                temp.ReadIniFile(file, FromCheckToLoadType.TSPlot, _parent,
                                    true, checkBox1.Checked, readColors, true);
#pragma warning restore CS0618
                            }
                            if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.FX)
                            {
                                frmCalibFX temp = new frmCalibFX(this, _model);

#pragma warning disable CS0618
                                temp.ReadIniFile(file, FromCheckToLoadType.TSPlot, _parent,
                                    checkBox1.Checked, readColors, true);
#pragma warning restore CS0618
                            }
                            if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.HF)
                            {
                                frmCalibHF temp = new frmCalibHF(this, _model);

#pragma warning disable CS0618
                                temp.ReadIniFile(file, FromCheckToLoadType.TSPlot, _parent,
                                    checkBox1.Checked, readColors, true);
#pragma warning restore CS0618
                            }
                            if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.CR)
                            {
                                frmCalibTrack temp = new frmCalibTrack(this, _model);

#pragma warning disable CS0618
                                temp.ReadIniFile(file, FromCheckToLoadType.TSPlot, _parent,
                                    true, checkBox1.Checked,
                                    readColors, true);
#pragma warning restore CS0618
                            }
                        }

                        else if (_parent is EVRALIX.frmPlotCalibVP)
                        {
                            // Vertical-profile calibration follows the same pattern: VP uses
                            // frmCalibVP, and CRP uses frmCalibTrack with false in the fourth
                            // position, where the CR load above passes true.
                            EVRALIX.frmPlotCalibVP plotCalibVP = (EVRALIX.frmPlotCalibVP)_parent;

                            if (plotCalibVP.Calitype == EVRALIX.EFDC.ComparisonType.VP)
                            {
                                frmCalibVP t1 = new frmCalibVP(this, _model);

#pragma warning disable CS0618
                                t1.ReadIniFile(file, FromCheckToLoadType.CalibVP, _parent,
                                    checkBox1.Checked, readColors, true);
#pragma warning restore CS0618
                            }
                            if (plotCalibVP.Calitype == EVRALIX.EFDC.ComparisonType.CRP)
                            {
                                frmCalibTrack t1 = new frmCalibTrack(this, _model);

#pragma warning disable CS0618
                                t1.ReadIniFile(file, FromCheckToLoadType.CalibVP, _parent,
                                    false, checkBox1.Checked, readColors, true);
#pragma warning restore CS0618
                            }
                        }
                        #endregion Calibration

                        #region Time Series

                        else if (_parent is frmExtractTS)
                        {
                            // bVPTS selects the CalibVP type with the flags true, false; otherwise
                            // the TSPlot type with true, true.
                            if ((_parent as frmExtractTS).bVPTS)
                            {
                                (_parent as frmExtractTS).ReadIniFile(file, FromCheckToLoadType.CalibVP, true, false);
                            }
                            else
                            {
                                (_parent as frmExtractTS).ReadIniFile(file, FromCheckToLoadType.TSPlot, true, true);
                            }
                        }
                        else if (_parent is EVRALIX.frmPlotTS)
                        {
                            if (_Filter == "Time Series files (*.ets) | *.ets")
                            {
                                (_parent as EVRALIX.frmPlotTS).ReadIniFile(
                                    file,
                                    "",
                                    checkBox1.Checked,
                                    readColors,
                                    false,
                                    checkBox3.Checked);
                            }
                        } 
                        #endregion Time Series
                    } // close using
                }
                else
                {
                    // Save errors are reported here with the file name and do not reach the outer
                    // catch, so the cursor reset after this block still runs.
                    try
                    {
                        // append is false, so an existing file is overwritten; the text is written
                        // as UTF-16 via Encoding.Unicode.
                        using (StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.Unicode))
                        {
                            #region 3D Model
                            
                            if (_parent is frmMain)
                            {
                                (_parent as frmMain).WriteIniFile(sw);
                            }
                            else if (_parent is frmView3D)
                            {
                                if (_Filter == "3D View files (*.3dv) | *.3dv")
                                {
                                    (_parent as frmView3D).WriteIniFile(sw, FromCheckToLoadType.View3DVRS, 3);
                                }
                            }
                            #endregion 3D Model

                            #region PlanView
                            else if (_parent is frmView2D)
                            {
                                // The 2D view passes 3 for plan view settings and 2 for extract
                                // flows; any other filter writes nothing.
                                if (_Filter == "Plan View files (*.pvw) | *.pvw")
                                {
                                    (_parent as frmView2D).WriteIniFile(sw, FromCheckToLoadType.ViewPlanVRS, 3);
                                }
                                else if (_Filter == "Extract Flows (*.eef) | *.eef")
                                {
                                    (_parent as frmView2D).WriteIniFile(sw, FromCheckToLoadType.ViewPlanVRS, 2);
                                }
                            }
                            else if (_parent is EVRALIX.frmPlot2DVView)
                            {
                                if (_Filter == "Plan Plot files (*.2dv) | *.2dv")
                                {
                                    (_parent as EVRALIX.frmPlot2DVView).WriteIniFile(sw, "");
                                }
                            }
                            else if (_parent is EVRALIX.frmPlotVP)
                            {
                                if (_Filter == "Vertical Profile files (*.vpf) | *.vpf")
                                {
                                    (_parent as EVRALIX.frmPlotVP).WriteIniFile(sw, "");
                                }
                            }
                            else if (_parent is EVRALIX.frmPlotLP)
                            {
                                if (_Filter == "Longitudinal Profile files (*.lpf) | *.lpf")
                                {
                                    (_parent as EVRALIX.frmPlotLP).WriteIniFile(sw, "");
                                }
                            }
                            else if (_parent is frmLProfile)
                            {
                                // Same VPSlice choice as on load.
                                if (!(_parent as frmLProfile).VPSlice)
                                {
                                    (_parent as frmLProfile).WriteIniFile(sw, FromCheckToLoadType.LongitudinalProfile);
                                }
                                else
                                {
                                    (_parent as frmLProfile).WriteIniFile(sw, FromCheckToLoadType.ViewPlan);
                                }
                            }

                            #endregion PlanView

                            #region Time Series
                            else if (_parent is frmExtractTS)
                            {
                                if ((_parent as frmExtractTS).bVPTS)
                                {
                                    (_parent as frmExtractTS).WriteIniFile(sw, FromCheckToLoadType.CalibVP);
                                }
                                else
                                {
                                    (_parent as frmExtractTS).WriteIniFile(sw, FromCheckToLoadType.TSPlot);
                                }
                            }
                            #endregion Time Series

                            #region Calibration

                            else if (_parent is EVRALIX.frmPlotCalibTS)
                            {
                                EVRALIX.frmPlotCalibTS plotCalibTS = (EVRALIX.frmPlotCalibTS)_parent;

                                // Calibration saves mirror the loads: a temporary helper chosen by
                                // Calitype writes the plot's Groups. TS passes false and CP passes
                                // true as the fifth argument.
                                if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.TS)
                                {
                                    frmCalibTS temp = new frmCalibTS(this, _model);
#pragma warning disable CS0618
                                    temp.WriteIniFile(sw, FromCheckToLoadType.TSPlot, plotCalibTS,
                                        plotCalibTS.Groups, false, true);
#pragma warning restore CS0618
                                }
                                if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.CP)
                                {
                                    frmCalibTS temp = new frmCalibTS(this, _model);
#pragma warning disable CS0618
                                    temp.WriteIniFile(sw, FromCheckToLoadType.TSPlot, plotCalibTS,
                                        plotCalibTS.Groups, true, true);
#pragma warning restore CS0618
                                }
                                if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.FX)
                                {
                                    frmCalibFX temp = new frmCalibFX(this, _model);
#pragma warning disable CS0618
                                    temp.WriteIniFile(sw, FromCheckToLoadType.TSPlot, plotCalibTS,
                                        plotCalibTS.Groups, true);
#pragma warning restore CS0618
                                }
                                if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.HF)
                                {
                                    frmCalibHF temp = new frmCalibHF(this, _model);
#pragma warning disable CS0618
                                    temp.WriteIniFile(sw, FromCheckToLoadType.TSPlot, plotCalibTS,
                                        plotCalibTS.Groups, true);
#pragma warning restore CS0618
                                }
                                if (plotCalibTS.Calitype == EVRALIX.EFDC.ComparisonType.CR)
                                {
                                    frmCalibTrack temp = new frmCalibTrack(this, _model);
#pragma warning disable CS0618
                                    temp.WriteIniFile(sw, FromCheckToLoadType.TSPlot, plotCalibTS,
                                        plotCalibTS.Groups, true, true);
#pragma warning restore CS0618
                                }
                            }
                            else if (_parent is EVRALIX.frmPlotCalibVP)
                            {
                                EVRALIX.frmPlotCalibVP plotCalibVP = (EVRALIX.frmPlotCalibVP)_parent;

                                if (plotCalibVP.Calitype == EVRALIX.EFDC.ComparisonType.VP)
                                {
                                    frmCalibVP temp = new frmCalibVP(this, _model);
#pragma warning disable CS0618
                                    temp.WriteIniFile(sw, FromCheckToLoadType.CalibVP, plotCalibVP,
                                        plotCalibVP.Groups, true);
#pragma warning restore CS0618
                                }
                                // CRP ends with false where the CR save above ends with true.
                                if (plotCalibVP.Calitype == EVRALIX.EFDC.ComparisonType.CRP)
                                {
                                    frmCalibTrack temp = new frmCalibTrack(this, _model);
#pragma warning disable CS0618
                                    temp.WriteIniFile(sw, FromCheckToLoadType.CalibVP, plotCalibVP,
                                        plotCalibVP.Groups, true, false);
#pragma warning restore CS0618
                                }
                            } 
                            #endregion Calibration

                            #region Time Series

                            else if (_parent is EVRALIX.frmPlotTS)
                            {
                                if (_Filter == "Time Series files (*.ets) | *.ets")
                                {
                                    (_parent as EVRALIX.frmPlotTS).WriteIniFile(sw, "");
                                    // With checkBox1 checked, the plot also runs ExportToFile on a
                                    // sibling path with the same base name and .ets. For example,
                                    // a settings file named site.ees produces site.ets in the same
                                    // folder.
                                    if (checkBox1.Checked)
                                    {
                                        string file_mod = Path.GetFileNameWithoutExtension(filename) + ".ets";
                                        (_parent as EVRALIX.frmPlotTS).ExportToFile(Path.Combine(Path.GetDirectoryName(filename), file_mod));
                                    }
                                }
                            } 
                            #endregion Time Series
                        }

                    }
                    catch (System.Exception ex)
                    {
                        // Shows the read/write error for this file name instead of the generic
                        // message below.
                        CommonLib.ShowReadWriteFileError(filename, ex, true);
                    }
                   
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Catches failures from loading, from the path bookkeeping and from the helper
                // forms, and reports whether a load or a save was being attempted.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(string.Format("There was an error while attempting to {0} the file.\n{1}",
                    (ShouldLoad ? "load" : "save"), ex.Message));
            }

        }

        /// <summary>
        /// Browse button. It only changes the chosen path; the OK handler opens or writes the file
        /// later. Load mode shows an OpenFileDialog, save mode a SaveFileDialog; both start from
        /// textBox1's folder and name and use _Filter with InitFilterIndex. A confirmed, non-empty
        /// choice goes to textBox1, the general working folder, EE_Settings.LayoutSettingsFile and,
        /// when a model exists, its group-4 path, so SetFormat proposes it next time.
        /// </summary>
        void ToolStripButton4Click(object sender, System.EventArgs e)
        {

            // A .vrs path preselects the second filter entry.
            if(Path.GetExtension(textBox1.Text).ToLower() == ".vrs")
            {
                // Pick old format
                InitFilterIndex = 2;
            }

            if (ShouldLoad)
            {
                // Set up the dlg attributes
                try
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Filter = _Filter;
                    ofd.FilterIndex = InitFilterIndex;
                    ofd.Title = "Select an existing settings file";
                    ofd.InitialDirectory = Path.GetDirectoryName(textBox1.Text);
                    ofd.FileName = Path.GetFileName(textBox1.Text);

                    // Cancelling leaves every setting untouched.
                    if (ofd.ShowDialog(this) == DialogResult.OK)
                    {
                        // Check to see if a file was selected
                        if (!String.IsNullOrEmpty(ofd.FileName))
                        {
                            EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));
                            textBox1.Text = ofd.FileName;
                            EE_Settings.LayoutSettingsFile = ofd.FileName;
                            
                            if (_model != null)
                                EVRALIX.FolderSettings.SetWorkingFolderByGroup(_model.MD5Hash,
                                    4, ofd.FileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while setting up or showing the dialog is shown in a message
                    // box instead of propagating.
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Exception Caught", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            } // close if shoudlLoad
            else
            {

                // Set up the dlg attributes
                try
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = _Filter;
                    sfd.FilterIndex = InitFilterIndex;
                    sfd.Title = "Select a settings file";
                    sfd.InitialDirectory = Path.GetDirectoryName(textBox1.Text);
                    sfd.FileName = Path.GetFileName(textBox1.Text);

                    // Same bookkeeping as the load branch; only the order of the textBox1 and
                    // working-folder updates differs.
                    if (sfd.ShowDialog(this) == DialogResult.OK)
                    {
                        //  Check to see if a file was selected
                        if (!String.IsNullOrEmpty(sfd.FileName))
                        {
                            textBox1.Text = sfd.FileName;

                            EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(sfd.FileName));
                            EE_Settings.LayoutSettingsFile = sfd.FileName;

                            if (_model != null)
                                EVRALIX.FolderSettings.SetWorkingFolderByGroup(_model.MD5Hash,
                                    4, sfd.FileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Exception Caught", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// checkBox4 follows checkBox1 in both Enabled and Checked. CheckedChanged fires only on an
        /// actual change. So checking checkBox1 checks checkBox4, whose handler then unchecks and
        /// disables checkBox5. Unchecking checkBox1 disables and unchecks checkBox4; if checkBox4
        /// had been checked, checkBox5 becomes checked and enabled.
        /// </summary>
        private void checkBox1_CheckedChanged(object s, System.EventArgs ev)
        {
            checkBox4.Enabled = checkBox1.Checked;
            checkBox4.Checked = checkBox1.Checked;
        }

        /// <summary>
        /// Keeps checkBox5 the inverse of checkBox4, matching the OK handler, which consults
        /// checkBox5 only when checkBox4 is unchecked.
        /// </summary>
        private void checkBox4_CheckedChanged(object s, System.EventArgs ev)
        {
            checkBox5.Enabled = !checkBox4.Checked;
            checkBox5.Checked = !checkBox4.Checked;
        }

        /// <summary>
        /// Reapplies checkBox1's state once the form loads. If SetFormat never changed checkBox1,
        /// no CheckedChanged event fired, and checkBox4 would not yet reflect it.
        /// </summary>
        private void frmSaveLoadSettings_Load(object sender, EventArgs e)
        {
            checkBox1_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Replaces textBox1's extension with .vpr for the calibration vertical-profile and
        /// thermal-profile filters, and with .vrs for all other filters. Folder and base name are
        /// kept; for example, Calibration_VP.cvp becomes Calibration_VP.vpr.
        /// </summary>
        private void SetOldFormatExtension(object sender, System.EventArgs e)
        {
            string ext = ".vrs";

            if (_Filter == "Calibration Vertical Profile files (*.cvp) | *.cvp" ||
                _Filter == "Calibration Thermal Profile files (*.ctp) | *.ctp")
            {
                ext = ".vpr";
            }

            textBox1.Text = Path.Combine(Path.GetDirectoryName(textBox1.Text),
                Path.GetFileNameWithoutExtension(textBox1.Text) + ext);
        }

        /// <summary>
        /// Replaces textBox1's extension with the one belonging to the current calibration filter,
        /// such as .cwq for water quality; every other filter gets .vrs. Folder and base name are
        /// kept, and empty text is left as it is.
        /// </summary>
        private void SetNewFormatExtension(object sender, System.EventArgs e)
        {
            string ext = ".vrs";

            switch (_Filter)
            {
                case "Calibration Time Series files (*.ctf) | *.ctf":
                    ext = ".ctf";
                    break;

                case "Calibration Water Quality files (*.cwq) | *.cwq":
                    ext = ".cwq";
                    break;

                case "Calibration Free Surface files (*.cfs) | *.cfs":
                    ext = ".cfs";
                    break;

                case "Calibration Hydraulic files (*.chf) | *.chf":
                    ext = ".chf";
                    break;

                case "Calibration Vertical Profile files (*.cvp) | *.cvp":
                    ext = ".cvp";
                    break;

                case "Calibration Thermal Structure files (*.cts) | *.cts":
                    ext = ".cts";
                    break;

                case "Calibration Thermal Profile files (*.ctp) | *.ctp":
                    ext = ".ctp";
                    break;
            }

            if (!String.IsNullOrEmpty(textBox1.Text))
            {
                textBox1.Text = Path.Combine(Path.GetDirectoryName(textBox1.Text),
                    Path.GetFileNameWithoutExtension(textBox1.Text) + ext);
            }
        }

        /// <summary>
        /// Disposes the component container, which owns the tooltip, before the base form's own
        /// cleanup.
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
        /// Creates and positions the controls and wires the events. The browse button runs
        /// ToolStripButton4Click and OK runs btnSLOKAsp_Click. checkBox1 and checkBox4 raise their
        /// CheckedChanged handlers, and the form's Load runs frmSaveLoadSettings_Load. OK and
        /// Cancel carry DialogResult values OK and Cancel. checkBox4 and checkBox5 share
        /// checkBox1's row at y 38. checkBox3 starts at y 79 until SetFormat moves it to
        /// checkBox2's row at y 57.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSLOKAsp = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(85, 38);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(142, 17);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.Text = "Include Layout";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "File:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(541, 14);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(25, 20);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.ToolStripButton4Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(84, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(453, 20);
            this.textBox1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(491, 79);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSLOKAsp
            // 
            this.btnSLOKAsp.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSLOKAsp.Location = new System.Drawing.Point(410, 79);
            this.btnSLOKAsp.Name = "btnSLOKAsp";
            this.btnSLOKAsp.Size = new System.Drawing.Size(75, 23);
            this.btnSLOKAsp.TabIndex = 24;
            this.btnSLOKAsp.Text = "OK";
            this.btnSLOKAsp.UseVisualStyleBackColor = true;
            this.btnSLOKAsp.Click += new System.EventHandler(this.btnSLOKAsp_Click);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(85, 57);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(142, 18);
            this.checkBox2.TabIndex = 5;
            this.checkBox2.Text = "Load Timing Data";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.Visible = false;
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(233, 38);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(141, 17);
            this.checkBox4.TabIndex = 4;
            this.checkBox4.Text = "Close Existing Models";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // checkBox5
            // 
            this.checkBox5.Location = new System.Drawing.Point(393, 38);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(138, 17);
            this.checkBox5.TabIndex = 4;
            this.checkBox5.Text = "Close Existing Windows";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(84, 79);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(142, 18);
            this.checkBox3.TabIndex = 5;
            this.checkBox3.Text = "Load Options";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // frmSaveLoadSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 114);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox5);
            this.Controls.Add(this.checkBox4);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSLOKAsp);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveLoadSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Save/Load Settings";
            this.Load += new System.EventHandler(this.frmSaveLoadSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }// close class frmSaveLoadSettings : System.Windows.Forms.Form
}// close namespace EVRALIX
