/*
 * Reconfigures the form's option controls whenever a different output parameter is chosen, and
 * toggles two style controls from a radio button. The parameter handler reads m_model in every
 * branch to set how high nudOptions can go and which class list cboSediment or cboCompare2 shows.
 * It fills cboOptions with an enum-to-description list that depends on the parameter. The controls
 * keep their state between calls, so a branch that does not touch a control leaves whatever the
 * previous parameter set. UpdateDisplays derives visibility purely from rbStyle1, so it can be
 * called at any time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	public partial class frmLProfile : System.Windows.Forms.Form
	{
        /// <summary>
        /// Receives the already-resolved Parameters value rather than event arguments. Branches
        /// fall into groups: water-column values bounded by the grid's layer count KC, bed values
        /// bounded by KB, and algae values that also rearrange the compare controls.
        /// </summary>
        private void cmbParameter_SelectedIndexChanged(Parameters p)
        {
            cboCompare2.Enabled = true;
            // cboCompare2 is re-enabled before this check, so it is on even when no model is loaded;
            // every branch below reads m_model.
            if (m_model == null) return;

            switch (p)
            {
                // Setting NumericUpDown.Maximum below the current Value pulls Value down to the
                // new Maximum. For example, a spinner at 8 becomes 5 when KC is 5.
                case Parameters.TEM1:
                case Parameters.TEM2:
                case Parameters.CON:
                case Parameters.NUM:
                case Parameters.BSED:
                case Parameters.BSND:
                case Parameters.STR:
                    nudOptions.Maximum = m_model.Grid.KC;
                    break;
                // Any water-quality value not listed in these cases reaches the default branch and
                // changes no control.
                case Parameters.WqD0:
                case Parameters.WqD1:
                case Parameters.WqD2:
                case Parameters.WqD3:
                case Parameters.WqD4:
                case Parameters.WqD5:
                case Parameters.WqD6:
                case Parameters.WqD7:
                case Parameters.WqD8:
                case Parameters.WqD9:
                case Parameters.WqD10:
                case Parameters.WqD11:
                case Parameters.WqD12:
                case Parameters.WqD13:
                case Parameters.WqD14:
                case Parameters.WqD15:
                case Parameters.WqD16:
                case Parameters.WqD17:
                case Parameters.WqD18:
                case Parameters.WqD19:
                case Parameters.WqD20:
                case Parameters.WqD21:
                case Parameters.WqD23:
                case Parameters.WqD24:
                case Parameters.WqD25:
                case Parameters.WqD26:
                case Parameters.WqD27:
                case Parameters.WqD28:
                case Parameters.WqD29:
                case Parameters.WqD30:
                case Parameters.WqD49:
                case Parameters.WqD50:
                case Parameters.WqD51:
                case Parameters.WqD52:
                case Parameters.WqD53:
                case Parameters.WqD54:
                case Parameters.WqD55:
                case Parameters.WqD65:

                    nudOptions.Maximum = m_model.Grid.KC;
                    break;

                // WqD67 hides both compare check boxes and the resolution group and leaves only
                // the options group, unlike WqD68/WqD1830, which show the check boxes.
                case Parameters.WqD67:
                    chkCompare1.Visible = false;
                    chkCompare2.Visible = false;
                    grpOptions.Visible = true;
                    grpResolution.Visible = false;
                    lblCompare.Text = "ALGAE";
                    lblCompare.Top = chkCompare1.Top; ;
                    cboCompare1.Top = chkCompare1.Top;

                    FillBioUnitOptions();
                    // The class list is filled only when algae classes exist and the module is
                    // loaded; otherwise cboCompare2 keeps whatever FillBioUnitOptions gave it.
                    if (m_model.NALGAE > 0 && m_model.PhytoModule != null)
                        cboCompare2.DataSource = GetPhyClasses();

                    break;
                // WqD68 and WqD1830 share one layout; they differ only in the index handed to
                // FillBioUnitOptions.
                case Parameters.WqD68:
                case Parameters.WqD1830:
                    chkCompare1.Visible = true;
                    chkCompare2.Visible = true;
                    grpOptions.Visible = true;
                    grpResolution.Visible = false;
                    lblCompare.Text = "ALGAE";
                    // With both check boxes shown, the ALGAE label sits 6 pixels below chkCompare1 and
                    // the combo 2 pixels above the label; WqD67 instead lines both up with the
                    // hidden chkCompare1.
                    lblCompare.Top = chkCompare1.Top + chkCompare1.Height + 6;
                    cboCompare1.Top = lblCompare.Top - 2;

                    // WqD1830 passes 0 and WqD68 passes 1.
                    var index = p == Parameters.WqD1830 ? 0 : 1;
                    FillBioUnitOptions(index);

                    if (m_model.NALGAE > 0 && m_model.PhytoModule != null)
                        cboCompare2.DataSource = GetPhyClasses();

                    break;

                // Bed parameters bound the spinner by the bed layer count KB instead of KC, and
                // reset cboBedParameter to its first entry.
                case Parameters.BED3:
                case Parameters.BED4:
                    cboBedParameter.SelectedIndex = 0;
                    nudOptions.Maximum = m_model.KB;

                    if (m_model.NSXD > 0 && m_model.SedimentModule != null)
                    {
                        // Cohesive classes are added first, then non-cohesive ones, each group in
                        // module order. With classes [A cohesive, B non-cohesive, C cohesive] and
                        // both switches on, the list is [A, C, B]. With both switches off, the
                        // combo is bound to an empty list.
                        List<SedimentClass> list = new List<SedimentClass>();
                        if (m_model.IsCohesiveOn)
                        {
                            list.AddRange((from x in m_model.SedimentModule.Classes.Where(x => !x.IsNonCohesive) select x).ToList());
                        }

                        if (m_model.IsNoncohesiveOn)
                        {
                            list.AddRange((from x in m_model.SedimentModule.Classes.Where(x => x.IsNonCohesive) select x).ToList());
                        }

                        // This runs only when NSXD > 0 and the module is loaded; otherwise cboSediment
                        // keeps the data source from the previous selection.
                        cboSediment.DataSource = list;
                    }

                    // Dictionary.Add throws on a repeated key, so each BedOption may appear once
                    // per dictionary. These three are distinct.
                    Dictionary<BedOption, string> dictA = new Dictionary<BedOption, string>();
                    dictA.Add(BedOption.Concentration, BedOption.Concentration.GetDescription());
                    dictA.Add(BedOption.Thickness, BedOption.Thickness.GetDescription());
                    dictA.Add(BedOption.Fraction, BedOption.Fraction.GetDescription());


                    // The dictionary is wrapped in a BindingSource because a ComboBox cannot bind
                    // to a Dictionary directly. Each item is a KeyValuePair, so the description string
                    // is displayed and the enum key is the value.
                    cboOptions.DataSource = new BindingSource(dictA, null);
                    // "Value" and "Key" are the property names of KeyValuePair, which is what each
                    // bound item is. So SelectedValue yields the BedOption and the text shows its
                    // description.
                    cboOptions.DisplayMember = "Value";
                    cboOptions.ValueMember = "Key";
                    break;

                // Same sediment handling as BED3/BED4. The option set replaces Concentration with
                // Layer and adds StoredVolume.
                case Parameters.BED7:
                case Parameters.BED8:
                case Parameters.BED9:
                    cboBedParameter.SelectedIndex = 0;
                    nudOptions.Maximum = m_model.KB;

                    if (m_model.NSXD > 0 && m_model.SedimentModule != null)
                    {
                        List<SedimentClass> list = new List<SedimentClass>();
                        if (m_model.IsCohesiveOn)
                        {
                            list.AddRange((from x in m_model.SedimentModule.Classes.Where(x => !x.IsNonCohesive) select x).ToList());
                        }

                        if (m_model.IsNoncohesiveOn)
                        {
                            list.AddRange((from x in m_model.SedimentModule.Classes.Where(x => x.IsNonCohesive) select x).ToList());
                        }

                        cboSediment.DataSource = list;
                    }

                    Dictionary<BedOption, string> dictB = new Dictionary<BedOption, string>();
                    dictB.Add(BedOption.Layer, BedOption.Layer.GetDescription());
                    dictB.Add(BedOption.Thickness, BedOption.Thickness.GetDescription());
                    dictB.Add(BedOption.Fraction, BedOption.Fraction.GetDescription());
                    dictB.Add(BedOption.StoredVolume, BedOption.StoredVolume.GetDescription());

                    cboOptions.DataSource = new BindingSource(dictB, null);
                    cboOptions.DisplayMember = "Value";
                    cboOptions.ValueMember = "Key";

                    break;

                // Same as BED7–BED9 except that StoredVolume is not offered.
                case Parameters.BED1:
                case Parameters.BED2:
                case Parameters.BED5:
                case Parameters.BED10:
                case Parameters.BED11:
                case Parameters.BED12:
                    cboBedParameter.SelectedIndex = 0;
                    nudOptions.Maximum = m_model.KB;

                    if (m_model.NSXD > 0 && m_model.SedimentModule != null)
                    {
                        List<SedimentClass> list = new List<SedimentClass>();
                        if (m_model.IsCohesiveOn)
                        {
                            list.AddRange((from x in m_model.SedimentModule.Classes.Where(x => !x.IsNonCohesive) select x).ToList());
                        }

                        if (m_model.IsNoncohesiveOn)
                        {
                            list.AddRange((from x in m_model.SedimentModule.Classes.Where(x => x.IsNonCohesive) select x).ToList());
                        }

                        cboSediment.DataSource = list;
                    }

                    Dictionary<BedOption, string> dictC = new Dictionary<BedOption, string>();
                    dictC.Add(BedOption.Layer, BedOption.Layer.GetDescription());
                    dictC.Add(BedOption.Thickness, BedOption.Thickness.GetDescription());
                    dictC.Add(BedOption.Fraction, BedOption.Fraction.GetDescription());


                    cboOptions.DataSource = new BindingSource(dictC, null);
                    cboOptions.DisplayMember = "Value";
                    cboOptions.ValueMember = "Key";

                    break;

                // BED17 is bounded by KC rather than KB, and cboSediment lists toxic classes, not
                // sediment classes.
                case Parameters.BED17:
                    Dictionary<BedOption, string> dictD = new Dictionary<BedOption, string>();
                    dictD.Add(BedOption.Layer, BedOption.Layer.GetDescription());
                    dictD.Add(BedOption.Thickness, BedOption.Thickness.GetDescription());
                    dictD.Add(BedOption.Fraction, BedOption.Fraction.GetDescription());
                    dictD.Add(BedOption.Toc, BedOption.Toc.GetDescription());

                    cboOptions.DataSource = new BindingSource(dictD, null);
                    cboOptions.DisplayMember = "Value";
                    cboOptions.ValueMember = "Key";
                    // Selecting index 0 throws if cboBedParameter has no items, which holds for every branch
                    // that sets it.
                    cboBedParameter.SelectedIndex = 0;

                    nudOptions.Maximum = m_model.Grid.KC;

                    // Without toxics or a loaded toxic module, cboSediment keeps the list from the
                    // previous parameter.
                    if (m_model.NTOX > 0 && m_model.ToxicModule != null)
                        cboSediment.DataSource = m_model.ToxicModule.Classes;

                    break;

                // Toxics offers a None choice alongside Concentration, Loading and Exposure, and
                // shares BED17's spinner bound and toxic class list.
                case Parameters.Toxics:
                    Dictionary<WCOption, string> dictE = new Dictionary<WCOption, string>();
                    dictE.Add(WCOption.None, WCOption.None.GetDescription());
                    dictE.Add(WCOption.Concentration, WCOption.Concentration.GetDescription());
                    dictE.Add(WCOption.Loading, WCOption.Loading.GetDescription());
                    dictE.Add(WCOption.Exposure, WCOption.Exposure.GetDescription());

                    cboOptions.DataSource = new BindingSource(dictE, null);
                    cboOptions.DisplayMember = "Value";
                    cboOptions.ValueMember = "Key";
                    cboBedParameter.SelectedIndex = 0;
                    nudOptions.Maximum = m_model.Grid.KC;

                    if (m_model.NTOX > 0 && m_model.ToxicModule != null)
                        cboSediment.DataSource = m_model.ToxicModule.Classes;

                    break;

                // Salinity and Temperature have no class list, so only the layer bound changes.
                case Parameters.Salinity:
                    nudOptions.Maximum = m_model.Grid.KC;
                    break;

                // Dye classes replace the combo contents only when NDYE is positive and the dye
                // module exists.
                case Parameters.Dye:
                    nudOptions.Maximum = m_model.Grid.KC;
                    if (m_model.NDYE > 0 && m_model.DyeModule != null)
                        cboSediment.DataSource = m_model.DyeModule.Classes;
                    break;

                case Parameters.SXD:
                    // SXD, SED and SND leave nudOptions.Maximum as it was set by the previous parameter.
                    if (m_model.NSXD > 0 && m_model.SedimentModule != null)
                        cboSediment.DataSource = m_model.SedimentModule.Classes;
                    break;

                // SED takes the first NSED classes and SND takes everything after them. With five
                // classes and NSED = 2, SED lists classes 0–1 and SND lists classes 2–4.
                case Parameters.SED:
                    if (m_model.NSED > 0 && m_model.SedimentModule != null)
                        cboSediment.DataSource = m_model.SedimentModule.Classes.Take(m_model.NSED).ToList();
                    break;

                case Parameters.SND:
                    // The NSND check only gates the update; the count taken comes from Skip(NSED),
                    // not from NSND.
                    if (m_model.NSND > 0 && m_model.SedimentModule != null)
                        cboSediment.DataSource = m_model.SedimentModule.Classes.Skip(m_model.NSED).ToList();
                    break;

                case Parameters.Temperature:
                    nudOptions.Maximum = m_model.Grid.KC;
                    break;

                // WqD1850 bounds by KC and lists ZoopModule classes when NZOOP is positive and the
                // module exists.
                case Parameters.WqD1850:
                    nudOptions.Maximum = m_model.Grid.KC;
                    if (m_model.NZOOP > 0 && m_model.ZoopModule != null)
                        cboSediment.DataSource = m_model.ZoopModule.Classes;                   
                    break;

                // Unlisted parameters leave every control except cboCompare2's Enabled state
                // unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the phytoplankton class names in module order as a new list, so each call gives
        /// the combo a fresh data source. It dereferences PhytoModule without a check; both callers
        /// test it for null first.
        /// </summary>
        private List<string> GetPhyClasses()
        {
            var list = new List<string>();
            foreach (var phyClass in m_model.PhytoModule.Classes)
            {
                list.Add(phyClass.Name);
            }

            return list;
        }
        
		/// <summary>
		/// Ignores sender and recomputes from rbStyle1, so any radio button wired here yields the
		/// same result no matter which one fired.
		/// </summary>
		private void GeneralRadio_CheckedChanged(object sender, System.EventArgs e)
		{
            UpdateDisplays();
		}

        /// <summary>
        /// lblCompare2 and txtStyle are shown only while rbStyle1 is checked and hidden for every
        /// other style.
        /// </summary>
        private void UpdateDisplays()
        {
            lblCompare2.Visible = rbStyle1.Checked;
            txtStyle.Visible = rbStyle1.Checked;
        }
	}
}
