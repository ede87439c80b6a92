/*
 * Edits the water-quality form's general settings and constituent data: solar radiation options,
 * wet and dry atmospheric deposition, active constituent flags, boundary concentrations, kinetic
 * zones and initial conditions. Most dialogs work through the shared static GenOpts holder. A
 * handler fills Caption, nOpts, Prompt and Def, shows frmOptionView modally, and on OK parses the
 * edited Def strings back into the working copy wq. The working copies wq, phyto and zooph reach
 * m_model only through ApplyStructureChanges and CopyActiveFlagsToModel. Option entries follow one
 * layout: wq.Classes entries first, then phytoplankton classes, then zooplankton classes, with
 * constituent descriptions taken from m_params shifted by 9.
 */
namespace EVRALIX.EE
{
    using EVRALIX;
    using EVRALIX.EFDC;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class frmWQ : Form
    {
        /// <summary>
        /// Shows the seven solar options in the shared option dialog. Prompt, Def and DefToolTips
        /// must be allocated to nOpts before they are filled, because the dialog edits the same Def
        /// array that is read back afterwards.
        /// </summary>
        private void btnSolarOptions_Click(object sender, EventArgs e)
        {
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(722003583 ^ 722424565);
            EVRALIX.EE_General.GenOpts.nOpts = 7;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = HiddenStrings.EEStrings.Get(1260025738 ^ 1260241718);
            EVRALIX.EE_General.GenOpts.Prompt[1] = HiddenStrings.EEStrings.Get(-1592106431 ^ -1591879825);
            EVRALIX.EE_General.GenOpts.Prompt[2] = HiddenStrings.EEStrings.Get(-1979914693 ^ -1980017739);
            EVRALIX.EE_General.GenOpts.Prompt[3] = HiddenStrings.EEStrings.Get((-602619929 + -708005354) ^ -1310276567);
            EVRALIX.EE_General.GenOpts.Prompt[4] = HiddenStrings.EEStrings.Get(-1372840115 << 1 ^ 1549764826);
            EVRALIX.EE_General.GenOpts.Prompt[5] = HiddenStrings.EEStrings.Get(-1662272793 ^ -1662251953);
            EVRALIX.EE_General.GenOpts.Prompt[6] = HiddenStrings.EEStrings.Get(54768780 ^ 54789020);
            // Def holds each current value as text, in the same order the OK branch parses them
            // back, so the Prompt, Def and parse positions must stay aligned.
            EVRALIX.EE_General.GenOpts.Def[0] = this.wq.I0.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = this.wq.IsMIN.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = this.wq.FD.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = this.wq.CIa.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = this.wq.CIb.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = this.wq.CIc.ToString();
            EVRALIX.EE_General.GenOpts.Def[6] = this.wq.PARadj.ToString();
            EVRALIX.frmOptionView view = new EVRALIX.frmOptionView(null);
            Utilities.SetControlCenter(this, view);
            if (view.ShowDialog(this) == DialogResult.OK)
            {
                // float.TryParse writes 0 to its out argument when parsing fails, so an entry that
                // cannot be read sets the field to 0 rather than keeping its old value.
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out this.wq.I0);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out this.wq.IsMIN);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out this.wq.FD);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out this.wq.CIa);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out this.wq.CIb);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[5], out this.wq.CIc);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[6], out this.wq.PARadj);
                // The text boxes are refreshed so that SaveSolarSettings, which reads textBox4 and
                // textBox5, stores the dialog's values rather than the earlier text.
                this.textBox5.Text = this.wq.PARadj.ToString();
                this.textBox4.Text = this.wq.I0.ToString();
            }
        }

        /// <summary>
        /// Loads the general tab from the working modules: group counts come from the class lists
        /// of whichever modules exist, and two flags are normalised before the solar controls are
        /// set.
        /// </summary>
        private void LoadGeneralSettings()
        {
            this.groupBox11.Visible = true;
            if (this.phyto != null)
            {
                this.txtAlgaeGroupCount.Text = this.phyto.Classes.Count.ToString();
            }
            if (this.zooph != null)
            {
                this.txtZooplanktonGroupCount.Text = this.zooph.Classes.Count.ToString();
            }
            if (this.m_model.SFLModule != null)
            {
                this.txtShellfishCount.Text = this.m_model.SFLModule.Classes.Count.ToString();
            }
            // IWQSTOX keeps 1 and turns any other value into 0; for example 2 becomes 0.
            if (this.wq.IWQSTOX != 1)
            {
                this.wq.IWQSTOX = 0;
            }
            // IWQSI turns any nonzero value into 1; for example -1 becomes 1, while 0 stays 0.
            if (this.wq.IWQSI != 0)
            {
                this.wq.IWQSI = 1;
            }
            // The combo is refilled before its selection is set, because SelectedIndex can only
            // point at existing items.
            this.FillSolarRadiationSources();
            // An IWQSUN outside 0 to 3 makes the SelectedIndex setter throw; the exception is
            // swallowed and the combo keeps no selection, since clearing the items resets it to
            // -1.
            try
            {
                this.comboBox1.SelectedIndex = this.wq.IWQSUN;
            }
            catch
            {
            }
            // I0 can be edited only while the first radiation source is selected.
            this.textBox4.Enabled = this.comboBox1.SelectedIndex == 0;
            this.textBox4.Text = this.wq.I0.ToString();
            this.textBox5.Text = this.wq.PARadj.ToString();
        }

        /// <summary>
        /// Adds four fixed entries whose positions 0 to 3 are the IWQSUN values that
        /// LoadGeneralSettings selects and SaveSolarSettings stores.
        /// </summary>
        private void FillSolarRadiationSources()
        {
            this.comboBox1.Items.Clear();
            this.comboBox1.Items.Add(HiddenStrings.EEStrings.Get(~-1546326241 ^ 1546334362));
            this.comboBox1.Items.Add(HiddenStrings.EEStrings.Get(-(-259312068) ^ 259227206));
            this.comboBox1.Items.Add(HiddenStrings.EEStrings.Get((1004306901 + -166119206) ^ 837946643));
            this.comboBox1.Items.Add(HiddenStrings.EEStrings.Get(1260025738 ^ 1260241022));
        }

        /// <summary>
        /// Stores the solar controls back into wq. A combo with no selection stores -1 in IWQSUN,
        /// and unreadable text stores 0 through TryParse.
        /// </summary>
        private void SaveSolarSettings()
        {
            this.wq.IWQSUN = this.comboBox1.SelectedIndex;
            float.TryParse(this.textBox4.Text, out this.wq.I0);
            float.TryParse(this.textBox5.Text, out this.wq.PARadj);
        }

        /// <summary>
        /// Parses GenOpts.Def[index] into every cell and layer of constituent index in the initial
        /// conditions. An index at or beyond the number of constituents leaves IC unchanged, and
        /// unreadable text writes 0 into every cell.
        /// </summary>
        private void SetInitialConditionFromOption(int index)
        {
            for (int i = 0; i < this.m_model.Grid.LC; i++)
            {
                for (int j = 0; j < this.m_model.Grid.KC; j++)
                {
                    if (index < this.wq.IC.GetLength(0))
                    {
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[index], out this.wq.IC[index][i][j]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the wet deposition list with 19 plus the phytoplankton class count plus NZOOP
        /// entries; for example, 3 phytoplankton and 2 zooplankton classes give 24 entries.
        /// </summary>
        private void btnAtmosphericDeposition_Click(object sender, EventArgs e)
        {
            int num = 0x13 + ((this.m_Classes != null) ? this.m_Classes.Count : 0) + this.zooph.NZOOP;
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(-681744763 ^ -681910605);
            EVRALIX.EE_General.GenOpts.nOpts = num;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            int index = 0;
            // Constituent i takes its prompt from m_params[i + 9], so constituent 0 uses
            // m_params[9], and its value from WQATM[i].
            for (int i = 0; i < this.wq.Classes.Count; i++)
            {
                EVRALIX.EE_General.GenOpts.Prompt[i] = this.m_params[i + 9].NameWithUnits();
                EVRALIX.EE_General.GenOpts.Def[i] = this.wq.WQATM[i].ToString();
                index++;
            }
            // Phytoplankton entries start right after the constituents, at wq.Classes.Count, and
            // WQATM is read at the same combined position.
            if (this.m_Classes != null)
            {
                int num4 = this.wq.Classes.Count;
                for (int j = 0; j < this.m_Classes.Count; j++)
                {
                    PhytoplanktonClass class2 = this.m_Classes[j];
                    EVRALIX.EE_General.GenOpts.Prompt[j + num4] = class2.NameWithUnits();
                    EVRALIX.EE_General.GenOpts.Def[j + num4] = this.wq.WQATM[j + num4].ToString();
                    index++;
                }
            }
            // Zooplankton entries continue from index, which after the earlier loops equals
            // wq.Classes.Count plus the phytoplankton count.
            if (this.zooph != null)
            {
                for (int k = 0; k < this.m_ZooClasses.Count; k++)
                {
                    ZooplanktonClass class3 = this.m_ZooClasses[k];
                    EVRALIX.EE_General.GenOpts.Prompt[index] = class3.NameWithUnits();
                    EVRALIX.EE_General.GenOpts.Def[index] = this.wq.WQATM[index].ToString();
                    index++;
                }
            }
            EVRALIX.frmOptionView view = new EVRALIX.frmOptionView(null);
            Utilities.SetControlCenter(this, view);
            if (view.ShowDialog(this) == DialogResult.OK)
            {
                // On OK, the first wq.Classes.Count entries are parsed back into WQATM by
                // position.
                for (int m = 0; m < this.wq.Classes.Count; m++)
                {
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[m], out this.wq.WQATM[m]);
                }
            }
        }

        /// <summary>
        /// Builds the dry deposition list for XDSL with the same entry count and class layout as
        /// the wet deposition dialog. Constituent prompts are the m_params description plus a
        /// suffix string.
        /// </summary>
        private void btnDryDeposition_Click(object sender, EventArgs e)
        {
            int num = 0x13 + ((this.m_Classes != null) ? this.m_Classes.Count : 0) + this.zooph.NZOOP;
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(~1424388848 ^ -1424083569);
            EVRALIX.EE_General.GenOpts.nOpts = num;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            int index = 0;
            for (int i = 0; i < this.wq.Classes.Count; i++)
            {
                // The constituent at position 20 gets a different suffix string from every other
                // constituent.
                if (i == 20)
                {
                    EVRALIX.EE_General.GenOpts.Prompt[i] = this.m_params[i + 9].Desc + HiddenStrings.EEStrings.Get(-649676458 >> 6 ^ -10313169);
                }
                else
                {
                    EVRALIX.EE_General.GenOpts.Prompt[i] = this.m_params[i + 9].Desc + HiddenStrings.EEStrings.Get(2001387665 ^ 2001565819);
                }
                EVRALIX.EE_General.GenOpts.Def[i] = this.wq.XDSL[i].ToString();
                index++;
            }
            if (this.m_Classes != null)
            {
                int num4 = this.wq.Classes.Count;
                for (int j = 0; j < this.m_Classes.Count; j++)
                {
                    PhytoplanktonClass class2 = this.m_Classes[j];
                    EVRALIX.EE_General.GenOpts.Prompt[j + num4] = class2.NameWithUnits();
                    EVRALIX.EE_General.GenOpts.Def[j + num4] = this.wq.XDSL[j + num4].ToString();
                    index++;
                }
            }
            if (this.zooph != null)
            {
                for (int k = 0; k < this.m_ZooClasses.Count; k++)
                {
                    ZooplanktonClass class3 = this.m_ZooClasses[k];
                    EVRALIX.EE_General.GenOpts.Prompt[index] = class3.NameWithUnits();
                    EVRALIX.EE_General.GenOpts.Def[index] = this.wq.XDSL[index].ToString();
                    index++;
                }
            }
            EVRALIX.frmOptionView view = new EVRALIX.frmOptionView(null);
            Utilities.SetControlCenter(this, view);
            if (view.ShowDialog(this) == DialogResult.OK)
            {
                // On OK, the first wq.Classes.Count entries are parsed back into XDSL by position.
                for (int m = 0; m < this.wq.Classes.Count; m++)
                {
                    float.TryParse(EVRALIX.EE_General.GenOpts.Def[m], out this.wq.XDSL[m]);
                }
            }
        }

        /// <summary>
        /// Runs only when the working copy differs from the model in NWQV, IWQLVL or the
        /// phytoplankton or zooplankton class count, and then only if the user does not press
        /// Cancel. The working phyto and zooph modules and their group counts are then placed in
        /// the model.
        /// </summary>
        private void ApplyStructureChanges()
        {
            if ((((this.wq.NWQV != this.m_model.WQModule.NWQV) || (this.wq.IWQLVL != this.m_model.WQModule.IWQLVL)) || ((this.phyto.Classes.Count != this.m_model.PhytoModule.Classes.Count) || (this.zooph.Classes.Count != this.m_model.ZoopModule.Classes.Count))) && (MessageBox.Show(HiddenStrings.EEStrings.Get(995032106 ^ 994657580), "", MessageBoxButtons.OKCancel) != DialogResult.Cancel))
            {
                int num = 0;
                int num2 = 0;
                this.m_model.PhytoModule = this.phyto;
                this.m_model.ZoopModule = this.zooph;
                this.m_model.NZOOP = this.zooph.NZOOP;
                this.m_model.NALGAE = this.phyto.NALGAE;
                num = (this.phyto != null) ? this.phyto.NALGAE : 0;
                num2 = (this.zooph != null) ? this.zooph.NZOOP : 0;
                // wq's arrays are resized to the current algae and zooplankton counts before
                // GetDataFrom, so the model's WQ module receives arrays that match the new class
                // structure.
                this.wq.ResizeNWQVArrays(this.wq.NWQV, num, num2, 0);
                this.m_model.WQModule.GetDataFrom(this.wq);
                this.m_model.WQModule.IWQLVL = this.wq.IWQLVL;
            }
        }

        /// <summary>
        /// Copies activity flags by position from the working class lists into the model's lists.
        /// The model's lists must have at least as many entries as the working lists.
        /// </summary>
        private void CopyActiveFlagsToModel()
        {
            if (this.m_Classes != null)
            {
                for (int i = 0; i < this.m_Classes.Count; i++)
                {
                    this.m_model.PhytoModule.Classes[i].IsActive = this.m_Classes[i].IsActive;
                }
            }
            if (this.wq.Classes != null)
            {
                for (int j = 0; j < this.wq.Classes.Count; j++)
                {
                    this.m_model.WQModule.Classes[j].ISTRWQ = this.wq.Classes[j].ISTRWQ;
                    this.m_model.WQModule.Classes[j].IsActive = this.wq.Classes[j].IsActive;
                }
            }
            // Zooplankton flags are copied only while zooplankton is switched on in the model.
            if ((this.zooph != null) && this.m_model.IsZooplanktonOn)
            {
                for (int k = 0; k < this.m_ZooClasses.Count; k++)
                {
                    this.m_model.ZoopModule.Classes[k].IsActive = this.m_ZooClasses[k].IsActive;
                }
            }
        }

        /// <summary>
        /// Saves the model's IWQLVL and a copy of its phytoplankton module before
        /// ApplyStructureChanges can replace them, then restores both after the boundary editor
        /// closes. The WQ module data copied by ApplyStructureChanges is not rolled back.
        /// </summary>
        private void btnBoundaryConcentrations_Click(object sender, EventArgs e)
        {
            this.refreshMainMenu = true;
            int iWQLVL = this.m_model.WQModule.IWQLVL;
            this.CopyActiveFlagsToModel();
            PhytoplanktonModule module = new PhytoplanktonModule(this.m_model);
            module.GetDataFrom(this.m_model.PhytoModule);
            this.ApplyStructureChanges();
            // The editor receives 1 when boundary series already exist and 0 when the list is
            // empty.
            if (this.wq.CWQSR.Count > 0)
            {
                EE_BoundaryDataEdit.EditBoundaryClassWQDataSeries(this.m_parent, this.m_model, ref this.wq.CWQSR, DataSeriesType.WaterQuality, 1, out this.refreshMainMenu, -1);
            }
            else
            {
                EE_BoundaryDataEdit.EditBoundaryClassWQDataSeries(this.m_parent, this.m_model, ref this.wq.CWQSR, DataSeriesType.WaterQuality, 0, out this.refreshMainMenu, -1);
            }
            // Takes the NWQCSR array back from the model's WQ module after the editor has run, and
            // shows the new series count.
            this.wq.NWQCSR = this.m_model.WQModule.NWQCSR.DeepClone<int[]>(null);
            this.txtNSpecialCondition.Text = this.wq.CWQSR.Count.ToString();
            this.m_model.WQModule.IWQLVL = iWQLVL;
            this.m_model.PhytoModule = module;
        }

        private void btnShowDetails_Click(object sender, EventArgs e)
        {
            this.SetupCombos(true);
        }

        /// <summary>
        /// Lists each WQ constituent with its ISTRWQ value as an integer, followed by each
        /// phytoplankton and zooplankton class with one of two strings chosen by its IsActive flag.
        /// </summary>
        private void btnActiveConstituents_Click(object sender, EventArgs e)
        {
            int index = 0;
            int num2 = 0;
            int num3 = 0x13;
            EVRALIX.EE_General.GenOpts.Caption = string.Format(HiddenStrings.EEStrings.Get(140242155 ^ 140269219), new object[0]);
            EVRALIX.EE_General.GenOpts.nOpts = 0x13 + this.m_Classes.Count + this.zooph.NZOOP;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            // Loops over the 19 reserved positions but fills only those that have a wq class.
            for (int i = 0; i < num3; i++)
            {
                if (i < this.wq.Classes.Count)
                {
                    EVRALIX.EE_General.GenOpts.Prompt[i] = this.m_params[i + 9].Desc;
                    EVRALIX.EE_General.GenOpts.Def[i] = this.wq.Classes[i].ISTRWQ.ToString();
                    index++;
                }
            }
            if (this.m_Classes != null)
            {
                num2 = this.wq.Classes.Count;
                for (int j = 0; j < this.m_Classes.Count; j++)
                {
                    EVRALIX.EE_General.GenOpts.Prompt[j + num2] = this.m_Classes[j].Name;
                    EVRALIX.EE_General.GenOpts.Def[j + num2] = this.m_Classes[j].IsActive ? HiddenStrings.EEStrings.Get(-1043233429 ^ -1043232941) : HiddenStrings.EEStrings.Get(-1043233429 ^ -1043232909);
                    index++;
                }
            }
            if (this.zooph != null)
            {
                for (int k = 0; k < this.m_ZooClasses.Count; k++)
                {
                    EVRALIX.EE_General.GenOpts.Prompt[index] = this.m_ZooClasses[k].Name;
                    EVRALIX.EE_General.GenOpts.Def[index] = this.m_ZooClasses[k].IsActive ? HiddenStrings.EEStrings.Get(-1130842100 >> 6 ^ -17669928) : HiddenStrings.EEStrings.Get(-(450626056) ^ -450625568);
                    index++;
                }
            }

            frmOptionView view = new frmOptionView(null);
            Utilities.SetControlCenter(this, view);
            // On OK, entries are read back in the same order through the running counter num2.
            if (view.ShowDialog(this) == DialogResult.OK)
            {
                num2 = 0;
                for (int m = 0; m < this.wq.Classes.Count; m++)
                {
                    int.TryParse(EVRALIX.EE_General.GenOpts.Def[m], out this.wq.Classes[m].ISTRWQ);
                    // ISTRWQ outside 0 or 1 is reset to 1; for example 5 becomes 1, while
                    // unreadable text parses to 0 and stays 0.
                    if ((this.wq.Classes[m].ISTRWQ < 0) || (this.wq.Classes[m].ISTRWQ > 1))
                    {
                        this.wq.Classes[m].ISTRWQ = 1;
                    }
                    num2++;
                }
                for (int n = 0; n < this.m_Classes.Count; n++)
                {
                    // A class becomes active only when its entry parses to exactly 1; index is
                    // reused here as the parse target.
                    int.TryParse(EVRALIX.EE_General.GenOpts.Def[num2], out index);
                    this.m_Classes[n].IsActive = index == 1;
                    num2++;
                }
                if (this.zooph != null)
                {
                    for (int num8 = 0; num8 < this.m_ZooClasses.Count; num8++)
                    {
                        int.TryParse(EVRALIX.EE_General.GenOpts.Def[num2], out index);
                        this.m_ZooClasses[num8].IsActive = index == 1;
                        num2++;
                    }
                }
                // Position 22 is read only for the WQ102 variant when the list has more than 22
                // entries. A changed value resizes the algal mortality array to LC columns when
                // positive, or to 0 columns otherwise.
                if (this.wq.IsWQ102 && (EVRALIX.EE_General.GenOpts.nOpts > 0x16))
                {
                    int result = 0;
                    int.TryParse(EVRALIX.EE_General.GenOpts.Def[0x16], out result);
                    if (result != this.wq.IDNOTRVA)
                    {
                        if (result > 0)
                        {
                            this.ResizeAlgalMortality(this.m_model.Grid.LC);
                        }
                        else
                        {
                            this.ResizeAlgalMortality(0);
                        }
                    }
                    this.wq.IDNOTRVA = result;
                    if (this.wq.IDNOTRVA != 0)
                    {
                        // Inside this branch IsWQ102 holds, so any nonzero value is stored as NWQV
                        // + 1; for example, NWQV 21 gives 22.
                        this.wq.IDNOTRVA = this.wq.IsWQ102 ? (this.wq.NWQV + 1) : this.wq.NWQV;
                    }
                }
                // The model handler runs before isloading is set, so it still normalises ISTRWQ
                // and recounts active constituents. The rebuilds that follow run with isloading
                // true, so change handlers fired by the refreshed controls skip their work.
                this.cboWQModel_SelectedIndexChanged(sender, e);
                this.isloading = true;
                this.SetupCombos(false);
                this.BindGrid();
                this.SetKineticControls();
                this.SetKineticControls();
                this.LoadGeneralSettings();
                this.SetGeneralControls();
                this.UpdateBenthicInfo();
                this.isloading = false;
            }
        }

        /// <summary>
        /// Resizes WQALGMP to 9 rows by count columns; a count of 0 leaves no columns.
        /// </summary>
        private void ResizeAlgalMortality(int count)
        {
            ArrayResize.Resize2D<float>(ref this.wq.WQALGMP, 9, count);
        }

        /// <summary>
        /// Opens the kinetic zone editor, passing the first phytoplankton class when one exists and
        /// null otherwise.
        /// </summary>
        private void btnKineticZones_Click(object sender, EventArgs e)
        {
            PhytoplanktonClass pTCLASS = ((this.phyto != null) && (this.m_Classes != null)) && (this.m_Classes.Count > 0) ? this.m_Classes[0] : null;
            frmWQZones wQZones =
                new frmWQZones(this.m_model, this.wq, this.phyto, pTCLASS, WQZones.Kinetic);
            Utilities.SetControlCenter(this, wQZones);
            if (wQZones.ShowDialog(this) == DialogResult.OK)
            {
                // After OK, the phytoplankton, zooplankton and WQ zone arrays are resized to the
                // new zone count, and the zone controls are reloaded from column 0 of KineticZones
                // using rows 0, 1 and 3.
                this.txtNWQZ.Text = this.wq.NWQZ.ToString();
                if (this.phyto != null)
                {
                    this.phyto.ResizeArraysNWQZ(this.wq.NWQZ);
                }
                if (this.zooph != null)
                {
                    this.zooph.ResizeArraysNWQZ(this.wq.NWQZ);
                }
                if (this.wq != null)
                {
                    this.wq.ResizeNWQZArrays(this.wq.m_NWQZ);
                    // Row 0 holds a number that is cast to int and used as the combo index.
                    this.cboKaOption.SelectedIndex = (int)this.wq.KineticZones[0, 0];
                    this.txtRO.Text = this.wq.KineticZones[1, 0].ToString();
                    this.txtReaAdj.Text = this.wq.KineticZones[3, 0].ToString();
                }
            }
        }

        /// <summary>
        /// Names the interpolation variables: the m_NWQV constituent descriptions from m_params
        /// offset by 9, then the phytoplankton class names, in the same order as the first
        /// dimension of IC.
        /// </summary>
        private void btnInterpolateIC_Click(object sender, EventArgs e)
        {
            List<string> vars = new List<string>();
            for (int i = 0; i < this.m_NWQV; i++)
            {
                vars.Add(this.m_params[i + 9].Desc);
            }
            if (this.m_Classes != null)
            {
                for (int j = 0; j < this.m_Classes.Count; j++)
                {
                    PhytoplanktonClass class2 = this.m_Classes[j];
                    vars.Add(class2.Name);
                }
            }
            frmInterpClass<string> class3 = new frmInterpClass<string>(this.m_model.Grid, this.wq.IC, vars, 0, 8);
            Utilities.SetControlCenter(this, class3);
            if (class3.ShowDialog(this) == DialogResult.OK)
            {
                // The interpolated results replace IC as a whole before the averages are
                // recomputed.
                this.wq.IC = class3.Results;
                this.RefreshICStats();
            }
        }

        /// <summary>
        /// Creates IC with a single constituent sized LC by KC when it is null. It then computes
        /// one water-column average array per constituent through WCAverage and binds them to the
        /// grid, after clearing ICStats.
        /// </summary>
        private void RefreshICStats()
        {
            if (this.wq.IC == null)
            {
                ArrayResize.Resize3D<float>(ref this.wq.IC, 1, this.m_model.Grid.LC, this.m_model.Grid.KC);
            }
            this.wq.ICStats = null;
            float[][] stats = new float[this.wq.IC.Length][];
            for (int i = 0; i < this.wq.IC.Length; i++)
            {
                stats[i] = this.wq.WCAverage(this.wq.IC[i], -1, null, null);
            }
            this.BindGridAVG(stats);
        }

        private void btnClearIC_Click(object sender, EventArgs e)
        {
            // Runs only after the user confirms; every constituent is then cleared in each cell's
            // active layers.
            if (MessageBox.Show(HiddenStrings.EEStrings.Get(844220550 ^ 844398124), EE_Config.ApplicationName(), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                for (int i = 0; i < this.m_model.Grid.LC; i++)
                {
                    for (int j = 0; j < this.m_model.Grid.KC; j++)
                    {
                        int k = 0;
                        while (k < this.wq.NWQV)
                        {
                            // The cell's active layers, KL - 1 up to KC - 1 as Read_WQ_ICI fills
                            // them, are zeroed for every constituent.
                            if (j >= this.m_model.Grid.Cells[i].KL - 1)
                            {
                                this.wq.IC[k][i][j] = 0f;
                            }
                            k++;
                        }
                    }
                }
                // The averages are recomputed from the cleared data before the completion message
                // is shown.
                this.RefreshICStats();
                MessageBox.Show(HiddenStrings.EEStrings.Get(1095179205 >> 2 ^ 273969619), EE_Config.ApplicationName(), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Does nothing while isloading is set. Level 0 disables the kinetics button and shows a
        /// fixed string; any other level counts the active state variables into textBox1.
        /// </summary>
        private void cboWQModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.isloading)
            {
                if (this.cboLevelOfDtl.SelectedIndex == 0)
                {
                    this.btnKinetics.Enabled = false;
                    this.textBox1.Text = HiddenStrings.EEStrings.Get(-465711655 ^ -465709195);
                }
                else
                {
                    this.btnKinetics.Enabled = true;
                    int n = 0;
                    // Each constituent with ISTRWQ above 0 is counted and set to 1, and all others
                    // are set to 0, so the flags end up as 0 or 1.
                    for (int i = 0; i < this.wq.Classes.Count; i++)
                    {
                        if (this.wq.Classes != null)
                        {
                            if (this.wq.Classes[i].ISTRWQ > 0)
                            {
                                n++;
                                this.wq.Classes[i].ISTRWQ = 1;
                            }
                            else
                            {
                                this.wq.Classes[i].ISTRWQ = 0;
                            }
                        }
                    }
                    if (this.m_Classes != null)
                    {
                        foreach (PhytoplanktonClass class2 in this.m_Classes)
                        {
                            n += class2.IsActive ? 1 : 0;
                        }
                    }
                    // All zooplankton classes are counted whatever their IsActive flag; for
                    // example, 3 constituents, 2 active phytoplankton classes and 2 zooplankton
                    // classes give 7.
                    if (this.zooph != null)
                    {
                        n += this.m_ZooClasses.Count;
                    }
                    this.textBox1.Text = n.ToString();
                }
                // A warning is shown when the model uses the GVC variant with IGRIDV equal to 1
                // and the selected level is neither 0 nor 3.
                if ((this.m_model.IsEFDC_GVC && (this.m_model.Grid.IGRIDV == 1)) && ((this.cboLevelOfDtl.SelectedIndex > 0) && (this.cboLevelOfDtl.SelectedIndex != 3)))
                {
                    MessageBox.Show(HiddenStrings.EEStrings.Get(1424425023 ^ 1424014013), EE_Config.ApplicationName());
                }
            }
        }
    }
}
