/*
 * Fills the frmViewOpt selection controls with the options, sediment classes, toxic classes, algae
 * units, stations and time blocks that fit the chosen model parameter. SetupParameterOptions is
 * the entry point: it resets shared controls, then switches on parameter.ID to bind cboOption,
 * cboClass, cboBioClass, cboBioOption, cboCell and cboBlock from the current m_model. The algae
 * cases call GetAlgaeClassNames for cboBioClass and either LoadBioUnitOptions or
 * LoadGrowthFactorOptions, which both rebind cboBioOption. Every branch reads m_model, so the
 * method does nothing until a model is set.
 */
namespace EVRALIX.EE
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using EVRALIX.EFDC;
    using Cursor = System.Windows.Forms.Cursor;
    using Cursors = System.Windows.Forms.Cursors;
    using Parameter = EVRALIX.EFDC.Parameter.Parameter;

    public partial class frmViewOpt : Form
    {   
        /// <summary>
        /// Configures the option controls for one parameter; with no model loaded it returns before
        /// touching any control, so the form keeps its earlier state.
        /// </summary>
        private void SetupParameterOptions(Parameter parameter)
        {
            if (m_model == null)
            {
                return;
            }
            // Resets state a previous parameter may have left: cboClass is emptied and its group
            // and related controls are re-enabled, because the prop-wash branch can disable
            // grpClass.
            this.cboClass.DataSource = null;
            this.cboClass.Enabled = true;
            this.chkAllClasses.Enabled = true;
            this.grpClass.Enabled = true;
            this.cboBioClass.Enabled = true;
            // Restores the check box caption, since the Ship_Track branch replaces it with its own
            // text.
            this.chkAllClasses.Text = HiddenStrings.EEStrings.Get(-1657897911 ^ -1657927903);
            switch (parameter.ID)
            {
                // Bed-property parameters share one option list built from BedOption values and
                // one class list covering all sediment classes.
                case Parameters.Bed_Thick:
                case Parameters.Bed_D50:
                case Parameters.Bed_TAU:
                case Parameters.BED_CRITICAL_SHEAR:
                case Parameters.BED_ARMOR:
                {
                    Dictionary<BedOption, string> dictionary;
                    dictionary = new Dictionary<BedOption, string>();
                    dictionary.Add(BedOption.Sand, Utilities.GetDescription(BedOption.Sand));
                    dictionary.Add(BedOption.ClayCohesive, Utilities.GetDescription(BedOption.ClayCohesive));
                    dictionary.Add(BedOption.ClayNonCohesive, Utilities.GetDescription(BedOption.ClayNonCohesive));
                    // Only Bed_TAU gets the extra BenthicStress entry; the other four parameters
                    // in this group show just the three bed options.
                    if (parameter.ID == Parameters.Bed_TAU)
                    {
                        dictionary.Add(BedOption.BenthicStress, Utilities.GetDescription(BedOption.BenthicStress));
                    }
                    // Clearing DataSource first drops the old list, which in other branches holds
                    // WCOption rather than BedOption entries, before the new BindingSource over
                    // the dictionary is bound.
                    this.cboOption.DataSource = null;
                    this.cboOption.DataSource = new BindingSource(dictionary, null);
                    this.cboOption.DisplayMember = HiddenStrings.EEStrings.Get(unchecked(1004306901 + -166119206) ^ 838190711);
                    this.cboOption.ValueMember = HiddenStrings.EEStrings.Get(1191104363 ^ 1191047397);
                    // The layer spinner is capped at m_model.KB for bed parameters, while
                    // water-column cases below use m_model.Grid.KC.
                    this.nudLayer.Maximum = m_model.KB;
                    // Classes are offered only when NSXD is positive and a sediment module exists;
                    // otherwise cboClass stays empty from the reset above.
                    if ((m_model.NSXD > 0x0) && m_model.SedimentModule != null)
                    {
                        cboClass.DataSource = m_model.SedimentModule.Classes;
                    }
                    break;
                }
                // Rate parameters add FromWaterColumn to the three bed options and restrict
                // classes to the enabled sediment types.
                case Parameters.Bed_ErosionRate:
                case Parameters.Bed_DepositionRate:
                case Parameters.Bed_NetRate:

                    Dictionary<BedOption, string> dictionary1;
                    dictionary1 = new Dictionary<BedOption, string>();
                    dictionary1.Add(BedOption.Sand, Utilities.GetDescription(BedOption.Sand));
                    dictionary1.Add(BedOption.ClayCohesive, Utilities.GetDescription(BedOption.ClayCohesive));
                    dictionary1.Add(BedOption.ClayNonCohesive, Utilities.GetDescription(BedOption.ClayNonCohesive));
                    dictionary1.Add(BedOption.FromWaterColumn, Utilities.GetDescription(BedOption.FromWaterColumn));
                    this.cboOption.DataSource = null;
                    this.cboOption.DataSource = new BindingSource(dictionary1, null);
                    this.cboOption.DisplayMember = HiddenStrings.EEStrings.Get(1004576597 ^ 1004594061);
                    this.cboOption.ValueMember = HiddenStrings.EEStrings.Get(-541746003 ^ -541678813);
                    this.nudLayer.Maximum = m_model.KB;
                    if ((m_model.NSXD > 0x0) && m_model.SedimentModule != null)
                    {
                        List<SedimentClass> list1;
                        list1 = new List<SedimentClass>();
                        // The list is built as cohesive classes first, then non-cohesive ones,
                        // each part kept only if its flag is on; for example, with only
                        // IsNoncohesiveOn true, just the classes whose IsNonCohesive is true are
                        // listed.
                        if (m_model.IsCohesiveOn)
                        {
                            list1.AddRange((from c in m_model.SedimentModule.Classes
                                            where !c.IsNonCohesive
                                            select c).ToList());
                        }
                        if (m_model.IsNoncohesiveOn)
                        {
                            list1.AddRange((from c in m_model.SedimentModule.Classes
                                            where c.IsNonCohesive
                                            select c).ToList());
                        }
                        // If neither flag is on, cboClass is bound to an empty list.
                        this.cboClass.DataSource = list1;
                    }
                    break;

                // Mass, density and porosity start with the User option and list ClayNonCohesive
                // before ClayCohesive, unlike the other bed groups.
                case Parameters.Bed_Mass:
                case Parameters.Bed_WetDensity:
                case Parameters.Bed_Porosity:
                {
                    Dictionary<BedOption, string> dictionary;
                    dictionary = new Dictionary<BedOption, string>();
                    dictionary.Add(BedOption.User, Utilities.GetDescription(BedOption.User));
                    dictionary.Add(BedOption.ClayNonCohesive, Utilities.GetDescription(BedOption.ClayNonCohesive));
                    dictionary.Add(BedOption.ClayCohesive, Utilities.GetDescription(BedOption.ClayCohesive));
                    this.cboOption.DataSource = null;
                    this.cboOption.DataSource = new BindingSource(dictionary, null);
                    this.cboOption.DisplayMember = HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742663213);
                    this.cboOption.ValueMember = HiddenStrings.EEStrings.Get(87534535 ^ 87331913);
                    this.nudLayer.Maximum = m_model.KB;
                    // Uses the same cohesive-then-non-cohesive class filtering as the rate
                    // parameters above.
                    if (m_model.NSXD > 0x0 && m_model.SedimentModule != null)
                    {
                        List<SedimentClass> list;
                        list = new List<SedimentClass>();
                        if (m_model.IsCohesiveOn)
                        {
                            list.AddRange((from c in m_model.SedimentModule.Classes
                                           where !c.IsNonCohesive
                                           select c).ToList());
                        }
                        if (m_model.IsNoncohesiveOn)
                        {
                            list.AddRange((from c in m_model.SedimentModule.Classes
                                           where c.IsNonCohesive
                                           select c).ToList());
                        }
                        this.cboClass.DataSource = list;
                    }
                    break;
                }
                // Bed toxics shows the toxic option controls and the all-classes check box, and it
                // takes its classes from the toxic module instead of the sediment module.
                case Parameters.Bed_Toxics:
                {
                    this.lblToxicOption.Visible = true;
                    this.cboToxicOption.Visible = true;
                    this.chkAllClasses.Visible = true;
                    this.nudLayer.Maximum = m_model.KB;
                    Dictionary<BedOption, string> dictionary;
                    dictionary = new Dictionary<BedOption, string>();
                    dictionary.Add(BedOption.Sand, Utilities.GetDescription(BedOption.Sand));
                    dictionary.Add(BedOption.ClayCohesive, Utilities.GetDescription(BedOption.ClayCohesive));
                    dictionary.Add(BedOption.ClayNonCohesive, Utilities.GetDescription(BedOption.ClayNonCohesive));
                    dictionary.Add(BedOption.NotActive, Utilities.GetDescription(BedOption.NotActive));
                    dictionary.Add(BedOption.BenthicStress, Utilities.GetDescription(BedOption.BenthicStress));
                    this.cboOption.DataSource = null;
                    this.cboOption.DataSource = new BindingSource(dictionary, null);
                    this.cboOption.DisplayMember = HiddenStrings.EEStrings.Get(-276598196 >> 3 ^ -34598255);
                    this.cboOption.ValueMember = HiddenStrings.EEStrings.Get(-1372840115 << 1 ^ 1549467924);
                    // Resets the toxic option choice to its first entry so that a selection left
                    // over from a previous parameter is not carried across.
                    this.cboToxicOption.SelectedIndex = 0x0;
                    if ((m_model.NTOX > 0x0) && m_model.ToxicModule != null)
                    {
                        this.cboClass.DataSource = m_model.ToxicModule.Classes;
                    }
                    break;
                }
                // Water-column toxics use WCOption values and cap the layer spinner at Grid.KC
                // rather than KB; the class source is the same toxic module as Bed_Toxics.
                case Parameters.TOXIC:
                {
                    this.lblToxicOption.Visible = true;
                    this.cboToxicOption.Visible = true;
                    this.chkAllClasses.Visible = true;
                    this.nudLayer.Maximum = m_model.Grid.KC;
                    Dictionary<WCOption, string> dictionary;
                    dictionary = new Dictionary<WCOption, string>();
                    dictionary.Add(WCOption.DoNotPrint, Utilities.GetDescription(WCOption.DoNotPrint));
                    dictionary.Add(WCOption.BenthicStress, Utilities.GetDescription(WCOption.BenthicStress));
                    dictionary.Add(WCOption.NotActive, Utilities.GetDescription(WCOption.NotActive));
                    this.cboOption.DataSource = null;
                    this.cboOption.DataSource = new BindingSource(dictionary, null);
                    this.cboOption.DisplayMember = HiddenStrings.EEStrings.Get(unchecked(1189073019 + 299803130) ^ 1488850605);
                    this.cboOption.ValueMember = HiddenStrings.EEStrings.Get(1496166135 ^ 1496224121);
                    this.cboToxicOption.SelectedIndex = 0x0;
                    if ((m_model.NTOX > 0x0) && m_model.ToxicModule != null)
                    {
                        this.cboClass.DataSource = m_model.ToxicModule.Classes;
                    }
                    break;
                }
                // Dye hides the toxic controls and leaves cboOption bound to whatever an earlier
                // branch set, changing only the class list.
                case Parameters.DYE:
                {
                    this.lblToxicOption.Visible = false;
                    this.cboToxicOption.Visible = false;
                    this.chkAllClasses.Visible = false;
                    if ((m_model.NDYE > 0x0) && m_model.DyeModule != null)
                    {
                        this.cboClass.DataSource = m_model.DyeModule.Classes;
                    }
                    break;
                }
                // Growth limits reuse grpBio but hide its two check boxes, so the label and combo
                // box are moved up into the space they used.
                case Parameters.ALGAE_GROWTH_LIMIT:
                {
                    this.chkBioAll.Visible = false;
                    this.chkBioUnit.Visible = false;
                    this.grpClass.Visible = false;
                    this.grpBio.Visible = true;
                    this.lblClass.Text = HiddenStrings.EEStrings.Get(-57865215 ^ -57696229);
                    // With chkBioAll.Top at 20 and a label height of 13, the label sits at 20,
                    // cboBioOption at 18 and the group becomes 39 tall.
                    this.lblClass.Top = this.chkBioAll.Top;
                    this.cboBioOption.Top = this.chkBioAll.Top - 0x2;
                    this.grpBio.Height = ((this.lblClass.Top + this.lblClass.Height) + 0x6);
                    if (((m_model.NALGAE > 0x0) && (m_model.PhytoModule != null)))
                    {
                        // GetAlgaeClassNames reads PhytoModule directly, so it is only called
                        // after the NALGAE and PhytoModule checks.
                        cboBioClass.DataSource = GetAlgaeClassNames();
                    }
                    // The growth-factor options replace the unit options in the same list,
                    // cboBioOption.
                    LoadGrowthFactorOptions();
                    break;
                }
                // Algae biomass views show both bio check boxes and place the label below them
                // instead of in their place.
                case Parameters.ALGAE:
                case Parameters.ALGAE_WC:
                {
                    this.chkBioAll.Visible = true;
                    this.chkBioUnit.Visible = true;
                    this.grpBio.Visible = true;
                    this.grpClass.Visible = false;
                    this.lblClass.Text = HiddenStrings.EEStrings.Get(1004576597 ^ 1004789093);
                    // With chkBioAll at Top 20 and Height 17, the label moves to 43, cboBioOption
                    // to 41, and the group height becomes 43 plus the label height plus 6.
                    this.lblClass.Top = (this.chkBioAll.Top + this.chkBioAll.Height) + 0x6;
                    this.cboBioOption.Top = this.lblClass.Top - 0x2;
                    this.grpBio.Height = ((this.lblClass.Top + this.lblClass.Height) + 0x6);
                    int num14;
                    // ALGAE_WC selects unit set 0 and ALGAE selects unit set 1; see
                    // LoadBioUnitOptions for what each set contains.
                    num14 = ((parameter.ID == Parameters.ALGAE_WC) ? 0x0 : 0x1);
                    this.LoadBioUnitOptions(num14);
                    if (m_model.NALGAE > 0x0 && m_model.PhytoModule != null)
                    {
                        this.cboBioClass.DataSource = this.GetAlgaeClassNames();
                    }
                    break;
                }
                // Zooplankton hides the toxic options but keeps the all-classes check box visible,
                // and lists the zooplankton module classes.
                case Parameters.Zooplankton:
                {
                    this.lblToxicOption.Visible = false;
                    this.cboToxicOption.Visible = false;
                    this.chkAllClasses.Visible = true;
                    if ((m_model.NZOOP > 0x0) && m_model.ZoopModule != null)
                    {
                        this.cboClass.DataSource = m_model.ZoopModule.Classes;
                    }
                    break;
                }
                // TSS lists every sediment class, with no split between the two sediment kinds.
                case Parameters.TSS:
                {
                    if ((m_model.NSXD > 0x0) && m_model.SedimentModule != null)
                    {
                        this.cboClass.DataSource = m_model.SedimentModule.Classes;
                    }
                    break;
                }
                case Parameters.SED:
                {
                    if ((m_model.NSED > 0x0) && m_model.SedimentModule != null)
                    {
                        // SED classes are the first NSED entries of Classes; with NSED = 2 and
                        // five classes, indices 0 and 1 are listed.
                        this.cboClass.DataSource = m_model.SedimentModule.Classes.Take(m_model.NSED).ToList();
                    }
                    break;
                }
                case Parameters.SND:
                {
                    if (m_model.NSND > 0x0 && m_model.SedimentModule != null)
                    {
                        // SND classes are all entries after the first NSED; in the same example,
                        // indices 2 to 4 are listed, so Classes is read as the SED entries
                        // followed by the SND entries.
                        this.cboClass.DataSource = m_model.SedimentModule.Classes.Skip(m_model.NSED).ToList();
                    }
                    break;
                }
                // Velocity components offer only the two water-column print options and cap the
                // layer spinner at Grid.KC.
                case Parameters.VelMag:
                case Parameters.VelX:
                case Parameters.VelY:
                case Parameters.VelZ:
                {
                    this.nudLayer.Maximum = m_model.Grid.KC;
                    Dictionary<WCOption, string> dictionary2;
                    dictionary2 = new Dictionary<WCOption, string>();
                    dictionary2.Add(WCOption.DoNotPrint, Utilities.GetDescription(WCOption.DoNotPrint));
                    dictionary2.Add(WCOption.NotActive, Utilities.GetDescription(WCOption.NotActive));
                    this.cboOption.DataSource = null;
                    this.cboOption.DataSource = new BindingSource(dictionary2, null);
                    this.cboOption.DisplayMember = HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1507252520);
                    this.cboOption.ValueMember = HiddenStrings.EEStrings.Get(778933192 ^ 779004998);
                    break;
                }
                case Parameters.ATMOSPHERIC:
                {
                    // Without a map or its time table, cboCell and cboBlock keep their earlier
                    // items.
                    if ((m_model.AtmModule.AtmMap != null) && (m_model.AtmModule.AtmMap.Times != null))
                    {
                        this.cboCell.Items.Clear();
                        // The first cboCell entry is a fixed string, so station names begin at
                        // index 1 and index 0 is chosen by default below.
                        this.cboCell.Items.Add(HiddenStrings.EEStrings.Get(unchecked(313918051 + 1404598871) ^ 1718136470));
                        for (int i = 0; i < m_model.AtmModule.AtmMap.StationCount; i++)
                        {
                            // A station is listed only if ASER has an entry at that index, so the
                            // list length is the smaller of StationCount and ASER.Count.
                            if (i < m_model.AtmModule.ASER.Count)
                            {
                                this.cboCell.Items.Add(m_model.AtmModule.ASER[i].Name);
                            }
                        }
                        this.cboCell.SelectedIndex = 0x0;
                        this.cboBlock.Items.Clear();
                        if (m_model.AtmModule.AtmMap.TimeCount > 0x0)
                        {
                            this.cboBlock.Enabled = true;
                            for (int j = 0; j < m_model.AtmModule.AtmMap.TimeCount; j++)
                            {
                                // Each time block label is built from two values: row 0 and row 1
                                // of Times for column j.
                                this.cboBlock.Items.Add(string.Format(HiddenStrings.EEStrings.Get(-124136686 ^ -123797158), m_model.AtmModule.AtmMap.Times[0x0, j], m_model.AtmModule.AtmMap.Times[0x1, j]));
                            }
                            this.cboBlock.SelectedIndex = 0x0;
                        }
                        else
                        {
                            // With no time blocks, cboBlock is emptied and disabled rather than
                            // left with an invalid selection.
                            this.cboBlock.Enabled = false;
                        }
                    }
                    break;
                }
                case Parameters.WIND:
                {
                    // Wind builds cboCell and cboBlock the same way as the atmospheric case,
                    // taking names from WSER and times from WindMap.
                    if ((m_model.WindModule.WindMap != null) && (m_model.WindModule.WindMap.Times != null))
                    {
                        this.cboCell.Items.Clear();
                        this.cboCell.Items.Add(HiddenStrings.EEStrings.Get(unchecked(-(-259312068)) ^ 259136488));
                        for (int i = 0; i < m_model.WindModule.WindMap.StationCount; i++)
                        {
                            this.cboCell.Items.Add(m_model.WindModule.WSER[i].Name);
                        }
                        this.cboCell.SelectedIndex = 0x0;
                        this.cboBlock.Items.Clear();
                        if (m_model.WindModule.WindMap.TimeCount > 0x0)
                        {
                            this.cboBlock.Enabled = true;
                            for (int j = 0; j < m_model.WindModule.WindMap.TimeCount; j++)
                            {
                                this.cboBlock.Items.Add(string.Format(HiddenStrings.EEStrings.Get(unchecked(-(-802676743)) ^ 802239055), m_model.WindModule.WindMap.Times[0x0, j], m_model.WindModule.WindMap.Times[0x1, j]));
                            }
                            this.cboBlock.SelectedIndex = 0x0;
                        }
                        else
                        {
                            this.cboBlock.Enabled = false;
                        }
                    }
                    break;
                }
                case Parameters.PropWashMesh:
                case Parameters.Ship_Track:
                    {
                        // Both prop-wash parameters need prop wash turned on and a PropWash
                        // object; otherwise cboClass stays empty from the reset.
                        if ((m_model.IsPropWashOn) && m_model.PropWash != null)
                        {
                            if (parameter.ID == Parameters.Ship_Track)
                            {
                                // Only ships with at least one track are listed, ordered by
                                // ascending mmsi.
                                this.cboClass.DataSource = (from s in m_model.PropWash.Ships
                                                               where s.Tracks != null && s.Tracks.Count > 0
                                                               orderby s.mmsi ascending
                                                               select s).ToList();
                                // The check box gets a ship-specific caption here, which the reset
                                // at the top of the method undoes for other parameters.
                                this.chkAllClasses.Text = HiddenStrings.EEStrings.Get(unchecked(-(1394420997)) ^ -1394356039);
                                this.chkAllClasses.Visible = true;
                            }
                            else
                            {
                                List<ShipInfo> outputMeshList;
                                outputMeshList = m_model.PropWash.GetShipsWithOutputMesh();
                                // When no ship has an output mesh, a tooltip is attached to
                                // cboClass, and the empty list is still bound so the group is
                                // disabled below.
                                if (outputMeshList.Count < 0x1)
                                {
                                    ToolTip tooltipHere = new ToolTip();
                                    tooltipHere.SetToolTip(cboClass, HiddenStrings.EEStrings.Get(unchecked(-(1700524139)) ^ -1700602375));
                                }
                                this.cboClass.DataSource = outputMeshList;
                            }
                        }
                        // Runs for both prop-wash parameters, including when prop wash is off, so
                        // an empty class list always leaves grpClass disabled.
                        if (this.cboClass.Items.Count == 0)
                        {
                            this.grpClass.Enabled = false;
                        }
                    }
                    break;
                // Parameters not listed only receive the reset done at the top of the method.
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Returns the phytoplankton class names in their order in PhytoModule.Classes, for binding
        /// to cboBioClass.
        /// </summary>
        private List<string> GetAlgaeClassNames()
        {
            List<string> list;
            list = new List<string>();
            foreach (PhytoplanktonClass cls in m_model.PhytoModule.Classes)
            {
                list.Add(cls.Name);
            }
            return list;
        }

        /// <summary>
        /// Rebinds cboBioOption to a set of biomass unit options and selects the first entry; type
        /// 0 and type 1 are the only values that add entries.
        /// </summary>
        private void LoadBioUnitOptions(int type = 0x0)
        {
            Dictionary<WQBioUnitOptions, string> dictionary;
            dictionary = new Dictionary<WQBioUnitOptions, string>();
            // Type 0, used for ALGAE_WC, offers two units (mg biomass per volume and µg
            // chlorophyll-a per litre); type 1, used for ALGAE, offers three carbon-based units.
            if (type == 0x0)
            {
                dictionary.Add(WQBioUnitOptions.BioMassPerVolume_mg, Utilities.GetDescription(WQBioUnitOptions.BioMassPerVolume_mg));
                dictionary.Add(WQBioUnitOptions.ug_Chla_Per_L, Utilities.GetDescription(WQBioUnitOptions.ug_Chla_Per_L));
            }
            else if (type == 0x1)
            {
                dictionary.Add(WQBioUnitOptions.BioMassPerVolume_ugC, Utilities.GetDescription(WQBioUnitOptions.BioMassPerVolume_ugC));
                dictionary.Add(WQBioUnitOptions.mg_C_Per_L, Utilities.GetDescription(WQBioUnitOptions.mg_C_Per_L));
                dictionary.Add(WQBioUnitOptions.BioMassPerVolume_gC, Utilities.GetDescription(WQBioUnitOptions.BioMassPerVolume_gC));
            }
            this.cboBioOption.DataSource = null;
            // As with cboOption, the old list is cleared before binding a dictionary of a
            // different enum type.
            this.cboBioOption.DataSource = new BindingSource(dictionary, null);
            this.cboBioOption.DisplayMember = HiddenStrings.EEStrings.Get(-324982385 ^ -324971177);
            this.cboBioOption.ValueMember = HiddenStrings.EEStrings.Get(unchecked(1525325642 - -914271059) ^ -1855294189);
            this.cboBioOption.SelectedIndex = 0x0;
        }

        /// <summary>
        /// Rebinds cboBioOption to six growth-limitation factors, replacing any unit list bound
        /// earlier, and selects the first one, Limiting_Nutrient_PorN.
        /// </summary>
        private void LoadGrowthFactorOptions()
        {
            Dictionary<WQBioGrowthFactorOptions, string> dictionary;
            dictionary = new Dictionary<WQBioGrowthFactorOptions, string>();
            dictionary.Add(WQBioGrowthFactorOptions.Limiting_Nutrient_PorN, Utilities.GetDescription(WQBioGrowthFactorOptions.Limiting_Nutrient_PorN));
            dictionary.Add(WQBioGrowthFactorOptions.Light_Limitation, Utilities.GetDescription(WQBioGrowthFactorOptions.Light_Limitation));
            dictionary.Add(WQBioGrowthFactorOptions.Nitrogen_Limitation, Utilities.GetDescription(WQBioGrowthFactorOptions.Nitrogen_Limitation));
            dictionary.Add(WQBioGrowthFactorOptions.Phosphorous_Limitation, Utilities.GetDescription(WQBioGrowthFactorOptions.Phosphorous_Limitation));
            dictionary.Add(WQBioGrowthFactorOptions.Temperature_Limitation, Utilities.GetDescription(WQBioGrowthFactorOptions.Temperature_Limitation));
            dictionary.Add(WQBioGrowthFactorOptions.Silica, Utilities.GetDescription(WQBioGrowthFactorOptions.Silica));
            this.cboBioOption.DataSource = null;
            this.cboBioOption.DataSource = new BindingSource(dictionary, null);
            this.cboBioOption.DisplayMember = HiddenStrings.EEStrings.Get(unchecked(669550058 - -2125352678) ^ -1500076024);
            this.cboBioOption.ValueMember = HiddenStrings.EEStrings.Get(1381170779 ^ 1381089749);
            this.cboBioOption.SelectedIndex = 0x0;
        }
    }
}
