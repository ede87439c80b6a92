/*
 * A dialog that lets the user edit the SEDZLJ sediment settings of an EFDC.Model and write them
 * back into that model. The constructor calls LoadModel, which reads module references and sizes
 * from the model, has SetValues_SEDZLJ build working copies of cores, arrays and classes in the m_
 * fields, and then fills the grids and controls. Edits stay in those fields and controls until
 * ApplyChanges_Click runs SaveValues, which resizes model arrays when the class or layer counts
 * change, then writes control values back with fallbacks and lower limits. After that it stores
 * the class maximum values into the sediment module.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using System.Windows.Forms;
using System.Data;

using EVRALIX.EFDC;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace EVRALIX.EE
{
    public partial class frmSEDZLJInput : Form
    {
        protected Form m_parent = null;
        EFDC.Model m_model = null;
        /// <summary>
        /// Layer and class counts taken from the model in LoadModel. SaveValues changes them when
        /// the text boxes hold new values, and CopyCores and ResizeCores size cores from them.
        /// </summary>
        int m_KB;
        int m_NSED;
        int m_NSND;
        /// <summary>
        /// Total class count, the sum of the two class counts; with m_NSED 3 and m_NSND 2 it is 5.
        /// It sizes each core and the class maximum array.
        /// </summary>
        public int m_NSXD
        {
            get { return m_NSED + m_NSND; }
        }
        SedimentModule m_sedMod = null;
        SedimentBed m_sedBed = null;
        SedZLJModule m_zlj = null;
        SedZLJCore m_core = null;
        /// <summary>
        /// Working cores built by CopyCores and indexed by m_core_no. ResizeCores can rebuild them
        /// when counts change, and SaveValues assigns the array to m_zlj.Cores.
        /// </summary>
        SedZLJCore[] m_cores = null;
        List<SedimentClass> m_classes = null;
        /// <summary>
        /// Core index array obtained from LCORENO in SetValues_SEDZLJ and assigned back to
        /// m_zlj.LCORENO in SaveValues.
        /// </summary>
        int[] m_core_ix;
        float[] m_tau = null;
        float[] m_scnd = null;
        /// <summary>
        /// Class maximum values from the module's ClassMax, one row each in dgv_sl_class; row k of
        /// the grid maps to element k.
        /// </summary>
        float[] m_floats = null;
        /// <summary>
        /// Erosion rate table from ERATEND; when that is null it is sized m_ITBM by m_NSICM
        /// instead.
        /// </summary>
        float[,] m_cefs;
        /// <summary>
        /// Three rows of m_NSICM values, taken from ActDepA, ActDepN and ActDepMax in that row
        /// order.
        /// </summary>
        float[][] m_cads;
        int m_ITBM;
        /// <summary>
        /// m_core_no picks the core whose control values StoreCoreValues writes during SaveValues.
        /// It is only used while it is below m_cores.Length.
        /// </summary>
        int m_NSICM = 0; int m_INCORE = 0; int m_core_no = 0;
        /// <summary>
        /// True while LoadModel fills the controls, and cleared before UpdateOptionControls and
        /// UpdateCoreControls run at its end.
        /// </summary>
        bool updating = false;
        float[,] m_erateTable;
        /// <summary>
        /// Copied from the sediment bed on load and forced to 0 when SEDZLJ is unchecked.
        /// SaveValues compares it with the bed's value to decide whether flume cores are converted.
        /// </summary>
        int m_NSEDFLUME;
        private IContainer components;
        private GroupBox groupBox7;
        private TabControl tabControl2;
        private TabPage tabPage11;
        private TabPage tabPage12;
        private Button btnInSED;
        private Button btnFindSED;
        private Label label15;
        private TextBox txtNumBedLayers;
        private TextBox txtSedThick;
        private Label label16;
        private TabPage tabPage13;
        private TabPage tabPage14;
        private TabPage tabPage15;
        private TabPage tabPage16;
        private TabPage tabPage17;
        private GroupBox groupBox17;
        private CheckBox cb_SEDZLJ_Morphchange;
        private CheckBox cb_ISTOPT6;
        private CheckBox cb_SED_ZLJBedSlopeCheck;
        private TextBox txt_SedSteadyState;
        private Label label17;
        private TextBox txtMaxDepLimit;
        private Label label14;
        private GroupBox groupBox14;
        private TextBox txtMinDepositsHBED;
        private Label label10;
        private GroupBox groupBox10;
        private DataGridView dgvCores;
        private TextBox txtITBM;
        private Label label7;
        private GroupBox groupBox12;
        private CheckBox cb_Init_Bed_Cal;
        private TextBox txt_Bedload_Cutoff;
        private Label label20;
        private GroupBox groupBox16;
        private Button btnMergeCore;
        private Button btnSplitCores;
        private GroupBox groupBox15;
        private RadioButton rbtn_SaveCoreFile;
        private RadioButton rbtn_ReadCoreFile;
        private GroupBox groupBox11;
        private TextBox txtCoreICFile;
        private RadioButton cbtn_Old_format;
        private RadioButton cbtn_New_format;
        private Label label9;
        private Label label12;
        private Label label13;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripProgressBar toolStripProgressBar1;
        private ErrorProvider errorProvider1;
        private CheckBox cb_Init_From_Zero;
        private CheckBox cb_Activate_SEDZLJ;
        private TextBox txtSedStep;
        private Label label11;
        private GroupBox groupBox9;
        private GroupBox groupBox13;
        private ComboBox cmbx_Bank_Erosion;
        private TextBox txtCurrentCoreNumber;
        private Label label8;
        private TextBox textBox6;
        private Label label18;
        private CheckBox cbx_Bedload_Option;
        private TextBox txtTCR;
        private Label label19;
        private TextBox txtCoreLayerMultiplier;
        private Label label21;
        private Panel panel_consolidation;
        private Panel panel41;
        private GroupBox groupBox18;
        private DataGridView dataGridView1;
        private TabPage tabPage18;
        private Panel panel1;
        private GroupBox groupBox19;
        private Panel panel2;
        private TextBox textBox1;
        private Button btnUpdateInitCore;
        private Label label1;
        private Label label2;
        private TextBox textBox2;
        private Panel panel3;
        private ComboBox comboBox1;
        private TextBox textBox3;
        private TextBox textBox4;
        private Label label3;
        private Label label4;
        private Panel panel4;
        private TextBox txt_SolidsRe;
        private Label label5;
        private CheckBox cbx_Variable_Bed;
        private TextBox txtDefaultCore;
        private Button btnUpdateCore;
        private Label label6;
        private Label label22;
        private Label label23;
        private CheckBox cbx_Use_DTXBUG_Bug;
        private Button cbtn_DTXBUG_help;
        private CheckBox checkBox1;
        private CheckBox chBox_SolidsRe;
        private ComboBox cbx_Wave_Effects;
        private GroupBox groupBox20;
        private TextBox txt_Constant_Tau;
        private Label label24;
        private CheckBox cbx_Constant_Tau;
        private GroupBox groupBox22_Friction_Segregation;
        private TextBox txtZBSKIN;
        private Label label25;
        private CheckBox cbx_Zero_ZBSKIN;
        private DataGridViewTextBoxColumn CLASS_NO;
        private DataGridViewTextBoxColumn COLUMN;
        private DataGridViewTextBoxColumn ROW;
        private GroupBox groupBox23;
        private DataGridView dataGridView4;
        private GroupBox groupBox22;
        private DataGridView dataGridView3;
        private GroupBox groupBox21;
        private DataGridView dataGridView2;
        private SplitContainer splitContainer2;
        private TextBox textBox5;
        private Label label26;
        private NumericUpDown numCurrentCoreLayers;
        private GroupBox groupBox24;
        private Button btnAddPracticeCore;
        private ComboBox cmbx_SedErateMode;
        private Label label27;
        private GroupBox Sediment_Core_Column_Setup_2;
        private Button btnSinglePoint;
        private CheckBox cb_Init_From_File;
        private GroupBox groupBox25;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private Button button1;
        private Label label28;
        private GroupBox groupBox26;
        private ToolTip title_help;
        private TextBox txtMaxDepositsHBED;
        private Label label29;
        private DataGridViewTextBoxColumn CLASS_NO1;
        private DataGridViewTextBoxColumn COLUMN1;
        private DataGridViewTextBoxColumn ROW1;
        private DataGridViewTextBoxColumn k;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridView dgv_sl_class;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before LoadModel writes their
        /// values. A null model leaves the controls as built.
        /// </summary>
        public frmSEDZLJInput(Form parent, EFDC.Model model)
        {
            InitializeComponent();
            InitializePieces();
            this.m_parent = parent;
            LoadModel(model);
            EVRALIX.TrackLogs.InsertCode(116003, "");
        }

        /// <summary>
        /// Each copy is a new core sized by the current m_KB, m_NSXD and m_ITBM, so those fields
        /// must be set before this runs. UpdateCore then fills it from the source. IDs are assigned
        /// by position as C1, C2 and so on, whatever the source IDs were. A null array returns null
        /// and an empty array returns an empty one.
        /// </summary>
        private SedZLJCore[] CopyCores(SedZLJCore[] cores)
        {
            List<SedZLJCore> list = new List<SedZLJCore>();
            if (cores != null)
            {
                for (int i = 0; i < cores.Length; i++)
                {
                    SedZLJCore sedZLJCore = new SedZLJCore(this.m_KB, this.m_NSXD, this.m_ITBM);
                    sedZLJCore.ID = "C" + (i + 1);
                    sedZLJCore.UpdateCore(cores[i]);
                    list.Add(sedZLJCore);
                }
                return list.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Needs m_sedMod, m_NSICM and m_ITBM already set by LoadModel. The active-layer loop reads
        /// ActDepA, ActDepN and ActDepMax up to index m_NSICM-1, so each must hold at least that
        /// many values.
        /// </summary>
        public void SetValues_SEDZLJ(EFDC.SedZLJModule sedzlj)
        {
            this.m_cores = this.CopyCores(sedzlj.Cores);
            this.m_tau = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float[]>(sedzlj.TAUCRITE);
            this.m_scnd = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float[]>(sedzlj.SCND);
            this.m_core_ix = EVRALIX.DeepCopyByExpressionTrees.DeepClone<int[]>(sedzlj.LCORENO);
            this.m_cefs = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float[,]>(sedzlj.ERATEND);
            // Sizes m_cads to 3 rows of m_NSICM before the loop below fills them by index.
            EVRALIX.ArrayResize.Resize2D<float>(ref this.m_cads, 3, this.m_NSICM);
            if (this.m_cefs == null)
            {
                EVRALIX.ArrayResize.Resize2D<float>(ref this.m_cefs, m_ITBM, this.m_NSICM);
            }
            for (int j = 0; j < this.m_NSICM; j++)
            {
                this.m_cads[0][j] = sedzlj.ActDepA[j];
                this.m_cads[1][j] = sedzlj.ActDepN[j];
                this.m_cads[2][j] = sedzlj.ActDepMax[j];
            }
            // Rebuilds the class list from the module's classes, numbered from 0 in module order.
            // Only name, D50, TCRE, TCRSUS and DWS are carried; SaveValues writes the same five
            // back by position.
            this.m_classes = new List<EFDC.SedimentClass>();
            int num = 0;
            foreach (SedimentClass sedimentClass in this.m_sedMod.Classes)
            {
                SedimentClass sedimentClass2 = new SedimentClass(num);
                sedimentClass2.D50 = sedimentClass.D50;
                sedimentClass2.TCRE = sedimentClass.TCRE;
                sedimentClass2.TCRSUS = sedimentClass.TCRSUS;
                sedimentClass2.DWS = sedimentClass.DWS;
                sedimentClass2.Name = sedimentClass.Name;
                this.m_classes.Add(sedimentClass2);
                num++;
            }
        }
        /// <summary>
        /// Order matters: sizes and module references must be read before SetValues_SEDZLJ builds
        /// cores from them, and the grids are set up only after the working arrays exist.
        /// </summary>
        private void LoadModel(Model mod)
        {
            if (mod == null)
            {
                return;
            }
            this.updating = true;
            this.m_model = mod;
            this.m_sedMod = this.m_model.SedimentModule;
            this.m_sedBed = this.m_model.SedimentBed;
            this.m_zlj = this.m_model.SedZLJ;
            // ClassMax is passed through DeepClone so grid edits go to m_floats until
            // ApplyChanges_Click assigns it back.
            this.m_floats = EVRALIX.DeepCopyByExpressionTrees.DeepClone<float[]>(this.m_sedMod.ClassMax);
            this.m_NSEDFLUME = this.m_sedBed.NSEDFLUME;
            this.m_ITBM = this.m_zlj.ITBM;
            this.m_NSICM = this.m_zlj.NSICM;
            this.m_INCORE = this.m_zlj.INCORE;
            this.m_KB = mod.KB;

            this.m_NSED = mod.NSED;
            this.m_NSND = mod.NSND;

            this.SetValues_SEDZLJ(this.m_zlj);

            this.txtSedThick.Text = this.m_NSED.ToString();
            this.txtNumBedLayers.Text = this.m_KB.ToString();

            this.SetupCoreGrid();
            this.LoadClassMaxGrid();
            this.tabControl2.SelectedIndex = 0;
            this.SetToolTips();
            // SedZLJ_ERateFlag is used directly as the combo index, so it must lie within the
            // combo's item range; a value outside it makes the ComboBox throw.
            this.cmbx_SedErateMode.SelectedIndex = this.m_model.SedZLJ_ERateFlag;
            this.updating = false;
            // Run after updating is cleared, with null sender and arguments, so the option and
            // core controls reflect the loaded values.
            this.UpdateOptionControls(null, null);
            this.UpdateCoreControls(null, null);
        }
        /// <summary>
        /// CheckClassMax first adjusts m_floats against the current classes and count m_NSED +
        /// m_NSND. The table then gets one row per element, with a 1-based class number and the
        /// value.
        /// </summary>
        private void LoadClassMaxGrid()
        {
            if (this.m_floats == null)
            {
                return;
            }
            EFDC.SedimentModule.CheckClassMax(ref this.m_floats, this.m_classes, this.m_NSED + this.m_NSND);
            DataTable dataTable = new DataTable("SedClassMax");
            dataTable.Columns.Add("Class");
            dataTable.Columns.Add("Max Settling");
            DataRow dataRow = null;
            for (int i = 0; i < this.m_floats.Length; i++)
            {
                dataRow = dataTable.NewRow();
                dataRow[0] = i + 1;
                dataRow[1] = this.m_floats[i];
                dataTable.Rows.Add(dataRow);
            }
            this.dgv_sl_class.DataSource = dataTable;
            this.dgv_sl_class.Columns[0].ReadOnly = true;
            this.dgv_sl_class.Columns[0].Width = 50;
            this.dgv_sl_class.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_sl_class.Columns[1].Width = 100;
            this.dgv_sl_class.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Sorting is turned off on every column so grid row k stays aligned with m_floats[k],
            // which SaveValues reads by row index.
            Enumerable.ToList<DataGridViewColumn>(Enumerable.Cast<DataGridViewColumn>(this.dgv_sl_class.Columns)).ForEach(column => column.SortMode = DataGridViewColumnSortMode.NotSortable);
        }
        /// <summary>
        /// A new ToolTip is created on each call and attached to three controls.
        /// </summary>
        private void SetToolTips()
        {
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.txtMinDepositsHBED, "DENSITY OF THE DRY BED");
            toolTip.SetToolTip(this.cb_Init_Bed_Cal, "nofix bug present in code, modifies parameter");
            toolTip.SetToolTip(this.txtCoreICFile, "CONSTANT BED SHEAR");
        }

        /// <summary>
        /// ClassMax is assigned m_floats even when SaveValues returned early after a cancelled
        /// prompt.
        /// </summary>
        private void ApplyChanges_Click(object sender, EventArgs e)
        {
            this.SaveValues();
            this.m_sedMod.ClassMax = this.m_floats;
        }
        /// <summary>
        /// Writes every control and working field back to the model and its SEDZLJ, bed, sediment
        /// and SedORG modules. Counts and array sizes are settled first, then scalar options, then
        /// classes and class maximum values, and finally the cores are applied to the module.
        /// </summary>
        private void SaveValues()
        {
            int num = 0;
            int num2 = 0;
            this.m_model.SedZLJ_ERateFlag = this.cmbx_SedErateMode.SelectedIndex;
            // Unparsable text leaves 0, which differs from any nonzero model value and so enters
            // the resize branch.
            int.TryParse(this.txtSedThick.Text, out num);
            int.TryParse(this.txtNumBedLayers.Text, out num2);
            if (num != this.m_model.NSED || num2 != this.m_model.KB)
            {
                // A changed NSED asks for confirmation. Cancel returns before anything else is
                // written, though SedZLJ_ERateFlag is already stored. m_NSND is set to 0, so
                // m_NSXD then equals the new NSED; with 4 typed it becomes 4.
                if (num != this.m_model.NSED)
                {
                    if (MessageBox.Show("Sediment grid and sand layer number changed. Continue to proceed or stop to cancel.", EE_Config.ApplicationName(), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                    int.TryParse(this.txtSedThick.Text, out this.m_NSED);
                    this.m_NSND = 0;
                    SedZLJModule.ResizeCores(ref this.m_cores, this.m_INCORE, this.m_KB, this.m_NSXD, this.m_ITBM);
                }
                // A changed KB resizes the cores again with the new layer count. If both counts
                // changed, ResizeCores runs twice, the second time with both new sizes.
                if (num2 != this.m_model.KB)
                {
                    this.m_KB = num2;
                    SedZLJModule.ResizeCores(ref this.m_cores, this.m_INCORE, this.m_KB, this.m_NSXD, this.m_ITBM);
                }
                // The model counts are updated before the module arrays are resized, because those
                // calls read the new KB, NSED and NSND from the model.
                this.m_model.NSED = this.m_NSED;
                this.m_model.NSND = this.m_NSND;
                this.m_model.KB = this.m_KB;
                this.m_zlj.KB = this.m_KB;
                this.m_sedMod.ResizeArrays(this.m_model.Grid.LC, m_model.KB, m_model.NSED, m_model.NSND, m_model.SedZLJ.Bedload_Cutoff);
                if (this.m_sedBed != null)
                {
                    this.m_sedBed.ResizeArrays(this.m_model.Grid.LC, this.m_model.KB, this.m_model.NSXD);
                }
                if (this.m_zlj != null)
                {
                    this.m_zlj.ResizeArray();
                }

                this.m_model.ResizeModuleArrays(this.m_model.NDYE, this.m_model.NSED, this.m_model.NSND, this.m_model.NTOX);

                EVRALIX.EFDC.SedimentModule.ResizeClasses(m_model, ref this.m_classes, this.m_NSED, this.m_NSND, m_model.SedZLJ.Bedload_Cutoff);
            }
            // With more than one layer and ISPPH above 0, ISBEXP is set to 1 and NPSPH[3] takes
            // NPVPH.
            if (this.m_model.KB > 1 && this.m_model.Linkage.ISPPH > 0)
            {
                this.m_model.Linkage.ISBEXP = 1;
                this.m_model.Dummy.NPSPH[3] = this.m_model.Dummy.NPVPH;
            }
            // ParseInt keeps the current INCORE or NSICM when the text does not parse.
            this.m_zlj.INCORE = EVRALIX.Utilities.ParseInt(this.txt_SolidsRe.Text, this.m_zlj.INCORE);
            this.m_zlj.NSICM = EVRALIX.Utilities.ParseInt(this.txtTCR.Text, this.m_zlj.NSICM);
            // Unlike the fields above, unparsable ITBM text stores 0 into both m_ITBM and
            // m_zlj.ITBM.
            int.TryParse(this.txtITBM.Text, out this.m_ITBM);
            this.m_zlj.ITBM = this.m_ITBM;
            // The current core's control values are stored before the whole core array is assigned
            // to the module, so the last edits are included.
            if (this.m_cores != null && this.m_core_no < this.m_cores.Length)
            {
                this.m_core = this.m_cores[this.m_core_no];
                this.StoreCoreValues(this.m_core);
                this.m_zlj.Cores = this.m_cores;
                if (this.m_cores != null)
                {
                    for (int i = 0; i < this.m_cores.Length; i++)
                    {
                        // Finds the first layer from index 2 upward with positive thickness,
                        // falling back to the last layer KB-1. With KB 5 and thicknesses 0, 0, 0,
                        // 0.1, 0.2, j is 3. With KB 2 the loop does not run and j becomes 1.
                        int j;
                        for (j = 2; j < this.m_KB; j++)
                        {
                            if (this.m_cores[i].LayerThick[j] > 0f)
                            {
                                break;
                            }
                        }
                        if (j >= this.m_KB)
                        {
                            j = this.m_KB - 1;
                        }
                        // Layers 0 and 1 whose DryDens is 0 take both DryDens and TauC from layer
                        // j, so TauC must be at least as long as DryDens up to j.
                        if (this.m_cores[i].DryDens != null)
                        {
                            if (this.m_cores[i].DryDens.Length >= 1 && this.m_cores[i].DryDens[0] == 0f)
                            {
                                this.m_cores[i].DryDens[0] = this.m_cores[i].DryDens[j];
                                this.m_cores[i].TauC[0] = this.m_cores[i].TauC[j];
                            }
                            if (this.m_cores[i].DryDens.Length >= 2 && this.m_cores[i].DryDens[1] == 0f)
                            {
                                this.m_cores[i].DryDens[1] = this.m_cores[i].DryDens[j];
                                this.m_cores[i].TauC[1] = this.m_cores[i].TauC[j];
                            }
                        }
                    }
                }
            }
            this.m_zlj.LCORENO = this.m_core_ix;
            // CF_Format is 1 when the new format button is checked and 2 otherwise.
            this.m_zlj.CF_Format = (this.cbtn_New_format.Checked ? 1 : 2);
            // Checked sets ISTRAN[6] to 1 and clears ISTRAN[7] and NCSER[7]. Unchecked clears both
            // ISTRAN entries and sets m_NSEDFLUME to 0.
            if (this.cb_Activate_SEDZLJ.Checked)
            {
                this.m_model.ISTRAN[6] = 1;
                this.m_model.ISTRAN[7] = 0;
                this.m_model.NCSER[7] = 0;
            }
            else
            {
                this.m_model.ISTRAN[6] = 0;
                this.m_model.ISTRAN[7] = 0;
                this.m_NSEDFLUME = 0;
            }
            // Flume cores are converted only when the bed value goes from 3 to 2; any other change
            // just stores the new value.
            if (this.m_sedBed.NSEDFLUME != this.m_NSEDFLUME)
            {
                if (this.m_sedBed.NSEDFLUME == 3 && this.m_NSEDFLUME == 2)
                {
                    this.ConvertFlumeCores();
                }
                this.m_sedBed.NSEDFLUME = this.m_NSEDFLUME;
            }

            m_model.SedimentBed.ISBEDMAP = (cb_Init_From_File.Checked ? 1 : 0);
            this.m_model.SedimentBed.IMORPH = (this.cb_SEDZLJ_Morphchange.Checked ? 1 : 0);
            this.m_zlj.NCALC_BL = (this.cb_Init_Bed_Cal.Checked ? 1 : 0);
            this.m_zlj.IHTSTRT = (this.cb_Init_From_Zero.Checked ? 1 : 0);
            this.m_zlj.VAR_BED = (this.cbx_Variable_Bed.Checked ? 1 : 0);
            this.m_zlj.ISSLOPE = (this.cb_SED_ZLJBedSlopeCheck.Checked ? 1 : 0);
            this.m_model.ISTOPT[6] = (this.cb_ISTOPT6.Checked ? 1 : 0);
            // When both boxes are checked, NCALC_BL becomes 2, replacing the 1 set above.
            if (this.cb_Init_Bed_Cal.Checked && this.cbx_Bedload_Option.Checked)
            {
                this.m_zlj.NCALC_BL = 2;
            }

            // Unparsable text leaves SEDSTART at 0.
            double.TryParse(this.txt_SedSteadyState.Text, out this.m_sedBed.SEDSTART);
            // ISEDTIME is the elapsed span from TBEGIN to SEDSTART in TREF units, times NTSPTC,
            // times 86400. With SEDSTART 2, TBEGIN 0, TREF 86400 and NTSPTC 100 this gives
            // (2/86400)*100*86400, which is 200. A zero TREF makes
            // the double division infinite or NaN before the cast.
            this.m_zlj.ISEDTIME = (long)((m_sedBed.SEDSTART - m_model.Timing.TBEGIN) / m_model.Timing.TREF * m_model.Timing.NTSPTC * 86400.0);

            // MAXDEPLIMIT of 0, including from unparsable text, becomes 1.
            float.TryParse(this.txtMaxDepLimit.Text, out this.m_zlj.MAXDEPLIMIT);
            if (this.m_zlj.MAXDEPLIMIT == 0)
            {
                this.m_zlj.MAXDEPLIMIT = 1f;
            }
            this.m_model.SedORG.HBEDMAX = EVRALIX.Utilities.ParseDbl(txtMaxDepositsHBED.Text, m_model.SedORG.HBEDMAX);

            // HBEDMAX at or below 0.01 is replaced by 10.
            if (this.m_model.SedORG.HBEDMAX <= 0.01)
            {
                this.m_model.SedORG.HBEDMAX = 10;
            }

            // HPMIN falls back to its current value on bad text, and values below 0.003 become
            // 0.25.
            this.m_zlj.HPMIN = EVRALIX.Utilities.ParseFlt(txtMinDepositsHBED.Text, m_zlj.HPMIN);
            this.m_sedBed.SEDSTEP = EVRALIX.Utilities.ParseDbl(txtSedStep.Text, m_sedBed.SEDSTEP);
            if (this.m_zlj.HPMIN < 0.003)
            {
                this.m_zlj.HPMIN = 0.25f;
            }
            // A cutoff below 10 becomes 64; 9 gives 64, while 10 stays 10.
            this.m_zlj.Bedload_Cutoff = EVRALIX.Utilities.ParseFlt(txt_Bedload_Cutoff.Text, m_zlj.Bedload_Cutoff);

            if (this.m_zlj.Bedload_Cutoff < 10)
            {
                this.m_zlj.Bedload_Cutoff = 64;
            }
            // A checked box stores 0 and ignores the text; otherwise ParseFlt keeps the current
            // value on bad text.
            this.m_zlj.ZBSKIN = cbx_Zero_ZBSKIN.Checked ? 0 : EVRALIX.Utilities.ParseFlt(txtZBSKIN.Text, m_zlj.ZBSKIN);
            this.m_zlj.TAUCONST = cbx_Constant_Tau.Checked ? 0 : EVRALIX.Utilities.ParseFlt(txt_Constant_Tau.Text, m_zlj.TAUCONST);
            this.SaveTauValues();
            this.SaveErosionRates();
            this.SaveActiveLayers();
            // Unparsable multiplier text stores 0.
            float.TryParse(this.txtCoreLayerMultiplier.Text, out this.m_zlj.LayerMultiplier);
            this.m_zlj.SNL_CoreICFile = this.txtCoreICFile.Text;
            int.TryParse(this.txtDefaultCore.Text, out this.m_zlj.SNL_DefaultCore);
            // The default core must lie from 1 to INCORE; when INCORE is 0, only the lower bound
            // applies.
            if (this.m_zlj.SNL_DefaultCore < 1 || (this.m_zlj.SNL_DefaultCore > this.m_zlj.INCORE && this.m_zlj.INCORE > 0))
            {
                this.m_zlj.SNL_DefaultCore = 1;	// Set the default core.
            }
            this.m_model.SedORG.ISDTXBUG = (this.cbx_Use_DTXBUG_Bug.Checked ? 1 : 0);
            // SEDSTEP is parsed a second time here, so unparsable text now gives 0, which the
            // floor below then raises.
            double.TryParse(this.txtSedStep.Text, out this.m_sedBed.SEDSTEP);
            // SEDSTEP is raised to at least TREF/NTSPTC, and ISEDDT is the truncated ratio. With
            // TREF 86400 and NTSPTC 8640 the floor is 10, and a SEDSTEP of 25 gives ISEDDT 2.
            if (this.m_sedBed.SEDSTEP < this.m_model.Timing.TREF / this.m_model.Timing.NTSPTC)
            {
                this.m_sedBed.SEDSTEP = this.m_model.Timing.TREF / this.m_model.Timing.NTSPTC;
            }
            this.m_sedBed.ISEDDT = (int)(this.m_sedBed.SEDSTEP / (this.m_model.Timing.TREF / this.m_model.Timing.NTSPTC));

            m_model.SedORG.ISBKERO = this.cmbx_Bank_Erosion.SelectedIndex;
            // The wave option is stored only when a wave module exists.
            if (this.m_model.WaveModule != null)
            {
                this.m_model.WaveModule.IFWAVE = this.cbx_Wave_Effects.SelectedIndex;
            }
            // Classes are copied back by position. Module classes beyond m_classes.Count keep
            // their values, and SEDDIA takes the D50 value.
            int num3 = 0;
            foreach (SedimentClass sedimentClass in this.m_sedMod.Classes)
            {
                if (num3 < this.m_classes.Count)
                {
                    sedimentClass.Name = this.m_classes[num3].Name;
                    sedimentClass.D50 = this.m_classes[num3].D50;
                    sedimentClass.SEDDIA = this.m_classes[num3].D50;
                    sedimentClass.TCRE = this.m_classes[num3].TCRE;
                    sedimentClass.TCRSUS = this.m_classes[num3].TCRSUS;
                    sedimentClass.DWS = this.m_classes[num3].DWS;
                }
                num3++;
            }
            // The rows must hold values that rise with the class index. A value lower than the
            // previous one is flagged on its row, but it is still stored and saving goes on.
            // Unparsable text stores 0. Classes the grid has no row for yet, after the class count
            // grew, get their limits from CheckClassMax.
            for (int k = 0; k < Math.Min(this.m_NSXD, this.m_floats.Length); k++)
            {
                float.TryParse(this.dgv_sl_class.Rows[k].Cells[1].Value.ToString(), out this.m_floats[k]);
                if (k > 0 && this.m_floats[k] < this.m_floats[k - 1])
                {
                    MessageBox.Show("SEDZLJ maximum classes settling velocity must be in ascending order! \n " +
                                    "SEDZLJ will not run unless order is corrected.");
                    this.dgv_sl_class.Rows[k].Cells[1].ErrorText = "*** Velocity!";
                }
            }
            // m_floats is sized to the current class count, then CheckClassMax adjusts it against
            // the classes.
            ArrayResize.Resize1D<float>(ref this.m_floats, this.m_NSXD);
            EFDC.SedimentModule.CheckClassMax(ref this.m_floats, this.m_classes, this.m_NSXD);
            // The cores are applied to the SEDZLJ module only after all counts, options and
            // classes above are stored.
            this.ApplyCoresToModule(this.m_zlj);
            // SetSEDZLJ_EE_Bed(-1) runs for every NSEDFLUME value except 3, after the cores have
            // been applied.
            if (this.m_sedBed.NSEDFLUME != 3)
            {
                this.m_zlj.SetSEDZLJ_EE_Bed(-1);
            }

        }
    }
}
