/*
 * Edits a model's shellfish farm module in one dialog with six tabs: activation, per-class species
 * parameters, farming zones, per-cell initial conditions, harvest schedule and management-cell
 * positions. SetControls loads the module, deep-copies its class list into tempData and binds one
 * DataTable per grid. The species, zone, initial-condition and harvest grids build their class
 * columns from tempData names, so tempData and numClasses must be current before any rebind. The
 * count boxes apply only on Enter: they resize the working list or module arrays and rebind the
 * grids that depend on them. OK copies the grids back in a fixed order: species into tempData,
 * then the harvest schedule, the zone check and zones, then cell initial conditions; DialogResult
 * is set, closing the dialog, only when the zone check passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX;
using System.ComponentModel;

namespace EVRALIX.EE
{
    public class frmShellfishFarm : Form
    {
        protected Form m_parent;
        /// <summary>
        /// Null until SetControls receives a model. The OK handler checks it, and every grid-cell
        /// lookup goes through its Grid.
        /// </summary>
        protected Model m_model = null;
        /// <summary>
        /// Class count the dialog currently works with; it sets how many class columns each grid
        /// gets. Only SetControls and Enter in the class-count box change it.
        /// </summary>
        private int numClasses;
        /// <summary>
        /// Set from the model's SFLModule. Zone, harvest and cell edits, and the count changes
        /// applied with Enter, are written through it as they happen rather than on OK.
        /// </summary>
        private ShellfishModule SHFWQ;
        /// <summary>
        /// Working list of classes edited by the dialog. Grid column headers and the assign
        /// dropdown take their class names from it, and OK hands it to the module.
        /// </summary>
        private List<ShellfishClass> tempData;
        private EventHandler OnRefreshEventHandler = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpClassSpecies;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnModelSettingOK;
        private System.Windows.Forms.Label lblNumClasses;
        private System.Windows.Forms.TextBox tbNumClasses;
        private System.Windows.Forms.DataGridView dgvClassSpecies;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabSpecies;
        private System.Windows.Forms.TabPage tabModelSetting;
        private System.Windows.Forms.CheckBox chkISHFWQ;
        private System.Windows.Forms.TabPage tabZones;
        private System.Windows.Forms.TextBox tbNumZones;
        private System.Windows.Forms.Label lblNumZones;
        private System.Windows.Forms.TabPage tabHarvesting;
        private System.Windows.Forms.TextBox tbNumHR;
        private System.Windows.Forms.Label lblNumHR;
        private System.Windows.Forms.Button btnEditIndivid;
        private System.Windows.Forms.NumericUpDown nudSelectClass;
        private System.Windows.Forms.GroupBox grpZones;
        private System.Windows.Forms.DataGridView dgvZone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGridCell;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZone;
        private System.Windows.Forms.GroupBox grpHarvesting;
        private System.Windows.Forms.DataGridView dgvAQHR;
        private System.Windows.Forms.TabPage tabInitialConditions;
        private System.Windows.Forms.GroupBox grpCellIC;
        private System.Windows.Forms.DataGridView dgvCellIC;
        private System.Windows.Forms.Button btnAssign;
        private System.Windows.Forms.TextBox tbNumEnabledCells;
        private System.Windows.Forms.Label lblNumEnabledCells;
        private System.Windows.Forms.TabPage tabPosition;
        private System.Windows.Forms.GroupBox grpCell;
        private System.Windows.Forms.DataGridView dgvCell;
        private System.Windows.Forms.ComboBox ddlAssign;

        //------------------------------------------------------------------------------
        // Constructor
        //------------------------------------------------------------------------------
        public frmShellfishFarm()
        {
            // InitializeComponent must run before SetToolTips, which attaches tips to the controls
            // created here.
            InitializeComponent();
            SetToolTips();
        }


        /// <summary>
        /// SetControls runs before the refresh handler is stored, so loading the data never sees
        /// that handler.
        /// </summary>
        public frmShellfishFarm(Form parent, EventHandler OnRefreshEventHandler, Model model, MainMenuItems item)
            : this()
        {
            this.m_parent = parent;
            SetControls(model, item);
            this.OnRefreshEventHandler = OnRefreshEventHandler;
        }

        //------------------------------------------------------------------------------
        // Set the specified model's controls to this Form
        //------------------------------------------------------------------------------
        /// <summary>
        /// Set the specified model's controls to this Form
        /// </summary>
        public void SetControls(Model model, MainMenuItems item)
        {
            // With no model, the form stays empty and OK does nothing, because m_model remains
            // null.
            if (model == null)
                return;

            this.m_model = model;

            SHFWQ = model.SFLModule;

            // The count comes from the module's class list at load. After that the class-count
            // handler keeps it in step with tempData.
            numClasses = SHFWQ.Classes.Count;
            // The dialog edits a deep copy of the class list, so species edits never reach the
            // model until OK assigns this copy back at line 157; Cancel simply drops it.
            tempData = SHFWQ.Classes.DeepClone();

            tbNumClasses.Text = numClasses.ToString();
            // The selector's designer Minimum and Value are both 1, so it is set only when a class
            // exists. With zero classes it keeps the designer value.
            if (numClasses > 0)
                nudSelectClass.Value = 1;
            // Setting Checked raises CheckedChanged when the value changes, which runs the logging
            // handler attached to this box in InitializeComponent. Any ISHFWQ above zero shows as
            // checked; for example, 2 displays checked and is saved back as 1 on OK.
            chkISHFWQ.Checked = SHFWQ.ISHFWQ > 0;
            // These boxes show the stored counts. The harvest and zone boxes are applied only on
            // Enter, and the cell-count box is read-only.
            tbNumHR.Text = SHFWQ.NHR.ToString();
            tbNumEnabledCells.Text = SHFWQ.NSFCELLS.ToString();
            tbNumZones.Text = SHFWQ.NsfZones.ToString();

            // All three bind methods read tempData and numClasses for their class columns, so they
            // can run only after both are set above.
            BindGridClassSpecies();
            BindGridZones();
            BindGridCellInitConditions();

            // The tab indexes follow the order the tabs are added in InitializeComponent: 0 Model
            // Setting, 1 Species, 2 Zones, 3 Initial Conditions, 4 Harvesting, 5 Position.
            switch (item)
            {
                case MainMenuItems.ShellfishFarmModelSetting:
                    tabControlMain.SelectedIndex = 0;
                    break;
                case MainMenuItems.ShellfishFarmSpecices:
                    tabControlMain.SelectedIndex = 1;
                    break;
                case MainMenuItems.ShellfishFarmSettings:
                    tabControlMain.SelectedIndex = 2;
                    break;
                case MainMenuItems.ShellfishFarmHarvesting:
                    tabControlMain.SelectedIndex = 4;
                    break;
                case MainMenuItems.ShellfishFarmPosition:
                    tabControlMain.SelectedIndex = 5;
                    break;
                case MainMenuItems.ShellfishFarmIC:
                    tabControlMain.SelectedIndex = 3;
                    break;
            }

            // The harvest grid and the position grid are bound here. The position grid resolves
            // each cell's column and row through m_model.Grid, so it needs m_model set earlier in
            // this method.
            BindDataGridViewAQHR();
            BindDataGridViewCell();

            // Each grid is usable only when the counts it depends on are above zero.
            dgvClassSpecies.Enabled = numClasses > 0;
            dgvCellIC.Enabled = (numClasses > 0 && SHFWQ.NSFCELLS > 0);
            dgvAQHR.Enabled = (SHFWQ.NHR > 0);
            dgvCell.Enabled = numClasses > 0 && SHFWQ.NHR > 0 && SHFWQ.NSFCELLS > 0;
            dgvZone.Enabled = SHFWQ.NsfZones > 0;

            // The assign dropdown is filled last, from the class names loaded into tempData above.
            BindAssignOptions();
        }
        //------------------------------------------------------------------------------
        // On OK button clicked, assign model spatial conditions
        //------------------------------------------------------------------------------
        /// <summary>
        /// On OK button clicked, assign model spatial conditions
        /// </summary>
        private void btnModelSettingOK_Click(object sender, EventArgs e)
        {
            int temp = 0;
            // Without a model nothing is written and the dialog stays open, because DialogResult
            // is never set.
            if (m_model != null)
            {
                // The model takes the same list instance, so the values parsed below into tempData
                // still reach the model even though they are written after this assignment.
                m_model.SFLModule.Classes = tempData;

                // A count typed into the class box without pressing Enter is discarded here; the
                // box is reset to the count actually in use.
                tbNumClasses.Text = numClasses.ToString();
                // The activation checkbox is stored as 1 when checked and 0 otherwise.
                SHFWQ.ISHFWQ = chkISHFWQ.Checked ? 1 : 0;
                // The NHR taken from the box here is replaced by SetAQHR below, which sets it to
                // the harvest grid's row count. For example, a box showing 5 with three filled
                // rows ends with NHR = 3.
                if (Int32.TryParse(tbNumHR.Text, out temp))
                    SHFWQ.NHR = temp;
                // The cell-count box is refreshed from the stored count. The count itself changes
                // only when ApplyCellInitCond recounts the grid rows further down.
                tbNumEnabledCells.Text = SHFWQ.NSFCELLS.ToString();

                // Column 0 holds the parameter labels, so grid column i belongs to class i - 1.
                // Each row index is tied to one parameter in the fixed row order built by
                // SpeciesTable; adding or reordering rows there means renumbering every line of
                // this loop.
                for (int i = 1; i < dgvClassSpecies.Columns.Count; i++)
                {
                    // Example: with three classes the grid has columns 0 to 3, so i runs from 1 to
                    // 3 and fills tempData[0] to tempData[2]. Rows 0 to 52 cover, in order: name,
                    // general values, filtration, growth, respiration, mortality, spawning, eggs,
                    // dead-shellfish fractions and excretion fractions.
                    int j = i - 1;

                    // Convert.ToString returns an empty string for a null or DBNull cell, so a
                    // blank name cell becomes an empty name instead of throwing.
                    tempData[j].Name = Convert.ToString(dgvClassSpecies.Rows[0].Cells[i].Value);
                    // Each parameter passes the cell text and its current value to the Utilities
                    // parse helper. ParseInt is used for the rows whose fields end in _opt or
                    // _flag, and ParseFlt for all the others.
                    tempData[j].IC = Utilities.ParseFlt(dgvClassSpecies.Rows[1].Cells[i].Value.ToString(), tempData[j].IC);
                    tempData[j].dry_meat_carbon = Utilities.ParseFlt(dgvClassSpecies.Rows[2].Cells[i].Value.ToString(), tempData[j].dry_meat_carbon);
                    tempData[j].stoichiometry.nitrogen_to_carbon_ratio = Utilities.ParseFlt(dgvClassSpecies.Rows[3].Cells[i].Value.ToString(), tempData[j].stoichiometry.nitrogen_to_carbon_ratio);
                    tempData[j].dry_meat_caloric = Utilities.ParseFlt(dgvClassSpecies.Rows[4].Cells[i].Value.ToString(), tempData[j].dry_meat_caloric);
                    tempData[j].length_weight_factor = Utilities.ParseFlt(dgvClassSpecies.Rows[5].Cells[i].Value.ToString(), tempData[j].length_weight_factor);
                    tempData[j].length_weight_exponent = Utilities.ParseFlt(dgvClassSpecies.Rows[6].Cells[i].Value.ToString(), tempData[j].length_weight_exponent);
                    tempData[j].filtration.max_filtration_opt = Utilities.ParseInt(dgvClassSpecies.Rows[7].Cells[i].Value.ToString(), tempData[j].filtration.max_filtration_opt);
                    tempData[j].filtration.max_filtration_rate = Utilities.ParseFlt(dgvClassSpecies.Rows[8].Cells[i].Value.ToString(), tempData[j].filtration.max_filtration_rate);
                    tempData[j].filtration.temperature_opt = Utilities.ParseInt(dgvClassSpecies.Rows[9].Cells[i].Value.ToString(), tempData[j].filtration.temperature_opt);
                    tempData[j].filtration.temperature_optimal = Utilities.ParseFlt(dgvClassSpecies.Rows[10].Cells[i].Value.ToString(), tempData[j].filtration.temperature_optimal);
                    tempData[j].filtration.temperature_effect = Utilities.ParseFlt(dgvClassSpecies.Rows[11].Cells[i].Value.ToString(), tempData[j].filtration.temperature_effect);
                    tempData[j].filtration.salinity_opt = Utilities.ParseInt(dgvClassSpecies.Rows[12].Cells[i].Value.ToString(), tempData[j].filtration.salinity_opt);
                    tempData[j].filtration.halved_rate_salinity = Utilities.ParseFlt(dgvClassSpecies.Rows[13].Cells[i].Value.ToString(), tempData[j].filtration.halved_rate_salinity);
                    tempData[j].filtration.sediment_opt = Utilities.ParseInt(dgvClassSpecies.Rows[14].Cells[i].Value.ToString(), tempData[j].filtration.sediment_opt);
                    tempData[j].filtration.dissolved_oxygen_opt = Utilities.ParseInt(dgvClassSpecies.Rows[15].Cells[i].Value.ToString(), tempData[j].filtration.dissolved_oxygen_opt);
                    tempData[j].filtration.one_half_rate_DO = Utilities.ParseFlt(dgvClassSpecies.Rows[16].Cells[i].Value.ToString(), tempData[j].filtration.one_half_rate_DO);
                    tempData[j].filtration.one_fourth_rate_DO = Utilities.ParseFlt(dgvClassSpecies.Rows[17].Cells[i].Value.ToString(), tempData[j].filtration.one_fourth_rate_DO);
                    tempData[j].growth.assimilation_of_POC = Utilities.ParseFlt(dgvClassSpecies.Rows[18].Cells[i].Value.ToString(), tempData[j].growth.assimilation_of_POC);
                    tempData[j].growth.assimilation_efficiency = Utilities.ParseFlt(dgvClassSpecies.Rows[19].Cells[i].Value.ToString(), tempData[j].growth.assimilation_efficiency);
                    tempData[j].growth.growth_efficiency = Utilities.ParseFlt(dgvClassSpecies.Rows[20].Cells[i].Value.ToString(), tempData[j].growth.growth_efficiency);
                    tempData[j].respiration.respiration_opt = Utilities.ParseInt(dgvClassSpecies.Rows[21].Cells[i].Value.ToString(), tempData[j].respiration.respiration_opt);
                    tempData[j].respiration.basal_metabolic_rate = Utilities.ParseFlt(dgvClassSpecies.Rows[22].Cells[i].Value.ToString(), tempData[j].respiration.basal_metabolic_rate);
                    tempData[j].respiration.temperature_opt = Utilities.ParseInt(dgvClassSpecies.Rows[23].Cells[i].Value.ToString(), tempData[j].respiration.temperature_opt);
                    tempData[j].respiration.ref_temperature = Utilities.ParseFlt(dgvClassSpecies.Rows[24].Cells[i].Value.ToString(), tempData[j].respiration.ref_temperature);
                    tempData[j].respiration.temperature_coeff = Utilities.ParseFlt(dgvClassSpecies.Rows[25].Cells[i].Value.ToString(), tempData[j].respiration.temperature_coeff);
                    tempData[j].respiration.salinity_opt = Utilities.ParseInt(dgvClassSpecies.Rows[26].Cells[i].Value.ToString(), tempData[j].respiration.salinity_opt);
                    tempData[j].respiration.energy_consumption = Utilities.ParseFlt(dgvClassSpecies.Rows[27].Cells[i].Value.ToString(), tempData[j].respiration.energy_consumption);
                    tempData[j].mortality.specific_rate = Utilities.ParseFlt(dgvClassSpecies.Rows[28].Cells[i].Value.ToString(), tempData[j].mortality.specific_rate);
                    tempData[j].mortality.temperature_dependent_flag = Utilities.ParseInt(dgvClassSpecies.Rows[29].Cells[i].Value.ToString(), tempData[j].mortality.temperature_dependent_flag);
                    tempData[j].mortality.ref_temperature = Utilities.ParseFlt(dgvClassSpecies.Rows[30].Cells[i].Value.ToString(), tempData[j].mortality.ref_temperature);
                    tempData[j].mortality.temperature_coeff = Utilities.ParseFlt(dgvClassSpecies.Rows[31].Cells[i].Value.ToString(), tempData[j].mortality.temperature_coeff);
                    tempData[j].spawning.spawning_flag = Utilities.ParseInt(dgvClassSpecies.Rows[32].Cells[i].Value.ToString(), tempData[j].spawning.spawning_flag);
                    tempData[j].spawning.min_temperature = Utilities.ParseFlt(dgvClassSpecies.Rows[33].Cells[i].Value.ToString(), tempData[j].spawning.min_temperature);
                    tempData[j].spawning.min_dry_weight = Utilities.ParseFlt(dgvClassSpecies.Rows[34].Cells[i].Value.ToString(), tempData[j].spawning.min_dry_weight);
                    tempData[j].spawning.min_cumulative_reproductive_biomass = Utilities.ParseFlt(dgvClassSpecies.Rows[35].Cells[i].Value.ToString(), tempData[j].spawning.min_cumulative_reproductive_biomass);
                    tempData[j].eggs.dry_weight = Utilities.ParseFlt(dgvClassSpecies.Rows[36].Cells[i].Value.ToString(), tempData[j].eggs.dry_weight);
                    tempData[j].eggs.caloric_content = Utilities.ParseFlt(dgvClassSpecies.Rows[37].Cells[i].Value.ToString(), tempData[j].eggs.caloric_content);
                    tempData[j].mortality.dead_shellfish.RPOC = Utilities.ParseFlt(dgvClassSpecies.Rows[38].Cells[i].Value.ToString(), tempData[j].mortality.dead_shellfish.RPOC);
                    tempData[j].mortality.dead_shellfish.LPOC = Utilities.ParseFlt(dgvClassSpecies.Rows[39].Cells[i].Value.ToString(), tempData[j].mortality.dead_shellfish.LPOC);
                    tempData[j].mortality.dead_shellfish.DOC = Utilities.ParseFlt(dgvClassSpecies.Rows[40].Cells[i].Value.ToString(), tempData[j].mortality.dead_shellfish.DOC);
                    tempData[j].excretion.fraction_of_carbon.RPOC = Utilities.ParseFlt(dgvClassSpecies.Rows[41].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_carbon.RPOC);
                    tempData[j].excretion.fraction_of_carbon.LPOC = Utilities.ParseFlt(dgvClassSpecies.Rows[42].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_carbon.LPOC);
                    tempData[j].excretion.fraction_of_carbon.DOC = Utilities.ParseFlt(dgvClassSpecies.Rows[43].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_carbon.DOC);
                    tempData[j].excretion.fraction_of_silica.SU = Utilities.ParseFlt(dgvClassSpecies.Rows[44].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_silica.SU);
                    tempData[j].excretion.fraction_of_phosphorus.RPOP = Utilities.ParseFlt(dgvClassSpecies.Rows[45].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_phosphorus.RPOP);
                    tempData[j].excretion.fraction_of_phosphorus.LPOP = Utilities.ParseFlt(dgvClassSpecies.Rows[46].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_phosphorus.LPOP);
                    tempData[j].excretion.fraction_of_phosphorus.DOP = Utilities.ParseFlt(dgvClassSpecies.Rows[47].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_phosphorus.DOP);
                    tempData[j].excretion.fraction_of_phosphorus.PO4 = Utilities.ParseFlt(dgvClassSpecies.Rows[48].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_phosphorus.PO4);
                    tempData[j].excretion.fraction_of_nitrogen.RPON = Utilities.ParseFlt(dgvClassSpecies.Rows[49].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_nitrogen.RPON);
                    tempData[j].excretion.fraction_of_nitrogen.LPON = Utilities.ParseFlt(dgvClassSpecies.Rows[50].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_nitrogen.LPON);
                    tempData[j].excretion.fraction_of_nitrogen.DON = Utilities.ParseFlt(dgvClassSpecies.Rows[51].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_nitrogen.DON);
                    tempData[j].excretion.fraction_of_nitrogen.NH4 = Utilities.ParseFlt(dgvClassSpecies.Rows[52].Cells[i].Value.ToString(), tempData[j].excretion.fraction_of_nitrogen.NH4);
                }

                SetAQHR();
                // Harvest rows and species values are already written to the module by this point.
                // A failed zone check only keeps the dialog open, so zones and initial conditions
                // are not applied.
                if (CheckZones())
                {
                    SetZones();
                }
                else
                {
                    return;
                }
                // Cell initial conditions are applied only after the zones are stored, so the zone
                // range check uses the new zone count. An invalid zone number is reported but does
                // not stop the DialogResult below.
                ApplyCellInitCond();
                // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to
                // the caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

       /// <summary>
       /// Applies a new class count when Enter is pressed in the class-count box, growing or
       /// shrinking tempData and rebuilding every grid.
       /// </summary>
       private void tbNumClasses_KeyDown(object sender, KeyEventArgs e)
        {
            int newValue;
            // Any other key, or text that is not an integer, does nothing.
            if (e.KeyCode == Keys.Return && Int32.TryParse(tbNumClasses.Text, out newValue))
            {
                // Zero, negative numbers and the current count are ignored. For example, typing 0
                // leaves the classes and the box text untouched.
                if (newValue > 0 && newValue != numClasses)
                {
                    DialogResult result;
                    result = MessageBox.Show("This will clear all class species and all settings. " +
                            "Click 'Cancel' to undo changes or 'Yes' to continue?", "Clear All Class Species", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Any answer other than Yes restores the box to the count in use and leaves
                    // the classes unchanged.
                    if (result != DialogResult.Yes)
                    {
                        tbNumClasses.Text = numClasses.ToString();
                        return;
                    }

                    // Limit the number of classes to 100
                    if (newValue > 100)
                    {
                        // The limit is checked after the confirmation. When it rejects the value,
                        // numClasses, tempData and the typed text all stay as they were.
                        MessageBox.Show("This version of the Shellfish model only allows 100 class species.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    numClasses = newValue;
                    // A null working list is replaced by an empty one, so the resize steps below
                    // start from zero.
                    tempData = tempData ?? new List<ShellfishClass>();
                    int sz = tempData.Count;
                    // Classes are trimmed from the end, so the leading classes keep their
                    // settings. New classes get a 1-based number and a default name, for example
                    // "Species 3".
                    for (; sz > numClasses; sz--)
                        tempData.RemoveAt(sz - 1);
                    // Example: going from 2 to 4 classes appends "Species 3" and "Species 4".
                    // Going from 5 to 2, the loop above removes indexes 4, 3 and 2 in that order,
                    // and this loop adds nothing.
                    while (sz < numClasses)
                    {
                        sz++;
                        tempData.Add(new ShellfishClass(sz, m_model.NALGAE) { Name = string.Format("Species {0}", sz) });
                    }
                    // The module arrays are resized to the new class count before the grids are
                    // rebound, because the bind methods index those arrays by class.
                    SHFWQ.NSF = numClasses;
                    SHFWQ.ResizeArrays();
                    // All five grids are rebuilt. Four of them take one column per class from
                    // tempData, and their column counts would otherwise no longer match
                    // numClasses.
                    BindGridClassSpecies();
                    BindGridZones();
                    BindGridCellInitConditions();
                    BindDataGridViewAQHR();
                    BindDataGridViewCell();

                    // The value is lowered before Maximum is reduced, so the control never holds a
                    // value above its range.
                    if (nudSelectClass.Value > numClasses)
                    {
                        // Example: with the selector on 5 and the count lowered to 3, the value
                        // drops to 3 first and then Maximum becomes 3.
                        nudSelectClass.Value = numClasses;
                    }
                    nudSelectClass.Maximum = numClasses;
                    nudSelectClass.Enabled = numClasses > 0;
                    if (nudSelectClass.Value < 1 && numClasses > 0)
                    {
                        nudSelectClass.Value = 1;
                    }
                    // The edit button follows the selector, which holds at least 1 after the steps
                    // above.
                    btnEditIndivid.Enabled = nudSelectClass.Value > 0;
                    dgvClassSpecies.Enabled = numClasses > 0;
                    dgvCellIC.Enabled = numClasses > 0;
                    // The assign dropdown is rebuilt so its class entries match the new list.
                    BindAssignOptions();
                }
            }
        }
        // method for the species assign dropdown
        public void BindAssignOptions()
        {
            // The dropdown is rebuilt from tempData, so it follows class renames and count changes
            // in this dialog.
            ddlAssign.Items.Clear();
            // Entry 0 is always "(All Classes)", so the dropdown holds numClasses + 1 entries.
            // With two classes named A and B it reads "(All Classes)", "(Class) A", "(Class) B".
            ddlAssign.Items.Add("(All Classes)");
            for (int i = 0; i < numClasses; i++)
            {
                ddlAssign.Items.Add("(Class) " + tempData[i].Name);
            }
            // Entry 0 is selected after every rebuild, so Assign writes zone numbers unless a
            // class is picked.
            ddlAssign.SelectedIndex = 0;
        }

        //--------------------------------------------------------------------------------
        // Apply the cell initial conditions
        //--------------------------------------------------------------------------------
        private void ApplyCellInitCond()
        {
            // The message for every row with an out-of-range zone is gathered here and shown once,
            // at the end.
            string msg = "";
            float val;
            int temp, temp1, temp2, temp3;
            // The valid range is read once from NsfZones as stored when this runs. OK calls
            // SetZones first, so the range reflects the zone grid's row count.
            int numZones = SHFWQ.NsfZones;
            // Assign grid and values
            SHFWQ.NSFCELLS = dgvCellIC.RowCount - 1;
            for (int i = 0; i < SHFWQ.NSFCELLS; i++)
            {
                ShellfishCell shellfishCell = SHFWQ.Cells[i];
                // A cell whose text does not parse leaves its variable at 0; for example, an empty
                // Col gives I = 0.
                int.TryParse(dgvCellIC.Rows[i].Cells[0].Value.ToString(), out temp1);
                int.TryParse(dgvCellIC.Rows[i].Cells[1].Value.ToString(), out temp2);
                int.TryParse(dgvCellIC.Rows[i].Cells[2].Value.ToString(), out temp3);

                Cell gridCell = m_model.Grid.Cell(temp2, temp3);
                // Shellfish cell addresses are 1-based, so grid cell ID 0 is stored as L = 1. When
                // the typed column and row match no grid cell, the typed grid cell number is kept
                // as it is.
                shellfishCell.address.L = gridCell != null ? gridCell.ID + 1 : temp1;

                // Example: Col 5 and Row 7 resolving to grid cell ID 41 store L = 42, I = 5 and J
                // = 7.
                shellfishCell.address.I = temp2;
                shellfishCell.address.J = temp3;
                // The zone keeps its previous value when the Zone cell does not parse.
                if (Int32.TryParse(dgvCellIC.Rows[i].Cells[3].Value.ToString(), out temp))
                    shellfishCell.zone = temp;
                // Class values sit in grid columns 4 onward, one per class in NSF order. A value
                // that does not parse leaves that class's stored count unchanged.
                for (int j = 0; j < SHFWQ.NSF; j++)
                {
                    if (Single.TryParse(dgvCellIC.Rows[i].Cells[j + 4].Value.ToString(), out val))
                        shellfishCell.initial_conditions.individuals[j] = val;
                }
                // A valid zone runs from 1 to NsfZones. An out-of-range zone is only reported
                // after the loop ends; the row's values have already been stored.
                if (shellfishCell.zone < 1 || shellfishCell.zone > numZones)
                    msg += string.Format("Invalid zone value ({0}) in {1} row. ", shellfishCell.zone, i + 1);
            }
            // All rows are already stored when the gathered errors are shown.
            if (!string.IsNullOrEmpty(msg))
                MessageBox.Show(msg, "Error in Cell Initial Conditions", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        //--------------------------------------------------------------------------------
        // Bind the class species table to the grid
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Bind the class species table to the grid
        /// </summary>
        private void BindGridClassSpecies()
        {
            try
            {
                // The table comes from the module's SpeciesTable, built over tempData. Its row
                // order is the one the OK handler reads back by index.
                DataTable tbl = SHFWQ.SpeciesTable(tempData);
                // RowHeaderSelect lets a click on a row header select a whole parameter row, while
                // a click on a cell still edits a single value.
                dgvClassSpecies.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                dgvClassSpecies.DataSource = tbl;

                // Class columns start at index 1 and each gets a fixed width of 70 pixels with
                // right alignment, since they hold numbers.
                int w = 70;

                for (int i = 0; i < numClasses; i++)
                {
                    dgvClassSpecies.Columns[i + 1].Width = w;
                    dgvClassSpecies.Columns[i + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                // Column 0 holds the labels and is read-only, so its text cannot be changed.
                dgvClassSpecies.Columns[0].ReadOnly = true;
                // The label column is widened to 260 pixels so the parameter names fit.
                dgvClassSpecies.Columns[0].Width = 260;

                // Sorting is turned off so the row order stays aligned with the fixed row indexes
                // read when OK is clicked.
                dgvClassSpecies.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
            }
            catch (Exception ex)
            {
                // A binding failure is reported in a message box, and the grid keeps whatever had
                // been applied before the exception.
                MessageBox.Show("Error in BindGridClassSpecies: " + ex.Message);
            }
        }

        //--------------------------------------------------------------------------------
        // Apply the grid for the aquaculture harvesting
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Apply the grid for the aquaculture harvesting (SHFWQ.h)
        /// </summary>
        private void SetAQHR()
        {
            // As with the cells, the placeholder new row is excluded from the harvest count.
            SHFWQ.NHR = dgvAQHR.RowCount - 1;
            // mid_days holds one harvest day per grid row, read from column 0.
            ArrayResize.Resize1D<float>(ref SHFWQ.Harvest.mid_days, SHFWQ.NHR);
            // Both arrays are resized to the new harvest count before being filled, so rows
            // removed in the grid also drop out of the arrays.
            ArrayResize.Resize2D<float>(ref SHFWQ.Harvest.min_sizes, numClasses, SHFWQ.NHR);

            for (int i = 0; i < SHFWQ.NHR; i++)
            {
                // If a cell does not parse, TryParse writes 0 into the array slot instead of
                // keeping the old value.
                Single.TryParse(dgvAQHR.Rows[i].Cells[0].Value.ToString(), out SHFWQ.Harvest.mid_days[i]);
                // Class j's minimum size for harvest i comes from grid column j + 1 and is stored
                // at min_sizes[j][i], class index first. For example, two classes and three rows
                // give two arrays of three values.
                for (int j = 0; j < numClasses; j++)
                {
                    Single.TryParse(dgvAQHR.Rows[i].Cells[j + 1].Value.ToString(), out SHFWQ.Harvest.min_sizes[j][i]);
                }
            }
        }

        /// <summary>
        /// Checks the zone grid before SetZones may run, and returns false at the first row whose
        /// installed depth is exactly zero.
        /// </summary>
        private bool CheckZones()
        {
            // The edit in progress is committed first so that a depth still being typed is part of
            // the check.
            dgvZone.CommitEdit(DataGridViewDataErrorContexts.Formatting);
            // With no zone list there is nothing to check, so the check passes.
            if (SHFWQ.Zones != null)
            {
                float temp;
                // The last grid row is the empty new row, so the loop stops before it.
                for (int i = 0; i < dgvZone.RowCount - 1; i++)
                {
                    // Only a value that parses to exactly zero is rejected. Text that does not
                    // parse passes this check.
                    if (Single.TryParse(dgvZone.Rows[i].Cells[2].Value.ToString(), out temp) && temp == 0)
                    {
                        // Example: "0" or "0.0" in Installed Depth stops here. The warning is
                        // shown and that cell alone is selected, so the user can see which row
                        // failed.
                        MessageBox.Show("Installed Depth can not be '0'.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dgvZone.ClearSelection();
                        dgvZone.Rows[i].Cells[2].Selected = true;
                        return false;
                    }
                }
            }
            return true;

        }
        //--------------------------------------------------------------------------------
        // Apply the grid for the farming zones
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Apply the grid for the farming zones
        /// </summary>
        private void SetZones()
        {
            // The zone count comes from the grid minus its placeholder row, while the loop below
            // walks SHFWQ.Zones.
            SHFWQ.NsfZones = dgvZone.RowCount - 1;
            if (SHFWQ.Zones != null && dgvZone.RowCount > 0)
            {
                for (int i = 0; i < SHFWQ.Zones.Count; i++)
                {    
                    // A null zone entry is replaced with a new farm sized to the class count
                    // before its values are read.
                    ShellfishFarm stuff = SHFWQ.Zones[i];
                    if (stuff == null)
                        stuff = new ShellfishFarm(SHFWQ.NSF);
                    // Name takes the cell text as it is, including blank text.
                    stuff.Name = dgvZone.Rows[i].Cells[0].Value.ToString();
                    Int32 temp;
                    // Type and installed depth change only when their cells parse; otherwise the
                    // earlier values stay.
                    if (Int32.TryParse(dgvZone.Rows[i].Cells[1].Value.ToString(), out temp))
                        stuff.Type = temp;
                    float value;
                    if (Single.TryParse(dgvZone.Rows[i].Cells[2].Value.ToString(), out value))
                        stuff.installed_depth = value;
                    // Death rates are read from column 3 onward, one per class. Each keeps its old
                    // value when its cell does not parse.
                    for (int j = 0; j < SHFWQ.NSF; j++)
                    {
                        if (Single.TryParse(dgvZone.Rows[i].Cells[j + 3].Value.ToString(), out value))
                            stuff.death_rate[j] = value;
                    }
                    // Writing the entry back is what stores a zone that was created in place of a
                    // null entry.
                    SHFWQ.Zones[i] = stuff;
                }
            }
        }
        //--------------------------------------------------------------------------------
        // Apply the data to the grid
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Apply the data to the grid
        /// </summary>
        private void BindGridZones()
        {
            // Exit now if no list
            if (SHFWQ.Zones == null) return;

            // Set columns
            try
            {
                // The column order must match SetZones: name at 0, bottom slope type at 1,
                // installed depth at 2, then one death rate per class from column 3.
                DataTable gridTable = new DataTable("Zones");
                gridTable.Columns.Add("Zone Class Name");
                gridTable.Columns.Add("Bottom Slope Type");
                gridTable.Columns.Add("Installed Depth (m)");
                DataRow row;

                // FOR DEATH RATES: 
                for (int i = 0; i < numClasses; i++)
                {
                    // Column names must be unique in a DataTable, so two classes with the same
                    // name make Add throw. The empty catch below then leaves the zone grid as it
                    // was.
                    string shellfishName = $"Death Rate {tempData[i].Name}";
                    gridTable.Columns.Add(shellfishName);
                }

                row = null;
                // All rows are created first and filled afterwards; a null zone leaves its row
                // blank.
                for (int i = 0; i < SHFWQ.Zones.Count; i++)
                {
                    // All rows must exist before the fill loop below addresses them by index. Row
                    // i always matches Zones[i].
                    row = gridTable.NewRow();
                    gridTable.Rows.Add(row);
                }

                for (int i = 0; i < SHFWQ.Zones.Count; i++)
                {
                    ShellfishFarm temp = SHFWQ.Zones[i];
                    if (temp != null)
                    {
                        gridTable.Rows[i][0] = temp.Name;
                        gridTable.Rows[i][1] = temp.Type;
                        gridTable.Rows[i][2] = temp.installed_depth;

                        for (int j = 0; j < SHFWQ.NSF; j++)
                            gridTable.Rows[i][j + 3] = temp.death_rate[j];
                    }
                }

                // Sized once its columns are in (Mono sizes each bound column against cells its rows do not have yet).
                dgvZone.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgvZone.DataSource = gridTable;
                dgvZone.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                // Only the three fixed columns and one column per class get the fixed width.
                for (int i = 0; i < SHFWQ.NSF + 3; i++)
                    dgvZone.Columns[i].Width = 80;
            }
            catch { }
        }

        //--------------------------------------------------------------------------------
        // Apply the data to the grid
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Apply the data to the grid for the SHFWQ intial conditions 
        /// </summary>
        private void BindGridCellInitConditions()
        {
            // The columns are Grid Cell, Col, Row and Zone, then one "Ind." column per class.
            // ApplyCellInitCond reads them back by these positions.
            DataTable gridTable = new DataTable("SHFWQ");
            gridTable.Columns.Add("Grid Cell");
            gridTable.Columns.Add("Col");
            gridTable.Columns.Add("Row");
            gridTable.Columns.Add("Zone");

            // FOR INDIVIDUALS: 
            for (int i = 0; i < numClasses; i++)
            {
                // Class names become column names here as well, so duplicate names make Add throw.
                // With no try block, that exception leaves this method.
                string shellfishName = "Ind. " + tempData[i].Name;
                gridTable.Columns.Add(shellfishName);
            }

            DataRow row = null;
            // One row is added per stored shellfish cell. The fill loop then reads SHFWQ.Cells by
            // index up to NSFCELLS.
            for (int i = 0; i < SHFWQ.NSFCELLS; i++)
            {
                row = gridTable.NewRow();
                gridTable.Rows.Add(row);
            }

            for (int i = 0; i < SHFWQ.NSFCELLS; i++)
            {
                ShellfishCell shellcell = SHFWQ.Cells[i];
                int temp = shellcell.address.L;
                // The stored 1-based grid cell number is shown as it is.
                gridTable.Rows[i][0] = temp.ToString();
                // Grid.Cell takes a 0-based index, which reverses the +1 stored in address.L.
                Cell cell = m_model.Grid.Cell(temp - 1);
                // When no grid cell matches, Col and Row stay empty while the number in Grid Cell
                // is still shown.
                if (cell != null)
                {
                    gridTable.Rows[i][1] = cell.Col.ToString();
                    gridTable.Rows[i][2] = cell.Row.ToString();
                }

                gridTable.Rows[i][3] = shellcell.zone.ToString();

                // When the individuals array is null, the class columns stay empty instead of
                // being filled.
                if (shellcell.initial_conditions.individuals != null)
                {
                    for (int j = 0; j < numClasses; j++)
                        gridTable.Rows[i][j + 4] = shellcell.initial_conditions.individuals[j];
                }
            }

            // The old columns are cleared so that a changed class count does not leave stale
            // generated columns behind.
            dgvCellIC.Columns.Clear();
            // Sized once its columns are in (Mono sizes each bound column against cells its rows do not have yet).
            dgvCellIC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvCellIC.DataSource = new System.Windows.Forms.BindingSource(gridTable, null);
            dgvCellIC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgvCellIC.Columns[0].Width = 50;
            dgvCellIC.Columns[1].Width = 50;
            dgvCellIC.Columns[2].Width = 50;
            dgvCellIC.Columns[3].Width = 80;
        }

        //--------------------------------------------------------------------------------
        // Apply the grid for the aquaculture harvesting
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Apply the grid for the aquaculture harvesting
        /// </summary>
        private void BindDataGridViewAQHR()
        {
            // Column 0 is Mid Day and each following column is one class's minimum size, the
            // positions SetAQHR reads back.
            DataTable gridTable = new DataTable("SHFWQ");
            gridTable.Columns.Add("Mid Day");

            // FOR INDIVIDUALS: 
            for (int i = 0; i < numClasses; i++)
            {
                string shellfishName = "Min Size " + tempData[i].Name;
                gridTable.Columns.Add(shellfishName);
            }
            DataRow row = null;
            // NHR alone decides the row count. Stored values then fill rows as far as the arrays
            // reach.
            for (int i = 0; i < SHFWQ.NHR; i++)
            {
                row = gridTable.NewRow();
                gridTable.Rows.Add(row);
            }
            for (int i = 0; i < SHFWQ.NHR; i++)
            {
                // The guards stop reading at the end of the stored arrays when NHR is larger than
                // they are, leaving the extra grid rows blank.
                if (i >= SHFWQ.Harvest.mid_days.Length) break; 

                gridTable.Rows[i][0] = SHFWQ.Harvest.mid_days[i];

                if (i < SHFWQ.Harvest.min_sizes.Length) 
                {
                    for (int j = 0; j < numClasses; j++)
                        if (j < SHFWQ.Harvest.min_sizes[i].Length) 
                            gridTable.Rows[i][j + 1] = SHFWQ.Harvest.min_sizes[i][j];
                }
            }

            // Sized once its columns are in (Mono sizes each bound column against cells its rows do not have yet).
            dgvAQHR.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvAQHR.DataSource = gridTable;
            dgvAQHR.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgvAQHR.Columns[0].Width = 100;
        }


        private void BindDataGridViewCell()
        {
            // Lists each shellfish cell's grid cell number with its column and row, plus a "Set
            // Nodes" button per row handled by DataGridViewCell_buttonClicked.
            DataTable tbl = new DataTable("Management_Cells");
            DataColumn col_l = tbl.Columns.Add("Grid Cell");
            DataColumn col_i = tbl.Columns.Add("Col");
            DataColumn col_j = tbl.Columns.Add("Row");
            DataRow dr = null;
            // Unlike the other bind methods, rows are added and filled in a single pass.
            for (int i = 0; i < SHFWQ.NSFCELLS; i++)
            {
                dr = tbl.NewRow();
                tbl.Rows.Add(dr);
                // The same 1-based L and minus-one lookup is used as in the initial-conditions
                // grid.
                int temp = SHFWQ.Cells[i].address.L;
                tbl.Rows[i][0] = temp.ToString();
                Cell cell = m_model.Grid.Cell(temp - 1);
                if (cell != null)
                {
                    tbl.Rows[i][1] = cell.Col.ToString();
                    tbl.Rows[i][2] = cell.Row.ToString();
                }
            }
            // Clearing also removes the button column from an earlier bind, so each rebind ends
            // with exactly one button column.
            dgvCell.Columns.Clear();
            // Sized once its columns are in (Mono sizes each bound column against cells its rows do not have yet).
            dgvCell.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvCell.DataSource = new System.Windows.Forms.BindingSource(tbl, null);
            dgvCell.Columns[0].Width = 50;
            dgvCell.Columns[1].Width = 50;
            dgvCell.Columns[2].Width = 50;
            // The button column is added after binding, so it always comes after the three data
            // columns.
            var buttonColumn = new DataGridViewButtonColumn();
            buttonColumn.Name = "SetNode";
            buttonColumn.HeaderText = "Set Nodes";
            buttonColumn.Text = "Set Nodes";
            // With UseColumnTextForButtonValue set, every row's button shows the column's Text
            // rather than a cell value.
            buttonColumn.UseColumnTextForButtonValue = true;
            dgvCell.Columns.Add(buttonColumn);
            dgvCell.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            // The address columns are read-only because they are shown from the shellfish cells,
            // not edited here.
            col_l.ReadOnly = true;
            col_i.ReadOnly = true;
            col_j.ReadOnly = true;

        }
        private void btnAssign_Click(object sender, EventArgs e)
        {
            // className stays empty for "(All Classes)", so nothing is appended to the text passed
            // to the assign dialog or to the summary.
            string className = string.Empty;
            int classIndex = ddlAssign.SelectedIndex;
            // Entry 0 in the dropdown is "(All Classes)", so entry k maps to class k - 1. This
            // relies on BindAssignOptions adding the classes in list order.
            if (classIndex > 0)
                className = $" Shellfish {SHFWQ.Classes[classIndex - 1].Name}";
            ShellfishCell lastCell = null;
            // The using block disposes the assign dialog once its results have been read.
            using (frmAssignCells f = new frmAssignCells(m_model, "Shellfish Zone", @"Shellfish Initial Conditions\Shellfish Zones" + className, 0.0f))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // IsOverwrite and Values are read from the assign dialog only after it closes
                    // with OK.
                    bool overWrite = f.IsOverwrite;
                    float[] values = f.Values;
                    int size = m_model.Grid.Cells.Count;
                    // The assigned values must cover every grid cell in grid order. NaN marks a
                    // cell that gets no value.
                    if (values != null && values.Length == size)
                    {
                        // Overwrite discards every existing shellfish cell before the new values
                        // are applied; otherwise the new values are merged into the current cells.
                        if (overWrite) SHFWQ.Cells.Clear();
                        for (int j = 0; j < size; j++)
                        {
                            // Grid cell j lines up with values[j], because both follow the order
                            // of m_model.Grid.Cells.
                            Cell cell = m_model.Grid.Cells[j];

                            if (!float.IsNaN(values[j]))
                            {
                                // Existing cells are matched by column and row, not by L, so a
                                // cell already in the list is updated instead of being added
                                // twice.
                                ShellfishCell existingCell = SHFWQ.Cells.Where(c => c.address.I == cell.Col && c.address.J == cell.Row ).FirstOrDefault();
                                if (existingCell == null)
                                    lastCell = SHFWQ.AddCell(cell);
                                else
                                    lastCell = existingCell;
                                // With "(All Classes)" selected, the value is stored as a zone and
                                // the cast truncates it, so 2.7 becomes zone 2. With a class
                                // selected, it is stored as that class's individual count.
                                if (classIndex <= 0)
                                     lastCell.zone = (int)values[j];
                                else if (lastCell.initial_conditions.individuals != null)
                                    lastCell.initial_conditions.individuals[classIndex - 1] = values[j];
                            }
                        }
                    }
                    // The summary is shown after any OK from the assign dialog, including when the
                    // value array did not match the grid size and nothing was assigned.
                    MessageBox.Show($"Assigned column based on {className}\r\n" +
                        $"{f.Value}, Minimum: {f.Count}", className, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
        }

        // methods for track logging
        private void editspecies_Click(object sender, EventArgs e)
        {
            // Each handler here records its own code with TrackLogs. editfarmingareas_Click runs
            // whenever the activation checkbox changes, as attached in InitializeComponent.
            TrackLogs.InsertCode(72001, "");
        }
        private void editaqgrowh_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(72002, "");
        }
        private void editareaconditions_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(72003, "");
        }
        private void editfarmingareas_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(72004, "");
        }
        private void editicmodel_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(72005, "");
        }
        private void toolStripButton_clearfarm_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(73001, "");
        }
        private void toolStripButton_assignwq_Click(object sender, EventArgs e)
        {
            TrackLogs.InsertCode(73002, "");
        }
        private void dgvClassSpecies_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses go to the shared DataGrid helper together with the grid itself. The
            // other grids' KeyDown handlers below do the same.
            DataGrid.dgvData_KeyDown(sender, e, dgvClassSpecies, null);
        }

        private void tbNumHR_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter applies the harvest count.
            if (e.KeyCode == Keys.Return)
            {
                int val = 0;

                // When the text does not parse, NHR stays as it was and val stays 0.
                if (Int32.TryParse(tbNumHR.Text, out val))
                    SHFWQ.NHR = val;
                // The arrays are resized even if the text does not parse; NHR then keeps its
                // previous value.
                SHFWQ.ResizeArrays();
                // Example: entering 3 sets NHR to 3 and rebuilds the harvest grid with three rows,
                // filled as far as the stored arrays reach.
                BindDataGridViewAQHR();
                BindDataGridViewCell();
                // val is 0 when the text does not parse, so the grid is disabled in that case.
                dgvAQHR.Enabled = val > 0;
            }
        }

        private void setParameters_Click(object sender, EventArgs e)
        {
            // The selector is 1-based, so selection k edits tempData[k - 1].
            int classIndex = (int)nudSelectClass.Value;
            // A selection outside 1 to the class count does nothing.
            if (classIndex > 0 && classIndex <= tempData.Count)
            {
                frmShellfish frmShellfishSp = new frmShellfish(m_model, tempData[classIndex - 1]);
                // The child form is centered over this one before it is shown modally.
                Utilities.SetControlCenter(this, frmShellfishSp);
                if (frmShellfishSp.ShowDialog() == DialogResult.OK)
                {
                    // After OK, the species and zone grids are rebuilt from tempData, because the
                    // class's values and name may have changed in the child dialog.
                    BindGridClassSpecies();
                    BindGridZones();
                }
            }
        }
        private void tbNumZones_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int val;

                if (Int32.TryParse(tbNumZones.Text, out val))
                {
                    // NsfZones takes the typed number as it is, before the list is resized to
                    // match it.
                    SHFWQ.NsfZones = val;
                    // A null zone list is replaced with an empty one so that counts can start from
                    // zero.
                    SHFWQ.Zones = SHFWQ.Zones ?? new List<ShellfishFarm>();

                    // Example: going from 2 to 4 zones appends "Zone 3" and "Zone 4"; entering 0
                    // removes every zone.
                    int sz = SHFWQ.Zones.Count;

                    // Zones are trimmed from the end and new ones are appended with 1-based
                    // default names, the same scheme as the classes.
                    for (; sz > val; sz--)
                        SHFWQ.Zones.RemoveAt(sz - 1);

                    while (sz < val)
                    {
                        sz++;
                        SHFWQ.Zones.Add(new ShellfishFarm(sz) { Name = string.Format("Zone {0}", sz) });
                    }
                    // Rebinding shows the new zone rows, with their default names.
                    BindGridZones();
                    // The zone grid is enabled only when at least one zone exists.
                    dgvZone.Enabled = val > 0;
                }
            }
        }

        #region set dropdowns

        /// <summary>
        /// Initial-conditions clicks are forwarded through the same button-column check as the
        /// management-cell grid.
        /// </summary>
        private void ddl_dgvCell_cellValueChanged_sethardata(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell_buttonClicked(sender, e);
        }


        /// <summary>
        /// Opens the harvest editor for one management-cell row when its "Set Nodes" button is
        /// clicked.
        /// </summary>
        private void DataGridViewCell_buttonClicked(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // Only clicks on the button column react. RowIndex -1 is the header row and is
            // ignored.
            if (dgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                int val = -1;
                // The Col cell of the clicked row is what gets passed on. An empty or non-numeric
                // Col means the row has no management cell yet.
                if (Int32.TryParse(dgv.Rows[e.RowIndex].Cells[1].Value.ToString(), out val))
                {
                    // The harvest grid is saved to the module first, so the child dialog opens
                    // with the current schedule.
                    SetAQHR();
                    // The row's column number is passed to frmShellfishAQHR together with this
                    // form and the model.
                    frmShellfishAQHR newform_1 = new frmShellfishAQHR(this, m_model, val);
                    Utilities.SetControlCenter(this, newform_1);
                    newform_1.ShowDialog();
                }else
                    MessageBox.Show("Please set Managment cell first!", EE_Config.ApplicationName());
            }
        }

        private void dgvCellIC_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvCellIC, null);

        }



        private void dgvAQHR_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvAQHR, null);
        }

        private void dgvZone_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvZone, null);
        }

        private void dgvCell_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvCell, null);
        }

        /// <summary>
        /// Attached to CellLeave of the initial-conditions grid. It always works on dgvCellIC rows,
        /// whatever the sender.
        /// </summary>
        private void dgvCell_ValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int temp, temp1, temp2;
            var row = dgvCellIC.Rows[e.RowIndex];

            switch (e.ColumnIndex)
            {
                // Leaving a cell keeps the grid cell number and the column/row pair in step. A
                // 1-based grid cell number is converted with -1 before the lookup and +1 when
                // written back.
                case 0:  // Grid Cell
                    // EditedFormattedValue is read because, on CellLeave, the typed text may not
                    // yet be committed to Value.
                    if (Int32.TryParse(row.Cells[0].EditedFormattedValue.ToString(), out temp))
                    {
                        // Example: typing 42 looks up grid cell 41 and fills in its column and
                        // row. A number that matches no grid cell blanks both.
                        Cell cell = m_model.Grid.Cell(temp - 1);
                        if (cell != null)
                        {
                            row.Cells[1].Value = cell.Col.ToString();
                            row.Cells[2].Value = cell.Row.ToString();
                        }
                        else
                        {
                            row.Cells[1].Value = "";
                            row.Cells[2].Value = "";
                        }
                    }
                    break;

                // The lookup needs both Col and Row to parse; until both do, the Grid Cell column
                // is left as it is.
                case 1: // Col
                case 2: // Row
                    if (Int32.TryParse(row.Cells[1].EditedFormattedValue.ToString(), out temp1) &&
                        Int32.TryParse(row.Cells[2].EditedFormattedValue.ToString(), out temp2))
                    {
                        // Example: Col 3 and Row 9 on grid cell ID 10 write 11 into Grid Cell. A
                        // pair with no grid cell blanks it.
                        Cell cell = m_model.Grid.Cell(temp1, temp2);
                        if (cell != null)
                        {
                            row.Cells[0].Value = (cell.ID + 1).ToString();
                        }
                        else
                            row.Cells[0].Value = "";
                    }
                    break;
            }
        }
        #endregion

        private void dgvCell_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Every grid in the form sends its row painting through this handler to the shared
            // CustomDraw helper.
            EVRALIX.CustomDraw.DataGridViewRowID(sender as DataGridView, e);
        }

        //--------------------------------------------------------------------------------
        // Set the tool tips of the controls
        //--------------------------------------------------------------------------------
        private void SetToolTips()
        {
            // The tooltips mention Enter because those counts are applied only in their KeyDown
            // handlers.
            ToolTip toolTip = new ToolTip();
            // One ToolTip instance serves all the controls listed here.
            toolTip.SetToolTip(tbNumClasses, "Number of shellfish class species (press Enter to apply)");
            toolTip.SetToolTip(chkISHFWQ, "Activate the shellfish farm model");
            toolTip.SetToolTip(tbNumHR, "Number of harvests (press Enter to apply)");
            toolTip.SetToolTip(tbNumEnabledCells, "Number of shellfish cells");
            toolTip.SetToolTip(tbNumZones, "Number of farming zones (press Enter to apply)");
            toolTip.SetToolTip(nudSelectClass, "Select the class species to edit");
            toolTip.SetToolTip(btnEditIndivid, "Edit the parameters of the selected class species");
            toolTip.SetToolTip(dgvClassSpecies, "Class species parameters");
            toolTip.SetToolTip(dgvZone, "Farming zone settings");
            toolTip.SetToolTip(dgvCellIC, "Cell initial conditions");
            toolTip.SetToolTip(dgvAQHR, "Harvest schedule");
            toolTip.SetToolTip(dgvCell, "Management cells");
        }

        protected override void Dispose(bool disposing)
        {
            // Follows the designer dispose pattern: components are released only on an explicit
            // Dispose, then the base form disposes its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and attaches the event handlers. The species grid
        /// forbids adding and deleting rows, which keeps its fixed 53-row layout intact. The other
        /// grids keep the trailing new row that the RowCount - 1 counts elsewhere leave out. Cancel
        /// carries DialogResult.Cancel, so it closes the form without running any apply step.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShellfishFarm));
            this.grpClassSpecies = new System.Windows.Forms.GroupBox();
            this.dgvClassSpecies = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnModelSettingOK = new System.Windows.Forms.Button();
            this.lblNumClasses = new System.Windows.Forms.Label();
            this.tbNumClasses = new System.Windows.Forms.TextBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnEditIndivid = new System.Windows.Forms.Button();
            this.nudSelectClass = new System.Windows.Forms.NumericUpDown();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabModelSetting = new System.Windows.Forms.TabPage();
            this.chkISHFWQ = new System.Windows.Forms.CheckBox();
            this.tabSpecies = new System.Windows.Forms.TabPage();
            this.tabZones = new System.Windows.Forms.TabPage();
            this.grpZones = new System.Windows.Forms.GroupBox();
            this.dgvZone = new System.Windows.Forms.DataGridView();
            this.tbNumZones = new System.Windows.Forms.TextBox();
            this.lblNumZones = new System.Windows.Forms.Label();
            this.tabInitialConditions = new System.Windows.Forms.TabPage();
            this.ddlAssign = new System.Windows.Forms.ComboBox();
            this.btnAssign = new System.Windows.Forms.Button();
            this.tbNumEnabledCells = new System.Windows.Forms.TextBox();
            this.lblNumEnabledCells = new System.Windows.Forms.Label();
            this.grpCellIC = new System.Windows.Forms.GroupBox();
            this.dgvCellIC = new System.Windows.Forms.DataGridView();
            this.tabHarvesting = new System.Windows.Forms.TabPage();
            this.grpHarvesting = new System.Windows.Forms.GroupBox();
            this.dgvAQHR = new System.Windows.Forms.DataGridView();
            this.tbNumHR = new System.Windows.Forms.TextBox();
            this.lblNumHR = new System.Windows.Forms.Label();
            this.tabPosition = new System.Windows.Forms.TabPage();
            this.grpCell = new System.Windows.Forms.GroupBox();
            this.dgvCell = new System.Windows.Forms.DataGridView();
            this.colGridCell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpClassSpecies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClassSpecies)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSelectClass)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabModelSetting.SuspendLayout();
            this.tabSpecies.SuspendLayout();
            this.tabZones.SuspendLayout();
            this.grpZones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZone)).BeginInit();
            this.tabInitialConditions.SuspendLayout();
            this.grpCellIC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCellIC)).BeginInit();
            this.tabHarvesting.SuspendLayout();
            this.grpHarvesting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAQHR)).BeginInit();
            this.tabPosition.SuspendLayout();
            this.grpCell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCell)).BeginInit();
            this.SuspendLayout();
            // 
            // grpClassSpecies
            // 
            this.grpClassSpecies.Controls.Add(this.dgvClassSpecies);
            this.grpClassSpecies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpClassSpecies.Location = new System.Drawing.Point(2, 2);
            this.grpClassSpecies.Name = "grpClassSpecies";
            this.grpClassSpecies.Size = new System.Drawing.Size(488, 313);
            this.grpClassSpecies.TabIndex = 32;
            this.grpClassSpecies.TabStop = false;
            this.grpClassSpecies.Text = "Class Species";
            // 
            // dgvClassSpecies
            // 
            this.dgvClassSpecies.AllowUserToAddRows = false;
            this.dgvClassSpecies.AllowUserToDeleteRows = false;
            this.dgvClassSpecies.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvClassSpecies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClassSpecies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvClassSpecies.Location = new System.Drawing.Point(3, 16);
            this.dgvClassSpecies.Margin = new System.Windows.Forms.Padding(2);
            this.dgvClassSpecies.Name = "dgvClassSpecies";
            this.dgvClassSpecies.RowHeadersWidth = 51;
            this.dgvClassSpecies.RowTemplate.Height = 24;
            this.dgvClassSpecies.Size = new System.Drawing.Size(482, 294);
            this.dgvClassSpecies.TabIndex = 0;
            this.dgvClassSpecies.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvCell_RowPostPaint);
            this.dgvClassSpecies.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvClassSpecies_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(379, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnModelSettingOK
            // 
            this.btnModelSettingOK.Location = new System.Drawing.Point(250, 11);
            this.btnModelSettingOK.Name = "btnModelSettingOK";
            this.btnModelSettingOK.Size = new System.Drawing.Size(75, 23);
            this.btnModelSettingOK.TabIndex = 33;
            this.btnModelSettingOK.Text = "OK";
            this.btnModelSettingOK.UseVisualStyleBackColor = true;
            this.btnModelSettingOK.Click += new System.EventHandler(this.btnModelSettingOK_Click);
            // 
            // lblNumClasses
            // 
            this.lblNumClasses.Location = new System.Drawing.Point(11, 10);
            this.lblNumClasses.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNumClasses.Name = "lblNumClasses";
            this.lblNumClasses.Size = new System.Drawing.Size(176, 20);
            this.lblNumClasses.TabIndex = 35;
            this.lblNumClasses.Text = "Number of Class Species:";
            this.lblNumClasses.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbNumClasses
            // 
            this.tbNumClasses.Location = new System.Drawing.Point(191, 10);
            this.tbNumClasses.Margin = new System.Windows.Forms.Padding(2);
            this.tbNumClasses.Name = "tbNumClasses";
            this.tbNumClasses.Size = new System.Drawing.Size(61, 20);
            this.tbNumClasses.TabIndex = 36;
            this.tbNumClasses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbNumClasses_KeyDown);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnEditIndivid);
            this.panelTop.Controls.Add(this.nudSelectClass);
            this.panelTop.Controls.Add(this.tbNumClasses);
            this.panelTop.Controls.Add(this.lblNumClasses);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(2);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(500, 39);
            this.panelTop.TabIndex = 0;
            // 
            // btnEditIndivid
            // 
            this.btnEditIndivid.Location = new System.Drawing.Point(326, 9);
            this.btnEditIndivid.Margin = new System.Windows.Forms.Padding(2);
            this.btnEditIndivid.Name = "btnEditIndivid";
            this.btnEditIndivid.Size = new System.Drawing.Size(75, 23);
            this.btnEditIndivid.TabIndex = 38;
            this.btnEditIndivid.Text = "Edit";
            this.btnEditIndivid.UseVisualStyleBackColor = true;
            this.btnEditIndivid.Click += new System.EventHandler(this.setParameters_Click);
            // 
            // nudSelectClass
            // 
            this.nudSelectClass.Location = new System.Drawing.Point(256, 10);
            this.nudSelectClass.Margin = new System.Windows.Forms.Padding(2);
            this.nudSelectClass.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudSelectClass.Name = "nudSelectClass";
            this.nudSelectClass.Size = new System.Drawing.Size(51, 20);
            this.nudSelectClass.TabIndex = 37;
            this.nudSelectClass.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnModelSettingOK);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 382);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(2);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(500, 39);
            this.panelBottom.TabIndex = 40;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabModelSetting);
            this.tabControlMain.Controls.Add(this.tabSpecies);
            this.tabControlMain.Controls.Add(this.tabZones);
            this.tabControlMain.Controls.Add(this.tabInitialConditions);
            this.tabControlMain.Controls.Add(this.tabHarvesting);
            this.tabControlMain.Controls.Add(this.tabPosition);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 39);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(2);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(500, 343);
            this.tabControlMain.TabIndex = 39;
            // 
            // tabModelSetting
            // 
            this.tabModelSetting.Controls.Add(this.chkISHFWQ);
            this.tabModelSetting.Location = new System.Drawing.Point(4, 22);
            this.tabModelSetting.Margin = new System.Windows.Forms.Padding(2);
            this.tabModelSetting.Name = "tabModelSetting";
            this.tabModelSetting.Padding = new System.Windows.Forms.Padding(2);
            this.tabModelSetting.Size = new System.Drawing.Size(492, 317);
            this.tabModelSetting.TabIndex = 1;
            this.tabModelSetting.Text = "Model Setting";
            this.tabModelSetting.UseVisualStyleBackColor = true;
            // 
            // chkISHFWQ
            // 
            this.chkISHFWQ.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.chkISHFWQ.AutoSize = true;
            this.chkISHFWQ.Location = new System.Drawing.Point(38, 18);
            this.chkISHFWQ.Margin = new System.Windows.Forms.Padding(2);
            this.chkISHFWQ.Name = "chkISHFWQ";
            this.chkISHFWQ.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkISHFWQ.Size = new System.Drawing.Size(189, 17);
            this.chkISHFWQ.TabIndex = 2;
            this.chkISHFWQ.Text = "Activate Shellfish Farm Model";
            this.chkISHFWQ.UseVisualStyleBackColor = true;
            this.chkISHFWQ.CheckedChanged += new System.EventHandler(this.editfarmingareas_Click);
            // 
            // tabSpecies
            // 
            this.tabSpecies.Controls.Add(this.grpClassSpecies);
            this.tabSpecies.Location = new System.Drawing.Point(4, 22);
            this.tabSpecies.Margin = new System.Windows.Forms.Padding(2);
            this.tabSpecies.Name = "tabSpecies";
            this.tabSpecies.Padding = new System.Windows.Forms.Padding(2);
            this.tabSpecies.Size = new System.Drawing.Size(492, 317);
            this.tabSpecies.TabIndex = 0;
            this.tabSpecies.Text = "Species";
            this.tabSpecies.UseVisualStyleBackColor = true;
            // 
            // tabZones
            // 
            this.tabZones.Controls.Add(this.grpZones);
            this.tabZones.Controls.Add(this.tbNumZones);
            this.tabZones.Controls.Add(this.lblNumZones);
            this.tabZones.Location = new System.Drawing.Point(4, 22);
            this.tabZones.Margin = new System.Windows.Forms.Padding(2);
            this.tabZones.Name = "tabZones";
            this.tabZones.Padding = new System.Windows.Forms.Padding(2);
            this.tabZones.Size = new System.Drawing.Size(492, 317);
            this.tabZones.TabIndex = 2;
            this.tabZones.Text = "Farming Zones";
            this.tabZones.UseVisualStyleBackColor = true;
            // 
            // grpZones
            // 
            this.grpZones.Controls.Add(this.dgvZone);
            this.grpZones.Location = new System.Drawing.Point(4, 32);
            this.grpZones.Margin = new System.Windows.Forms.Padding(2);
            this.grpZones.Name = "grpZones";
            this.grpZones.Padding = new System.Windows.Forms.Padding(2);
            this.grpZones.Size = new System.Drawing.Size(488, 275);
            this.grpZones.TabIndex = 14;
            this.grpZones.TabStop = false;
            this.grpZones.Text = "Zones";
            // 
            // dgvZone
            // 
            this.dgvZone.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvZone.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZone.Location = new System.Drawing.Point(2, 15);
            this.dgvZone.Margin = new System.Windows.Forms.Padding(2);
            this.dgvZone.Name = "dgvZone";
            this.dgvZone.RowHeadersWidth = 51;
            this.dgvZone.RowTemplate.Height = 24;
            this.dgvZone.Size = new System.Drawing.Size(484, 258);
            this.dgvZone.TabIndex = 0;
            this.dgvZone.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvCell_RowPostPaint);
            this.dgvZone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvZone_KeyDown);
            // 
            // tbNumZones
            // 
            this.tbNumZones.Location = new System.Drawing.Point(187, 8);
            this.tbNumZones.Margin = new System.Windows.Forms.Padding(2);
            this.tbNumZones.Name = "tbNumZones";
            this.tbNumZones.Size = new System.Drawing.Size(61, 20);
            this.tbNumZones.TabIndex = 8;
            this.tbNumZones.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbNumZones_KeyDown);
            // 
            // lblNumZones
            // 
            this.lblNumZones.Location = new System.Drawing.Point(7, 8);
            this.lblNumZones.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNumZones.Name = "lblNumZones";
            this.lblNumZones.Size = new System.Drawing.Size(176, 20);
            this.lblNumZones.TabIndex = 5;
            this.lblNumZones.Text = "Number of Zones:";
            this.lblNumZones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabInitialConditions
            // 
            this.tabInitialConditions.Controls.Add(this.ddlAssign);
            this.tabInitialConditions.Controls.Add(this.btnAssign);
            this.tabInitialConditions.Controls.Add(this.tbNumEnabledCells);
            this.tabInitialConditions.Controls.Add(this.lblNumEnabledCells);
            this.tabInitialConditions.Controls.Add(this.grpCellIC);
            this.tabInitialConditions.Location = new System.Drawing.Point(4, 22);
            this.tabInitialConditions.Name = "tabInitialConditions";
            this.tabInitialConditions.Size = new System.Drawing.Size(492, 317);
            this.tabInitialConditions.TabIndex = 4;
            this.tabInitialConditions.Text = "Initial Conditions";
            this.tabInitialConditions.UseVisualStyleBackColor = true;
            // 
            // ddlAssign
            // 
            this.ddlAssign.FormattingEnabled = true;
            this.ddlAssign.Location = new System.Drawing.Point(261, 12);
            this.ddlAssign.Margin = new System.Windows.Forms.Padding(2);
            this.ddlAssign.Name = "ddlAssign";
            this.ddlAssign.Size = new System.Drawing.Size(130, 21);
            this.ddlAssign.TabIndex = 20;
            // 
            // btnAssign
            // 
            this.btnAssign.Location = new System.Drawing.Point(394, 11);
            this.btnAssign.Margin = new System.Windows.Forms.Padding(2);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new System.Drawing.Size(56, 22);
            this.btnAssign.TabIndex = 19;
            this.btnAssign.Text = "Assign";
            this.btnAssign.UseVisualStyleBackColor = true;
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // tbNumEnabledCells
            // 
            this.tbNumEnabledCells.Location = new System.Drawing.Point(186, 12);
            this.tbNumEnabledCells.Margin = new System.Windows.Forms.Padding(2);
            this.tbNumEnabledCells.Name = "tbNumEnabledCells";
            this.tbNumEnabledCells.ReadOnly = true;
            this.tbNumEnabledCells.Size = new System.Drawing.Size(62, 20);
            this.tbNumEnabledCells.TabIndex = 18;
            // 
            // lblNumEnabledCells
            // 
            this.lblNumEnabledCells.Location = new System.Drawing.Point(7, 12);
            this.lblNumEnabledCells.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNumEnabledCells.Name = "lblNumEnabledCells";
            this.lblNumEnabledCells.Size = new System.Drawing.Size(176, 20);
            this.lblNumEnabledCells.TabIndex = 17;
            this.lblNumEnabledCells.Text = "Number of Cells:";
            this.lblNumEnabledCells.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpCellIC
            // 
            this.grpCellIC.Controls.Add(this.dgvCellIC);
            this.grpCellIC.Location = new System.Drawing.Point(10, 36);
            this.grpCellIC.Margin = new System.Windows.Forms.Padding(2);
            this.grpCellIC.Name = "grpCellIC";
            this.grpCellIC.Padding = new System.Windows.Forms.Padding(2);
            this.grpCellIC.Size = new System.Drawing.Size(480, 272);
            this.grpCellIC.TabIndex = 16;
            this.grpCellIC.TabStop = false;
            this.grpCellIC.Text = "Cell Initial Conditions";
            // 
            // dgvCellIC
            // 
            this.dgvCellIC.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvCellIC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCellIC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCellIC.Location = new System.Drawing.Point(2, 15);
            this.dgvCellIC.Margin = new System.Windows.Forms.Padding(2);
            this.dgvCellIC.Name = "dgvCellIC";
            this.dgvCellIC.RowHeadersWidth = 51;
            this.dgvCellIC.RowTemplate.Height = 24;
            this.dgvCellIC.Size = new System.Drawing.Size(476, 255);
            this.dgvCellIC.TabIndex = 0;
            this.dgvCellIC.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ddl_dgvCell_cellValueChanged_sethardata);
            this.dgvCellIC.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCell_ValueChanged);
            this.dgvCellIC.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvCell_RowPostPaint);
            this.dgvCellIC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCellIC_KeyDown);
            // 
            // tabHarvesting
            // 
            this.tabHarvesting.Controls.Add(this.grpHarvesting);
            this.tabHarvesting.Controls.Add(this.tbNumHR);
            this.tabHarvesting.Controls.Add(this.lblNumHR);
            this.tabHarvesting.Location = new System.Drawing.Point(4, 22);
            this.tabHarvesting.Margin = new System.Windows.Forms.Padding(2);
            this.tabHarvesting.Name = "tabHarvesting";
            this.tabHarvesting.Padding = new System.Windows.Forms.Padding(2);
            this.tabHarvesting.Size = new System.Drawing.Size(492, 317);
            this.tabHarvesting.TabIndex = 3;
            this.tabHarvesting.Text = "Harvesting";
            this.tabHarvesting.UseVisualStyleBackColor = true;
            // 
            // grpHarvesting
            // 
            this.grpHarvesting.Controls.Add(this.dgvAQHR);
            this.grpHarvesting.Location = new System.Drawing.Point(7, 32);
            this.grpHarvesting.Margin = new System.Windows.Forms.Padding(2);
            this.grpHarvesting.Name = "grpHarvesting";
            this.grpHarvesting.Padding = new System.Windows.Forms.Padding(2);
            this.grpHarvesting.Size = new System.Drawing.Size(483, 273);
            this.grpHarvesting.TabIndex = 15;
            this.grpHarvesting.TabStop = false;
            this.grpHarvesting.Text = "Harvest Schedule";
            // 
            // dgvAQHR
            // 
            this.dgvAQHR.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvAQHR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAQHR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAQHR.Location = new System.Drawing.Point(2, 15);
            this.dgvAQHR.Margin = new System.Windows.Forms.Padding(2);
            this.dgvAQHR.Name = "dgvAQHR";
            this.dgvAQHR.RowHeadersWidth = 51;
            this.dgvAQHR.RowTemplate.Height = 24;
            this.dgvAQHR.Size = new System.Drawing.Size(479, 256);
            this.dgvAQHR.TabIndex = 0;
            this.dgvAQHR.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvCell_RowPostPaint);
            this.dgvAQHR.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAQHR_KeyDown);
            // 
            // tbNumHR
            // 
            this.tbNumHR.Location = new System.Drawing.Point(187, 12);
            this.tbNumHR.Margin = new System.Windows.Forms.Padding(2);
            this.tbNumHR.Name = "tbNumHR";
            this.tbNumHR.Size = new System.Drawing.Size(61, 20);
            this.tbNumHR.TabIndex = 10;
            this.tbNumHR.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbNumHR_KeyDown);
            // 
            // lblNumHR
            // 
            this.lblNumHR.Location = new System.Drawing.Point(7, 12);
            this.lblNumHR.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNumHR.Name = "lblNumHR";
            this.lblNumHR.Size = new System.Drawing.Size(176, 20);
            this.lblNumHR.TabIndex = 9;
            this.lblNumHR.Text = "Number of Harvests:";
            this.lblNumHR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPosition
            // 
            this.tabPosition.Controls.Add(this.grpCell);
            this.tabPosition.Location = new System.Drawing.Point(4, 22);
            this.tabPosition.Margin = new System.Windows.Forms.Padding(2);
            this.tabPosition.Name = "tabPosition";
            this.tabPosition.Padding = new System.Windows.Forms.Padding(2);
            this.tabPosition.Size = new System.Drawing.Size(492, 317);
            this.tabPosition.TabIndex = 5;
            this.tabPosition.Text = "Position";
            this.tabPosition.UseVisualStyleBackColor = true;
            // 
            // grpCell
            // 
            this.grpCell.Controls.Add(this.dgvCell);
            this.grpCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCell.Location = new System.Drawing.Point(2, 2);
            this.grpCell.Margin = new System.Windows.Forms.Padding(2);
            this.grpCell.Name = "grpCell";
            this.grpCell.Padding = new System.Windows.Forms.Padding(2);
            this.grpCell.Size = new System.Drawing.Size(488, 313);
            this.grpCell.TabIndex = 17;
            this.grpCell.TabStop = false;
            this.grpCell.Text = "Management Cells";
            // 
            // dgvCell
            // 
            this.dgvCell.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvCell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCell.Location = new System.Drawing.Point(2, 15);
            this.dgvCell.Margin = new System.Windows.Forms.Padding(2);
            this.dgvCell.Name = "dgvCell";
            this.dgvCell.RowHeadersWidth = 51;
            this.dgvCell.RowTemplate.Height = 24;
            this.dgvCell.Size = new System.Drawing.Size(484, 296);
            this.dgvCell.TabIndex = 0;
            this.dgvCell.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewCell_buttonClicked);
            this.dgvCell.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvCell_RowPostPaint);
            this.dgvCell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCell_KeyDown);
            // 
            // colGridCell
            // 
            this.colGridCell.HeaderText = "Grid Cell";
            this.colGridCell.MinimumWidth = 6;
            this.colGridCell.Name = "colGridCell";
            this.colGridCell.Width = 150;
            // 
            // colCol
            // 
            this.colCol.HeaderText = "Col";
            this.colCol.MinimumWidth = 6;
            this.colCol.Name = "colCol";
            this.colCol.Width = 125;
            // 
            // colRow
            // 
            this.colRow.HeaderText = "Row";
            this.colRow.MinimumWidth = 6;
            this.colRow.Name = "colRow";
            this.colRow.Width = 125;
            // 
            // colZone
            // 
            this.colZone.HeaderText = "Zone";
            this.colZone.MinimumWidth = 6;
            this.colZone.Name = "colZone";
            this.colZone.Width = 125;
            // 
            // frmShellfishFarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 421);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmShellfishFarm";
            this.Text = "Shellfish Farm";
            this.grpClassSpecies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClassSpecies)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSelectClass)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabModelSetting.ResumeLayout(false);
            this.tabModelSetting.PerformLayout();
            this.tabSpecies.ResumeLayout(false);
            this.tabZones.ResumeLayout(false);
            this.tabZones.PerformLayout();
            this.grpZones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZone)).EndInit();
            this.tabInitialConditions.ResumeLayout(false);
            this.tabInitialConditions.PerformLayout();
            this.grpCellIC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCellIC)).EndInit();
            this.tabHarvesting.ResumeLayout(false);
            this.tabHarvesting.PerformLayout();
            this.grpHarvesting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAQHR)).EndInit();
            this.tabPosition.ResumeLayout(false);
            this.grpCell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCell)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
