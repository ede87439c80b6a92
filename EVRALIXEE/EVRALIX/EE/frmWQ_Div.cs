/*
 * A Windows Forms dialog for editing a model's water-quality settings on private working copies of
 * its water-quality, phytoplankton and zooplankton modules, which SetControls builds from the
 * model once. SetControls fills the combos, the initial-condition grid and the general and kinetic
 * controls from those copies. SetupCombos must run before BindGrid because it loads the parameter
 * list the grid labels come from. The grid holds 19 base variables, then one row per phytoplankton
 * class, then one per zooplankton class, and it mirrors the values into the working WQV array. On
 * OK, GetControls reads everything back, array sizes are recomputed, the working modules are
 * copied into the model, and the caller's refresh handler is raised.
 */
using System;
using System.Collections.Generic;

using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;



using E = EVRALIX.EFDC;
using U = EVRALIX.Utilities;

namespace EVRALIX.EE
{
    public partial class frmWQ : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owner form handed to the parameterised constructor.
        /// </summary>
        protected System.Windows.Forms.Form m_parent;
        /// <summary>
        /// Model being edited; if SetControls is given null it stays null and GetControls then
        /// changes nothing.
        /// </summary>
        protected Model m_model = null;
        /// <summary>
        /// Parameter descriptors loaded by SetupCombos; grid row i of the base variables uses entry
        /// i + 9 for its label, format, abbreviation and units, so the array needs at least 28
        /// entries.
        /// </summary>
        protected EEParameter[] m_params;
        /// <summary>
        /// SetupCombos sets this to 9 + nWQVars, which is 64 with the value it assigns below.
        /// </summary>
        protected int nWCParams = 0;
        protected int nWQVars = 0;

        // model from EFDC
        protected WaterQualityModule wq;
        /// <summary>
        /// Working phytoplankton copy; its NALGAE, not the class list count, gives the grid offset
        /// of the zooplankton rows.
        /// </summary>
        protected PhytoplanktonModule phyto;
        protected ZooplanktonModule zooph;

        /// <summary>
        /// Refers to the same list that phyto.Classes returned in SetControls, so editing an
        /// element here edits the working module; OK assigns the list back and resizes to its
        /// count.
        /// </summary>
        protected List<PhytoplanktonClass> m_Classes;
        /// <summary>
        /// Taken from zooph.Classes in SetControls; its count becomes NZOOP on OK.
        /// </summary>
        protected List<ZooplanktonClass> m_ZooClasses;

        private decimal m_SelectedClass = 0;
        /// <summary>
        /// Callback raised at the end of a successful OK with the click sender and null event
        /// arguments.
        /// </summary>
        private EventHandler OnRefreshEH = null;
        public bool refreshMainMenu = false;
        /// <summary>
        /// Copied into the working module's RPEM on GetControls, but only when it is not null.
        /// </summary>
        protected RPEMModule RPEM;
        private SedimentDiagenesisModule sd;

        /// <summary>
        /// Starts at 21 and is reset by SetControls to 19 for a non-WQ102 module, or to the
        /// module's NWQV otherwise.
        /// </summary>
        protected int m_NWQV = 21;

        protected bool isloading; 

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TextBox txtKDPT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnKinetics;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton rdoSettlVariable;
        private System.Windows.Forms.RadioButton rdoSettlConstant;
        private System.Windows.Forms.RadioButton rdoSettlOff;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnDeleteReactionFlux;
        private System.Windows.Forms.Button btnAddUpdateReactionFlux;
        private System.Windows.Forms.ComboBox cmbInitWQ;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox txtNSpecialCondition;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ComboBox cbxParameterToSet;
        private System.Windows.Forms.Button btnAddSpecialCondition;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkByReach;
        private System.Windows.Forms.TextBox txtNWQZ;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.ComboBox cboLevelOfDtl;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button btnDeleteSpecialCondition;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.CheckBox chkZeroConstituents;
        private System.Windows.Forms.CheckBox chkIsConstituent;
        private System.Windows.Forms.CheckBox chkFreshAlgae;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.GroupBox groupBox13;
        /// <summary>
        /// Three columns per row: the variable name, the value (initial condition or average), and
        /// a check that is ticked when the class's ICFLAG is 0.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewWQVars;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private EVRALIX.GridViewCheckBoxColumn colICFlag;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.CheckBox chkZooplanktonOn;
        private System.Windows.Forms.Button btnEditSettings;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.CheckBox chkShellfishOn;
        private System.Windows.Forms.Button btnShellfishSettings;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Button btnEditICField;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cboKaOption;
        private System.Windows.Forms.TextBox txtRO;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtReaAdj;
        private System.Windows.Forms.Label label18;

        /// <summary>
        /// InitializeComponent builds every designer control; the other constructor chains here so
        /// the controls exist before SetControls writes to them.
        /// </summary>
        public frmWQ()
        {
            this.m_NWQV = 21;
            InitializeComponent();
        }
        /// <summary>
        /// The refresh handler is stored only after SetControls has run, so loading the controls
        /// cannot raise it.
        /// </summary>
        public frmWQ(System.Windows.Forms.Form parent, EventHandler OnRefreshEventHandler, Model model, MainMenuItems item) : this()
        {
            this.m_parent = parent;
            SetControls(model, item);
            OnRefreshEH = OnRefreshEventHandler;
        }

        /// <summary>
        /// Fill mode stretches the grid columns to use the full control width.
        /// </summary>
        private void FillGridColumns()
        {
            this.dataGridViewWQVars.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        }


        /// <summary>
        /// Rebuilds the grid from the working classes and writes each initial condition into the
        /// same index of wq.WQV. Example: with NALGAE 3 and two zooplankton classes, algae use rows
        /// 19 to 21 and zooplankton rows 22 and 23, and those go into WQV[22] and WQV[23] only if
        /// WQV has at least 24 entries.
        /// </summary>
        public void BindGrid()
        {
            dataGridViewWQVars.Rows.Clear();
            dataGridViewWQVars.Columns[1].HeaderText = "Initial Condition";
            // The first 19 base classes are always shown, so wq.Classes must hold at least 19
            // entries.
            for (int i = 0, nVars = 19; i < nVars; i++)
            {
                WaterQualityClass WQ = wq.Classes[i];
                string item = m_params[i + 9].NameWithUnits();
                string fmt = m_params[i + 9].Format;
                dataGridViewWQVars.Rows.Add(new object[] { item, WQ.IC.ToString(fmt), (WQ.ICFLAG == 0) });
                this.wq.WQV[i] = WQ.IC;
            }
            if (this.m_Classes != null)
            {
                for (int i = 0; i < this.m_Classes.Count; i++)
                {
                    PhytoplanktonClass c = this.m_Classes[i];
                    string fmt = "0.000";
                    dataGridViewWQVars.Rows.Add(new object[] { c.ToString(), c.IC.ToString(fmt), (c.ICFLAG == 0) });

                    // WQV can be shorter than the grid; any class past its end is shown but not
                    // mirrored into it.
                    if (i + 19 < this.wq.WQV.Length)
                    {
                        this.wq.WQV[i + 19] = c.IC;
                    }

                }
            }
            // The zooplankton block starts after the 19 base rows plus phyto.NALGAE, matching the
            // layout that GetControls reads back.
            if (this.zooph != null)
            {
                int n = 19;
                n += this.phyto.NALGAE;
                for (int i = 0; i < this.m_ZooClasses.Count; i++)
                {
                    ZooplanktonClass c = this.m_ZooClasses[i];
                    string fmt = "0.000";
                    dataGridViewWQVars.Rows.Add(new object[] { c.ToString(), c.IC.ToString(fmt), (c.ICFLAG == 0) });

                    // This bound is the same index as i + n, so it keeps the write inside WQV.
                    if (i + 19 + this.phyto.NALGAE < this.wq.WQV.Length)
                    {
                        this.wq.WQV[i + n] = c.IC;
                    }
                }

            }
            // Initial conditions are editable here, while BindGridAVG locks the same column.
            dataGridViewWQVars.Columns[1].ReadOnly = false;
        }

        /// <summary>
        /// Shows one average per row from AVG[k][0] in place of the initial conditions, without
        /// touching WQV. Algae read from index 19 + i, and zooplankton from 22 (WQ102) or 19, plus
        /// NALGAE. Example: for a WQ102 module with NALGAE 3, zooplankton class 0 reads AVG[25][0].
        /// </summary>
        public void BindGridAVG(float[][] AVG)
        {
            dataGridViewWQVars.Rows.Clear();
            int iStart = 0;
            dataGridViewWQVars.Columns[1].HeaderText = "AVG";
            for (int i = 0, nVars = 19; i < nVars; i++)
            {
                WaterQualityClass WQ = wq.Classes[i];
                string item = m_params[i + 9].NameWithUnits();
                string fmt = m_params[i + 9].Format;
                dataGridViewWQVars.Rows.Add(new object[] { item, AVG[i][0].ToString(fmt), (WQ.ICFLAG == 0) });
            }
            if (this.m_Classes != null)
            {
                iStart = 19;
                for (int i = 0; i < this.m_Classes.Count; i++)
                {
                    PhytoplanktonClass c = this.m_Classes[i];
                    string fmt = "0.000";
                    dataGridViewWQVars.Rows.Add(new object[] { c.ToString(), AVG[i+iStart][0].ToString(fmt), (c.ICFLAG == 0) });
                }
            }
            if (this.zooph != null)
            {
                iStart = wq.IsWQ102 ? 22 : 19;
                iStart += this.phyto.NALGAE;
                for (int i = 0; i < this.m_ZooClasses.Count; i++)
                {
                    ZooplanktonClass c = this.m_ZooClasses[i];
                    string fmt = "0.000";
                    dataGridViewWQVars.Rows.Add(new object[] { c.ToString(), AVG[i+iStart][0].ToString(fmt), (c.ICFLAG == 0) });
                }

            }
            dataGridViewWQVars.Columns[1].ReadOnly = true;
        }



        /// <summary>
        /// Working copies are built only on the first call (while wq is null), so calling again
        /// keeps unsaved edits and only refreshes the tab and the controls.
        /// </summary>
        public void SetControls(Model model, MainMenuItems item)
        {
            if (model == null) return;

            m_model = model;
            if (this.wq == null)
            {
                this.wq = new WaterQualityModule(this.m_model);
                this.wq.GetDataFrom(this.m_model.WQModule);
                this.zooph = new ZooplanktonModule(this.m_model);
                zooph.GetDataFrom(this.m_model.ZoopModule);
                m_ZooClasses = zooph.Classes;
                
                this.phyto = new PhytoplanktonModule(this.m_model);
                this.phyto.GetDataFrom(this.m_model.PhytoModule);
                m_Classes = phyto.Classes;

                // A non-WQ102 module is held to the 19 base variables; a WQ102 module uses its own
                // NWQV.
                this.m_NWQV = (!this.wq.IsWQ102) ? 19 : (this.wq.NWQV);
            }



            // Menu items other than these three leave the current tab selected.
            switch (item){
                case MainMenuItems.Kinetics:
                    // Kinetics tab index 0

                    this.tabControl1.SelectedIndex = 0;
                    break;
                case MainMenuItems.SedimentFluxes:
                    // Sediment Fluxes tab index 5 
                    this.tabControl1.SelectedIndex = 5;
                    break;
                case MainMenuItems.WaterQualityIC:
                    // Initial conditions tab index 3
                    this.tabControl1.SelectedIndex = 3;
                    break;
            }


            // Passing true repopulates the combo items; it also loads m_params, which BindGrid on
            // the next line reads.
            SetupCombos(true);

            BindGrid();
            SetGeneralControls();
            SetKineticControls();
            UpdateBenthicInfo();
            SetRPEMControls();

            // Index 0 is "1 - Constant Value", for which there is no spatial field to add, delete
            // or edit.
            this.btnAddUpdateReactionFlux.Enabled = ((cmbInitWQ.SelectedIndex == 0) ? false : true);
            this.btnDeleteReactionFlux.Enabled = ((cmbInitWQ.SelectedIndex == 0) ? false : true);
            this.btnEditICField.Enabled = ((cmbInitWQ.SelectedIndex == 0) ? false : true);

            EnableInputs(true);

            // Both settings buttons follow their check boxes as loaded from the model.
            chkZooplanktonOn.Checked = m_model.IsZooplanktonOn;
            chkShellfishOn.Checked  = m_model.IsShellfishFarmOn;

            btnEditSettings.Enabled = chkZooplanktonOn.Checked;
            btnShellfishSettings.Enabled = chkShellfishOn.Checked;


        }


        /// <summary>
        /// IWQNC maps onto two boxes: above 0 ticks the constituent box, and above 1 also ticks the
        /// zero-constituents box. Example: IWQNC 2 ticks both, and 1 ticks only the first.
        /// </summary>
        private void SetGeneralControls()
        {
            // The kinetics button stays disabled for level 0, the EPIC option.
            btnKinetics.Enabled = ((cboLevelOfDtl.SelectedIndex > 0) ? true : false);
            txtKDPT.Text = this.wq.WQKDPT.ToString();
            txtNWQZ.Text = this.wq.NWQZ.ToString();
            chkByReach.Checked = (this.wq.IWQZONES == 1);
            chkFreshAlgae.Checked = (this.wq.IWQRST == 1);
            chkIsConstituent.Checked = this.wq.IWQNC > 0;
            chkZeroConstituents.Checked = this.wq.IWQNC > 1;


        }


        /// <summary>
        /// Writes back only level of detail, zoning and KDPT; IWQRST is not read back here, and
        /// IWQNC is set in the OK handler. If the KDPT text fails to parse, float.TryParse stores
        /// 0.
        /// </summary>
        private void GetGeneralControls()
        {
            this.wq.IWQLVL = this.cboLevelOfDtl.SelectedIndex;
            this.wq.IWQZONES = (this.chkByReach.Checked ? 1 : 0);
            float.TryParse(this.txtKDPT.Text, out wq.WQKDPT);
        }


        /// <summary>
        /// Reads the grid back in the same row layout BindGrid wrote, updating each class's IC and
        /// the matching WQV entry. Also copies RPEM and the zooplankton and shellfish switches into
        /// the model.
        /// </summary>
        public void GetControls()
        {
            if (this.m_model != null)
            {
                GetGeneralControls();

                GetKineticControls();
                this.wq.IWQICI = this.cmbInitWQ.SelectedIndex;
                // Base rows also take their abbreviation and units from m_params, re-syncing them
                // with the parameter list.
                for (int i = 0, nVars = 19; i < nVars; i++)
                {
                    WaterQualityClass WQ = this.wq.Classes[i];
                    WQ.Name = dataGridViewWQVars.Rows[i].Cells[0].Value.ToString();
                    WQ.Abbr = m_params[i + 9].Name;
                    WQ.UnitLabel = m_params[i + 9].Units;
                    WQ.IC = U.ParseFlt(dataGridViewWQVars.Rows[i].Cells[1].Value.ToString(), WQ.IC);
                    this.wq.WQV[i] = WQ.IC;
                }
                if (m_Classes != null)
                {
                    for (int i = 0; i < this.m_Classes.Count; i++)
                    {
                        PhytoplanktonClass c = this.m_Classes[i];
                        // Algae rows start at 19, so the grid must still have one row per class in
                        // m_Classes.
                        c.IC = U.ParseFlt(dataGridViewWQVars.Rows[i + 19].Cells[1].Value.ToString(), c.IC);
                        if (i + 19 < this.wq.WQV.Length)
                        {
                            this.wq.WQV[i + 19] = c.IC;
                        }
                    }

                }
                if (this.zooph != null)
                {
                    int n = 19;
                    n += this.phyto.NALGAE;
                    for (int i = 0; i < this.m_ZooClasses.Count; i++)
                    {
                        // Zooplankton rows past the grid's row count are skipped and keep their
                        // current IC.
                        if (i + n < dataGridViewWQVars.RowCount)
                        {
                            ZooplanktonClass c = this.m_ZooClasses[i];
                            c.IC = U.ParseFlt(dataGridViewWQVars.Rows[i + n].Cells[1].Value.ToString(), c.IC);

                            if (i + 19 + this.phyto.NALGAE < this.wq.WQV.Length)
                            {
                                this.wq.WQV[i + n] = c.IC;
                            }
                        }
                    }


                }


                if (RPEM != null)
                {
                    wq.RPEM.GetDataFrom(RPEM);
                }

                m_model.IsZooplanktonOn = chkZooplanktonOn.Checked;

                // The shellfish input is read only when the box is newly switched on; switching it
                // off, or leaving it on, reads nothing. Progress and messages go to this form's
                // status strip.
                if (chkShellfishOn.Checked && !m_model.IsShellfishFarmOn)
                {
                    string wrkPath = "";
                    IODiagnostic io = new IODiagnostic(statusStrip1, lblStatus, progressBar.ProgressBar, "");
                    m_model.ReadInputShellfish(m_model.WorkPath, wrkPath, io);
                }
                m_model.IsShellfishFarmOn = chkShellfishOn.Checked;
            }

        }


        /// <summary>
        /// Pushes the settling option, reaeration option, KRO and ReaAdj into the kinetics tab. An
        /// IWQSRP value other than 0, 1 or 2 leaves the radio buttons as they were, and IWQKA must
        /// be a valid item index of cboKaOption.
        /// </summary>
        private void SetKineticControls()
        {

            // IWQSRP as integer for algae settling option
            if (this.wq.IWQSRP == 0)
            {
                this.rdoSettlOff.Checked = true;
            }
            if (this.wq.IWQSRP == 1)
            {
               this.rdoSettlConstant.Checked = true;
            }
            if (this.wq.IWQSRP == 2)
            {
                this.rdoSettlVariable.Checked = true;
            }



            // IWQKA as integer
            this.cboKaOption.SelectedIndex = wq.IWQKA;



            // KRO as single
            this.txtRO.Text =  wq.KRO.ToString();

            // ReaAdj as single
            this.txtReaAdj.Text = wq.ReaAdj.ToString();



        }

        /// <summary>
        /// Reverse of SetKineticControls. If no settling radio is checked, IWQSRP keeps its value;
        /// text that fails to parse stores 0 in KRO or ReaAdj.
        /// </summary>
        private void GetKineticControls()
        {

            // IWQSRP as Integer
            if (this.rdoSettlOff.Checked)
            {
                this.wq.IWQSRP = 0;
            }
            if (this.rdoSettlConstant.Checked)
            {
                this.wq.IWQSRP = 1;
            }
            if (this.rdoSettlVariable.Checked)
            {
                this.wq.IWQSRP = 2;
            }

            // IWQKA as Integer
            this.wq.IWQKA = this.cboKaOption.SelectedIndex;

            // KRO as Single
            float.TryParse(this.txtRO.Text, out wq.KRO);

            // ReaAdj as Single
            float.TryParse(this.txtReaAdj.Text, out wq.ReaAdj);

            // Dump to Kinetics Zones 
            wq.KineticZones[0, 0] =  wq.IWQKA;
            // Only column 0 of rows 0, 1 and 3 is written; row 2 and the other zone columns are
            // left as they are.
            wq.KineticZones[1, 0] =  wq.KRO;
            wq.KineticZones[3, 0] =  wq.ReaAdj;


        }



        /// <summary>
        /// Applies the edits only when validation passes and the OK button holds focus. Otherwise
        /// nothing is copied and DialogResult is not set, so the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ValidateInputs() && btnOK.Focused)
            {
                GetControls();
                GetSedimentDiagenesisControls();

                wq.SD.GetDataFrom(sd);

                // The class list is assigned back first so that NALGAE, the resized arrays and the
                // model's NALGAE all follow its current count.
                this.phyto.Classes = this.m_Classes;
                if ((phyto != null) && (this.m_Classes != null))
                {
                    this.phyto.NALGAE = this.m_Classes.Count;
                    this.phyto.ResizeArrays();
                    if (this.phyto != null)
                    {
                        this.m_model.NALGAE = this.phyto.NALGAE;
                    }
                }

                // NZOOP follows the edited list and the zooplankton arrays are resized to it.
                if ((this.zooph != null) && (this.m_ZooClasses != null))
                {
                    this.zooph.NZOOP = this.m_ZooClasses.Count;
                    this.zooph.ResizeArrays();
                }
                  
                // The model receives the working modules themselves from here on.
                this.m_model.PhytoModule = this.phyto;
                this.m_model.ZoopModule = this.zooph;
                this.m_model.NZOOP = this.zooph.NZOOP;

                // resize ss without clearing
                this.wq.SD.ResizeISMTSArrays( this.wq.SD.ISMTS, this.wq.NTSSMV);

                // resize the WQ arrays
                this.wq.ResizeWQArrays(this.wq.NWQV, this.wq.NSMZ, this.wq.NWQZ);
                // The sediment settings are copied into the model's module before the model's
                // module takes the rest of the working water-quality data.
                m_model.WQModule.SD.GetDataFrom(sd);
                this.m_model.WQModule.GetDataFrom(this.wq);
                // Entry 8 of NCSER is set to the number of special-condition series now held by
                // the model's module.
                this.m_model.NCSER[8] = this.m_model.WQModule.CWQSR.Count;

                // resize the WSER, CELLQS arrays
                // necessary if lengths of WSERs have changed
                this.m_model.ResizeBoundaryArrays(this.m_model.NDYE, this.m_model.NSED, this.m_model.NSND, this.m_model.NTOX);

                // Combines the two check boxes: unticked gives 0, constituent only gives 1, and
                // both give 2; the zero box alone still gives 0.
                m_model.WQModule.IWQNC = chkIsConstituent.Checked ? 1 : 0;
                m_model.WQModule.IWQNC = chkIsConstituent.Checked && chkZeroConstituents.Checked ? 2 : m_model.WQModule.IWQNC;

                // A point source is added to the model's module, after it has copied from wq, for
                // each flow boundary cell it does not hold yet, and its XPSL array is sized to
                // NWQV. Sources already there keep their loads, so each OK adds none twice.
                foreach (BoundaryGroup bg in m_model.BcGroupFlow)
                {
                    foreach (BcFlowCell sdc in bg.Cells)
                    {
                        // An existing source matches on cell I, J and the series number from
                        // ICSER[8]; a cell whose series changed gets a second entry.
                        if (m_model.WQModule.psCells.Exists(q => q.I == sdc.IQS && q.J == sdc.JQS && q.N == sdc.ICSER[8]))
                            continue;
                        E.WQ_PointSource p = new E.WQ_PointSource();
                        p.I = sdc.IQS;
                        p.J = sdc.JQS;
                        p.N = sdc.ICSER[8];
                        int NWQV = this.wq.NWQV;
                        EVRALIX.ArrayResize.Resize1D(ref p.XPSL, NWQV);
                        m_model.WQModule.psCells.Add(p);
                    }
                }

                // trigger OnRefresh event
                if (OnRefreshEH != null)
                {
                    this.OnRefreshEH(sender, null);
                }

                // Setting DialogResult closes the modal dialog and reports OK to the caller.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }


        /// <summary>
        /// Loads the parameter list for the module version, and adds the combo items only when
        /// bloading is true. It then sets the selections from the stored options: level of detail
        /// from the working module, and the initial-condition option from the model's own module.
        /// </summary>
        private void SetupCombos(bool bloading = false)
        {
            this.nWQVars = 55;
            this.nWCParams = 9 + this.nWQVars;
            // The flag passed is true for a non-WQ102 module, choosing the parameter set that
            // matches the module version.
            this.m_params = WaterQuality.GetParametersWQ(!this.wq.IsWQ102);
            txtNWQZ.Text = this.wq.NWQZ.ToString();
            if (bloading)
            {


                //level of detail combo
                this.cboLevelOfDtl.Items.Clear();
                this.cboLevelOfDtl.Items.Add("0 - EPIC Model");
                this.cboLevelOfDtl.Items.Add("1 - 1 Constituent");
                this.cboLevelOfDtl.Items.Add("2 - 7 Constituents");
                this.cboLevelOfDtl.Items.Add("3 - 14 Constituents");
                this.cboLevelOfDtl.Items.Add("4 - User-Defined");



                //Initial Conc combo
                this.cmbInitWQ.Items.Clear();
                this.cmbInitWQ.Items.Add("1 - Constant Value");
                this.cmbInitWQ.Items.Add("2 - Spatial Gradient");
                this.cmbInitWQ.Items.Add("3 - ECO_D");


                // Particulate Load
                this.cbxParameterToSet.Items.Clear();
                this.cbxParameterToSet.Items.Add("None");
                this.cbxParameterToSet.Items.Add("CBOD");
                this.cbxParameterToSet.Items.Add("Dissolved Oxygen");
            }

            this.cboLevelOfDtl.SelectedIndex = this.wq.IWQLVL;
            // This reads the model's module, not the working copy, so after OK the two hold the
            // same value.
            this.cmbInitWQ.SelectedIndex = this.m_model.WQModule.IWQICI;
            this.btnAddUpdateReactionFlux.Enabled = false;
            this.btnDeleteReactionFlux.Enabled = false;
            txtNSpecialCondition.Text = this.wq.CWQSR.Count.ToString();
            // IWQPSL is forced into 0 to 2 so it is a valid index of the three items above.
            // Example: a stored 5, or -1, becomes 2, "Dissolved Oxygen".
            if ((this.wq.IWQPSL < 0) || (this.wq.IWQPSL > 2))
            {
                this.wq.IWQPSL = 2;
            }
            this.cbxParameterToSet.SelectedIndex = this.wq.IWQPSL;
            // Adding and deleting special conditions is allowed only for index 2, "Dissolved
            // Oxygen".
            this.btnAddSpecialCondition.Enabled = (this.cbxParameterToSet.SelectedIndex == 2);
            this.btnDeleteSpecialCondition.Enabled = (this.cbxParameterToSet.SelectedIndex == 2);


        }
    }
}
