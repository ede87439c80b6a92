/*
 * Sets up a dialog for extracting a time series or vertical-profile time series from a model over
 * a chosen set of grid cells. The full constructor chains to the parameterless one, which builds
 * the designer controls and tooltips first, then stores the model, manager, layers and chart, and
 * fills the cell grid and the time range. ReadNDB turns the caller's cell list into SelCell rows
 * bound to the grid through a BindingSource. Cell edits in the grid go through
 * gridFactorEx_CellValueChanged, which keeps the layer, column and row entries consistent with the
 * model grid. The _cvLoad flag guards against its own writes firing the handler again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using System.Drawing.Imaging;
using EVRALIX.EFDC;
using System.Threading;
using System.ComponentModel;
using System.Drawing;

namespace EVRALIX.EE
{
    public partial class frmExtractTS : Form
    {
        protected Form m_parent;
        protected ModelManager m_manager;
        protected Model m_model;
        protected Model m_modelCompare;
        EVRALIX.EFDC.Parameter.Parameter dtTimestep;
        /// <summary>
        /// Start and end of the extraction range, in days, used as offsets from Timing.DateBase
        /// when shown as dates; the constructor sets them only when bVPTS is false.
        /// </summary>
        public double TimeStart;
        public double TimeEnd;
        /// <summary>
        /// When true, the window title reads as a vertical-profile extraction and the timestep
        /// group is hidden.
        /// </summary>
        public bool bVPTS;
        protected EFDCLayerManager m_layers;
        /// <summary>
        /// Cells supplied by the caller; a null entry becomes an unused grid row rather than being
        /// dropped.
        /// </summary>
        List<Cell> m_listCell;

        public List<Cell> ListCell
        {
            get { return m_listCell; }
            set { m_listCell = value; }
        }

        public Model Model
        {
            get { return this.m_model; }
        }
        EFDC_Layer XLayer;
        /// <summary>
        /// Re-entrancy guard: set while the value-changed handler writes sibling cells, because
        /// each of those writes raises CellValueChanged again.
        /// </summary>
        bool _cvLoad = false;
        /// <summary>
        /// Backing list for the grid rows, with one SelCell for each entry of m_listCell, in the
        /// same order.
        /// </summary>
        List<SelCell> m_dtfCells;
        protected BindingSource m_bs;        
        /// <summary>
        /// Wrapped by m_bs, which is what the grid actually binds to, so replacing this list means
        /// resetting m_bs.DataSource.
        /// </summary>
        protected BindingList<SelCell> m_bsCells;

        int _minWidthTL = 6;
        int _minWidthDUB = 45;
        /// <summary>
        /// Right-hand padding added to the form width when the constructor sizes the window to the
        /// save/plot group.
        /// </summary>
        int _minWidthBU = 24;
        EFDCChart echart;

        private System.ComponentModel.IContainer components;
        private Button btnClose;
        private GroupBox gbSaveOrPlot;
        private Button btnPlot;
        private GroupBox gbLayers;
        private ListBox cbLayers;
        private Label lblTimeStart;
        private TextBox txtTimeStart;
        private TextBox txtTimeEnd;
        private GroupBox gContrxTimesteps;
        private ContextMenuStrip cmsGrid;
        private ToolStripMenuItem tsmiCopy;
        private ToolStripMenuItem tsmiPaste;
        private ToolStripMenuItem tsmiDelete;
        private ToolStripMenuItem tsmiInsert;
        private ToolStripMenuItem tsmiSelectAll;
        private Button btnCopyData;
        private GroupBox gbOptions;
        private Label lblParameter;
        private ComboBox cboParameter;
        private Label lblSubParameter;
        private ComboBox cboSubParameter;
        private GroupBox gbLayerOption;
        private ComboBox cboLayerOption;
        private GroupBox gbTimestep;
        private TextBox txtTimestep;
        private ComboBox cboTimestepUnit;
        private Label lblTimestep;
        private NumericUpDown nudSkip;
        private Label lblSkip;
        private GroupBox gbUnits;
        private ComboBox cboUnitsFrom;
        private ComboBox cboUnitsTo;
        private Label lblUnitsFrom;
        private Label lblUnitsTo;
        private GroupBox gbOutput;
        private RadioButton rbOutput1;
        private RadioButton rbOutput2;
        private RadioButton rbOutput3;
        private TextBox txtFileName;
        private Label lblFileName;
        private GroupBox gbCells;
        private Label lblCells;
        private TextBox txtCells;
        private Button btnCircle;
        private Button btnFill;
        private Button btnFillValues;
        private Button btnNDB;
        private Button btnMasstoElements;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolTip toolTip1;
        private CheckBox chkOption;
        private Label lblInfo;
        private GroupBox gbGrid;
        private ToolStrip tsGrid;
        private ToolStripButton tsbAddRow;
        private ToolStripButton tsbDeleteRow;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbSelectAll;
        private ToolStripButton tsbUnselectAll;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbImport;
        private ToolStripButton tsbExport;
        private DataGridView gridFactorEx;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel tslCellCount;
        private ToolStripTextBox txtCellCount;
        private DataGridViewTextBoxColumn NoColumn;
        private DataGridViewTextBoxColumn LayerColumn;
        private DataGridViewTextBoxColumn ColumnColumn;
        private DataGridViewTextBoxColumn RowColumn;
        private GridViewCheckBoxColumn SEL_Column;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private GridViewCheckBoxColumn gridViewCheckBoxColumn1;
        private Panel pnlTop;
        private Label lblTimeEnd;
        private GroupBox gbTimeRange;
        private Label lblTimeFormat;
        private ComboBox cboTimeFormat;
        private TextBox txtTimeDate;
        private TextBox txtTimeEndDate;
        private Label lblDepth;
        private ComboBox cboDepthFrom;
        private ComboBox cboDepthTo;
        private Label lblDepthTo;
        private GroupBox gbStatistics;
        private ComboBox cboStatistics;
        private Label lblStatistics;
        private CheckBox chkStatistics;
        private Button btnExtract;
        private Panel pnlBottom;
        private Panel pnlMain;
        private Label lblRunID;
        private CheckBox rbWS;
        private TextBox txtRunID;
        private CheckBox cbCompare;
        private ComboBox cbCompareModel;
        private Label lblCompareModel;
        private GroupBox gbCompare;
        private ComboBox cboCompare1;
        private ComboBox cboCompare2;
        private Label lblCompareOption;
        private CheckBox chkDifference;
        private CheckBox chkAbsolute;
        private Label lblNote;

        /// <summary>
        /// InitializeComponent must run before SetTranslation and the grid settings, because both
        /// use controls it creates.
        /// </summary>
        public frmExtractTS()
        {
            // Placeholder with no owner; the full constructor replaces it with the caller's layer
            // manager.
            m_layers = new EFDCLayerManager(null);
            m_bs = new BindingSource();
            m_bsCells = new BindingList<SelCell>();
            _minWidthBU = 24;
            _minWidthTL = 6;
            _minWidthDUB = 45;
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            SetTranslation();

            // Keeps the grid to its designed columns instead of adding one per SelCell property
            // when the binding is set.
            gridFactorEx.AutoGenerateColumns = false;
            gridFactorEx.TopLeftHeaderCell.Value = "No.#";

        }

        /// <summary>
        /// Builds one SelCell per list entry with 1-based IDs. For example, a list of a cell with
        /// ID 4, Col 10, Row 7 followed by a null gives row 1 with L 5, I 10, J 7 and IsUsed true,
        /// and row 2 with IsUsed false. With a null list it returns before touching the grid.
        /// </summary>
        private void ReadNDB()
        {
            int id = 0;
            if (m_listCell == null) return;            
            m_dtfCells = new List<SelCell>();            
            foreach (Cell c in m_listCell)
            {
                id++;
                SelCell s = new SelCell();
                s.ID = id;
                s.IsUsed = false;
                if (c != null)
                {
                    // L is shown 1-based, so it is the cell's ID plus one; the value-changed
                    // handler subtracts one again.
                    s.L = c.ID + 1;
                    s.I = c.Col;
                    s.J = c.Row;
                    s.IsUsed = true;
                }
                m_dtfCells.Add(s); 
            }            
            m_bsCells = new BindingList<SelCell>(m_dtfCells);
            m_bs.DataSource = m_bsCells;
            // Clearing the data source first makes the grid rebind to m_bs, which now holds the
            // new list.
            gridFactorEx.DataSource = null;
            gridFactorEx.DataSource = m_bs;
            gridFactorEx.RefreshEdit();

            txtCellCount.Text = gridFactorEx.RowCount.ToString();
        }

        #region Grid LQM
        /// <summary>
        /// The grid reuses its editing control, so the handler is removed before being added to
        /// keep it from being attached more than once.
        /// </summary>
        private void gridFactorEx_EditingControlShowing(object sender,
          DataGridViewEditingControlShowingEventArgs e)
        {            
            e.Control.KeyPress -= textBox_KeyPress;
            e.Control.KeyPress += textBox_KeyPress;            
        }

        /// <summary>
        /// Only digits and control keys such as Backspace pass into a cell. Inside a text editing
        /// control, both '.' and ',' are turned into the current culture's decimal separator and
        /// rejected if the text already has one. With a comma-decimal culture, typing '.' enters
        /// ','. A minus sign is always rejected.
        /// </summary>
        private static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            DataGridViewTextBoxEditingControl tb = sender as DataGridViewTextBoxEditingControl;
            if (tb != null)
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    e.KeyChar = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                    e.Handled = tb.Text.Contains(e.KeyChar);
                    return;
                }                
            }
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
        }
       
        /// <summary>
        /// Copies each grid row's check box into IsUsed of the SelCell at the same index, treating
        /// an empty check box as false. It stops at whichever of the grid or the list is shorter.
        /// </summary>
        private void AddDgvrtoLSC(ref List<SelCell> dtfCells)
        {
            for (int i = 0; i < gridFactorEx.Rows.Count && i < dtfCells.Count; i++)
            {
                DataGridViewRow dr = gridFactorEx.Rows[i];
                dtfCells[i].IsUsed = (dr.Cells["SEL_Column"].Value != null) ? (bool)dr.Cells["SEL_Column"].Value : false;
            }            
        }

        /// <summary>
        /// Edits to the layer column look the cell up by its 1-based ID. Edits to the row or column
        /// look it up by column and row. In both cases the other fields are filled from the cell
        /// found, or zeroed and unchecked when none is found. The edited row is then renumbered and
        /// the count box refreshed.
        /// </summary>
        private void gridFactorEx_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes made by this handler re-enter here and are ignored while _cvLoad is set.
            if (gridFactorEx.Rows.Count < 1 || _cvLoad) return;
            DataGridViewRow dr = gridFactorEx.Rows[e.RowIndex];            
            // The flag is raised before any sibling cell is written, so those writes do not start
            // a second lookup.
            _cvLoad = true;
            if (e.ColumnIndex == dr.Cells["LayerColumn"].ColumnIndex)
            {
                // The guard flag is cleared before returning, so later edits are still handled for
                // this form.
                if (m_model == null) { _cvLoad = false; return; }
                // Entered layer numbers are 1-based, so "5" looks up cell ID 4. An empty cell
                // gives ID 0. Unparsable text parses to 0 and gives -1, and the branch taken
                // depends on what Grid.Cell returns for that.
                int id = dr.Cells["LayerColumn"].Value  != null ? Utilities.ParseInt(dr.Cells["LayerColumn"].Value.ToString(), 0) - 1 : 0;
                Cell c = m_model.Grid.Cell(id);
                if (c == null) 
                {
                    // No matching cell: row and column are zeroed and the row is unselected, so it
                    // reads as unused.
                    dr.Cells["RowColumn"].Value = 0;
                    dr.Cells["ColumnColumn"].Value = 0;
                    dr.Cells["SEL_Column"].Value = false;
                }
                else 
                { 
                    dr.Cells["ColumnColumn"].Value = c.Col;
                    dr.Cells["RowColumn"].Value = c.Row;
                    dr.Cells["SEL_Column"].Value = true;
                }
            }
            else if (e.ColumnIndex == dr.Cells["RowColumn"].ColumnIndex)
            {
                if (m_model == null) { _cvLoad = false; return; }
                // Column and row are both read because a grid cell is found by the pair; a blank
                // partner entry counts as 0.
                int r = dr.Cells["RowColumn"].Value != null ? Utilities.ParseInt(dr.Cells["RowColumn"].Value.ToString(), 0) : 0;
                int c = dr.Cells["ColumnColumn"].Value != null ? Utilities.ParseInt(dr.Cells["ColumnColumn"].Value.ToString(), 0) : 0;
                Cell cell = m_model.Grid.Cell(c, r);
                if (cell == null)
                {
                    dr.Cells["LayerColumn"].Value = 0;
                    dr.Cells["SEL_Column"].Value = false;
                }
                else
                {
                    // The found cell's ID is written back 1-based to match what the layer column
                    // expects.
                    dr.Cells["LayerColumn"].Value = cell.ID + 1;
                    dr.Cells["SEL_Column"].Value = true;
                }
            }
            else if (e.ColumnIndex == dr.Cells["ColumnColumn"].ColumnIndex)
            {
                if (m_model == null) { _cvLoad = false; return; }
                int cl = dr.Cells["ColumnColumn"].Value != null ? Utilities.ParseInt(dr.Cells["ColumnColumn"].Value.ToString(), 0) : 0;
                int rw = dr.Cells["RowColumn"].Value != null ? Utilities.ParseInt(dr.Cells["RowColumn"].Value.ToString(), 0) : 0;
                Cell c = m_model.Grid.Cell(cl, rw);
                if (c == null)
                {
                    dr.Cells["LayerColumn"].Value = 0;
                    dr.Cells["SEL_Column"].Value = false;
                }
                else
                {
                    dr.Cells["LayerColumn"].Value = c.ID + 1;
                    dr.Cells["SEL_Column"].Value = true;
                }                
            }
            // The first column always shows the row's 1-based position, whatever was edited.
            dr.Cells[0].Value = dr.Index + 1;            
            _cvLoad = false;
            txtCellCount.Text = gridFactorEx.RowCount.ToString();            
        }

        private void gridFactorEx_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

        }

        private static void PasteClipboardValueRaw(DataGridView dgv)
        {
            try
            {
                string clipboardValue = "";
                string[] lines = clipboardValue.Split('\n');                
                int cnt = 0;
                int rowCurrent = dgv.CurrentCell.RowIndex;
                int colCurrent = dgv.CurrentCell.ColumnIndex;
                foreach (string line in lines)
                {
                    if (rowCurrent >= dgv.RowCount || line.Length <= 0)
                        break;
                    string[] vals = line.Split('\t');
                    for (int i = 0; i < vals.GetLength(0); i++)
                    {
                        if (colCurrent + i >= dgv.ColumnCount)
                            break;
                        DataGridViewCell cell = dgv[colCurrent + i, rowCurrent];
                        if (!cell.ReadOnly && cell.Value != null)
                        {
                            if (!cell.Value.ToString().Equals(vals[i]))
                            {
                                cell.Value = Convert.ChangeType(vals[i], cell.ValueType);
                                cell.Style.BackColor = System.Drawing.Color.Tomato;                                
                            }
                            else
                            {
                                cnt++;
                            }
                        }
                    }
                    rowCurrent++;
                    if (cnt > 0)
                    {
                        MessageBox.Show(string.Format("{0} Cell(s) have been copied.", cnt));                        
                    }
                }
            }
            catch (FormatException)
            {                
                MessageBox.Show("The data in Clipboard is not in a valid state to be pasted");
            }
        }

        private void gridFactorEx_CellValueChanged_1(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void gridFactorEx_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Ctrl+V is passed to the shared DataGrid key handler for gridFactorEx. Nothing is done
        /// when the grid has no rows.
        /// </summary>
        private void nameValSchLab_KeyDown(object sender, KeyEventArgs e)
        {            
            if (gridFactorEx.Rows.Count == 0)
                return;
            if (e.Control && e.KeyCode == Keys.V)
            {
                DataGrid.dgvData_KeyDown(sender, e, gridFactorEx, null);                
            }
        }
        #endregion

        /// <summary>
        /// Chains to the parameterless constructor, so the controls exist before any of them are
        /// filled. If ListCells is null, ReadNDB leaves the grid unbound and empty. The compare
        /// list holds every other model in the manager, compared by reference. Comparison can be
        /// switched on only when the manager holds more than one model.
        /// </summary>
        public frmExtractTS(Form parent, ModelManager manager, Model model, EFDCLayerManager layers, EFDCChart chart = null, List<Cell> ListCells = null, bool VPTS = false) : this()
        {
            m_manager = manager;
            m_model = model;
            m_layers = layers;
            echart = chart;
            bVPTS = VPTS;
            if (VPTS) this.Text = "VPTimeSeries Extraction";
            else this.Text = "TimeSeries Extraction";
            m_listCell = ListCells;

            ReadNDB();

            txtRunID.Text = m_model.RunID;

            List<object> mm = new List<object>();
            foreach (Model m in m_manager.Models)
            { if (m != model) mm.Add(m); }
            cbCompareModel.DataSource = mm;

            cbCompare.Checked = false;
            cbCompare.Enabled = m_manager.Models.Count > 1;
            // Both compare controls start disabled, since the compare box is unchecked just above.
            cbCompareModel.Enabled = cbCompare.Checked;
            rbWS.Checked = true;
            rbWS.Enabled = cbCompare.Checked;
            
            gContrxTimesteps.Visible = !bVPTS;
            btnCopyData.Visible = false;
            BindParameterQuantities();
            if (m_layers != null && m_layers.Layers.Count > 0)
            {
                // Layers are bound through a new BindingSource only when there is at least one,
                // otherwise the list box keeps its designer contents.
                cbLayers.DataSource = new BindingSource(m_layers.Layers, null);
            }
            if (!bVPTS)
            {
                // Saved result times take priority, giving their first and last entries as the
                // range. Without them, the run's configured begin and end times are used.
                if (m_model.Results.Times != null && m_model.Results.Times.Length > 0)
                {
                    TimeStart = m_model.Results.Times[0];
                    TimeEnd = m_model.Results.Times[m_model.Results.Times.Length - 1];
                }
                else
                {
                    TimeStart = m_model.Timing.TBEGIN;
                    TimeEnd = m_model.Timing.TEND;
                }
                // Times are shown with four decimals, and as dates by adding them as days to
                // DateBase. A TimeStart of 1.5 shows 1.5000 and a date one and a half days after
                // DateBase.
                txtTimeStart.Text = TimeStart.ToString("F4");
                txtTimeEnd.Text = TimeEnd.ToString("F4");
                txtTimeDate.Text = m_model.Timing.DateBase.AddDays(TimeStart).ToString(StringConstants.FormatDateTime);
                txtTimeEndDate.Text = m_model.Timing.DateBase.AddDays(TimeEnd).ToString(StringConstants.FormatDateTime);
            }
            // The save/plot group is matched to the timestep group's width, and the form is sized
            // to end just past it.
            gbSaveOrPlot.Width = gContrxTimesteps.Width;
            this.Width = gbSaveOrPlot.Left + gbSaveOrPlot.Width + _minWidthBU;            
        }

        /// <summary>
        /// Sets the hover hints for the tool buttons. Because it runs from the parameterless
        /// constructor, every construction path gets them.
        /// </summary>
        private void SetTranslation()
        {
            toolTip1.SetToolTip(btnFill, "Input the value into those cells that have AorD value to 1 or 3.");
            toolTip1.SetToolTip(btnCircle, "Like above, but the input values is from diameter input.");
            toolTip1.SetToolTip(btnMasstoElements, "Like above, but the input values is from Mass balance value list commands");
            toolTip1.SetToolTip(btnNDB, "Generate N, D, B values from X,Y input.");
            toolTip1.SetToolTip(btnFillValues, "Copy the first Value into the blank cells.");
            toolTip1.SetToolTip(btnCopyData, "This function will copy the data of the dates and values into the clipboard.");
            toolTip1.SetToolTip(btnCopyData, "The data you copy can be pasted into a Word or Excel Document.");
        }

    }    
}
