/*
 * Edits the model's list of time-series calibration stations and runs plotting or statistics on
 * them. The model's stations are copied into a local binding list shown in a grid, where rows can
 * be added, deleted, copied, pasted, loaded from or saved to a calibration file, and edited in a
 * parameter dialog opened by a right-click. Settings go from the model's Calibration into the text
 * boxes and check boxes when the form opens. SetCalibVariables writes them back before statistics
 * run, while PlotTS writes back only the tolerance, the offset and the run window. GridToList runs
 * before save, plot and edit actions to push each station's IsUsed flag into the grid and to flag
 * file cells that do not exist. CheckRUN_TIMES keeps the run window inside the model's timing
 * range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmCalibTS : Form
    {
        /// <summary>
        /// Owner form, used to centre the parameter dialog and as its parent.
        /// </summary>
        protected Form m_parent;
        protected Model m_model;
        protected BindingSource m_bs;
        /// <summary>
        /// Set by GroupsForm in Statistics_TS; when it is null or empty, the statistics run stops.
        /// </summary>
        protected List<int> m_tsgroups;
        protected int idx = 0;
        /// <summary>
        /// Starts at 15. PlotTS replaces it with the parsed text divided by 1440 and stores that
        /// result in TimeTol.
        /// </summary>
        protected float tolerance;

        /// <summary>
        /// Status and progress helper created at the end of InitializeForm. Its Text shows the
        /// clicked cell value and running messages.
        /// </summary>
        protected IODiagnostic m_diag;
        /// <summary>
        /// Text of the last clicked grid cell.
        /// </summary>
        protected string sFind;

        /// <summary>
        /// Taken from m_model.Calibration in the constructor. PlotTS and the statistics call go
        /// through this field.
        /// </summary>
        protected Calibration m_calibration;

        /// <summary>
        /// New Station objects built from each of m_model.CalTS and bound to the grid. OpenCalibTS
        /// replaces the whole list.
        /// </summary>
        protected BindingList<Station> m_CalTS;

        /// <summary>
        /// Passed to CalibrationStatistics_TS and then to the report options form.
        /// </summary>
        protected List<Station> m_stations;

        /// <summary>
        /// Run window, in the same units as Timing.TBEGIN and TEND; they are added as days to
        /// DateBase for display. Set in InitializeForm and re-derived by CheckRUN_TIMES.
        /// </summary>
        protected double TBegin;
        protected double TEnd;

        protected ModelManager m_manager;

        /// <summary>
        /// Designer-created container and controls.
        /// </summary>
        private IContainer components;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private frmViewSeriesOptions.GridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private ToolTip toolTip1;
        private Panel panelTop;
        private GroupBox grpPeriod;
        private TextBox edTimeOffset;
        private TextBox edTBegin;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private CheckBox ckSplit;
        private CheckBox ckEntireModelSeries;
        private CheckBox ckEntireDataSeries;
        private TextBox edTolerance;
        private TextBox edDuration;
        private Label label5;
        private TextBox edTBeginDate;
        private TextBox edTEndDate;
        private TextBox edTEnd;
        private GroupBox grpOptions;
        private CheckBox ckExport;
        private Panel panelOptions;
        private Label label6;
        private Label label7;
        private Button button1;
        private Button button2;
        private CheckBox ckReload;
        private CheckBox cbMultiCol;
        private CheckBox ckLoadExisting;
        private CheckBox ckUseLayout;
        private Label label8;
        private TextBox edSeries;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private Button button3;
        private Button button4;
        private Button button5;
        private Panel panelGrid;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private frmViewSeriesOptions.GridViewCheckBoxColumn checkBoxColumn1;
        private Panel panelButtons;
        private Button button6;
        private Button button7;
        private StatusStrip StatusStrip;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblDiag;
        private ToolStripProgressBar DiagnosticProgressBar;

        public ModelManager Manager
        {
            get { return m_manager; }
            set { m_manager = value; }
        }

        public event EventHandler OnChange;

        #region Initialize

        /// <summary>
        /// The lists and defaults are created before InitializeComponent, and the model and
        /// calibration are stored before InitializeForm, because InitializeForm reads both.
        /// </summary>
        public frmCalibTS(Form parent, Model model)
        {
            m_bs           = new BindingSource();
            tolerance      = 15;
            sFind          = "";

            m_CalTS        = new BindingList<Station>();
            m_stations     = new List<Station>();

            InitializeComponent();

            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            m_parent       = parent;
            m_model        = model;
            m_calibration  = m_model.Calibration;

            InitializeForm();

            dataGridView1.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }
        /// <summary>
        /// Binds the copied stations to the grid and loads every calibration setting into its
        /// control. It also fills in default start and end times and builds the diagnostic helper.
        /// </summary>
        private void InitializeForm()
        {
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.TopLeftHeaderCell.Value = StringConstants.GridRowColumnHeader;

            // Each model station is wrapped in a new Station, so grid edits act on these objects
            // rather than on the ones in m_model.CalTS.
            foreach (Station sta in m_model.CalTS)
            {
                m_CalTS.Add(new Station(sta));
            }
            
            ListToGrid(m_CalTS);

            // The box shows TimeTol multiplied by 1440, and SetCalibVariables divides by 1440
            // again. A stored 0.0104166 shows as 15, and 15 typed in stores 15/1440.
            edTolerance.Text            = (m_model.Calibration.TimeTol * 1440).ToString();
            edTimeOffset.Text           = m_model.Calibration.TimeOffset.ToString();
            ckReload.Checked            = m_model.Calibration.ReloadResult;
            ckUseLayout.Checked         = m_model.Calibration.isUseLayout;
            ckExport.Checked            = m_calibration.isGenExported;
// Multi-column output is only offered, and only shown checked, when export is on.
cbMultiCol.Enabled           = m_calibration.isGenExported;
cbMultiCol.Checked           = (m_calibration.isGenExported && m_calibration.isMultiColumn);
            ckLoadExisting.Checked      = m_calibration.isLoadExisting;
            ckEntireDataSeries.Checked  = m_model.Calibration.isEntireDataSeries;
            ckEntireModelSeries.Checked = m_model.Calibration.isEntireModelSeries;
            ckSplit.Checked             = m_model.Calibration.isSplit;
            edDuration.Text             = (m_model.Calibration.Duration).ToString();
            edSeries.Text               = m_CalTS.Count.ToString();

            // -1 marks an unset bound. It is replaced by the model's timing and written back into
            // the model's calibration.
            if(m_model.Calibration.TBegin  == -1)
            {
                m_model.Calibration.TBegin = m_model.Timing.TBEGIN;
            }
            if(m_model.Calibration.TEnd == -1)
            {
                m_model.Calibration.TEnd = m_model.Timing.TEND;
            }

            edTBegin.Text = m_model.Calibration.TBegin.ToString();
            edTEnd.Text = m_model.Calibration.TEnd.ToString();

            TBegin = m_model.Calibration.TBegin;
            TEnd = m_model.Calibration.TEnd;
            
            // The start and end values are added as days to DateBase to give the date text.
            edTBeginDate.Text = m_model.Timing.DateBase.AddDays(TBegin).ToString(StringConstants.FormatDateTime);
            edTEndDate.Text = m_model.Timing.DateBase.AddDays(TEnd).ToString(StringConstants.FormatDateTime);

            m_diag = new IODiagnostic(StatusStrip, lblDiag, DiagnosticProgressBar.ProgressBar, "");

        }

        /// <summary>
        /// Copies every control value back into the model's calibration. float.TryParse leaves
        /// niceValue at 0 on bad text, so an unreadable offset, tolerance or duration is stored as
        /// 0.
        /// </summary>
        private void SetCalibVariables()
        {
            float niceValue = 0;

            float.TryParse(edTimeOffset.Text, out niceValue);
            m_model.Calibration.TimeOffset = niceValue;

            float.TryParse(edTolerance.Text, out niceValue);
            m_model.Calibration.TimeTol = niceValue / 1440;

            // Must run before TBegin and TEnd are copied, because it re-parses both boxes and
            // clamps them.
            CheckRUN_TIMES();

            m_model.Calibration.TBegin = TBegin;
            m_model.Calibration.TEnd = TEnd;

            m_model.Calibration.ReloadResult = ckReload.Checked;

            m_model.Calibration.isUseLayout = ckUseLayout.Checked;

            GridToList();

            m_model.Calibration.isSplit   = ckSplit.Checked;

            float.TryParse(edDuration.Text, out niceValue);
            m_model.Calibration.Duration = niceValue ;

            m_model.Calibration.isGenExported    = ckExport.Checked;
m_model.Calibration.isMultiColumn    = cbMultiCol.Checked;
            m_model.Calibration.isLoadExisting   = ckLoadExisting.Checked;

            m_model.Calibration.isEntireDataSeries  = ckEntireDataSeries.Checked;
            m_model.Calibration.isEntireModelSeries = ckEntireModelSeries.Checked;

            m_model.Calibration.isUseLayout = ckUseLayout.Checked;
            m_model.Calibration.LayoutFile[(int)ComparisonType.TS] = m_calibration.LayoutFile[(int)ComparisonType.TS];
            m_model.Calibration.LayoutFile[0] = m_calibration.LayoutFile[0];
        }
        #endregion

        #region DataGrid
        /// <summary>
        /// A fresh BindingSource is made on every call. Setting DataSource to null first forces the
        /// grid to rebind even when the same list is passed again.
        /// </summary>
        private void ListToGrid(BindingList<Station> list)
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = list;
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = bs;
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// Pushes each station's IsUsed into the grid's IsUsed column and colours each file cell by
        /// whether that file exists.
        /// </summary>
        private void GridToList()
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Rows beyond the list, such as any extra row the grid shows, are skipped so that
                // m_CalTS[i] stays in range.
                if (i >= m_CalTS.Count)
                    break;

                DataGridViewRow row = dataGridView1.Rows[i];
                DataGridViewCell fileCell = row.Cells[StringConstants.GridColumnFileName];
                if (fileCell.Value != null)
                { 
                    string file = fileCell.Value.ToString().ToUpper();
                    // An empty name or the DB-null text counts as no file and stays white. Only a
                    // named file that is not found turns light red.
                    if ( ! string.IsNullOrEmpty(file) && file != StringConstants.DBNullText && !File.Exists(file))
                    {
                        fileCell.Style.BackColor = System.Drawing.Color.FromArgb(255, 224, 224);
                    }
                    else
                    {
                        fileCell.Style.BackColor = System.Drawing.Color.White;
                    }
                }
                row.Cells[StringConstants.GridColumnIsUsed].Value = m_CalTS[i].IsUsed;
            }

            dataGridView1.RefreshEdit();
        }

        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Logging is switched off while the status text is set to the clicked cell's value.
            m_diag.isWriteLog = false;
            if(e.RowIndex >= 0 && e.ColumnIndex >= 0 && dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                sFind = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                m_diag.Text = sFind;
            }

            // A right-click commits any pending cell edit and refreshes the grid before the
            // station is handed to the dialog.
            if (e.Button == MouseButtons.Right)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
                GridToList();

                // Header clicks (row -1) and rows past the end of the list open no dialog.
                if (e.RowIndex < 0 || e.RowIndex >= m_CalTS.Count)
                    return;

                Station target = m_CalTS[e.RowIndex];

                // A null entry is replaced by a new TS station only for the dialog.
                if (target == null)
                {
                    target      = new Station(0);
                    target.Type = ComparisonType.TS;
                }

                frmCalibParams m_edit = new frmCalibParams(m_model, target, ComparisonType.TS);
                Utilities.SetControlCenter(m_parent, m_edit);
                // The row is redrawn only when the dialog is accepted. On cancel, any changes
                // made to target stay in the list but are not pushed to the grid.
                if (m_edit.ShowDialog(m_parent) == DialogResult.OK)
                {
                    // After OK, the station's view parameter code is recomputed from the model
                    // before the row is redrawn.
                    target.GetViewParametersCode(m_model);
                    dataGridView1.InvalidateRow(e.RowIndex);
                }
            }

            m_diag.isWriteLog = true;
        }

        /// <summary>
        /// Draws the row number in each row header.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            CustomDraw.DataGridViewRowID((DataGridView)sender, e);
        }

        private void miCalibTSCPY_Click(object sender, EventArgs e)
        {
            DataGrid.CopyToClipboard(dataGridView1);
        }

        private void miCalibTSPaste_Click(object sender, EventArgs e)
        {
            EE_Calibration.PasteFromClipboard(dataGridView1, ComparisonType.TS, m_CalTS.ToList());
        }

        /// <summary>
        /// Inserts a copy of the station at the lowest selected row, at that row's position.
        /// Selected rows 5 then 3 give idx 5, then 3, so station 3 is copied into slot 3. Because a
        /// value of 0 counts as not yet set, selecting rows 0 and 4 gives 4. With no selection and
        /// an empty list, idx stays 0 and a blank TS station with GrpID 1 is added.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<Int32> rows = new List<Int32>();
            int idx = 0;
            foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
            {
                if (!rows.Contains(cell.RowIndex))
                    rows.Add(cell.RowIndex);
                if (idx <= 0)
                {
                    idx = cell.RowIndex;
                } else
                {
					idx = (idx>cell.RowIndex)?cell.RowIndex:idx;
                }
            }

            Station s = new Station(0);
            s.Type   = ComparisonType.TS;

            // An index inside the list copies that station. Otherwise the new blank station gets
            // group idx+1.
            if (idx >= 0 && idx < m_CalTS.Count)
            {
                s = new Station(m_CalTS[idx]);
            }
            else
            {
                s.GrpID = idx+1;
            }

            m_CalTS.Insert(idx++,s);

            ListToGrid(m_CalTS);

            edSeries.Text = m_CalTS.Count.ToString();
        }

        /// <summary>
        /// Rows are removed through the grid's data binding. The series count is then read from the
        /// grid's RowCount.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
                return;

            DataGrid.DeleteEntireRows(dataGridView1);
            edSeries.Text = dataGridView1.RowCount.ToString();
        }

        #endregion

        #region Open & Save
        private void OpenCalibTS(Object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
ofd.Title = "选择文件";
ofd.Filter = "EE Calibration File|*.cls|EE Compatible File|*.eef|All files(*.*)|*.*";
                // FilterIndex is 1-based, so 2 preselects the second filter in the list.
                ofd.FilterIndex = 2;
                ofd.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    using (IniFile iniFile = new IniFile(ofd.FileName))
                    {
                        string gridName = StringConstants.EEProgName;
                        // The station list is rebuilt from the file's section for this program,
                        // keyed by the TS count key. The old list is dropped, and the new one is
                        // rebound below.
                        m_CalTS = new BindingList<Station>(EE_Calibration.Read_EE_Calib(m_model, iniFile, gridName, StringConstants.TSomponentTextKey, ComparisonType.TS ));
                    }

                    // The folder of the chosen file becomes the starting folder next time.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));

                    ListToGrid(m_CalTS);

                    edSeries.Text = m_CalTS.Count.ToString();
                }

            }
            catch (Exception eo)
            {
                MessageBox.Show(eo.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes the grid, then writes a section header, the station count and every station
        /// entry, using the model grid's KC.
        /// </summary>
        private void SaveCalibTS(Object sender, EventArgs e)
        {
            GridToList();

            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
sfd.Title = "保存为";
sfd.Filter = "EE Calibration File|*.cls|EE Compatible File|*.eef|All files(*.*)|*.*";
                sfd.FilterIndex = 2;
sfd.FileName = "未命名";
                sfd.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder(m_model.AnalysisPath);
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        using (StreamWriter sw = new StreamWriter(sfd.FileName))
                        {
sw.WriteLine("[{0}]", StringConstants.EEProgName);
sw.WriteLine("{0}={1}", StringConstants.TSomponentTextKey, m_CalTS.Count);

                            EE_Calibration.Write_EE_File(sw, m_CalTS.ToList(), m_model.Grid.KC, StringConstants.CalibComponentTextKey, ComparisonType.TS);
                        }
                    }
                    catch (Exception se)
                    {
                        // Write errors are reported here. The working folder below is still
                        // updated afterward.
                        CommonLib.ShowReadWriteFileError(sfd.FileName, se, true);
                    }
        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(sfd.FileName));
                }
            }
            catch (Exception eo)
            {
                MessageBox.Show(eo.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region  Plot & Statistics
        /// <summary>
        /// Applies every setting to the model, asks GroupsForm for the groups to use and computes
        /// statistics over TBegin to TEnd. It then shows the report options for the resulting
        /// stations.
        /// </summary>
        private void Statistics_TS(Object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            SetCalibVariables();

            m_model.isCalViewMenu = false;

            m_diag.Text = StringConstants.TSCalibRunning;
            // When no groups come back, the wait cursor is reset and nothing is computed.
            m_tsgroups = GroupsForm(sender);

            if (m_tsgroups == null || m_tsgroups.Count == 0)
            {
                Cursor = Cursors.Default;
                return;
            }

            // The reload choice is passed on, so the run can reload the results.
            m_calibration.CalibrationStatistics_TS(m_model, m_diag, m_stations, ComparisonType.TS, ckReload.Checked, 0, TBegin, TEnd);

            frmReportsOpts m_edit = new frmReportsOpts(m_model, m_stations, ComparisonType.TS, null);
            
            Cursor = Cursors.Default;

            Utilities.SetControlCenter(this, m_edit);
            m_edit.ShowDialog(this);
            TrackLogs.InsertCode( 113003, "");

        }
        /// <summary>
        /// Re-reads the start and end boxes and resets each bound that falls outside the model's
        /// TBEGIN to TEND range. With timing 0 to 365, a start of 400 becomes 0 and an end of -5
        /// becomes 365. Unreadable text parses as 0 and is then checked the same way. Returns true
        /// on every path.
        /// </summary>
        private Boolean CheckRUN_TIMES()
        {
            double niceValue = 0;
            double.TryParse(edTBegin.Text, out niceValue);
                TBegin = niceValue;

            double.TryParse(edTEnd.Text, out niceValue);
                TEnd = niceValue;

            double testVal = m_model.Timing.TEND;

            if (TBegin < m_model.Timing.TBEGIN || TBegin > testVal)
                TBegin = m_model.Timing.TBEGIN;
            if (TEnd < m_model.Timing.TBEGIN || TEnd > testVal)
                TEnd = m_model.Timing.TEND;

            // Entire-model-series overrides both bounds with the full model period.
            if (ckEntireModelSeries.Checked)
            {
                TBegin = m_model.Timing.TBEGIN;
                TEnd = m_model.Timing.TEND;
            }

            return true;
        }

        /// <summary>
        /// Applies only the tolerance, the time offset and the run window before plotting. The
        /// other settings on the form are not written to the model here.
        /// </summary>
        private void PlotTS(Object sender, EventArgs e)
        {
            float niceValue = 0;
            m_model.isCalViewMenu = false;
            // Unreadable text leaves tolerance at 0, so the stored TimeTol becomes 0.
            float.TryParse(edTolerance.Text, out tolerance);
            tolerance = tolerance/1440;

            float.TryParse(edTimeOffset.Text, out niceValue);

            m_calibration.TimeTol = tolerance;
            m_calibration.TimeOffset = niceValue;
            GridToList();

            if (! CheckRUN_TIMES())
                return;

            Plot_TS(sender, e, m_diag);

            TrackLogs.InsertCode( 113001, "");

        }

        #endregion

        /// <summary>
        /// For each used station, builds the calibration file name from the calibration prefix, ID,
        /// name and a parameter code. It then looks for that name's export file in the work
        /// folder's series subfolder. On the first match, the load-existing box is shown and the
        /// loop stops, leaving later stations unchanged. The box is hidden only when no used
        /// station has an export file.
        /// </summary>
        private void ReadLinesParameter()
        {
            string code;
            for (int i = 0; i < m_CalTS.Count; i++ )
            {
                if ( m_CalTS[i].IsUsed )
                {
                    m_CalTS[i].Prefix = StringConstants.EECalibPrefix;
                    // The code is the parameter's name. With no parameter, a non-zero VarID uses
                    // that variable's description instead, and otherwise the fixed surrogate text
                    // is used.
                    code = m_CalTS[i].Parameter == null ? StringConstants.TransSurrogate : m_CalTS[i].Parameter.Name;
                    if (m_CalTS[i].Parameter == null && m_CalTS[i].VarID != 0 )
                        code = Utilities.GetDescription(m_CalTS[i].VarID);

                    m_CalTS[i].FileImage = string.Format(StringConstants.CalTSLineFormat, m_CalTS[i].Prefix, m_CalTS[i].ID, m_CalTS[i].Name, code );

                    // The export name is the image name with its extension swapped for the export
                    // extension.
                    m_CalTS[i].FileExport = Path.ChangeExtension(m_CalTS[i].FileImage, StringConstants.FileExtExport );

                    if (File.Exists(Path.Combine(FolderEE.CheckFolder(m_model.WorkPath, StringConstants.ESTSFolder), m_CalTS[i].FileExport)))
                    {
                        ckLoadExisting.Visible = true;
                        return;
                    }

                    // With no export file found, the station switches to the hydrodynamic prefix,
                    // and its image name is rebuilt with the water-surface code when it has no
                    // parameter.
                    m_CalTS[i].Prefix = StringConstants.HydroDynPrefix;
                    code = m_CalTS[i].Parameter == null ? StringConstants.WaterSurfaceElevation : m_CalTS[i].Parameter.Name;
                    m_CalTS[i].FileImage = string.Format(StringConstants.CalTSLineFormat, m_CalTS[i].Prefix, m_CalTS[i].ID, m_CalTS[i].Name, code);
                }
            }
            ckLoadExisting.Visible = false;
        }
        
    }
}
