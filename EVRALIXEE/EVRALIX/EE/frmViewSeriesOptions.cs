/*
 * Collects which series, constituent classes and layers a results view should use, and how layers
 * and classes are combined. A caller sets the public model, series and selection fields, calls the
 * Show methods to turn each bool array into a two-column DataTable bound to a grid, and then opens
 * the form as a dialog. A ticked row lives only in the grid until OK, which rebuilds isSeries,
 * isLayers and isClasses from the grids and copies the radio states into the average/sum flags.
 * The select-all boxes rewrite the arrays and rebuild their grids. Cell clicks sync each
 * select-all box back from the rows, with its handler detached so the two paths do not trigger
 * each other. Nested classes add a header check-box column and a right-click column chooser for
 * grids.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Windows.Forms.VisualStyles;
using EVRALIX.EFDC;
using System.Linq;

namespace EVRALIX.EE
{
    /// <summary>
    /// Options dialog for a results view. It lists data series, constituent classes and layers in
    /// three check-box grids and returns the picks in isSeries, isClasses and isLayers. It also
    /// returns the sum/average choices in isAVG/isSUM and isClsAVG/isClsSUM once OK is pressed.
    /// </summary>
    public class frmViewSeriesOptions : System.Windows.Forms.Form
    {
        #region Properties
        /// <summary>
        /// Model given to the constructor. ShowClasses reads its water-quality parameters and its
        /// phytoplankton and zooplankton modules from here, and the class select-all handler passes
        /// it back into ShowClasses.
        /// </summary>
        Model m_model;
        /// <summary>
        /// Single series. ShowValue builds the layer rows from its ColCnt and Columns, and the
        /// fallback branch of ShowClasses numbers one class row per entry in the first dimension of
        /// its Values.
        /// </summary>
        public EFDC_DataSeries m_series;
        /// <summary>
        /// Used by ShowValue for the layer rows only when m_series is null.
        /// </summary>
        public ConcentrationDataSeries m_cseries;
        /// <summary>
        /// Rows of the series grid in ShowSeries. The layer select-all handler also reads the
        /// column count of its first element, so that path needs at least one entry.
        /// </summary>
        public List<EFDC_DataSeries> m_lstseries;
        /// <summary>
        /// When non-null, the series select-all handler rebuilds the grid through ShowHarSeries and
        /// returns before the other series lists are looked at.
        /// </summary>
        public List<HarmonicDataSeries> ListHarseries;
        /// <summary>
        /// Fallback list for ShowSeries and the select-all handlers, read only when m_lstseries is
        /// null.
        /// </summary>
        public List<ConcentrationDataSeries> m_lstcseries;
        public Dictionary<int, int> dict = new Dictionary<int, int>();
        /// <summary>
        /// Path that btnExcel_Click opens, and only when a file exists there.
        /// </summary>
        public string strFile;
        public int numberOfColumnsInImportFile;
        /// <summary>
        /// Read by ShowValue to pre-select the layer radios and overwritten from radioAvg on OK. It
        /// therefore works as both the dialog's input and its result.
        /// </summary>
        public bool isAVG;
        public bool isSUM;

        /// <summary>
        /// Class-page counterpart of isAVG: ShowClasses reads it and OK writes it from
        /// radioClassAVG.
        /// </summary>
        public bool isClsAVG;
        public bool isClsSUM;

        /// <summary>
        /// Decides which module supplies the class rows in ShowClasses and whether the layer radio
        /// panel is shown.
        /// </summary>
        DataSeriesType m_seriesType;
        /// <summary>
        /// One flag per layer row. Null means every layer starts selected on the next ShowValue. OK
        /// replaces it with an array sized to the layer grid's row count.
        /// </summary>
        public bool[] isLayers;
        /// <summary>
        /// One flag per series row, in list order. It is indexed by row, so it must be at least as
        /// long as the list being shown.
        /// </summary>
        public bool[] isSeries;
        /// <summary>
        /// One flag per class row. For water quality, toxics, dye and the two sediment types,
        /// ShowClasses rebuilds it from selClss, so an earlier selection is not carried over on
        /// those paths.
        /// </summary>
        public bool[] isClasses;
        public int iCls;

        private System.ComponentModel.IContainer components;
        #endregion
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Also carries DialogResult.Cancel from the designer, so pressing it ends a modal dialog
        /// even apart from cancelBtn_Click.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnFieldCalc;
        private System.Windows.Forms.RadioButton radioSum;
        private System.Windows.Forms.RadioButton radioAvg;
        /// <summary>
        /// The layer radio that means neither average nor sum. It is checked whenever isAVG and
        /// isSUM are both false.
        /// </summary>
        private System.Windows.Forms.RadioButton rd_0;
        private System.Windows.Forms.CheckBox cb_selectAllSeries;
        private System.Windows.Forms.CheckBox cb_selectAllLayers;
        /// <summary>
        /// Classes page. It sits at index 1 of the tab control while present, which ShowClass and
        /// VisibleLayer depend on.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox cb_selectAllClass;
        private System.Windows.Forms.RadioButton radioClassSum;
        private System.Windows.Forms.RadioButton radioClassAVG;
        /// <summary>
        /// Plain-value option on the class page, the counterpart of rd_0 for the class flags.
        /// </summary>
        private System.Windows.Forms.RadioButton ClassValue;
        #region Methods
        /// <summary>
        /// Only removes the classes page. Passing true does not add it back once removed.
        /// </summary>
        public void ShowClass(bool show)
        {
            if (show == false)
                tabControl1.TabPages.Remove(tabPage4);
        }
        /// <summary>
        /// curSeries opens the layers page, and type picks the class source and the layer panel's
        /// visibility. The grids stay empty until a Show method is called.
        /// </summary>
        public frmViewSeriesOptions(Model model, bool curSeries, DataSeriesType type)
        {
            // Runs first because the lines below use tabControl1 and panel4, which exist only
            // after the designer code has built them.
            InitializeComponent();

            m_model = model;
            
            // Takes the form's icon from the running executable.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            if (curSeries)
            {
                // In designer order the pages are series, classes and layers, so index 2 opens the
                // layers page while all three are present.
                this.tabControl1.SelectedTab = this.tabControl1.TabPages[2];
            }
            m_seriesType = type;
            // For these series types the layer average/sum panel, including its select-all box, is
            // hidden.
            if (m_seriesType == DataSeriesType.Vegetation)
            {
                panel4.Visible = false;
            }
            else if (m_seriesType == DataSeriesType.Notset)
            {
                // Every other type keeps the designer default, in which panel4 is visible.
                panel4.Visible = true;
            }
        }

        private void panel6_Paint(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Hides individual radios without changing their Checked state, so a hidden radio can
        /// still be the one stored on OK.
        /// </summary>
        public void VisibleAVG_SUM(bool isAVG, bool isSUM)
        {
            radioAvg.Visible = isAVG;
            radioSum.Visible = isSUM;
        }
        /// <summary>
        /// Same as VisibleAVG_SUM, applied to the two class radios. The Checked states are left as
        /// they are.
        /// </summary>
        public void VisibleClassAVG_SUM(bool isAVG, bool isSUM)
        {
            radioClassAVG.Visible = isAVG;
            radioClassSum.Visible = isSUM;
        }
        public void VisibleLayer(bool islayer)
        {
            // Removes whichever page is currently at index 1. That is the classes page while all
            // pages are present, and the layers page once the classes page has been removed.
            tabControl1.TabPages.RemoveAt(1);
        }

        /// <summary>
        /// Fills the series grid from ListHarseries and then syncs the select-all box with the new
        /// rows, which ShowSeries does not do.
        /// </summary>
        public void ShowHarSeries(string sTitle = "Series")
        {
            DataTable table = new DataTable();

            // The bool column comes first and the label second, the order btnOK_Click relies on
            // when it reads Cells[0] and Cells[1].
            table.Columns.Add(HiddenStrings.EEStrings.Get(2130271355 ^ 2130279569), typeof(bool));
            table.Columns.Add(HiddenStrings.EEStrings.Get(1128854551 ^ 1128806055), typeof(string));
            // Casting to object makes this a plain reference comparison, so any overloaded
            // equality operator on the list type is not used.
            if((object)ListHarseries!=null)
            {
                if (isSeries == null)
                {
                    // With no earlier selection, every series starts selected.
                    isSeries = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, ListHarseries.Count));
                }
                for (int i = 0; i < ListHarseries.Count; i++)
                {
                    // Needs isSeries to be at least as long as the list. A longer array from an
                    // earlier, larger selection only leaves its extra entries unused.
                    table.Rows.Add(isSeries[i], ListHarseries[i].ToString());
                }
            }
            else
            {
                if (isSeries == null)
                {
                    isSeries = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, ListHarseries.Count));
                }
                if ((object)ListHarseries!=null)
                {
                    for (int i = 0; i < ListHarseries.Count; i++)
                    {
                        table.Rows.Add(isSeries[i], ListHarseries[i].ToString());
                    }
                }
            }
            // Clearing DataSource first makes the grid drop its old columns before the new table
            // is bound.
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = table;
            // After binding, the rows hold the restored flags, so the select-all box is set to
            // checked only when every row is ticked.
            cbsellectAllSeries();
        }
        /// <summary>
        /// Fills the series grid from m_lstseries, or from m_lstcseries when that is null, seeding
        /// each check box from isSeries.
        /// </summary>
        public void ShowSeries(string sTitle = "Series")
        {
            DataTable table = new DataTable();

            table.Columns.Add(HiddenStrings.EEStrings.Get(-78597962 >> 4 ^ -4903967), typeof(bool));
            table.Columns.Add(HiddenStrings.EEStrings.Get(-628761013 ^ -628810501), typeof(string));
            if (m_lstseries != null)
            {
                if (isSeries == null)
                {
                    // With no earlier selection, every series starts selected; the array length
                    // follows the list's count.
                    isSeries = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, m_lstseries.Count));
                }
                // Row i shows the i-th series' ToString text, so row order matches list order and
                // the index of isSeries.
                for (int i = 0; i < m_lstseries.Count; i++)
                {
                    table.Rows.Add(isSeries[i], m_lstseries[i].ToString());
                }
            }
            else
            {
                // Reached only when m_lstseries is null, so the concentration list supplies both
                // the default size and the rows.
                if (isSeries == null)
                {
                    isSeries = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, m_lstcseries.Count));
                }
                if (m_lstcseries != null)
                {
                    for (int i = 0; i < m_lstcseries.Count; i++)
                    {
                        table.Rows.Add(isSeries[i], m_lstcseries[i].ToString());
                    }
                }
            }
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = table;

        }
        /// <summary>
        /// Builds the class grid for the current series type, seeds it from selClss, and then
        /// restores the class radios from the stored flags. The model argument chooses the module,
        /// but several inner steps read m_model.
        /// </summary>
        public void ShowClasses(Model model, int selClss = 0, string sTitle = "Class")
        {
            DataTable table = new DataTable();
            table.Columns.Add(HiddenStrings.EEStrings.Get(-2049530230 ^ -2049538464), typeof(bool));
            table.Columns.Add(HiddenStrings.EEStrings.Get(-1717593296 ^ 1486974028 ^ -1052887604), typeof(string));
            // A negative selClss means all classes start selected. Any other value selects only
            // that index, so it must be below the class count of the chosen module.
            bool isAllselected = selClss < 0;
            // Water-quality rows come in three blocks: the fixed parameter rows, then the algae
            // classes, then the zooplankton classes.
            if (m_seriesType == DataSeriesType.WaterQuality)
            {
                if(model!=null && model.WQModule != null)
                {
                    // The array takes its length from the module's NWQV, so it has to cover 19
                    // rows plus every algae and zooplankton row that follows.
                    isClasses = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(isAllselected, model.WQModule.NWQV));
                    if (!isAllselected && isClasses.Length > 0)
                    {
                        isClasses[selClss] = true;
                    }
                    // Parameter descriptions come from WaterQuality.GetParametersWQ. The flag
                    // passed in depends on the module's IsWQ102 setting.
                    EEParameter[] wq_p = WaterQuality.GetParametersWQ(!m_model.WQModule.IsWQ102);
                    int NWQV;
                    // The row count for this block is fixed at 19 and does not follow the module's
                    // own NWQV.
                    NWQV = 19;
                    // idx keeps counting across the water-quality, phytoplankton and zooplankton
                    // loops. isClasses is therefore read in that order, one flag per displayed
                    // row.
                    int idx = 0;
                    for (int i = 0; i < NWQV; i++)
                    {
                        // The water-quality descriptions start at offset 9 in the parameter array,
                        // so row i shows parameter i + 9.
                        table.Rows.Add(isClasses[idx], wq_p[i + 9].Desc);
                        idx++;
                    }
                    PhytoplanktonModule phyto = m_model.PhytoModule;
                    ZooplanktonModule zoop = m_model.ZoopModule;
                    if (phyto != null)
                    {
                        // Besides adding rows, this copies the phytoplankton module's NALGAE onto
                        // the model.
                        m_model.NALGAE = phyto.NALGAE;
                        for (int i = 0; i < phyto.Classes.Count; i++)
                        {
                            table.Rows.Add(isClasses[idx], phyto.Classes[i].Name);
                            idx++;
                        }
                    }
                    if (m_model!=null && m_model.ZoopModule!=null)
                    {
                        // The count comes from zoop.NZOOP while the names come from
                        // ZoopModule.Classes, so that list must hold at least NZOOP entries.
                        for (int i = 0; i < zoop.NZOOP; i++)
                        {
                            table.Rows.Add(isClasses[idx], m_model.ZoopModule.Classes[i].Name);
                            idx++;
                        }
                    }
                }

                
            }
            else if (m_seriesType == DataSeriesType.Toxics || m_seriesType == DataSeriesType.ToxWet || m_seriesType == DataSeriesType.ToxDry)
            {
                if (model != null && model.ToxicModule != null)
                {
                    // Toxic, wet toxic and dry toxic series all share the toxic module's class
                    // list.
                    isClasses = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(isAllselected, model.ToxicModule.Classes.Count));
                    if (!isAllselected && isClasses.Length > 0)
                    {
                        isClasses[selClss] = true;
                    }
                    for (int i = 0; i < model.ToxicModule.Classes.Count; i++)
                    {
                        table.Rows.Add(isClasses[i], model.ToxicModule.Classes[i].Name);
                    }
                }
            }
            else if (m_seriesType == DataSeriesType.Dye)
            {
                if (model != null && model.DyeModule != null)
                {
                    // One row per dye class, with isClasses sized to that list.
                    isClasses = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(isAllselected, model.DyeModule.Classes.Count));
                    if (!isAllselected && isClasses.Length > 0)
                    {
                        isClasses[selClss] = true;
                    }
                    for (int i = 0; i < model.DyeModule.Classes.Count; i++)
                    {
                        table.Rows.Add(isClasses[i], model.DyeModule.Classes[i].Name);
                    }
                }
            }
            else if (m_seriesType == DataSeriesType.Cohesive)
            {
                if (model != null && model.SedimentModule != null && model.SedimentModule.Classes != null)
                {
                    // The first NSED entries of the shared class list are the sediment classes.
                    // For example, with 5 classes and NSED = 3, sediment shows classes 0–2.
                    List<SedimentClass> scls = model.SedimentModule.Classes.Take(model.NSED).ToList();
                    isClasses = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(isAllselected, scls.Count));
                    if (!isAllselected && isClasses.Length > 0)
                    {
                        isClasses[selClss] = true;
                    }
                    for (int i = 0; i < scls.Count; i++)
                    {
                        table.Rows.Add(isClasses[i], scls[i].Name);
                    }
                }
            }
            else if (m_seriesType == DataSeriesType.NonCohesive)
            {
                if (model != null && model.SedimentModule != null && model.SedimentModule.Classes != null)
                {
                    // The entries after the first NSED are shown for the sand module. With 5
                    // classes and NSED = 3, that is classes 3 and 4.
                    List<SedimentClass> scls = model.SedimentModule.Classes.Skip(model.NSED).ToList();
                    isClasses = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(isAllselected, scls.Count));
                    if (!isAllselected && isClasses.Length > 0)
                    {
                        isClasses[selClss] = true;
                    }
                    for (int i = 0; i < scls.Count; i++)
                    {
                        table.Rows.Add(isClasses[i], scls[i].Name);
                    }
                }
            }
            else
            {
                // For any other series type the rows are numbered classes taken from the shape of
                // m_series.Values.
                if (m_series != null)
                {
                    // An earlier selection is kept unless it is missing or all classes were asked
                    // for. In that case it is rebuilt to match Values.
                    if ((isClasses == null || isAllselected) && m_series.Values != null)
                    {
                        // GetUpperBound(0) + 1 is the length of the first dimension. An upper
                        // bound of 4 gives 5 classes.
                        isClasses = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(isAllselected, m_series.Values.GetUpperBound(0) + 1));
                    }
                    if (!isAllselected)
                    {
                        isClasses[selClss] = true;
                    }
                    if (m_series.Values != null)
                    {
                        for (int i = 0; i < m_series.Values.GetUpperBound(0) + 1; i++)
                        {
                            // The label is formatted with a 1-based number, so class index 0 is
                            // shown as 1.
                            table.Rows.Add(isClasses[i], String.Format(HiddenStrings.EEStrings.Get(785308945 >> 5 ^ 24517180), (i + 1)));
                        }
                    }
                }
            }
            // The class grid is unbound before the new table is bound so its old columns are
            // dropped.
            dataGridView3.DataSource = null;
            dataGridView3.DataSource = table;

            // Syncs the class select-all box after the rows exist. That call detaches the box's
            // handler, so no rebuild follows.
            cbsellectAllClass();
            // Exactly one of the three class radios ends up checked. The plain-value option is
            // used when neither average nor sum was stored.
            radioClassAVG.Checked = isClsAVG;
            radioClassSum.Checked = isClsSUM;
            ClassValue.Checked = !isClsAVG && !isClsSUM;
        }
        /// <summary>
        /// Fills the layer grid from m_series, or from m_cseries when that is null, and then
        /// restores the layer radios.
        /// </summary>
        public void ShowValue(string sTitle = "Layer")
        {
            DataTable table = new DataTable();

            table.Columns.Add(HiddenStrings.EEStrings.Get(1496166135 ^ 1496157725), typeof(bool));
            table.Columns.Add(HiddenStrings.EEStrings.Get(2104714646 ^ 2104731430), typeof(string));
            if (m_series != null)
            {
                if (isLayers == null)
                {
                    // With no earlier selection, every layer of the current series starts
                    // selected.
                    isLayers = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, m_series.ColCnt));
                }
                for (int i = 0; i < m_series.ColCnt; i++)
                {
                    // Each row's label is the series column at that index, so row i matches
                    // isLayers[i].
                    table.Rows.Add(isLayers[i], m_series.Columns[i]);
                }
            }
            else
            {
                if (isLayers == null)
                {
                    isLayers = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, m_cseries.ColCnt));
                }
                if (m_cseries != null)
                {
                    // Tracks whether every layer is ticked so the select-all box matches the rows.
                    // Setting it here goes through the handler, because the handler is not
                    // detached.
                    bool allSeriesSel = true;
                    for (int i = 0; i < m_cseries.ColCnt; i++)
                    {
                        table.Rows.Add(isLayers[i], m_cseries.Columns[i]);
                        allSeriesSel &= isLayers[i];
                    }
                    cb_selectAllLayers.Checked = allSeriesSel;
                }

            }
            // Rebinding after the loop means the select-all box above is set before the new rows
            // appear.
            dataGridView2.DataSource = null;
            dataGridView2.DataSource = table;

            // Widens the label column of the series grid, not the layer grid bound just above.
            if (dataGridView1.Columns.Count > 1)
                dataGridView1.Columns[1].Width = 200;
            // Same rule for the layer radios: rd_0 stands for neither average nor sum.
            radioAvg.Checked = isAVG;
            // radioAvg and radioSum share a container with rd_0, so setting one of them clears the
            // others. The last assignment decides when the flags disagree.
            radioSum.Checked = isSUM;
            rd_0.Checked = !isAVG && !isSUM;
        }
        /// <summary>
        /// The m_model parameter shadows the field, so the title comes from whichever model the
        /// caller passes.
        /// </summary>
        public string GetWQColumnTitle(Model m_model, int ClassIdx)
        {
            int num;
            // Parameter ids for the water-quality classes start at 1701, so ClassIdx 0 maps to
            // 1701 and ClassIdx 3 maps to 1704.
            num = 1701 + ClassIdx;
            // The number is cast to the Parameters enum and used as a key into the model's
            // parameter table. The abbreviation stored there is returned.
            return m_model.Parameters[(Parameters)num].Abbr;
        }
        #endregion

        #region EventHandlers
        private void frmEFDCEdit_Load(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Opens strFile through Process.Start. The path is wrapped in quotes so a path with spaces
        /// stays one argument.
        /// </summary>
        private void btnExcel_Click(object sender, System.EventArgs e)
        {
            // File.Exists is false for a null or missing path, and in that case nothing is
            // started.
            if (System.IO.File.Exists(strFile))
            {
                Process.Start(HiddenStrings.EEStrings.Get(259312068 ^ 259263236), "\"" + strFile + "\"");
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Each result array is sized to its grid's rows. A row whose label cell is empty or
            // whitespace stays false even if it is ticked.
            isLayers = new bool[dataGridView2.Rows.Count];
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                // Cells[1] holds the label and Cells[0] holds the check box, matching the column
                // order added in the Show methods.
                if (dataGridView2.Rows[i].Cells[1].Value != null && dataGridView2.Rows[i].Cells[1].Value.ToString().Trim() != "")
                {
                    isLayers[i] = false;
                    if (dataGridView2.Rows[i].Cells[0].Value != null && (bool)dataGridView2.Rows[i].Cells[0].Value)
                    {
                        isLayers[i] = true;
                    }
                }
            }

            // Series flags are rebuilt the same way from the series grid, so a series without a
            // label is never selected.
            isSeries = new bool[dataGridView1.Rows.Count];
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells[1].Value != null && dataGridView1.Rows[i].Cells[1].Value.ToString().Trim() != "")
                {
                    isSeries[i] = false;
                    if (dataGridView1.Rows[i].Cells[0].Value != null && (bool)dataGridView1.Rows[i].Cells[0].Value)
                    {
                        isSeries[i] = true;
                    }
                }
            }

            // Class flags come from the class grid. If that page was removed, the grid has no rows
            // and the array is empty.
            isClasses = new bool[dataGridView3.Rows.Count];
            for (int i = 0; i < dataGridView3.Rows.Count; i++)
            {
                if (dataGridView3.Rows[i].Cells[1].Value != null && dataGridView3.Rows[i].Cells[1].Value.ToString().Trim() != "")
                {
                    isClasses[i] = false;
                    if (dataGridView3.Rows[i].Cells[0].Value != null && (bool)dataGridView3.Rows[i].Cells[0].Value)
                    {
                        isClasses[i] = true;
                    }
                }
            }
            // The radio states are copied only here. Cancelling leaves the previously stored
            // values untouched.
            isAVG = radioAvg.Checked;
            isSUM = radioSum.Checked;
            isClsAVG = radioClassAVG.Checked;
            isClsSUM = radioClassSum.Checked;
            // Setting DialogResult returns OK to a ShowDialog caller. Close then ends the dialog.
            this.DialogResult = DialogResult.OK;
            // Restores the default cursor before the dialog closes.
            Cursor.Current = Cursors.Default;
            this.Close();
        }

        private void cancelBtn_Click(object sender, System.EventArgs e)
        {
            // On a modal form, setting DialogResult to Cancel closes the dialog without copying
            // any selections back.
            DialogResult = DialogResult.Cancel;
        }

        private void panel1_Paint(object sender, EventArgs e)
        {

        }

        private void splitContainer1_Panel2_Paint(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the box's new state into every series flag and rebuilds the grid from those
        /// flags.
        /// </summary>
        private void cb_selectAllSeries_CheckedChanged(object sender, EventArgs e)
        {
            if (ListHarseries != null)
            {
                if (isSeries == null)
                {
                    isSeries = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, ListHarseries.Count));
                }
                for (int i = 0; i < ListHarseries.Count; i++)
                {
                    isSeries[i] = cb_selectAllSeries.Checked;
                }
                // ShowHarSeries resyncs this box through cbsellectAllSeries, which detaches this
                // handler, so the rebuild does not loop back here.
                ShowHarSeries();
                return;
            }
            if(m_lstseries!=null)
            {
                if (isSeries == null)
                {
                    isSeries = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, m_lstseries.Count));
                }
                // Only indices up to the list count are overwritten; the grid is then rebuilt from
                // isSeries.
                for (int i = 0; i < m_lstseries.Count; i++)
                {
                    isSeries[i] = cb_selectAllSeries.Checked;
                }
            }
            else
            {
                if (isSeries == null)
                {
                    isSeries = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, m_lstcseries.Count));
                }
                for (int i = 0; i < m_lstcseries.Count; i++)
                {
                    isSeries[i] = cb_selectAllSeries.Checked;
                }
            }
            // ShowSeries does not touch the box, so the rebuild cannot re-enter this handler.
            ShowSeries(HiddenStrings.EEStrings.Get(-1565907339 ^ -1565858641));
        }

        /// <summary>
        /// Copies the box's new state into every layer flag and rebuilds the layer grid through
        /// ShowValue.
        /// </summary>
        private void cb_selectAllLayers_CheckedChanged(object sender, EventArgs e)
        {
            if(m_lstseries!=null)
            {
                if (isLayers == null)
                {
                    // The layer count is taken from the first series in the list, so all listed
                    // series are expected to share the same columns.
                    isLayers = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, m_lstseries[0].ColCnt));
                }
                for (int i = 0; i < m_lstseries[0].ColCnt; i++)
                {
                    isLayers[i] = cb_selectAllLayers.Checked;
                }
            }
            else
            {
                if (isLayers == null)
                {
                    isLayers = Enumerable.ToArray<bool>(Enumerable.Repeat<bool>(true, m_lstcseries[0].ColCnt));
                }
                for (int i = 0; i < m_lstcseries[0].ColCnt; i++)
                {
                    isLayers[i] = cb_selectAllLayers.Checked;
                }
            }
            // On the m_cseries path ShowValue sets this box again, but to the value it already has
            // after every flag was overwritten, so CheckedChanged does not fire a second time.
            ShowValue(HiddenStrings.EEStrings.Get(1926056488 ^ 1926090428));

        }

        private void btnFieldCalc_Click(object sender, EventArgs e)
        {
            
        }

        private void cb_selectAllClass_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box passes -1, which selects every class. Clearing it passes 0, which
            // leaves only the first class selected rather than none.
            ShowClasses(m_model, cb_selectAllClass.Checked ? -1 : 0, HiddenStrings.EEStrings.Get(unchecked(1525325642 - -914271059) ^ -1855354761));
        }

        /// <summary>
        /// Wired to CellContentClick, so it runs when a check box in the class grid is clicked.
        /// </summary>
        private void dataGridView3_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            cbsellectAllClass();
        }

        /// <summary>
        /// Wired to CellContentClick on the series grid. It only syncs the select-all box and
        /// leaves isSeries unchanged until OK.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            cbsellectAllSeries();
        }

        /// <summary>
        /// Layer-grid counterpart. The flags themselves are read back only in btnOK_Click.
        /// </summary>
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            cbsellectAllLayers();
        }
        private void cbsellectAllSeries()
        {
            Boolean ischeck = true;
            Boolean ischeck2 = false;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.Cells[0].EditedFormattedValue!=null)
                {
                    // EditedFormattedValue is read rather than Value because CellContentClick
                    // fires before the clicked check box commits. This way the just-clicked state
                    // is counted. With no rows, ischeck stays true and the box ends up checked.
                    Boolean.TryParse(r.Cells[0].EditedFormattedValue.ToString(), out ischeck2);
                ischeck &= ischeck2;
                }
            }
            // Detach the handler before setting Checked. Otherwise the assignment would fire
            // cb_selectAllSeries_CheckedChanged, which overwrites every row and rebuilds the grid
            // from the current mouse click.
            cb_selectAllSeries.CheckedChanged -= new System.EventHandler(this.cb_selectAllSeries_CheckedChanged);
            cb_selectAllSeries.Checked = ischeck;
            cb_selectAllSeries.CheckedChanged += new System.EventHandler(this.cb_selectAllSeries_CheckedChanged);
        }

        private void cbsellectAllClass()
        {
            Boolean ischeck = true;
            Boolean ischeck2 = false;
            foreach (DataGridViewRow r in dataGridView3.Rows)
            {
                if(r.Cells[0].EditedFormattedValue!=null)
                {
                    Boolean.TryParse(r.Cells[0].EditedFormattedValue.ToString(), out ischeck2);
                ischeck &= ischeck2;
                }
            }
            // Detached for the same reason as in the series case. Re-entering would call
            // ShowClasses and reset the selection to all or only the first class.
            cb_selectAllClass.CheckedChanged -= new System.EventHandler(this.cb_selectAllClass_CheckedChanged);
            cb_selectAllClass.Checked = ischeck;
            cb_selectAllClass.CheckedChanged += new System.EventHandler(this.cb_selectAllClass_CheckedChanged);
        }
        
        /// <summary>
        /// Same rule as the series case. A row whose check value cannot be parsed counts as
        /// unticked and clears the box.
        /// </summary>
        private void cbsellectAllLayers()
        {
            Boolean ischeck = true;
            Boolean ischeck2 = false;
            foreach (DataGridViewRow r in dataGridView2.Rows)
            {
                if(r.Cells[0].EditedFormattedValue!=null)
                {
                    Boolean.TryParse(r.Cells[0].EditedFormattedValue.ToString(), out ischeck2);
                ischeck &= ischeck2;
                }
            }
            // Detached so that syncing the box does not run cb_selectAllLayers_CheckedChanged,
            // which would force every layer on or off.
            cb_selectAllLayers.CheckedChanged -= new System.EventHandler(this.cb_selectAllLayers_CheckedChanged);
            cb_selectAllLayers.Checked = ischeck;
            cb_selectAllLayers.CheckedChanged += new System.EventHandler(this.cb_selectAllLayers_CheckedChanged);
        }
        #endregion

        /// <summary>
        /// Passes key presses in the series grid to DataGrid.dgvData_KeyDown, with the grid itself
        /// and null as the last argument.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dataGridView1, null);
        }

        /// <summary>
        /// Disposes the container components when present, then lets the base form release its
        /// controls.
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
        /// Builds the layout. Pages are added in the order series, classes, layers, which the
        /// constructor's index 2 and VisibleLayer's RemoveAt(1) depend on. radioAvg and
        /// radioClassAVG start checked here, but ShowValue and ShowClasses then set the radios from
        /// the stored flags.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cb_selectAllSeries = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cb_selectAllClass = new System.Windows.Forms.CheckBox();
            this.radioClassSum = new System.Windows.Forms.RadioButton();
            this.radioClassAVG = new System.Windows.Forms.RadioButton();
            this.ClassValue = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cb_selectAllLayers = new System.Windows.Forms.CheckBox();
            this.btnFieldCalc = new System.Windows.Forms.Button();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioSum = new System.Windows.Forms.RadioButton();
            this.radioAvg = new System.Windows.Forms.RadioButton();
            this.rd_0 = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.panel5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.Location = new System.Drawing.Point(437, 7);
            this.btnOK.Name = HiddenStrings.EEStrings.Get(-1372840115 << 1 ^ 1549286824);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = HiddenStrings.EEStrings.Get(527848753 ^ 527849073);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(518, 7);
            this.btnCancel.Name = HiddenStrings.EEStrings.Get(-124136686 ^ -124137382);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = HiddenStrings.EEStrings.Get((1262018005 - 1646246638) ^ -384228935);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 327);
            this.panel1.Name = HiddenStrings.EEStrings.Get(-402020454 ^ -402057980);
            this.panel1.Size = new System.Drawing.Size(596, 42);
            this.panel1.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = HiddenStrings.EEStrings.Get(140242155 ^ 140193299);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(596, 327);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = HiddenStrings.EEStrings.Get(1142169957 ^ 1142170349);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(588, 301);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = HiddenStrings.EEStrings.Get(368546410 >> 2 ^ 92088234);
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.Name = HiddenStrings.EEStrings.Get(-1308978409 ^ -1308995515);
            this.dataGridView1.Size = new System.Drawing.Size(582, 258);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(dataGridView1_KeyDown);          
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cb_selectAllSeries);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(3, 261);
            this.panel3.Name = HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -121713279);
            this.panel3.Size = new System.Drawing.Size(582, 37);
            this.panel3.TabIndex = 8;
            // 
            // cb_selectAllSeries
            // 
            this.cb_selectAllSeries.AutoSize = true;
            this.cb_selectAllSeries.Location = new System.Drawing.Point(4, 7);
            this.cb_selectAllSeries.Name = HiddenStrings.EEStrings.Get((1189073019 + 299803130) ^ 1488892189);
            this.cb_selectAllSeries.Size = new System.Drawing.Size(102, 17);
            this.cb_selectAllSeries.TabIndex = 2;
            this.cb_selectAllSeries.Text = HiddenStrings.EEStrings.Get(-1565907339 ^ -1565858319);
            this.cb_selectAllSeries.UseVisualStyleBackColor = true;
            this.cb_selectAllSeries.CheckedChanged += new System.EventHandler(this.cb_selectAllSeries_CheckedChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.dataGridView3);
            this.tabPage4.Controls.Add(this.panel5);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = HiddenStrings.EEStrings.Get((313918051 + 1404598871) ^ 1718516262);
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(588, 301);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = HiddenStrings.EEStrings.Get((313918051 + 1404598871) ^ 1718533904);
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView3.Location = new System.Drawing.Point(3, 3);
            this.dataGridView3.Name = HiddenStrings.EEStrings.Get(-541746003 ^ -541761693);
            this.dataGridView3.Size = new System.Drawing.Size(582, 258);
            this.dataGridView3.TabIndex = 9;
            this.dataGridView3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellClick);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.radioClassSum);
            this.panel5.Controls.Add(this.radioClassAVG);
            this.panel5.Controls.Add(this.ClassValue);
            this.panel5.Controls.Add(this.cb_selectAllClass);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(3, 261);
            this.panel5.Name = HiddenStrings.EEStrings.Get(1424425023 ^ 1424472263);
            this.panel5.Size = new System.Drawing.Size(582, 37);
            this.panel5.TabIndex = 10;
            // 
            // cb_selectAllClass
            // 
            this.cb_selectAllClass.AutoSize = true;
            this.cb_selectAllClass.Location = new System.Drawing.Point(4, 7);
            this.cb_selectAllClass.Name = HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1507221902);
            this.cb_selectAllClass.Size = new System.Drawing.Size(109, 17);
            this.cb_selectAllClass.TabIndex = 2;
            this.cb_selectAllClass.Text = HiddenStrings.EEStrings.Get((1262018005 - 1646246638) ^ -384178619);
            this.cb_selectAllClass.UseVisualStyleBackColor = true;
            this.cb_selectAllClass.CheckedChanged += new System.EventHandler(this.cb_selectAllClass_CheckedChanged);
            // 
            // radioClassSum
            // 
            this.radioClassSum.AutoSize = true;
            this.radioClassSum.Location = new System.Drawing.Point(120, 6);
            this.radioClassSum.Name = HiddenStrings.EEStrings.Get(-667032687 ^ 1318815818 ^ -1767462851);
            this.radioClassSum.Size = new System.Drawing.Size(88, 17);
            this.radioClassSum.TabIndex = 7;
            this.radioClassSum.Text = HiddenStrings.EEStrings.Get(703875731 ^ 703891823);
            this.radioClassSum.UseVisualStyleBackColor = true;
            // 
            // radioClassAVG
            // 
            this.radioClassAVG.AutoSize = true;
            this.radioClassAVG.Checked = true;
            this.radioClassAVG.Location = new System.Drawing.Point(210, 6);
            this.radioClassAVG.Name = HiddenStrings.EEStrings.Get(1424425023 ^ 1424475173);
            this.radioClassAVG.Size = new System.Drawing.Size(104, 17);
            this.radioClassAVG.TabIndex = 8;
            this.radioClassAVG.TabStop = true;
            this.radioClassAVG.Text = HiddenStrings.EEStrings.Get(91990982 ^ 91975670);
            this.radioClassAVG.UseVisualStyleBackColor = true;
            // 
            // ClassValue
            // 
            this.ClassValue.AutoSize = true;
            this.ClassValue.Location = new System.Drawing.Point(319, 7);
            this.ClassValue.Name = HiddenStrings.EEStrings.Get((367687729 + 402334483) ^ 770006806);
            this.ClassValue.Size = new System.Drawing.Size(60, 17);
            this.ClassValue.TabIndex = 9;
            this.ClassValue.Text = HiddenStrings.EEStrings.Get(-124136686 ^ -124184708);
            this.ClassValue.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.panel4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = HiddenStrings.EEStrings.Get(755366490 ^ 755367808);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(588, 301);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = HiddenStrings.EEStrings.Get(128374093 ^ 128323975);
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridView2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = HiddenStrings.EEStrings.Get(-450626056 ^ -450637258);
            this.panel2.Size = new System.Drawing.Size(582, 263);
            this.panel2.TabIndex = 14;
            // 
            // cb_selectAllLayers
            // 
            this.cb_selectAllLayers.AutoSize = true;
            this.cb_selectAllLayers.Location = new System.Drawing.Point(5, 7);
            this.cb_selectAllLayers.Name = HiddenStrings.EEStrings.Get(unchecked(669550058 - -2125352678) ^ -1500114910);
            this.cb_selectAllLayers.Size = new System.Drawing.Size(104, 17);
            this.cb_selectAllLayers.TabIndex = 3;
            this.cb_selectAllLayers.Text = HiddenStrings.EEStrings.Get(-1043233429 ^ -1043251097);
            this.cb_selectAllLayers.UseVisualStyleBackColor = true;
            this.cb_selectAllLayers.CheckedChanged += new System.EventHandler(this.cb_selectAllLayers_CheckedChanged);
            // 
            // btnFieldCalc
            // 
            this.btnFieldCalc.Location = new System.Drawing.Point(424, 3);
            this.btnFieldCalc.Name = HiddenStrings.EEStrings.Get(-621508173 ^ -621523839);
            this.btnFieldCalc.Size = new System.Drawing.Size(82, 23);
            this.btnFieldCalc.TabIndex = 7;
            this.btnFieldCalc.Text = HiddenStrings.EEStrings.Get(785308945 >> 5 ^ 24556450);
            this.btnFieldCalc.UseVisualStyleBackColor = true;
            this.btnFieldCalc.Visible = false;
            this.btnFieldCalc.Click += new System.EventHandler(this.btnFieldCalc_Click);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(0, 0);
            this.dataGridView2.Name = HiddenStrings.EEStrings.Get(902842452 ^ 902879292);
            this.dataGridView2.Size = new System.Drawing.Size(582, 263);
            this.dataGridView2.TabIndex = 1;
            this.dataGridView2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cb_selectAllLayers);
            this.panel4.Controls.Add(this.btnFieldCalc);
            this.panel4.Controls.Add(this.radioSum);
            this.panel4.Controls.Add(this.radioAvg);
            this.panel4.Controls.Add(this.rd_0);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(3, 266);
            this.panel4.Name = HiddenStrings.EEStrings.Get(-1372840115 << 1 ^ 1549302480);
            this.panel4.Size = new System.Drawing.Size(582, 32);
            this.panel4.TabIndex = 2;
            // 
            // radioSum
            // 
            this.radioSum.AutoSize = true;
            this.radioSum.Location = new System.Drawing.Point(113, 6);
            this.radioSum.Name = HiddenStrings.EEStrings.Get(995032106 ^ 994982220);
            this.radioSum.Size = new System.Drawing.Size(70, 17);
            this.radioSum.TabIndex = 4;
            this.radioSum.Text = HiddenStrings.EEStrings.Get(902842452 ^ 902860066);
            this.radioSum.UseVisualStyleBackColor = true;
            // 
            // radioAvg
            // 
            this.radioAvg.AutoSize = true;
            this.radioAvg.Checked = true;
            this.radioAvg.Location = new System.Drawing.Point(193, 6);
            this.radioAvg.Name = HiddenStrings.EEStrings.Get(1543412711 ^ 1543396969);
            this.radioAvg.Size = new System.Drawing.Size(99, 17);
            this.radioAvg.TabIndex = 5;
            this.radioAvg.TabStop = true;
            this.radioAvg.Text = HiddenStrings.EEStrings.Get(-1308978409 ^ -1308993911);
            this.radioAvg.UseVisualStyleBackColor = true;
            // 
            // rd_0
            // 
            this.rd_0.AutoSize = true;
            this.rd_0.Location = new System.Drawing.Point(292, 6);
            this.rd_0.Name = HiddenStrings.EEStrings.Get(968233399 ^ 968283145);
            this.rd_0.Size = new System.Drawing.Size(60, 17);
            this.rd_0.TabIndex = 6;
            this.rd_0.Text = HiddenStrings.EEStrings.Get(~-1814783058 ^ 1814798399);
            this.rd_0.UseVisualStyleBackColor = true;
            // 
            // frmViewSeriesOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 369);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = HiddenStrings.EEStrings.Get((-602619929 + -708005354) ^ -1310608341);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = HiddenStrings.EEStrings.Get((-814769718 + 260628345) ^ -554123455);
            this.Load += new System.EventHandler(this.frmEFDCEdit_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Check-box column whose header draws its own check box. Clicking it sets every editable
        /// row in the column to the header's new state.
        /// </summary>
        [ToolboxBitmap(typeof(DataGridViewCheckBoxColumn))]
        public class GridViewCheckBoxColumn : DataGridViewCheckBoxColumn
        {
            public GridViewCheckBoxColumn()
            {
                // The header cell is created here and its click event is hooked to the handler
                // below, so each column owns its own header state.
                GridViewCheckBoxHeaderCell checkboxColumn = new GridViewCheckBoxHeaderCell();
                this.HeaderCell = checkboxColumn;
                // Fixed width of the check-box column, wide enough for the header glyph.
                this.Width = 50;
                checkboxColumn.CheckBoxClicked += new CheckBoxClickedHandler(this.OnHeaderCheckBoxClicked);
            }

            /// <summary>
            /// Receives the column index and the header's new state, and applies that state to
            /// every row of the column.
            /// </summary>
            private void OnHeaderCheckBoxClicked(int columnIndex, bool state)
            {
                // RefreshEdit pushes the cell being edited back to its value. Otherwise a pending
                // edit could override the state written below.
                this.DataGridView.RefreshEdit();

                foreach (DataGridViewRow i in this.DataGridView.Rows)
                {
                    // Read-only cells keep their own value when the header box is toggled.
                    if (!i.Cells[columnIndex].ReadOnly)
                    {
                        i.Cells[columnIndex].Value = state;
                    }
                }
                // The second refresh makes a cell still in edit mode show the value just written.
                this.DataGridView.RefreshEdit();
            }
        }
        /// <summary>
        /// Holds one header check state for the Checked property.
        /// </summary>
        public class DataGridViewCheckBoxHeaderCellEventArgs : EventArgs
        {
            bool _checked;
            public DataGridViewCheckBoxHeaderCellEventArgs(int columnIndex, bool bChecked)
            {
                this._checked = bChecked;
            }
            public bool Checked
            {
                get
                {
                    return _checked;
                }
            }
        }
        /// <summary>
        /// Column header that paints a check-box glyph and flips its own state when a click lands
        /// inside that glyph.
        /// </summary>
        private class GridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
        {
            /// <summary>
            /// The glyph position, its size and the cell position are all recorded during Paint.
            /// OnMouseClick hit-tests against them, so before the first paint they are all zero.
            /// </summary>
            Point checkBoxLocation;
            Size checkBoxSize;
            /// <summary>
            /// Header check state. It changes only through clicks on the glyph and is not derived
            /// from the rows.
            /// </summary>
            bool isChecked;
            Point cellLocation;
            CheckBoxState checkBoxState;
            /// <summary>
            /// Raised with the column index and the new state. The column above subscribes to it to
            /// update its rows.
            /// </summary>
            public event CheckBoxClickedHandler CheckBoxClicked;
            public GridViewCheckBoxHeaderCell()
            {
                this.checkBoxState = CheckBoxState.UncheckedNormal;
            }
            /// <summary>
            /// Paints the normal header first and then draws the glyph on top, so the header text
            /// and background stay visible.
            /// </summary>
            protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
            {
                base.Paint(g, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                Point p1;
                p1 = new Point();
                // The glyph size is measured for the unchecked state and used for both states when
                // centring.
                Size glyphSize = CheckBoxRenderer.GetGlyphSize(g, CheckBoxState.UncheckedNormal);
                // Centres the glyph in the cell. A 50-pixel-wide cell and a 13-pixel glyph give X
                // = cell X + 25 - 6.
                p1.X = cellBounds.Location.X + (cellBounds.Width / 2) - (glyphSize.Width / 2);
                p1.Y = cellBounds.Location.Y + (cellBounds.Height / 2) - (glyphSize.Height / 2);
                this.cellLocation = cellBounds.Location;
                this.checkBoxLocation = p1;
                this.checkBoxSize = glyphSize;

                // The drawn state follows isChecked on every paint, so a repaint after a click
                // shows the flipped glyph.
                if (isChecked)
                {
                    this.checkBoxState = CheckBoxState.CheckedNormal;
                }
                else
                {
                    this.checkBoxState = CheckBoxState.UncheckedNormal;
                }
                CheckBoxRenderer.DrawCheckBox(g, this.checkBoxLocation, this.checkBoxState);
            }
            protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
            {
                // e.X and e.Y are relative to the cell. Adding the cell position recorded during
                // Paint puts the point in the same grid coordinates as checkBoxLocation.
                Point p1 = new Point(e.X + this.cellLocation.X, e.Y + this.cellLocation.Y);
                // The bounds are inclusive on all four edges, so a click on the glyph's border
                // still counts.
                if (p1.X >= this.checkBoxLocation.X && p1.X <= this.checkBoxLocation.X + this.checkBoxSize.Width && p1.Y >= this.checkBoxLocation.Y && p1.Y <= this.checkBoxLocation.Y + this.checkBoxSize.Height)
                {
                    // The header's checked state is kept in the cell itself and flipped on each
                    // click inside the glyph. It is not recomputed from the rows.
                    isChecked = !isChecked;
                    if (this.CheckBoxClicked != null)
                    {
                        this.CheckBoxClicked(e.ColumnIndex, isChecked);
                        // Repaints the header so the glyph shows the new state. This only happens
                        // when a listener is attached.
                        this.DataGridView.InvalidateCell(this);
                    }
                }
                // The base handler runs on every click, inside the glyph or not, so normal header
                // behaviour is kept.
                base.OnMouseClick(e);
            }
        }
        /// <summary>
        /// Right-click column chooser: a drop-down with a checked list of the grid's columns, where
        /// unticking an item hides that column.
        /// </summary>
        private class ColumnSelectHandler
        {
            private DataGridView _dataGridView;
            /// <summary>
            /// Moving the handler to a new grid unhooks the click handler from the old grid first,
            /// so only one grid opens the drop-down.
            /// </summary>
            public DataGridView DataGridView { get { return _dataGridView; } set { if (_dataGridView != null) { _dataGridView.CellMouseClick -= new DataGridViewCellMouseEventHandler(dataGridView_CellMouseClick); } _dataGridView = value; if (_dataGridView != null) { _dataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGridView_CellMouseClick); } } }
            /// <summary>
            /// The list is created once and refilled on each opening, so it always reflects the
            /// grid's current columns.
            /// </summary>
            private CheckedListBox checkedListBox;
            private ToolStripDropDown dropDown;
            /// <summary>
            /// Upper limit for the list height in pixels. Longer lists are cut off at this height.
            /// </summary>
            public int MaxHeight = 300;
            public int Width = 200;
            /// <summary>
            /// The list is hosted in the drop-down with zero padding and margins and with AutoSize
            /// off, so the Height and Width set before showing are used as they are.
            /// </summary>
            public ColumnSelectHandler()
            {
                checkedListBox = new CheckedListBox();
                checkedListBox.CheckOnClick = true;
                checkedListBox.ItemCheck += new ItemCheckEventHandler(checkedListBox1_ItemCheck);
                ToolStripControlHost hstCheckedListBox = new ToolStripControlHost(checkedListBox);
                hstCheckedListBox.Padding = Padding.Empty;
                hstCheckedListBox.Margin = Padding.Empty;
                hstCheckedListBox.AutoSize = false;
                dropDown = new ToolStripDropDown();
                dropDown.Padding = Padding.Empty;
                dropDown.Items.Add(hstCheckedListBox);
            }
            /// <summary>
            /// Attaches to a grid at construction through the DataGridView setter, which hooks the
            /// mouse handler.
            /// </summary>
            public ColumnSelectHandler(DataGridView dgv)
                : this()
            {
                this.DataGridView = dgv;
            }
            /// <summary>
            /// The new check state maps straight to the column's visibility: Checked shows it,
            /// anything else hides it.
            /// </summary>
            void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
            {
                // List items are added in column order, so the item index is also the column
                // index.
                this.DataGridView.Columns[e.Index].Visible = (e.NewValue == CheckState.Checked);
            }
            void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
            {
                // Only a right-click on the header of the first column opens the column chooser.
                if (e.Button == MouseButtons.Right && e.RowIndex == -1 && e.ColumnIndex == 0)
                {
                    // Cleared before refilling, so columns added or removed since the last opening
                    // show up correctly.
                    checkedListBox.Items.Clear();
                    foreach (DataGridViewColumn item in DataGridView.Columns)
                    {
                        checkedListBox.Items.Add(item.HeaderText, item.Visible);
                    }
                    // Each item is about 16 pixels plus 7 for borders. Three columns give 55
                    // pixels, and the height is capped at MaxHeight.
                    int height = checkedListBox.Items.Count * 16 + 7;
                    checkedListBox.Height = height < MaxHeight ? height : MaxHeight;
                    checkedListBox.Width = Width;
                    // The drop-down opens at the clicked point, converted from grid to screen
                    // coordinates.
                    dropDown.Show(DataGridView.PointToScreen(new Point(e.X, e.Y)));
                }
            }
        }
        /// <summary>
        /// Signature of the header check-box event: the column index and the header's state after
        /// the click.
        /// </summary>
        public delegate void CheckBoxClickedHandler(int columnIndex, bool state);
    }
}
