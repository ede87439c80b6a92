/*
 * Runs a modal WinForms dialog that edits a shellfish parameter object in place. The constructor
 * builds the controls, then SetControls copies the object's values into text boxes, check boxes
 * and option combos. Setting each combo raises its IndexChanged handler, which enables or disables
 * the dependent inputs. On OK, GetControls parses every input back into the object, and checkPerc
 * tests three groups of fractions, optionally rescales them and reloads the controls; the dialog
 * closes only when that check passes. A separate button edits the per-algae assimilation array
 * through the static GenOpts fields and an option form, using the model for the algae count and
 * class names.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using static EVRALIX.EE_General;

namespace EVRALIX.EE
{
	/// <summary>
	/// Dialog for editing the parameters of a shellfish.
	/// </summary>
	public class frmShellfish : Form
	{
		/// <summary>
		/// Takes the model for the algae list and the shellfish object, which this dialog edits in
		/// place rather than as a copy.
		/// </summary>
		public frmShellfish(EFDC.Model model,EFDC.ShellfishClass shf)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The shellfish must be assigned before SetControls, which returns at once while it is
			// null.
			shellfish = shf;
			// Kept for the per-algae editor, which reads NALGAE and PhytoModule from it; nothing
			// else here touches the model.
			eeModel = model;
			// Runs after InitializeComponent, so setting each combo's SelectedIndex fires the
			// IndexChanged handlers already wired there, and they enable or disable the dependent
			// text boxes to match the stored options.
			SetControls();

			// Needs the controls that InitializeComponent created, since it attaches text to them;
			// it does not read the shellfish.
			SetToolTips();
		}


		#region Methods

		/// <summary>
		/// Set the controls based on the values in the shellfish object
		/// </summary>
		public void SetControls()
		{
			// With a null shellfish, every control keeps its designer default: empty text boxes,
			// unchecked boxes and no combo selection.
			if (shellfish == null)  return;

			// Numbers are shown with ToString in the current culture, the same culture GetControls
			// parses with, so the decimal separator shown here is the one accepted on OK; under a
			// comma-decimal culture 0.25 shows as "0,25".
			txtName.Text = shellfish.Name;
			txtLenCoef.Text = shellfish.length_weight_factor.ToString();
			txtLenExp.Text = shellfish.length_weight_exponent.ToString();
			txtCaloricAdult.Text = shellfish.dry_meat_caloric.ToString();
			txtNCarbon.Text = shellfish.stoichiometry.nitrogen_to_carbon_ratio.ToString ();
			txtCaloricCarbon.Text = shellfish.dry_meat_carbon.ToString();

			// Text is filled whether or not the box will end up enabled; the IndexChanged handlers
			// only toggle Enabled and never clear text.
			txtMaxFilRate.Text = shellfish.filtration.max_filtration_rate.ToString();
			txtTempCoef.Text = shellfish.filtration.temperature_effect.ToString();
			txtTempOpt.Text = shellfish.filtration.temperature_optimal.ToString();
			txtLambda.Text = shellfish.filtration.halved_rate_salinity.ToString();
			txtHalvedDO.Text = shellfish.filtration.one_half_rate_DO.ToString();
			txtFourthDO.Text = shellfish.filtration.one_fourth_rate_DO.ToString();

			// Which of these respiration boxes is editable depends on cboRespOpt, set further
			// down.
			txtCaloricLoss.Text = shellfish.respiration.energy_consumption.ToString();
			txtTref.Text = shellfish.respiration.ref_temperature.ToString();
			txtResTemp.Text = shellfish.respiration.temperature_coeff.ToString();
			txtDWBR.Text = shellfish.respiration.basal_metabolic_rate.ToString();

			txtAlgae.Text = shellfish.growth.assimilation_of_POC.ToString();
			txtAssimEff.Text = shellfish.growth.assimilation_efficiency.ToString();
			txtGrowthEff.Text = shellfish.growth.growth_efficiency.ToString();

			// These three dead-shellfish fractions form the group that checkPerc requires to sum
			// to at most 1, within its tolerance.
			txtDeadDOC.Text = shellfish.mortality.dead_shellfish.DOC.ToString();
			txtDeadPSC.Text = shellfish.mortality.dead_shellfish.LPOC.ToString();
			txtDeadRPOC.Text = shellfish.mortality.dead_shellfish.RPOC.ToString();
			txtMRate.Text = shellfish.mortality.specific_rate.ToString();
			txtMTref.Text = shellfish.mortality.ref_temperature.ToString();
			txtMTemp.Text = shellfish.mortality.temperature_coeff.ToString();
			// Any nonzero stored flag shows as checked, and GetControls writes back 1, so a stored
			// 2 becomes 1 after OK.
			chkMTemp.Checked = shellfish.mortality.temperature_dependent_flag != 0;

			// Boxes are filled in a different order from the one GetControls reads them in; each
			// box maps to the same field both ways, so the order has no effect.
			txtExNH4.Text = shellfish.excretion.fraction_of_nitrogen.NH4.ToString();
			txtExRPON.Text = shellfish.excretion.fraction_of_nitrogen.RPON.ToString();
			txtExDON.Text = shellfish.excretion.fraction_of_nitrogen.DON.ToString();
			txtExDOP.Text = shellfish.excretion.fraction_of_phosphorus.DOP.ToString();
			txtExPO4.Text = shellfish.excretion.fraction_of_phosphorus.PO4.ToString();
			txtExLPON.Text = shellfish.excretion.fraction_of_nitrogen.LPON.ToString();
			txtExLPOP.Text = shellfish.excretion.fraction_of_phosphorus.LPOP.ToString();
			txtExRPOP.Text = shellfish.excretion.fraction_of_phosphorus.RPOP.ToString();
			// The carbon boxes and the silica boxes form one group in checkPerc, the nitrogen and
			// phosphorus boxes another.
			txtExDOC.Text = shellfish.excretion.fraction_of_carbon.DOC.ToString();
			txtExSU.Text = shellfish.excretion.fraction_of_silica.SU.ToString();
			txtExSA.Text = shellfish.excretion.fraction_of_silica.SA.ToString();
			txtExLPOC.Text = shellfish.excretion.fraction_of_carbon.LPOC.ToString();
			txtExRPOC.Text = shellfish.excretion.fraction_of_carbon.RPOC.ToString();
			chkSpawning.Checked = shellfish.spawning.spawning_flag != 0;

			// txtEggsTtemp, txtSpawnTtemp and the two salinity boxes are disabled in the designer
			// and no handler enables them, so these values are shown read-only yet still parsed
			// back by GetControls.
			txtEggsTtemp.Text = shellfish.eggs.max_temp_to_survive.ToString();
			txtMarineWT.Text = shellfish.eggs.dry_weight.ToString();
			txtSpawnTtemp.Text = shellfish.eggs.min_temp_to_survive.ToString();
			txtSpawnWTThreshold.Text = shellfish.spawning.min_cumulative_reproductive_biomass.ToString();
			txtCosConcentration.Text = shellfish.eggs.caloric_content.ToString();
			txtBrood.Text = shellfish.spawning.min_temperature.ToString();
			txtAdultWT.Text = shellfish.spawning.min_dry_weight.ToString();
			txtNewHighsalinity.Text = shellfish.eggs.max_salt_to_survive.ToString();
			txtNewLowSalinity.Text = shellfish.eggs.min_salt_to_survive.ToString();

			// The four larva boxes are likewise disabled in the designer; the text set here is
			// what GetControls reads back for them on OK.
			txtLarvaTdays1.Text = shellfish.larvae.life_span.ToString();
			txtLarvaNumber.Text = shellfish.larvae.fraction_recruited_per_spawn.ToString();
			txtLarvaT0.Text = shellfish.larvae.fraction_to_spat_survival.ToString();
			txtFractionHatched.Text = shellfish.larvae.fraction_hatched.ToString();

			// An option index outside the combo's item range makes the SelectedIndex setter throw
			// ArgumentOutOfRangeException. It is swallowed, so that combo keeps its previous
			// selection and the remaining combos are still set.
			try 
			{
				// Stored value is a position in the Items list ("Fixed Value", "Gunther", "WASP",
				// "Jorgensen", "Haven"), so the item order must not change.
				cboFilOpt.SelectedIndex = shellfish.filtration.max_filtration_opt;
			}
			catch 
			{
				
			}

			try 
			{
				// A stored -1 is accepted and clears the selection; only values below -1, or at or
				// past the item count, throw. cboDOOpt has two items, so an option of 2 throws,
				// its handler never runs, and the two DO boxes keep their designer state, enabled.
				cboDOOpt.SelectedIndex = shellfish.filtration.dissolved_oxygen_opt;
			}
			catch 
			{
				
			}

			try 
			{
				// No handler is wired to cboSedOpt, so its choice enables nothing; its four items
				// make 0 to 3 the loadable options.
				cboSedOpt.SelectedIndex = shellfish.filtration.sediment_opt;
			}
			catch 
			{
				
			}

			try 
			{
				// Index 3 is "WASP", which is the only index that enables the salinity stress
				// coefficient box.
				cboSalOpt.SelectedIndex = shellfish.filtration.salinity_opt;
			}
			catch 
			{
				
			}

			try 
			{
				// Three items, so options 0 to 2 load; index 2 enables the coefficient and optimum
				// boxes through the handler.
				cboTempOpt.SelectedIndex = shellfish.filtration.temperature_opt;
			}
			catch 
			{
				
			}

			try 
			{
				// Set before cboRestemp and cboRessal, so its handler enables or disables those
				// two combos first; setting SelectedIndex on a disabled combo still works, so
				// their stored options are shown either way.
				cboRespOpt.SelectedIndex = shellfish.respiration.respiration_opt;
			}
			catch 
			{
				
			}

			try 
			{
				// Only two items, so options 0 and 1 load and anything higher is swallowed.
				cboRestemp.SelectedIndex = shellfish.respiration.temperature_opt;
			}
			catch 
			{
				
			}

			try 
			{
				// Three items, so options 0 to 2 load.
				cboRessal.SelectedIndex = shellfish.respiration.salinity_opt;
			}
			catch 
			{
				
			}
		}
		/// <summary>
		/// Get the values in the controls and place them in the shellfish object.
		/// </summary>
		public void GetControls()
		{

			// With no shellfish nothing is written, but OK still goes on to checkPerc.
			if (shellfish == null)  return;

			// Copied as is, including an empty string; it is the only field that is not parsed.
			shellfish.Name = txtName.Text;

			// float.TryParse sets the out value to 0 when the text does not parse, so a blank or
			// bad entry stores 0 rather than keeping the previous value. Parsing follows the
			// current culture.
			float.TryParse(txtLenCoef.Text,out shellfish.length_weight_factor);
			// The out argument writes straight into the shellfish field, so each successful or
			// failed parse takes effect immediately, before checkPerc runs.
			float.TryParse(txtLenExp.Text,out shellfish.length_weight_exponent);
			float.TryParse(txtCaloricAdult.Text,out shellfish.dry_meat_caloric);
			float.TryParse(txtNCarbon.Text, out shellfish.stoichiometry.nitrogen_to_carbon_ratio );
			float.TryParse(txtCaloricCarbon.Text,out shellfish.dry_meat_carbon);

			// SelectedIndex is -1 when nothing is selected, and that value is stored as the
			// option.
			shellfish.filtration.max_filtration_opt = cboFilOpt.SelectedIndex;
			shellfish.filtration.dissolved_oxygen_opt = cboDOOpt.SelectedIndex;
			shellfish.filtration.sediment_opt = cboSedOpt.SelectedIndex;
			shellfish.filtration.salinity_opt = cboSalOpt.SelectedIndex;
			shellfish.filtration.temperature_opt = cboTempOpt.SelectedIndex;

			// Disabled boxes are parsed too, so a value kept for an unused option survives a save
			// instead of being reset.
			float.TryParse(txtMaxFilRate.Text,out shellfish.filtration.max_filtration_rate);
			float.TryParse(txtTempCoef.Text,out shellfish.filtration.temperature_effect);
			float.TryParse(txtTempOpt.Text,out shellfish.filtration.temperature_optimal);
			float.TryParse(txtLambda.Text,out shellfish.filtration.halved_rate_salinity);
			float.TryParse(txtHalvedDO.Text,out shellfish.filtration.one_half_rate_DO);
			float.TryParse(txtFourthDO.Text,out shellfish.filtration.one_fourth_rate_DO);

			float.TryParse(txtCaloricLoss.Text,out shellfish.respiration.energy_consumption);
			float.TryParse(txtTref.Text,out shellfish.respiration.ref_temperature);
			float.TryParse(txtResTemp.Text,out shellfish.respiration.temperature_coeff);
			float.TryParse(txtDWBR.Text,out shellfish.respiration.basal_metabolic_rate);

			// An empty respiration combo stores -1, which the next SetControls accepts and shows
			// as no selection.
			shellfish.respiration.respiration_opt = cboRespOpt.SelectedIndex;
			shellfish.respiration.temperature_opt =cboRestemp.SelectedIndex;
			shellfish.respiration.salinity_opt = cboRessal.SelectedIndex;
			
			float.TryParse(txtAlgae.Text,out shellfish.growth.assimilation_of_POC);
			float.TryParse(txtAssimEff.Text,out shellfish.growth.assimilation_efficiency);
			float.TryParse(txtGrowthEff.Text,out shellfish.growth.growth_efficiency);

			// These are the three fields that checkPerc sums for the dead-shellfish group and
			// rescales on request.
			float.TryParse(txtDeadDOC.Text,out shellfish.mortality.dead_shellfish.DOC);
			float.TryParse(txtDeadPSC.Text,out shellfish.mortality.dead_shellfish.LPOC);
			float.TryParse(txtDeadRPOC.Text,out shellfish.mortality.dead_shellfish.RPOC);
			float.TryParse(txtMRate.Text,out shellfish.mortality.specific_rate);
			float.TryParse(txtMTref.Text,out shellfish.mortality.ref_temperature);
			float.TryParse(txtMTemp.Text,out shellfish.mortality.temperature_coeff);
			// Checked stores 1 and unchecked 0, so after OK the flag holds only those two values.
			shellfish.mortality.temperature_dependent_flag = (chkMTemp.Checked ? 1 : 0);

			// Nitrogen fractions here and the phosphorus fractions below are checked by checkPerc
			// as one pooled group.
			float.TryParse(txtExNH4.Text,out shellfish.excretion.fraction_of_nitrogen.NH4);
			float.TryParse(txtExRPON.Text,out shellfish.excretion.fraction_of_nitrogen.RPON);
			float.TryParse(txtExDON.Text,out shellfish.excretion.fraction_of_nitrogen.DON);
			float.TryParse(txtExPO4.Text,out shellfish.excretion.fraction_of_phosphorus.PO4);
			float.TryParse(txtExDOP.Text,out shellfish.excretion.fraction_of_phosphorus.DOP);
			float.TryParse(txtExLPON.Text,out shellfish.excretion.fraction_of_nitrogen.LPON);
			float.TryParse(txtExLPOP.Text,out shellfish.excretion.fraction_of_phosphorus.LPOP);
			float.TryParse(txtExRPOP.Text,out shellfish.excretion.fraction_of_phosphorus.RPOP);
			// The carbon fractions here and the silica fractions below are checked by checkPerc as
			// another pooled group.
			float.TryParse(txtExDOC.Text,out shellfish.excretion.fraction_of_carbon.DOC);
			float.TryParse(txtExLPOC.Text,out shellfish.excretion.fraction_of_carbon.LPOC);
			float.TryParse(txtExRPOC.Text,out shellfish.excretion.fraction_of_carbon.RPOC);
			float.TryParse(txtExSU.Text,out shellfish.excretion.fraction_of_silica.SU);
			float.TryParse(txtExSA.Text,out shellfish.excretion.fraction_of_silica.SA);
			
			shellfish.spawning.spawning_flag = (chkSpawning.Checked? 1: 0);

			// Parsed even though the box is disabled, so the value loaded by SetControls is
			// written back unchanged unless its text failed to parse.
			float.TryParse(txtEggsTtemp.Text,out shellfish.eggs.max_temp_to_survive);
			float.TryParse(txtMarineWT.Text,out shellfish.eggs.dry_weight);
			float.TryParse(txtSpawnTtemp.Text,out shellfish.eggs.min_temp_to_survive);
			float.TryParse(txtSpawnWTThreshold.Text,out shellfish.spawning.min_cumulative_reproductive_biomass);
			float.TryParse(txtCosConcentration.Text,out shellfish.eggs.caloric_content);
			float.TryParse(txtBrood.Text,out shellfish.spawning.min_temperature);
			float.TryParse(txtAdultWT.Text,out shellfish.spawning.min_dry_weight);
			float.TryParse(txtNewHighsalinity.Text,out shellfish.eggs.max_salt_to_survive);
			float.TryParse(txtNewLowSalinity.Text,out shellfish.eggs.min_salt_to_survive);

			// The larva boxes are disabled too; their text comes from SetControls and is written
			// back here.
			float.TryParse(txtLarvaTdays1.Text,out shellfish.larvae.life_span);
			float.TryParse(txtLarvaNumber.Text,out shellfish.larvae.fraction_recruited_per_spawn);
			float.TryParse(txtLarvaT0.Text,out shellfish.larvae.fraction_to_spat_survival);
			float.TryParse(txtFractionHatched.Text,out shellfish.larvae.fraction_hatched);
	}
		/// <summary>
		/// Checks three groups of fractions: carbon together with silica, phosphorus together with
		/// nitrogen, and the dead-shellfish carbon split. Returns false whenever any group sums to
		/// more than 1, even when the user accepts the automatic adjustment. The dialog then stays
		/// open showing the scaled values, and a second OK passes the check.
		/// </summary>
		private bool checkPerc()
		{
			// Stays true unless at least one of the three group tests fails.
			bool flag = true;
			// Accumulates one sentence per failing group for the single warning box.
			string msg = "";
			// A small tolerance above 1 so that float rounding in sums like 0.1 + 0.2 + 0.7 does
			// not raise a warning.
			double tol = 1.000001;
			// Example: carbon 0.3, 0.3, 0.3 plus silica 0.2 sum to 1.1, above tol, so this group
			// fails. Only the upper bound is tested; a group summing below 1, even through
			// negative entries, passes.
			if (shellfish.excretion.fraction_of_carbon.Sum() + shellfish.excretion.fraction_of_silica.Sum() > tol)
			{
				flag = false;
				msg += "Silicon and Carbon fractions cannot sum to more than 1.0. ";
			}
			// Nitrogen and phosphorus are summed as one pool, not each against 1: phosphorus
			// summing to 0.5 and nitrogen to 0.6 fail together at 1.1 although each alone is below
			// 1.
			if (shellfish.excretion.fraction_of_phosphorus.Sum() + shellfish.excretion.fraction_of_nitrogen.Sum() > tol)
			{
				flag = false;
				// "\r" separates messages only when an earlier one exists, so the first line has
				// no leading break.
				msg += (string.IsNullOrEmpty(msg) ? "" : "\r") + "Nitrogen and Phosphorus fractions cannot sum to more than 1.0. ";
			}
			// The dead-shellfish group is tested on its own, separately from the excretion pools.
			if (shellfish.mortality.dead_shellfish.Sum() > tol)
			{
				flag = false;
				msg += (string.IsNullOrEmpty(msg) ? "" : "\r") + "Dead Shellfish fractions cannot sum to more than 1.0. ";
			}
			if (!flag)
			{
				// Only Yes adjusts. No and Cancel leave the values as entered, and the false
				// return keeps the dialog open either way.
				if (DialogResult.Yes == MessageBox.Show(msg + "\rDo you want to automatically adjust the values?", "Warning!",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Hand))
				{
					// The sum is recomputed, and each scaling step tests against 1.0, not against
					// tol. A sum only slightly over 1 within tolerance is still rescaled here if
					// another group triggered the warning.
					float sCapSiFrac = shellfish.excretion.fraction_of_carbon.Sum() + shellfish.excretion.fraction_of_silica.Sum();
					// The reciprocal is taken only when the sum exceeds 1, so the factor is always
					// below 1 and there is no division by zero.
					if (sCapSiFrac > 1.0)
					{
						// The factor is the reciprocal of the sum, so every member keeps its share
						// and the group sums to 1. For example, carbon 0.5, 0.5, 0.25 gives a sum
						// of 1.25 and a factor of 0.8, which yields 0.4, 0.4 and 0.2.
						sCapSiFrac = 1.0f / sCapSiFrac;
						shellfish.excretion.fraction_of_carbon.RPOC *= sCapSiFrac;
						shellfish.excretion.fraction_of_carbon.LPOC *= sCapSiFrac;
						shellfish.excretion.fraction_of_carbon.DOC *= sCapSiFrac;
						shellfish.excretion.fraction_of_silica.SA *= sCapSiFrac;
						shellfish.excretion.fraction_of_silica.SU *= sCapSiFrac;
					}
					// The variable is reused for the nitrogen-plus-phosphorus group, which is
					// scaled as a single pool with one factor.
					sCapSiFrac = shellfish.excretion.fraction_of_phosphorus.Sum() + shellfish.excretion.fraction_of_nitrogen.Sum();
					// Example: phosphorus 0.2 four times and nitrogen 0.3 four times sum to 2.0;
					// the factor 0.5 gives 0.1 each for phosphorus and 0.15 each for nitrogen, and
					// the pool then sums to 1.0.
					if (sCapSiFrac > 1.0)
					{
						sCapSiFrac = 1.0f / sCapSiFrac;
						shellfish.excretion.fraction_of_phosphorus.RPOP *= sCapSiFrac;
						shellfish.excretion.fraction_of_phosphorus.LPOP *= sCapSiFrac;
						shellfish.excretion.fraction_of_phosphorus.DOP *= sCapSiFrac;
						shellfish.excretion.fraction_of_phosphorus.PO4 *= sCapSiFrac;
						shellfish.excretion.fraction_of_nitrogen.RPON *= sCapSiFrac;
						shellfish.excretion.fraction_of_nitrogen.LPON *= sCapSiFrac;
						shellfish.excretion.fraction_of_nitrogen.DON *= sCapSiFrac;
						shellfish.excretion.fraction_of_nitrogen.NH4 *= sCapSiFrac;
					}
					// Example: RPOC 0.6, LPOC 0.6 and DOC 0.3 sum to 1.5; the factor 0.6667 gives
					// 0.4, 0.4 and 0.2.
					sCapSiFrac = shellfish.mortality.dead_shellfish.Sum();
					if (sCapSiFrac > 1.0)
					{
						sCapSiFrac = 1.0f / sCapSiFrac;
						shellfish.mortality.dead_shellfish.RPOC *= sCapSiFrac;
						shellfish.mortality.dead_shellfish.LPOC *= sCapSiFrac;
						shellfish.mortality.dead_shellfish.DOC *= sCapSiFrac;
					}
					// Writes the scaled values back to the text boxes so that the next OK's
					// GetControls reads them instead of the old text.
					SetControls();
				}
			}
			// Reflects the state before any adjustment, so a rescale still returns false and OK
			// must be pressed again to accept the new values.
			return flag;
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// GetControls writes into the shellfish object before the check. Edited values therefore
		/// remain in that object even if the dialog is then cancelled.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// checkPerc reads the shellfish object, not the text boxes, so parsing must come
			// first; otherwise the check would test the values from before this edit.
			GetControls ();
			// DialogResult.None keeps the modal form open. The button's own DialogResult is
			// overwritten too, because it is set to OK in the designer and would otherwise close
			// the form.
			cmdOK.DialogResult = (checkPerc()?DialogResult.OK:DialogResult.None);
			// Setting the form's DialogResult to OK ends ShowDialog; None leaves the dialog
			// running with the edits already written to the object.
			DialogResult = cmdOK.DialogResult;
		}

		/// <summary>
		/// Runs on every selection change, including those made by SetControls; with no selection
		/// (-1) the rate box is disabled.
		/// </summary>
		private void cboFilOptIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is "Fixed Value", the only option that uses the user-set maximum rate.
			txtMaxFilRate.Enabled = (cboFilOpt.SelectedIndex == 0);
		}
		private void cboTempOptIndexChanged(object sender, System.EventArgs e)
		{
			// Index 2 is "Haven", the only option that uses the coefficient and optimum fields.
			txtTempCoef.Enabled = (cboTempOpt.SelectedIndex == 2);
			txtTempOpt.Enabled = (cboTempOpt.SelectedIndex == 2);
		}

		/// <summary>
		/// Every other index, including -1, disables the salinity stress coefficient box.
		/// </summary>
		private void cboSalOptIndexChanged(object sender, System.EventArgs e)
		{
			txtLambda.Enabled = (cboSalOpt.SelectedIndex == 3);
		}
		/// <summary>
		/// With no selection, or with index 0, both DO threshold boxes are disabled.
		/// </summary>
		private void cboDOOptIndexChanged(object sender, System.EventArgs e)
		{
			// Index 1 is "Function", which uses the half and one-fourth DO thresholds.
			txtHalvedDO.Enabled = (cboDOOpt.SelectedIndex == 1);
			txtFourthDO.Enabled = (cboDOOpt.SelectedIndex == 1);
		}

		/// <summary>
		/// Example: index 1 ("Allometric") enables txtDWBR and txtResTemp and disables both effect
		/// combos; with no selection (-1) all four are disabled.
		/// </summary>
		private void cboRespOptIndexChanged(object sender, System.EventArgs e)
		{
			// The basal rate and temperature coefficient are used by every approach except index 0
			// ("Energy Consumption Rate"). The temperature and salinity effect combos are used
			// only by index 0, so the two pairs are toggled oppositely.
			txtDWBR.Enabled = (cboRespOpt.SelectedIndex>0);
			txtResTemp.Enabled = (cboRespOpt.SelectedIndex>0);
			cboRestemp.Enabled = (cboRespOpt.SelectedIndex==0);
			cboRessal.Enabled = (cboRespOpt.SelectedIndex==0);
		}
		/// <summary>
		/// A new ToolTip is created each time this runs. It is called once, from the constructor.
		/// </summary>
		private void SetToolTips()
		{
			// Associate ToolTip text with each Control instance.
			ToolTip tt = new ToolTip();
			// SetToolTip keeps one text per control, so calling it again on the same control
			// replaces the text instead of adding to it.
			tt.SetToolTip(this.txtName, "Name of shellfish.");
			tt.SetToolTip(this.txtCaloricCarbon, "Caloric content of carbon in the dry meat of a shellfish (kcal/g)");
			tt.SetToolTip(this.txtNCarbon, "Optimal nitrogen to carbon ratio (N:C) of a shellfish body tissues – user input (i.e. 0.2 g for adult oysters, and 0.12 g for adult hard clams).");
			tt.SetToolTip(this.txtCaloricAdult, "Caloric content of dry meat of a shellfish (kcal/g)");
			tt.SetToolTip(this.txtLenCoef, "Length-weight factor of the relationship between shell length and dry meat weight (g/mm^b)");
			tt.SetToolTip(this.txtLenExp, "Length-weight exponent of the relationship between shell length and dry meat weight b: (g/mm^b)");
			// "Option 1" in these texts corresponds to SelectedIndex 0: the texts count from 1
			// while the stored option values count from 0.
			tt.SetToolTip(this.cboFilOpt, "Max. clearance rate of a shellfish. Option 1 is to use the user-set maximum clearance rate as the final clearance rate of shellfish. Option 2 is to calculate maximum clearance rate based on Gunther’s (1982) equation in which a = 0.230, b = 0.23, and c is in C/kg VA. PST is particle sediment.");
			tt.SetToolTip(this.txtMaxFilRate, "User-set maximum clearance rate that applied when Option 1 is selected.");
			tt.SetToolTip(this.cboTempOpt, "Oyster filtration is based on one of the three reduction functions for water temperature. Option 1 – No control is applied. Option 2 – Water temperature lower than 2 °C or higher than 33 °C inhibits oysters’ filtration – AO WQ model formula(after Buitman, 1990). Option 3: WASP approach – AO WQ model formula(after Velez and Brown 1999).");
			tt.SetToolTip(this.txtTempCoef, "Optimal temperature (°C) of shellfish – user input.");
			tt.SetToolTip(this.txtTempOpt, "Temperature coefficient (°C) – user input.");
			tt.SetToolTip(this.cboSalOpt, "Oyster filtration is related to one of the three reduction functions for salinity. Option 1 – No control is applied. Option 2 – Salinity less than 5 inhibits oysters’ filtration – AO WQ model formula(after Buitman, 1990) Option 3: WASP approach – AO WQ model formula(after Velez and Brown 1999).");
			tt.SetToolTip(this.txtLambda, "Stress coefficient of salinity – user input (for WASP approach only).");
			tt.SetToolTip(this.cboSedOpt, "Method used to account for the effect of sediment in the water on filtration.");
			tt.SetToolTip(this.cboDOOpt, "Oyster filtration is related to one of the three growth reduction functions for dissolved oxygen concentration. Option 1 – No control is applied. Option 2: The rate is halved when DO concentration is lower than some threshold and is reduced to one-forth when DO concentration is lower than another threshold set by a user – WASP approach – AO WQ model formula (after Velez and Brown 1999). Option 3: Same with Option 2 but with a continuous equation-AO WQ model formula (after e.g. Wool et al. 2001).");
			tt.SetToolTip(this.txtHalvedDO, "Dissolved oxygen concentration (mg/L) at which filtration rate is reduced to half due to low dissolved oxygen concentration when Options 2 or 3 are selected – user input.");
			tt.SetToolTip(this.txtFourthDO, "Dissolved oxygen concentration (mg/L) at which filtration rate is reduced to one fourth due to low dissolved oxygen concentration when Options 2 or 3 are selected-user input.");
			// Here too the three options described map to cboRespOpt indices 0, 1 and 2.
			tt.SetToolTip(this.cboRespOpt, "Respiration calculation methods. Option 1 is to use the energy consumption rate; Option 2 is to use allometric function for basal respiration rate from Wildish et al. (1987) [mg O2/day= 0.20 (g DW/individual)^0.781, i.e. b = 0.20 and c = 0.781] and temperature coefficient from Dame et al. (1980) and Bayne and Newell (1983) in Eq. 3.8a; Option 3 is to use the site-specific r and k factors in Eq. 3.8a.");
			tt.SetToolTip(this.cboRestemp, "Oyster respiration can be coupled with one of three functions that reflects temperature effect. Option 1 – no coupling for temperature effect. Option 2 – AO WQ model formula (after Buitman, 1990), 0.027(28 – water temperature); Option 3 – Toi – AO WQ module formula (with Toi equal to 32 °C, after Buitman, 1990).");
			tt.SetToolTip(this.cboRessal, "Oyster respiration can be coupled with one of three functions that reflect salinity stress. Option 1 – no coupling for salinity effect. Option 2 - AO WQ model formula (after Buitman, 1990), 1/(1+(salinity – 30)/5^2). Option 3 – birth/sink method using the “size-related activity coefficient” of Jorgensen (1988). That is 10 for maintenance, and 10 for activity, referring to Dame and Kenny (1986).");
			tt.SetToolTip(this.txtCaloricLoss, "Energy consumption in respiration (kcal/ mg O2) – user input.");
			tt.SetToolTip(this.txtTref, "Reference temperature (°C) in the shellfish respiration formula – user input.");
			tt.SetToolTip(this.txtResTemp, "Temperature coefficient in the shellfish respiration formula – user input.");
			tt.SetToolTip(this.txtDWBR, "Basal respiration rate based on maintenance of minimum cellular function but does not include energy for growth and reproduction (mg O2/individual/hr) – user input.");
			tt.SetToolTip(this.txtAlgae, "P0C assimilation efficiency for shellfish feeds.");
			tt.SetToolTip(this.txtAssimEff, "P0C assimilation efficiency.");
			tt.SetToolTip(this.txtGrowthEff, "Assimilated food that is not expended as maintenance respiration is available for growth. The portion of this organic matter that actually converts to shell and body tissue growth is denoted as growth efficiency.");
			tt.SetToolTip(this.txtDeadDOC, "Fraction of final dead shellfish tissue that is released as reactive dissolved organic carbon.");
			tt.SetToolTip(this.txtDeadPSC, "Fraction of final dead shellfish tissue that is released as labile particulate organic carbon.");
			tt.SetToolTip(this.txtDeadRPOC, "Fraction of final dead shellfish tissue that is released as refractory carbon.");
			tt.SetToolTip(this.txtMRate, "General specific mortality rate of shellfish. This would be used to settle the fate of dead shellfish which will be added to different pools.");
			tt.SetToolTip(this.txtMTref, "Reference temperature in the shellfish mortality formula.");
			tt.SetToolTip(this.txtMTemp, "Temperature coefficient in the shellfish mortality formula.");
			tt.SetToolTip(this.chkMTemp, "Fourth formula for temperature effects on shellfish mortality.");
			tt.SetToolTip(this.txtExNH4, "Fraction of excreted nitrogen released to ammonia.");
			tt.SetToolTip(this.txtExLPON, "Fraction of egested P0N that is released as LPON.");
			tt.SetToolTip(this.txtExDON, "Fraction of excreted nitrogen released to dissolved organic nitrogen.");
			tt.SetToolTip(this.txtExDOP, "Fraction of excreted phosphorus released to dissolved phosphorus.");
			tt.SetToolTip(this.txtExRPON, "Fraction of ingested PON not absorbed and fraction of excreted nitrogen released to feces that cannot be broken down into inorganic N pools.");
			tt.SetToolTip(this.txtExLPOP, "Fraction of excreted phosphorus released to feces that can be broken down into inorganic P pools.");
			tt.SetToolTip(this.txtExRPOP, "Fraction of ingested POP not absorbed and fraction of excreted phosphorus released to feces that can not be broken down into inorganic P pools.");
			tt.SetToolTip(this.txtExDOC, "Fraction of excreted carbon released to dissolved organic carbon.");
			tt.SetToolTip(this.txtExSU, "Fraction of excreted silica released to unavailable biogenic SU pool.");
			tt.SetToolTip(this.txtExSA, "Fraction of excreted silica released to available biogenic SA pool.");
			tt.SetToolTip(this.txtExLPOC, "Fraction of ingested POC not absorbed and fraction of carbon released to feces that can be broken down into inorganic C pools.");
			tt.SetToolTip(this.txtExRPOC, "Fraction of ingested POC not absorbed and fraction of carbon released to feces that can not be broken down into inorganic C pools.");				
			// Check box tooltips show on hover like those of the text boxes; the text has no
			// effect on the stored flag.
			tt.SetToolTip(this.chkSpawning, "Select spawning or not. If yes, SFEL will activate spawning process for a shellfish based on the conditions that user set; if no, SFEL will only run faltering/death process and render fate of dead shellfish to different pools. Adult death age is defined when specific mortality is higher than 50%.");
			tt.SetToolTip(this.txtMarineWT, "Dry weight of egg (mg)");
			tt.SetToolTip(this.txtEggsTtemp, "High temperature for egg survival (oC)");
			tt.SetToolTip(this.txtSpawnTtemp, "Low temperature for egg survival (oC)");
			tt.SetToolTip(this.txtSpawnWTThreshold, "Accumulative reproductive biomass (g DW/m2 or oyster DW/bed area)");
			tt.SetToolTip(this.txtCosConcentration, "Dry weight of adult shellfish (mg)");
			tt.SetToolTip(this.txtBrood, "Water temperature threshold (oC)");
			tt.SetToolTip(this.txtAdultWT, "Dry weight of adult shellfish (g DW/m2 or oyster DW/bed area)");
			tt.SetToolTip(this.txtNewHighsalinity, "High salinity for egg survival (ppt)");
			tt.SetToolTip(this.txtNewLowSalinity, "Low salinity for egg survival (ppt)");
			tt.SetToolTip(this.txtLarvaTdays1, "The number of days between successive spawning events in a spawning season.");
			tt.SetToolTip(this.txtLarvaNumber, "Mortality fraction a day – user input");
			tt.SetToolTip(this.txtLarvaT0, "Water temperature threshold (oC) to decide on larva survival");
			tt.SetToolTip(this.txtFractionHatched, "Fraction of 6-day larvae that will survive");
		}



		/// <summary>
		/// Edits the per-algae assimilation fractions through the shared GenOpts fields and
		/// frmOptionView. Entries are indexed 0 to NALGAE-1, so PhytoModule.Classes and
		/// assimilation_of_algaes must each hold at least NALGAE items, or an index exception is
		/// thrown.
		/// </summary>
		private void btnAssimilationByAlgae_Click(object sender, EventArgs e)
		{
			// Set the caption bar text of the option form
			GenOpts.Caption = "Fraction of Phytoplankton-C Assimilated by Oysters";
			// GenOpts is static and shared, so every array is reallocated to the current algae
			// count before the option form reads it.
			GenOpts.nOpts = eeModel.NALGAE;
			// Prompt, Def and DefToolTips each get nOpts entries; DefToolTips is allocated but
			// left with null entries.
			GenOpts.Prompt = new string[GenOpts.nOpts];
			GenOpts.Def = new string[GenOpts.nOpts];
			GenOpts.DefToolTips = new string[GenOpts.nOpts];
			for (int i = 0; i < GenOpts.nOpts; i++)
			{
				// Each prompt is the algae class name followed by a fixed suffix in parentheses,
				// in the same order as the array indices.
				GenOpts.Prompt[i] = string.Format("{0} (phos_guildWQformat)", eeModel.PhytoModule.Classes[i].Name);
				// Current fractions are handed over as text, formatted in the current culture like
				// the main boxes.
				GenOpts.Def[i] = shellfish.growth.assimilation_of_algaes[i].ToString();
			}

			// A new option form is built on each click, so nothing carries over between edits
			// except through GenOpts and the shellfish array.
			frmOptionView form = new frmOptionView( null );
			// Positions the option form relative to this dialog before it is shown.
			Utilities.SetControlCenter( this, form );
			// Values are copied back only on OK. Cancel leaves assimilation_of_algaes unchanged.
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				// Reused for every entry; each TryParse overwrites it before it is stored.
				float tmp;
				for (int i = 0; i < GenOpts.nOpts; i++)
				{
					// An unparseable entry stores 0, because TryParse zeroes tmp on failure.
					float.TryParse(GenOpts.Def[i],out tmp);
					// Existing elements are overwritten and the array is not resized, so entries
					// past NALGAE-1 keep their old values.
					shellfish.growth.assimilation_of_algaes[i] = tmp;
				}
			}
		}
		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not from the finalizer path.
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null and this branch
				// is skipped unless it is set elsewhere.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form disposal releases the child controls created in InitializeComponent.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShellfish));
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.tb = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.txtLenCoef = new System.Windows.Forms.TextBox();
			this.lblN = new System.Windows.Forms.Label();
			this.txtLenExp = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.txtCaloricAdult = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txtNCarbon = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtCaloricCarbon = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.txtMaxFilRate = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.cboFilOpt = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.txtFourthDO = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtHalvedDO = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cboDOOpt = new System.Windows.Forms.ComboBox();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cboSedOpt = new System.Windows.Forms.ComboBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtLambda = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.cboSalOpt = new System.Windows.Forms.ComboBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtTempOpt = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.txtTempCoef = new System.Windows.Forms.TextBox();
			this.cboTempOpt = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cboRess = new System.Windows.Forms.Label();
			this.cboRest = new System.Windows.Forms.Label();
			this.cboRessal = new System.Windows.Forms.ComboBox();
			this.cboRestemp = new System.Windows.Forms.ComboBox();
			this.txtCaloricLoss = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txtTref = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtResTemp = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtDWBR = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cboRespOpt = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.btnAssimilationByAlgae = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.txtAlgae = new System.Windows.Forms.TextBox();
			this.lblAss = new System.Windows.Forms.Label();
			this.txtAssimEff = new System.Windows.Forms.TextBox();
			this.lblSellEff = new System.Windows.Forms.Label();
			this.txtGrowthEff = new System.Windows.Forms.TextBox();
			this.lblGroEff = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.txtMTref = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.txtDeadDOC = new System.Windows.Forms.TextBox();
			this.txtDeadPSC = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.txtDeadRPOC = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.txtMRate = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.txtMTemp = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.chkMTemp = new System.Windows.Forms.CheckBox();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.txtExNH4 = new System.Windows.Forms.TextBox();
			this.txtExRPON = new System.Windows.Forms.TextBox();
			this.txtExDON = new System.Windows.Forms.TextBox();
			this.txtExPO4 = new System.Windows.Forms.TextBox();
			this.txtExDOP = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.txtExLPON = new System.Windows.Forms.TextBox();
			this.label46 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.txtExLPOP = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.txtExRPOP = new System.Windows.Forms.TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.txtExDOC = new System.Windows.Forms.TextBox();
			this.label59 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.txtExSA = new System.Windows.Forms.TextBox();
			this.label43 = new System.Windows.Forms.Label();
			this.txtExSU = new System.Windows.Forms.TextBox();
			this.label56 = new System.Windows.Forms.Label();
			this.txtExLPOC = new System.Windows.Forms.TextBox();
			this.label54 = new System.Windows.Forms.Label();
			this.txtExRPOC = new System.Windows.Forms.TextBox();
			this.label52 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.chkSpawning = new System.Windows.Forms.CheckBox();
			this.txtEggsTtemp = new System.Windows.Forms.TextBox();
			this.txtMarineWT = new System.Windows.Forms.TextBox();
			this.txtSpawnTtemp = new System.Windows.Forms.TextBox();
			this.txtSpawnWTThreshold = new System.Windows.Forms.TextBox();
			this.label61 = new System.Windows.Forms.Label();
			this.label74 = new System.Windows.Forms.Label();
			this.txtCosConcentration = new System.Windows.Forms.TextBox();
			this.label68 = new System.Windows.Forms.Label();
			this.txtBrood = new System.Windows.Forms.TextBox();
			this.label70 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.txtAdultWT = new System.Windows.Forms.TextBox();
			this.lblBrood = new System.Windows.Forms.Label();
			this.lblAdultWT = new System.Windows.Forms.Label();
			this.txtNewHighsalinity = new System.Windows.Forms.TextBox();
			this.lblNewHighSallinity = new System.Windows.Forms.Label();
			this.txtNewLowSalinity = new System.Windows.Forms.TextBox();
			this.label72 = new System.Windows.Forms.Label();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.txtLarvaTdays1 = new System.Windows.Forms.TextBox();
			this.txtLarvaNumber = new System.Windows.Forms.TextBox();
			this.txtLarvaT0 = new System.Windows.Forms.TextBox();
			this.label79 = new System.Windows.Forms.Label();
			this.label78 = new System.Windows.Forms.Label();
			this.txtFractionHatched = new System.Windows.Forms.TextBox();
			this.label80 = new System.Windows.Forms.Label();
			this.label81 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tb.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.tabPage8.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtName);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(507, 32);
			this.panel1.TabIndex = 0;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(103, 10);
			this.txtName.Margin = new System.Windows.Forms.Padding(2);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(211, 20);
			this.txtName.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 10);
			this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 20);
			this.label6.TabIndex = 0;
			this.label6.Text = "Name";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.cmdCancel);
			this.panel2.Controls.Add(this.cmdOK);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 385);
			this.panel2.Margin = new System.Windows.Forms.Padding(2);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(507, 28);
			this.panel2.TabIndex = 0;
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(327, 2);
			this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(60, 22);
			this.cmdCancel.TabIndex = 0;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(203, 2);
			this.cmdOK.Margin = new System.Windows.Forms.Padding(2);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(60, 22);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// tb
			// 
			this.tb.Controls.Add(this.tabPage2);
			this.tb.Controls.Add(this.tabPage3);
			this.tb.Controls.Add(this.tabPage1);
			this.tb.Controls.Add(this.tabPage4);
			this.tb.Controls.Add(this.tabPage5);
			this.tb.Controls.Add(this.tabPage6);
			this.tb.Controls.Add(this.tabPage7);
			this.tb.Controls.Add(this.tabPage8);
			this.tb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb.Location = new System.Drawing.Point(0, 32);
			this.tb.Margin = new System.Windows.Forms.Padding(2);
			this.tb.Name = "tb";
			this.tb.SelectedIndex = 0;
			this.tb.Size = new System.Drawing.Size(507, 353);
			this.tb.TabIndex = 1;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox12);
			this.tabPage2.Controls.Add(this.groupBox11);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage2.Size = new System.Drawing.Size(499, 327);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "Method";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.txtLenCoef);
			this.groupBox12.Controls.Add(this.lblN);
			this.groupBox12.Controls.Add(this.txtLenExp);
			this.groupBox12.Controls.Add(this.label26);
			this.groupBox12.Location = new System.Drawing.Point(6, 123);
			this.groupBox12.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox12.Size = new System.Drawing.Size(320, 76);
			this.groupBox12.TabIndex = 1;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Stoichiometry";
			// 
			// txtLenCoef
			// 
			this.txtLenCoef.Location = new System.Drawing.Point(243, 20);
			this.txtLenCoef.Margin = new System.Windows.Forms.Padding(2);
			this.txtLenCoef.Name = "txtLenCoef";
			this.txtLenCoef.Size = new System.Drawing.Size(61, 20);
			this.txtLenCoef.TabIndex = 1;
			// 
			// lblN
			// 
			this.lblN.Location = new System.Drawing.Point(10, 20);
			this.lblN.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblN.Name = "lblN";
			this.lblN.Size = new System.Drawing.Size(230, 20);
			this.lblN.TabIndex = 0;
			this.lblN.Text = "Length-Weight Coefficient";
			this.lblN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLenExp
			// 
			this.txtLenExp.Location = new System.Drawing.Point(243, 44);
			this.txtLenExp.Margin = new System.Windows.Forms.Padding(2);
			this.txtLenExp.Name = "txtLenExp";
			this.txtLenExp.Size = new System.Drawing.Size(61, 20);
			this.txtLenExp.TabIndex = 1;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(10, 44);
			this.label26.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(230, 20);
			this.label26.TabIndex = 0;
			this.label26.Text = "Length-Weight Exponent";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.txtCaloricAdult);
			this.groupBox11.Controls.Add(this.label22);
			this.groupBox11.Controls.Add(this.txtNCarbon);
			this.groupBox11.Controls.Add(this.label23);
			this.groupBox11.Controls.Add(this.txtCaloricCarbon);
			this.groupBox11.Controls.Add(this.label25);
			this.groupBox11.Location = new System.Drawing.Point(6, 5);
			this.groupBox11.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox11.Size = new System.Drawing.Size(320, 100);
			this.groupBox11.TabIndex = 0;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Tissue Characteristics";
			// 
			// txtCaloricAdult
			// 
			this.txtCaloricAdult.Location = new System.Drawing.Point(243, 67);
			this.txtCaloricAdult.Margin = new System.Windows.Forms.Padding(2);
			this.txtCaloricAdult.Name = "txtCaloricAdult";
			this.txtCaloricAdult.Size = new System.Drawing.Size(61, 20);
			this.txtCaloricAdult.TabIndex = 1;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(3, 67);
			this.label22.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(237, 20);
			this.label22.TabIndex = 0;
			this.label22.Text = "Caloric Content of Dry Meat";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNCarbon
			// 
			this.txtNCarbon.Location = new System.Drawing.Point(243, 42);
			this.txtNCarbon.Margin = new System.Windows.Forms.Padding(2);
			this.txtNCarbon.Name = "txtNCarbon";
			this.txtNCarbon.Size = new System.Drawing.Size(61, 20);
			this.txtNCarbon.TabIndex = 1;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(7, 42);
			this.label23.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(233, 20);
			this.label23.TabIndex = 0;
			this.label23.Text = "Nitrogen Ratio";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCaloricCarbon
			// 
			this.txtCaloricCarbon.Location = new System.Drawing.Point(243, 17);
			this.txtCaloricCarbon.Margin = new System.Windows.Forms.Padding(2);
			this.txtCaloricCarbon.Name = "txtCaloricCarbon";
			this.txtCaloricCarbon.Size = new System.Drawing.Size(61, 20);
			this.txtCaloricCarbon.TabIndex = 1;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(4, 17);
			this.label25.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(236, 20);
			this.label25.TabIndex = 0;
			this.label25.Text = "Caloric of Carbon";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.txtMaxFilRate);
			this.tabPage3.Controls.Add(this.label18);
			this.tabPage3.Controls.Add(this.cboFilOpt);
			this.tabPage3.Controls.Add(this.label1);
			this.tabPage3.Controls.Add(this.groupBox8);
			this.tabPage3.Controls.Add(this.groupBox10);
			this.tabPage3.Controls.Add(this.groupBox7);
			this.tabPage3.Controls.Add(this.groupBox6);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage3.Size = new System.Drawing.Size(499, 327);
			this.tabPage3.TabIndex = 1;
			this.tabPage3.Text = "Filtration";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// txtMaxFilRate
			// 
			this.txtMaxFilRate.Location = new System.Drawing.Point(393, 37);
			this.txtMaxFilRate.Margin = new System.Windows.Forms.Padding(2);
			this.txtMaxFilRate.Name = "txtMaxFilRate";
			this.txtMaxFilRate.Size = new System.Drawing.Size(61, 20);
			this.txtMaxFilRate.TabIndex = 12;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(81, 36);
			this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(310, 20);
			this.label18.TabIndex = 11;
			this.label18.Text = "Max. Filtration Rate(L/hr/g tissue DW)";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboFilOpt
			// 
			this.cboFilOpt.FormattingEnabled = true;
			this.cboFilOpt.Items.AddRange(new object[] {
            "Fixed Value",
            "Gunther",
            "WASP",
            "Jorgensen",
            "Haven"});
			this.cboFilOpt.Location = new System.Drawing.Point(268, 8);
			this.cboFilOpt.Margin = new System.Windows.Forms.Padding(2);
			this.cboFilOpt.Name = "cboFilOpt";
			this.cboFilOpt.Size = new System.Drawing.Size(187, 21);
			this.cboFilOpt.TabIndex = 2;
			this.cboFilOpt.SelectedIndexChanged += new System.EventHandler(this.cboFilOptIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(133, 8);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Option";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.txtFourthDO);
			this.groupBox8.Controls.Add(this.label2);
			this.groupBox8.Controls.Add(this.txtHalvedDO);
			this.groupBox8.Controls.Add(this.label3);
			this.groupBox8.Controls.Add(this.label11);
			this.groupBox8.Controls.Add(this.cboDOOpt);
			this.groupBox8.Location = new System.Drawing.Point(5, 230);
			this.groupBox8.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox8.Size = new System.Drawing.Size(487, 63);
			this.groupBox8.TabIndex = 0;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Dissolved Oxygen";
			// 
			// txtFourthDO
			// 
			this.txtFourthDO.Location = new System.Drawing.Point(418, 38);
			this.txtFourthDO.Margin = new System.Windows.Forms.Padding(2);
			this.txtFourthDO.Name = "txtFourthDO";
			this.txtFourthDO.Size = new System.Drawing.Size(61, 20);
			this.txtFourthDO.TabIndex = 12;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(267, 38);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(148, 20);
			this.label2.TabIndex = 11;
			this.label2.Text = "One-Fouth";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtHalvedDO
			// 
			this.txtHalvedDO.Location = new System.Drawing.Point(418, 15);
			this.txtHalvedDO.Margin = new System.Windows.Forms.Padding(2);
			this.txtHalvedDO.Name = "txtHalvedDO";
			this.txtHalvedDO.Size = new System.Drawing.Size(61, 20);
			this.txtHalvedDO.TabIndex = 12;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(264, 15);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(151, 20);
			this.label3.TabIndex = 11;
			this.label3.Text = "One-Half";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(4, 15);
			this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(62, 20);
			this.label11.TabIndex = 3;
			this.label11.Text = "Option";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboDOOpt
			// 
			this.cboDOOpt.FormattingEnabled = true;
			this.cboDOOpt.Items.AddRange(new object[] {
            "Fixed Value",
            "Function"});
			this.cboDOOpt.Location = new System.Drawing.Point(71, 15);
			this.cboDOOpt.Margin = new System.Windows.Forms.Padding(2);
			this.cboDOOpt.Name = "cboDOOpt";
			this.cboDOOpt.Size = new System.Drawing.Size(183, 21);
			this.cboDOOpt.TabIndex = 2;
			this.cboDOOpt.SelectedIndexChanged += new System.EventHandler(this.cboDOOptIndexChanged);
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.label17);
			this.groupBox10.Controls.Add(this.cboSedOpt);
			this.groupBox10.Location = new System.Drawing.Point(5, 180);
			this.groupBox10.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox10.Size = new System.Drawing.Size(487, 46);
			this.groupBox10.TabIndex = 0;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Sediment in Water";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(1, 15);
			this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(65, 20);
			this.label17.TabIndex = 3;
			this.label17.Text = "Option";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboSedOpt
			// 
			this.cboSedOpt.FormattingEnabled = true;
			this.cboSedOpt.Items.AddRange(new object[] {
            "Fixed Value",
            "Function",
            "Fixed TSS",
            "Algal C"});
			this.cboSedOpt.Location = new System.Drawing.Point(71, 15);
			this.cboSedOpt.Margin = new System.Windows.Forms.Padding(2);
			this.cboSedOpt.Name = "cboSedOpt";
			this.cboSedOpt.Size = new System.Drawing.Size(183, 21);
			this.cboSedOpt.TabIndex = 2;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txtLambda);
			this.groupBox7.Controls.Add(this.label4);
			this.groupBox7.Controls.Add(this.label7);
			this.groupBox7.Controls.Add(this.cboSalOpt);
			this.groupBox7.Location = new System.Drawing.Point(6, 134);
			this.groupBox7.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox7.Size = new System.Drawing.Size(486, 43);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Salinity Activity";
			// 
			// txtLambda
			// 
			this.txtLambda.Location = new System.Drawing.Point(417, 15);
			this.txtLambda.Margin = new System.Windows.Forms.Padding(2);
			this.txtLambda.Name = "txtLambda";
			this.txtLambda.Size = new System.Drawing.Size(61, 20);
			this.txtLambda.TabIndex = 12;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(257, 15);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(158, 20);
			this.label4.TabIndex = 11;
			this.label4.Text = "Salinity Stress Coefficient";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(3, 14);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(63, 20);
			this.label7.TabIndex = 3;
			this.label7.Text = "Option";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboSalOpt
			// 
			this.cboSalOpt.FormattingEnabled = true;
			this.cboSalOpt.Items.AddRange(new object[] {
            "Fixed Value",
            "Gunther",
            "Haven",
            "WASP",
            "Option 5",
            "Option 6"});
			this.cboSalOpt.Location = new System.Drawing.Point(70, 14);
			this.cboSalOpt.Margin = new System.Windows.Forms.Padding(2);
			this.cboSalOpt.Name = "cboSalOpt";
			this.cboSalOpt.Size = new System.Drawing.Size(183, 21);
			this.cboSalOpt.TabIndex = 2;
			this.cboSalOpt.SelectedIndexChanged += new System.EventHandler(this.cboSalOptIndexChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.txtTempOpt);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.label15);
			this.groupBox6.Controls.Add(this.txtTempCoef);
			this.groupBox6.Controls.Add(this.cboTempOpt);
			this.groupBox6.Controls.Add(this.label16);
			this.groupBox6.Location = new System.Drawing.Point(5, 58);
			this.groupBox6.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox6.Size = new System.Drawing.Size(487, 72);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Temperature";
			// 
			// txtTempOpt
			// 
			this.txtTempOpt.Location = new System.Drawing.Point(388, 41);
			this.txtTempOpt.Margin = new System.Windows.Forms.Padding(2);
			this.txtTempOpt.Name = "txtTempOpt";
			this.txtTempOpt.Size = new System.Drawing.Size(61, 20);
			this.txtTempOpt.TabIndex = 12;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(142, 41);
			this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(244, 20);
			this.label14.TabIndex = 11;
			this.label14.Text = "Max. Clearance Rate";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(4, 16);
			this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(62, 20);
			this.label15.TabIndex = 3;
			this.label15.Text = "Option";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTempCoef
			// 
			this.txtTempCoef.Location = new System.Drawing.Point(388, 15);
			this.txtTempCoef.Margin = new System.Windows.Forms.Padding(2);
			this.txtTempCoef.Name = "txtTempCoef";
			this.txtTempCoef.Size = new System.Drawing.Size(61, 20);
			this.txtTempCoef.TabIndex = 12;
			// 
			// cboTempOpt
			// 
			this.cboTempOpt.FormattingEnabled = true;
			this.cboTempOpt.Items.AddRange(new object[] {
            "Fixed Value",
            "Gunther",
            "Haven"});
			this.cboTempOpt.Location = new System.Drawing.Point(70, 16);
			this.cboTempOpt.Margin = new System.Windows.Forms.Padding(2);
			this.cboTempOpt.Name = "cboTempOpt";
			this.cboTempOpt.Size = new System.Drawing.Size(184, 21);
			this.cboTempOpt.TabIndex = 2;
			this.cboTempOpt.SelectedIndexChanged += new System.EventHandler(this.cboTempOptIndexChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(269, 15);
			this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(117, 20);
			this.label16.TabIndex = 11;
			this.label16.Text = "Coefficient";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cboRess);
			this.tabPage1.Controls.Add(this.cboRest);
			this.tabPage1.Controls.Add(this.cboRessal);
			this.tabPage1.Controls.Add(this.cboRestemp);
			this.tabPage1.Controls.Add(this.txtCaloricLoss);
			this.tabPage1.Controls.Add(this.label19);
			this.tabPage1.Controls.Add(this.txtTref);
			this.tabPage1.Controls.Add(this.label21);
			this.tabPage1.Controls.Add(this.txtResTemp);
			this.tabPage1.Controls.Add(this.label13);
			this.tabPage1.Controls.Add(this.txtDWBR);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.cboRespOpt);
			this.tabPage1.Controls.Add(this.label20);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage1.Size = new System.Drawing.Size(499, 327);
			this.tabPage1.TabIndex = 2;
			this.tabPage1.Text = "Respiration";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// cboRess
			// 
			this.cboRess.Location = new System.Drawing.Point(30, 75);
			this.cboRess.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.cboRess.Name = "cboRess";
			this.cboRess.Size = new System.Drawing.Size(159, 20);
			this.cboRess.TabIndex = 3;
			this.cboRess.Text = "Compute Effect of Salinity By";
			this.cboRess.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboRest
			// 
			this.cboRest.Location = new System.Drawing.Point(3, 45);
			this.cboRest.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.cboRest.Name = "cboRest";
			this.cboRest.Size = new System.Drawing.Size(186, 20);
			this.cboRest.TabIndex = 3;
			this.cboRest.Text = "Compute Effect of Temperature by";
			this.cboRest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboRessal
			// 
			this.cboRessal.FormattingEnabled = true;
			this.cboRessal.Items.AddRange(new object[] {
            "Fixed Default Value",
            "Gunther",
            "Jorgensen"});
			this.cboRessal.Location = new System.Drawing.Point(193, 75);
			this.cboRessal.Margin = new System.Windows.Forms.Padding(2);
			this.cboRessal.Name = "cboRessal";
			this.cboRessal.Size = new System.Drawing.Size(153, 21);
			this.cboRessal.TabIndex = 2;
			// 
			// cboRestemp
			// 
			this.cboRestemp.FormattingEnabled = true;
			this.cboRestemp.Items.AddRange(new object[] {
            "Fixed Default Value",
            "Haven"});
			this.cboRestemp.Location = new System.Drawing.Point(193, 45);
			this.cboRestemp.Margin = new System.Windows.Forms.Padding(2);
			this.cboRestemp.Name = "cboRestemp";
			this.cboRestemp.Size = new System.Drawing.Size(153, 21);
			this.cboRestemp.TabIndex = 2;
			// 
			// txtCaloricLoss
			// 
			this.txtCaloricLoss.Location = new System.Drawing.Point(285, 201);
			this.txtCaloricLoss.Margin = new System.Windows.Forms.Padding(2);
			this.txtCaloricLoss.Name = "txtCaloricLoss";
			this.txtCaloricLoss.Size = new System.Drawing.Size(61, 20);
			this.txtCaloricLoss.TabIndex = 9;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(32, 201);
			this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(251, 20);
			this.label19.TabIndex = 6;
			this.label19.Text = "Energy Consumption (cal/ mg O2)";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTref
			// 
			this.txtTref.Location = new System.Drawing.Point(285, 137);
			this.txtTref.Margin = new System.Windows.Forms.Padding(2);
			this.txtTref.Name = "txtTref";
			this.txtTref.Size = new System.Drawing.Size(61, 20);
			this.txtTref.TabIndex = 10;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(55, 137);
			this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(228, 20);
			this.label21.TabIndex = 7;
			this.label21.Text = "Reference Temperature";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtResTemp
			// 
			this.txtResTemp.Location = new System.Drawing.Point(285, 169);
			this.txtResTemp.Margin = new System.Windows.Forms.Padding(2);
			this.txtResTemp.Name = "txtResTemp";
			this.txtResTemp.Size = new System.Drawing.Size(61, 20);
			this.txtResTemp.TabIndex = 10;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(75, 169);
			this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(208, 20);
			this.label13.TabIndex = 7;
			this.label13.Text = "Temperature Coefficient";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDWBR
			// 
			this.txtDWBR.Location = new System.Drawing.Point(285, 108);
			this.txtDWBR.Margin = new System.Windows.Forms.Padding(2);
			this.txtDWBR.Name = "txtDWBR";
			this.txtDWBR.Size = new System.Drawing.Size(61, 20);
			this.txtDWBR.TabIndex = 11;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(50, 108);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(233, 20);
			this.label8.TabIndex = 8;
			this.label8.Text = "Basal Respiration Rate (mg/Ind/hr)";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboRespOpt
			// 
			this.cboRespOpt.FormattingEnabled = true;
			this.cboRespOpt.Items.AddRange(new object[] {
            "Energy Consumption Rate",
            "Allometric",
            "Convention Int\'l Unit"});
			this.cboRespOpt.Location = new System.Drawing.Point(193, 13);
			this.cboRespOpt.Margin = new System.Windows.Forms.Padding(2);
			this.cboRespOpt.Name = "cboRespOpt";
			this.cboRespOpt.Size = new System.Drawing.Size(153, 21);
			this.cboRespOpt.TabIndex = 5;
			this.cboRespOpt.SelectedIndexChanged += new System.EventHandler(this.cboRespOptIndexChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(9, 13);
			this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(180, 20);
			this.label20.TabIndex = 4;
			this.label20.Text = "Respiration Approach";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.btnAssimilationByAlgae);
			this.tabPage4.Controls.Add(this.label12);
			this.tabPage4.Controls.Add(this.txtAlgae);
			this.tabPage4.Controls.Add(this.lblAss);
			this.tabPage4.Controls.Add(this.txtAssimEff);
			this.tabPage4.Controls.Add(this.lblSellEff);
			this.tabPage4.Controls.Add(this.txtGrowthEff);
			this.tabPage4.Controls.Add(this.lblGroEff);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage4.Size = new System.Drawing.Size(499, 327);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Growth";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// btnAssimilationByAlgae
			// 
			this.btnAssimilationByAlgae.Location = new System.Drawing.Point(284, 58);
			this.btnAssimilationByAlgae.Name = "btnAssimilationByAlgae";
			this.btnAssimilationByAlgae.Size = new System.Drawing.Size(62, 23);
			this.btnAssimilationByAlgae.TabIndex = 19;
			this.btnAssimilationByAlgae.Text = "Edit...";
			this.btnAssimilationByAlgae.UseVisualStyleBackColor = true;
			this.btnAssimilationByAlgae.Click += new System.EventHandler(this.btnAssimilationByAlgae_Click);
			// 
			// label12
			// 
			this.label12.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.label12.Location = new System.Drawing.Point(10, 59);
			this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(271, 20);
			this.label12.TabIndex = 18;
			this.label12.Text = "Assimilation by Algae, phosphorus & nitrogen";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAlgae
			// 
			this.txtAlgae.Location = new System.Drawing.Point(285, 85);
			this.txtAlgae.Margin = new System.Windows.Forms.Padding(2);
			this.txtAlgae.Name = "txtAlgae";
			this.txtAlgae.Size = new System.Drawing.Size(61, 20);
			this.txtAlgae.TabIndex = 15;
			// 
			// lblAss
			// 
			this.lblAss.Location = new System.Drawing.Point(36, 85);
			this.lblAss.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblAss.Name = "lblAss";
			this.lblAss.Size = new System.Drawing.Size(245, 20);
			this.lblAss.TabIndex = 12;
			this.lblAss.Text = "Algae";
			this.lblAss.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAssimEff
			// 
			this.txtAssimEff.Location = new System.Drawing.Point(285, 35);
			this.txtAssimEff.Margin = new System.Windows.Forms.Padding(2);
			this.txtAssimEff.Name = "txtAssimEff";
			this.txtAssimEff.Size = new System.Drawing.Size(61, 20);
			this.txtAssimEff.TabIndex = 16;
			// 
			// lblSellEff
			// 
			this.lblSellEff.Location = new System.Drawing.Point(36, 35);
			this.lblSellEff.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblSellEff.Name = "lblSellEff";
			this.lblSellEff.Size = new System.Drawing.Size(245, 20);
			this.lblSellEff.TabIndex = 13;
			this.lblSellEff.Text = "P0C Assimilation Efficiency";
			this.lblSellEff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtGrowthEff
			// 
			this.txtGrowthEff.Location = new System.Drawing.Point(285, 12);
			this.txtGrowthEff.Margin = new System.Windows.Forms.Padding(2);
			this.txtGrowthEff.Name = "txtGrowthEff";
			this.txtGrowthEff.Size = new System.Drawing.Size(61, 20);
			this.txtGrowthEff.TabIndex = 17;
			// 
			// lblGroEff
			// 
			this.lblGroEff.Location = new System.Drawing.Point(36, 12);
			this.lblGroEff.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblGroEff.Name = "lblGroEff";
			this.lblGroEff.Size = new System.Drawing.Size(245, 20);
			this.lblGroEff.TabIndex = 14;
			this.lblGroEff.Text = "Growth Efficiency";
			this.lblGroEff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.txtMTref);
			this.tabPage5.Controls.Add(this.label29);
			this.tabPage5.Controls.Add(this.txtDeadDOC);
			this.tabPage5.Controls.Add(this.txtDeadPSC);
			this.tabPage5.Controls.Add(this.label37);
			this.tabPage5.Controls.Add(this.txtDeadRPOC);
			this.tabPage5.Controls.Add(this.label33);
			this.tabPage5.Controls.Add(this.label34);
			this.tabPage5.Controls.Add(this.txtMRate);
			this.tabPage5.Controls.Add(this.label35);
			this.tabPage5.Controls.Add(this.txtMTemp);
			this.tabPage5.Controls.Add(this.label30);
			this.tabPage5.Controls.Add(this.chkMTemp);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage5.Size = new System.Drawing.Size(499, 327);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Mortality";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// txtMTref
			// 
			this.txtMTref.Location = new System.Drawing.Point(284, 45);
			this.txtMTref.Margin = new System.Windows.Forms.Padding(2);
			this.txtMTref.Name = "txtMTref";
			this.txtMTref.Size = new System.Drawing.Size(61, 20);
			this.txtMTref.TabIndex = 31;
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(19, 45);
			this.label29.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(261, 20);
			this.label29.TabIndex = 30;
			this.label29.Text = "Reference Temperature";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDeadDOC
			// 
			this.txtDeadDOC.Location = new System.Drawing.Point(284, 193);
			this.txtDeadDOC.Margin = new System.Windows.Forms.Padding(2);
			this.txtDeadDOC.Name = "txtDeadDOC";
			this.txtDeadDOC.Size = new System.Drawing.Size(61, 20);
			this.txtDeadDOC.TabIndex = 24;
			// 
			// txtDeadPSC
			// 
			this.txtDeadPSC.Location = new System.Drawing.Point(284, 162);
			this.txtDeadPSC.Margin = new System.Windows.Forms.Padding(2);
			this.txtDeadPSC.Name = "txtDeadPSC";
			this.txtDeadPSC.Size = new System.Drawing.Size(61, 20);
			this.txtDeadPSC.TabIndex = 24;
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(19, 193);
			this.label37.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(261, 20);
			this.label37.TabIndex = 18;
			this.label37.Text = "Fraction of Dead Shellfish Cap to DOC";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDeadRPOC
			// 
			this.txtDeadRPOC.Location = new System.Drawing.Point(284, 133);
			this.txtDeadRPOC.Margin = new System.Windows.Forms.Padding(2);
			this.txtDeadRPOC.Name = "txtDeadRPOC";
			this.txtDeadRPOC.Size = new System.Drawing.Size(61, 20);
			this.txtDeadRPOC.TabIndex = 24;
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(19, 162);
			this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(261, 20);
			this.label33.TabIndex = 18;
			this.label33.Text = "Fraction of Dead Shellfish Cap to LPOC";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(19, 133);
			this.label34.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(261, 20);
			this.label34.TabIndex = 18;
			this.label34.Text = "Fraction of Dead Shellfish Cap to RPOC";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMRate
			// 
			this.txtMRate.Location = new System.Drawing.Point(284, 104);
			this.txtMRate.Margin = new System.Windows.Forms.Padding(2);
			this.txtMRate.Name = "txtMRate";
			this.txtMRate.Size = new System.Drawing.Size(61, 20);
			this.txtMRate.TabIndex = 28;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(19, 104);
			this.label35.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(261, 20);
			this.label35.TabIndex = 22;
			this.label35.Text = "Specific Mortality Rate (userinput) % ind/hr";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtMTemp
			// 
			this.txtMTemp.Location = new System.Drawing.Point(284, 75);
			this.txtMTemp.Margin = new System.Windows.Forms.Padding(2);
			this.txtMTemp.Name = "txtMTemp";
			this.txtMTemp.Size = new System.Drawing.Size(61, 20);
			this.txtMTemp.TabIndex = 29;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(19, 75);
			this.label30.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(261, 20);
			this.label30.TabIndex = 23;
			this.label30.Text = "Temperature Coefficient";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkMTemp
			// 
			this.chkMTemp.Location = new System.Drawing.Point(20, 15);
			this.chkMTemp.Margin = new System.Windows.Forms.Padding(2);
			this.chkMTemp.Name = "chkMTemp";
			this.chkMTemp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkMTemp.Size = new System.Drawing.Size(325, 17);
			this.chkMTemp.TabIndex = 2;
			this.chkMTemp.Text = "Compute as Temprature Effect";
			this.chkMTemp.UseVisualStyleBackColor = true;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.txtExNH4);
			this.tabPage6.Controls.Add(this.txtExRPON);
			this.tabPage6.Controls.Add(this.txtExDON);
			this.tabPage6.Controls.Add(this.txtExPO4);
			this.tabPage6.Controls.Add(this.txtExDOP);
			this.tabPage6.Controls.Add(this.label47);
			this.tabPage6.Controls.Add(this.label51);
			this.tabPage6.Controls.Add(this.txtExLPON);
			this.tabPage6.Controls.Add(this.label46);
			this.tabPage6.Controls.Add(this.label48);
			this.tabPage6.Controls.Add(this.txtExLPOP);
			this.tabPage6.Controls.Add(this.label44);
			this.tabPage6.Controls.Add(this.label45);
			this.tabPage6.Controls.Add(this.txtExRPOP);
			this.tabPage6.Controls.Add(this.label42);
			this.tabPage6.Controls.Add(this.txtExDOC);
			this.tabPage6.Controls.Add(this.label59);
			this.tabPage6.Controls.Add(this.label40);
			this.tabPage6.Controls.Add(this.txtExSA);
			this.tabPage6.Controls.Add(this.label43);
			this.tabPage6.Controls.Add(this.txtExSU);
			this.tabPage6.Controls.Add(this.label56);
			this.tabPage6.Controls.Add(this.txtExLPOC);
			this.tabPage6.Controls.Add(this.label54);
			this.tabPage6.Controls.Add(this.txtExRPOC);
			this.tabPage6.Controls.Add(this.label52);
			this.tabPage6.Location = new System.Drawing.Point(4, 22);
			this.tabPage6.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage6.Size = new System.Drawing.Size(499, 327);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Text = "Excretion";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// txtExNH4
			// 
			this.txtExNH4.Location = new System.Drawing.Point(285, 174);
			this.txtExNH4.Margin = new System.Windows.Forms.Padding(2);
			this.txtExNH4.Name = "txtExNH4";
			this.txtExNH4.Size = new System.Drawing.Size(61, 20);
			this.txtExNH4.TabIndex = 38;
			// 
			// txtExRPON
			// 
			this.txtExRPON.Location = new System.Drawing.Point(285, 106);
			this.txtExRPON.Margin = new System.Windows.Forms.Padding(2);
			this.txtExRPON.Name = "txtExRPON";
			this.txtExRPON.Size = new System.Drawing.Size(61, 20);
			this.txtExRPON.TabIndex = 38;
			// 
			// txtExDON
			// 
			this.txtExDON.Location = new System.Drawing.Point(285, 151);
			this.txtExDON.Margin = new System.Windows.Forms.Padding(2);
			this.txtExDON.Name = "txtExDON";
			this.txtExDON.Size = new System.Drawing.Size(61, 20);
			this.txtExDON.TabIndex = 39;
			// 
			// txtExPO4
			// 
			this.txtExPO4.Location = new System.Drawing.Point(285, 83);
			this.txtExPO4.Margin = new System.Windows.Forms.Padding(2);
			this.txtExPO4.Name = "txtExPO4";
			this.txtExPO4.Size = new System.Drawing.Size(61, 20);
			this.txtExPO4.TabIndex = 39;
			// 
			// txtExDOP
			// 
			this.txtExDOP.Location = new System.Drawing.Point(285, 60);
			this.txtExDOP.Margin = new System.Windows.Forms.Padding(2);
			this.txtExDOP.Name = "txtExDOP";
			this.txtExDOP.Size = new System.Drawing.Size(61, 20);
			this.txtExDOP.TabIndex = 39;
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(7, 174);
			this.label47.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(274, 20);
			this.label47.TabIndex = 30;
			this.label47.Text = "Fraction of Nitrogen That Is Excreted as NH4";
			this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label51
			// 
			this.label51.Location = new System.Drawing.Point(7, 106);
			this.label51.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(274, 20);
			this.label51.TabIndex = 30;
			this.label51.Text = "Fraction of Nitrogen That Is Excreted as RPON";
			this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExLPON
			// 
			this.txtExLPON.Location = new System.Drawing.Point(285, 128);
			this.txtExLPON.Margin = new System.Windows.Forms.Padding(2);
			this.txtExLPON.Name = "txtExLPON";
			this.txtExLPON.Size = new System.Drawing.Size(61, 20);
			this.txtExLPON.TabIndex = 40;
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(7, 151);
			this.label46.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(274, 20);
			this.label46.TabIndex = 31;
			this.label46.Text = "Fraction of Nitrogen That Is Excreted as DON";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(7, 83);
			this.label48.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(274, 20);
			this.label48.TabIndex = 31;
			this.label48.Text = "Fraction of Phosphorus That Is Excreted as Phosphate";
			this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExLPOP
			// 
			this.txtExLPOP.Location = new System.Drawing.Point(285, 37);
			this.txtExLPOP.Margin = new System.Windows.Forms.Padding(2);
			this.txtExLPOP.Name = "txtExLPOP";
			this.txtExLPOP.Size = new System.Drawing.Size(61, 20);
			this.txtExLPOP.TabIndex = 40;
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(7, 60);
			this.label44.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(274, 20);
			this.label44.TabIndex = 31;
			this.label44.Text = "Fraction of Phosphorus That Is Excreted as DOP";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(7, 128);
			this.label45.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(274, 20);
			this.label45.TabIndex = 32;
			this.label45.Text = "Fraction of Nitrogen That Is Excreted as LPON";
			this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExRPOP
			// 
			this.txtExRPOP.Location = new System.Drawing.Point(285, 15);
			this.txtExRPOP.Margin = new System.Windows.Forms.Padding(2);
			this.txtExRPOP.Name = "txtExRPOP";
			this.txtExRPOP.Size = new System.Drawing.Size(61, 20);
			this.txtExRPOP.TabIndex = 41;
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(7, 37);
			this.label42.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(274, 20);
			this.label42.TabIndex = 32;
			this.label42.Text = "Fraction of Phosphorus That Is Excreted as LPOP";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExDOC
			// 
			this.txtExDOC.Location = new System.Drawing.Point(285, 242);
			this.txtExDOC.Margin = new System.Windows.Forms.Padding(2);
			this.txtExDOC.Name = "txtExDOC";
			this.txtExDOC.Size = new System.Drawing.Size(61, 20);
			this.txtExDOC.TabIndex = 42;
			// 
			// label59
			// 
			this.label59.Location = new System.Drawing.Point(7, 15);
			this.label59.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(274, 20);
			this.label59.TabIndex = 33;
			this.label59.Text = "Fraction of Silica That Is Excreted as RPOP";
			this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(7, 242);
			this.label40.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(274, 20);
			this.label40.TabIndex = 34;
			this.label40.Text = "Fraction of Carbon That Is Excreted as DOC";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExSA
			// 
			this.txtExSA.Location = new System.Drawing.Point(285, 289);
			this.txtExSA.Margin = new System.Windows.Forms.Padding(2);
			this.txtExSA.Name = "txtExSA";
			this.txtExSA.Size = new System.Drawing.Size(61, 20);
			this.txtExSA.TabIndex = 43;
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(7, 289);
			this.label43.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(274, 20);
			this.label43.TabIndex = 35;
			this.label43.Text = "Fraction of Silica That Is Excreted as SA";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExSU
			// 
			this.txtExSU.Location = new System.Drawing.Point(285, 265);
			this.txtExSU.Margin = new System.Windows.Forms.Padding(2);
			this.txtExSU.Name = "txtExSU";
			this.txtExSU.Size = new System.Drawing.Size(61, 20);
			this.txtExSU.TabIndex = 43;
			// 
			// label56
			// 
			this.label56.Location = new System.Drawing.Point(7, 265);
			this.label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(274, 20);
			this.label56.TabIndex = 35;
			this.label56.Text = "Fraction of Silica That Is Excreted as SU";
			this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExLPOC
			// 
			this.txtExLPOC.Location = new System.Drawing.Point(285, 219);
			this.txtExLPOC.Margin = new System.Windows.Forms.Padding(2);
			this.txtExLPOC.Name = "txtExLPOC";
			this.txtExLPOC.Size = new System.Drawing.Size(61, 20);
			this.txtExLPOC.TabIndex = 44;
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(7, 219);
			this.label54.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(274, 20);
			this.label54.TabIndex = 36;
			this.label54.Text = "Fraction of Carbon That Is Excreted as LPOC";
			this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExRPOC
			// 
			this.txtExRPOC.Location = new System.Drawing.Point(285, 197);
			this.txtExRPOC.Margin = new System.Windows.Forms.Padding(2);
			this.txtExRPOC.Name = "txtExRPOC";
			this.txtExRPOC.Size = new System.Drawing.Size(61, 20);
			this.txtExRPOC.TabIndex = 45;
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(7, 197);
			this.label52.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(274, 20);
			this.label52.TabIndex = 37;
			this.label52.Text = "Fraction of Carbon That Is Excreted as RPOC";
			this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.chkSpawning);
			this.tabPage7.Controls.Add(this.txtEggsTtemp);
			this.tabPage7.Controls.Add(this.txtMarineWT);
			this.tabPage7.Controls.Add(this.txtSpawnTtemp);
			this.tabPage7.Controls.Add(this.txtSpawnWTThreshold);
			this.tabPage7.Controls.Add(this.label61);
			this.tabPage7.Controls.Add(this.label74);
			this.tabPage7.Controls.Add(this.txtCosConcentration);
			this.tabPage7.Controls.Add(this.label68);
			this.tabPage7.Controls.Add(this.txtBrood);
			this.tabPage7.Controls.Add(this.label70);
			this.tabPage7.Controls.Add(this.label73);
			this.tabPage7.Controls.Add(this.txtAdultWT);
			this.tabPage7.Controls.Add(this.lblBrood);
			this.tabPage7.Controls.Add(this.lblAdultWT);
			this.tabPage7.Controls.Add(this.txtNewHighsalinity);
			this.tabPage7.Controls.Add(this.lblNewHighSallinity);
			this.tabPage7.Controls.Add(this.txtNewLowSalinity);
			this.tabPage7.Controls.Add(this.label72);
			this.tabPage7.Location = new System.Drawing.Point(4, 22);
			this.tabPage7.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage7.Size = new System.Drawing.Size(499, 327);
			this.tabPage7.TabIndex = 6;
			this.tabPage7.Text = "Spawning";
			this.tabPage7.UseVisualStyleBackColor = true;
			// 
			// chkSpawning
			// 
			this.chkSpawning.Location = new System.Drawing.Point(80, 14);
			this.chkSpawning.Margin = new System.Windows.Forms.Padding(2);
			this.chkSpawning.Name = "chkSpawning";
			this.chkSpawning.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkSpawning.Size = new System.Drawing.Size(332, 17);
			this.chkSpawning.TabIndex = 68;
			this.chkSpawning.Text = "Spawning Process";
			this.chkSpawning.UseVisualStyleBackColor = true;
			// 
			// txtEggsTtemp
			// 
			this.txtEggsTtemp.Enabled = false;
			this.txtEggsTtemp.Location = new System.Drawing.Point(351, 184);
			this.txtEggsTtemp.Margin = new System.Windows.Forms.Padding(2);
			this.txtEggsTtemp.Name = "txtEggsTtemp";
			this.txtEggsTtemp.Size = new System.Drawing.Size(61, 20);
			this.txtEggsTtemp.TabIndex = 58;
			// 
			// txtMarineWT
			// 
			this.txtMarineWT.Location = new System.Drawing.Point(351, 109);
			this.txtMarineWT.Margin = new System.Windows.Forms.Padding(2);
			this.txtMarineWT.Name = "txtMarineWT";
			this.txtMarineWT.Size = new System.Drawing.Size(61, 20);
			this.txtMarineWT.TabIndex = 57;
			// 
			// txtSpawnTtemp
			// 
			this.txtSpawnTtemp.Enabled = false;
			this.txtSpawnTtemp.Location = new System.Drawing.Point(351, 159);
			this.txtSpawnTtemp.Margin = new System.Windows.Forms.Padding(2);
			this.txtSpawnTtemp.Name = "txtSpawnTtemp";
			this.txtSpawnTtemp.Size = new System.Drawing.Size(61, 20);
			this.txtSpawnTtemp.TabIndex = 60;
			// 
			// txtSpawnWTThreshold
			// 
			this.txtSpawnWTThreshold.Location = new System.Drawing.Point(351, 84);
			this.txtSpawnWTThreshold.Margin = new System.Windows.Forms.Padding(2);
			this.txtSpawnWTThreshold.Name = "txtSpawnWTThreshold";
			this.txtSpawnWTThreshold.Size = new System.Drawing.Size(61, 20);
			this.txtSpawnWTThreshold.TabIndex = 59;
			// 
			// label61
			// 
			this.label61.Location = new System.Drawing.Point(4, 184);
			this.label61.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(344, 20);
			this.label61.TabIndex = 46;
			this.label61.Text = "High temperature for egg survival (oC)";
			this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label74
			// 
			this.label74.Location = new System.Drawing.Point(9, 109);
			this.label74.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(339, 20);
			this.label74.TabIndex = 47;
			this.label74.Text = "Dry weight of egg (mg)";
			this.label74.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCosConcentration
			// 
			this.txtCosConcentration.Location = new System.Drawing.Point(351, 134);
			this.txtCosConcentration.Margin = new System.Windows.Forms.Padding(2);
			this.txtCosConcentration.Name = "txtCosConcentration";
			this.txtCosConcentration.Size = new System.Drawing.Size(61, 20);
			this.txtCosConcentration.TabIndex = 62;
			// 
			// label68
			// 
			this.label68.Location = new System.Drawing.Point(9, 159);
			this.label68.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(339, 20);
			this.label68.TabIndex = 48;
			this.label68.Text = "Low temperature for egg survival (oC)";
			this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBrood
			// 
			this.txtBrood.Location = new System.Drawing.Point(351, 60);
			this.txtBrood.Margin = new System.Windows.Forms.Padding(2);
			this.txtBrood.Name = "txtBrood";
			this.txtBrood.Size = new System.Drawing.Size(61, 20);
			this.txtBrood.TabIndex = 61;
			// 
			// label70
			// 
			this.label70.Location = new System.Drawing.Point(9, 84);
			this.label70.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(339, 20);
			this.label70.TabIndex = 49;
			this.label70.Text = "Accumulative reproductive biomass (g DW/m2 or oyster DW/bed area)";
			this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label73
			// 
			this.label73.Location = new System.Drawing.Point(12, 134);
			this.label73.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(336, 20);
			this.label73.TabIndex = 50;
			this.label73.Text = "Caloric Content of Ripe Gonad";
			this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAdultWT
			// 
			this.txtAdultWT.Location = new System.Drawing.Point(351, 36);
			this.txtAdultWT.Margin = new System.Windows.Forms.Padding(2);
			this.txtAdultWT.Name = "txtAdultWT";
			this.txtAdultWT.Size = new System.Drawing.Size(61, 20);
			this.txtAdultWT.TabIndex = 63;
			// 
			// lblBrood
			// 
			this.lblBrood.Location = new System.Drawing.Point(9, 60);
			this.lblBrood.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblBrood.Name = "lblBrood";
			this.lblBrood.Size = new System.Drawing.Size(339, 20);
			this.lblBrood.TabIndex = 51;
			this.lblBrood.Text = "Water temperature threshold (C)";
			this.lblBrood.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAdultWT
			// 
			this.lblAdultWT.Location = new System.Drawing.Point(7, 36);
			this.lblAdultWT.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblAdultWT.Name = "lblAdultWT";
			this.lblAdultWT.Size = new System.Drawing.Size(341, 20);
			this.lblAdultWT.TabIndex = 52;
			this.lblAdultWT.Text = "Dry weight of adult shellfish (g DW/m2 or oyster DW/bed area)";
			this.lblAdultWT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNewHighsalinity
			// 
			this.txtNewHighsalinity.Enabled = false;
			this.txtNewHighsalinity.Location = new System.Drawing.Point(351, 234);
			this.txtNewHighsalinity.Margin = new System.Windows.Forms.Padding(2);
			this.txtNewHighsalinity.Name = "txtNewHighsalinity";
			this.txtNewHighsalinity.Size = new System.Drawing.Size(61, 20);
			this.txtNewHighsalinity.TabIndex = 66;
			// 
			// lblNewHighSallinity
			// 
			this.lblNewHighSallinity.Location = new System.Drawing.Point(4, 234);
			this.lblNewHighSallinity.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblNewHighSallinity.Name = "lblNewHighSallinity";
			this.lblNewHighSallinity.Size = new System.Drawing.Size(344, 20);
			this.lblNewHighSallinity.TabIndex = 55;
			this.lblNewHighSallinity.Text = "High salinity for egg survival (ppt)";
			this.lblNewHighSallinity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNewLowSalinity
			// 
			this.txtNewLowSalinity.Enabled = false;
			this.txtNewLowSalinity.Location = new System.Drawing.Point(351, 209);
			this.txtNewLowSalinity.Margin = new System.Windows.Forms.Padding(2);
			this.txtNewLowSalinity.Name = "txtNewLowSalinity";
			this.txtNewLowSalinity.Size = new System.Drawing.Size(61, 20);
			this.txtNewLowSalinity.TabIndex = 67;
			// 
			// label72
			// 
			this.label72.Location = new System.Drawing.Point(7, 209);
			this.label72.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(341, 20);
			this.label72.TabIndex = 56;
			this.label72.Text = "Low salinity for egg survival (ppt)";
			this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage8
			// 
			this.tabPage8.Controls.Add(this.txtLarvaTdays1);
			this.tabPage8.Controls.Add(this.txtLarvaNumber);
			this.tabPage8.Controls.Add(this.txtLarvaT0);
			this.tabPage8.Controls.Add(this.label79);
			this.tabPage8.Controls.Add(this.label78);
			this.tabPage8.Controls.Add(this.txtFractionHatched);
			this.tabPage8.Controls.Add(this.label80);
			this.tabPage8.Controls.Add(this.label81);
			this.tabPage8.Location = new System.Drawing.Point(4, 22);
			this.tabPage8.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage8.Name = "tabPage8";
			this.tabPage8.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage8.Size = new System.Drawing.Size(499, 327);
			this.tabPage8.TabIndex = 7;
			this.tabPage8.Text = "Larva";
			this.tabPage8.UseVisualStyleBackColor = true;
			// 
			// txtLarvaTdays1
			// 
			this.txtLarvaTdays1.Enabled = false;
			this.txtLarvaTdays1.Location = new System.Drawing.Point(285, 96);
			this.txtLarvaTdays1.Margin = new System.Windows.Forms.Padding(2);
			this.txtLarvaTdays1.Name = "txtLarvaTdays1";
			this.txtLarvaTdays1.Size = new System.Drawing.Size(61, 20);
			this.txtLarvaTdays1.TabIndex = 67;
			// 
			// txtLarvaNumber
			// 
			this.txtLarvaNumber.Enabled = false;
			this.txtLarvaNumber.Location = new System.Drawing.Point(285, 73);
			this.txtLarvaNumber.Margin = new System.Windows.Forms.Padding(2);
			this.txtLarvaNumber.Name = "txtLarvaNumber";
			this.txtLarvaNumber.Size = new System.Drawing.Size(61, 20);
			this.txtLarvaNumber.TabIndex = 68;
			// 
			// txtLarvaT0
			// 
			this.txtLarvaT0.Enabled = false;
			this.txtLarvaT0.Location = new System.Drawing.Point(285, 50);
			this.txtLarvaT0.Margin = new System.Windows.Forms.Padding(2);
			this.txtLarvaT0.Name = "txtLarvaT0";
			this.txtLarvaT0.Size = new System.Drawing.Size(61, 20);
			this.txtLarvaT0.TabIndex = 69;
			// 
			// label79
			// 
			this.label79.Location = new System.Drawing.Point(5, 96);
			this.label79.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label79.Name = "label79";
			this.label79.Size = new System.Drawing.Size(276, 20);
			this.label79.TabIndex = 64;
			this.label79.Text = "Days Between Spawning Events";
			this.label79.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label78
			// 
			this.label78.Location = new System.Drawing.Point(5, 73);
			this.label78.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(276, 20);
			this.label78.TabIndex = 64;
			this.label78.Text = "Fraction of Eggs that Survive Release";
			this.label78.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFractionHatched
			// 
			this.txtFractionHatched.Enabled = false;
			this.txtFractionHatched.Location = new System.Drawing.Point(285, 27);
			this.txtFractionHatched.Margin = new System.Windows.Forms.Padding(2);
			this.txtFractionHatched.Name = "txtFractionHatched";
			this.txtFractionHatched.Size = new System.Drawing.Size(61, 20);
			this.txtFractionHatched.TabIndex = 70;
			// 
			// label80
			// 
			this.label80.Location = new System.Drawing.Point(5, 50);
			this.label80.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label80.Name = "label80";
			this.label80.Size = new System.Drawing.Size(276, 20);
			this.label80.TabIndex = 65;
			this.label80.Text = "Water Temperature Threshold (C)";
			this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label81
			// 
			this.label81.Location = new System.Drawing.Point(5, 27);
			this.label81.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label81.Name = "label81";
			this.label81.Size = new System.Drawing.Size(276, 20);
			this.label81.TabIndex = 66;
			this.label81.Text = "Fraction Hatched";
			this.label81.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmShellfish
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(507, 413);
			this.Controls.Add(this.tb);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmShellfish";
			this.Text = "Shellfish Parameters";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.tb.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.tabPage7.ResumeLayout(false);
			this.tabPage7.PerformLayout();
			this.tabPage8.ResumeLayout(false);
			this.tabPage8.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The caller's own object, not a copy; GetControls, checkPerc and the per-algae editor
		/// write into it directly.
		/// </summary>
		private EFDC.ShellfishClass shellfish;
		/// <summary>
		/// Read only by btnAssimilationByAlgae_Click, for the algae count and class names.
		/// </summary>
		private EFDC.Model eeModel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Holds the eight parameter pages; the tab order is the order they were added in
		/// InitializeComponent, not the numbers in the page names.
		/// </summary>
		private System.Windows.Forms.TabControl tb;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.TextBox txtCaloricCarbon;
		private System.Windows.Forms.Label lblN;
		private System.Windows.Forms.TextBox txtNCarbon;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.TextBox txtCaloricAdult;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txtLenCoef;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtLenExp;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.TextBox txtFourthDO;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtHalvedDO;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Its SelectedIndex is stored as dissolved_oxygen_opt, so inserting or reordering items
		/// changes what saved values mean.
		/// </summary>
		private System.Windows.Forms.ComboBox cboDOOpt;
		private System.Windows.Forms.GroupBox groupBox10;
		/// <summary>
		/// Its SelectedIndex is stored as sediment_opt; no handler is attached to it.
		/// </summary>
		private System.Windows.Forms.ComboBox cboSedOpt;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox txtLambda;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Its SelectedIndex is stored as salinity_opt; only index 3 enables txtLambda.
		/// </summary>
		private System.Windows.Forms.ComboBox cboSalOpt;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox txtMaxFilRate;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtTempOpt;
		private System.Windows.Forms.TextBox txtTempCoef;
		/// <summary>
		/// Its SelectedIndex is stored as temperature_opt for filtration; index 2 enables the two
		/// boxes in its group.
		/// </summary>
		private System.Windows.Forms.ComboBox cboTempOpt;
		private System.Windows.Forms.Label label18;
		/// <summary>
		/// Its SelectedIndex is stored as max_filtration_opt; index 0 enables txtMaxFilRate.
		/// </summary>
		private System.Windows.Forms.ComboBox cboFilOpt;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Button btnAssimilationByAlgae;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// A Label despite its prefix; it captions cboRessal.
		/// </summary>
		private System.Windows.Forms.Label cboRess;
		private System.Windows.Forms.ComboBox cboRessal;
		/// <summary>
		/// A Label despite its prefix; it captions cboRestemp.
		/// </summary>
		private System.Windows.Forms.Label cboRest;
		private System.Windows.Forms.ComboBox cboRestemp;
		private System.Windows.Forms.TextBox txtResTemp;
		private System.Windows.Forms.TextBox txtDWBR;
		private System.Windows.Forms.TextBox txtTref;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtCaloricLoss;
		/// <summary>
		/// Its SelectedIndex is stored as respiration_opt and decides which respiration inputs are
		/// editable.
		/// </summary>
		private System.Windows.Forms.ComboBox cboRespOpt;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TextBox txtAssimEff;
		private System.Windows.Forms.Label lblSellEff;
		private System.Windows.Forms.TextBox txtGrowthEff;
		private System.Windows.Forms.Label lblGroEff;
		private System.Windows.Forms.TextBox txtAlgae;
		private System.Windows.Forms.Label lblAss;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtMTref;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtDeadRPOC;
		private System.Windows.Forms.TextBox txtDeadPSC;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox txtMTemp;
		private System.Windows.Forms.TextBox txtMRate;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.CheckBox chkMTemp;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox txtDeadDOC;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TextBox txtExRPOC;
		/// <summary>
		/// Stored as spawning_flag, 1 or 0; no handler ties it to the enabled state of the spawning
		/// boxes.
		/// </summary>
		private System.Windows.Forms.CheckBox chkSpawning;
		private System.Windows.Forms.TextBox txtExRPOP;
		private System.Windows.Forms.TextBox txtExSU;
		private System.Windows.Forms.TextBox txtExLPOC;
		private System.Windows.Forms.TextBox txtExPO4;
		private System.Windows.Forms.TextBox txtExSA;
		private System.Windows.Forms.TextBox txtExNH4;
		private System.Windows.Forms.TextBox txtExLPOP;
		private System.Windows.Forms.TextBox txtExLPON;
		private System.Windows.Forms.TextBox txtExDOC;
		private System.Windows.Forms.TextBox txtExRPON;
		private System.Windows.Forms.TextBox txtExDON;
		private System.Windows.Forms.TextBox txtExDOP;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.Label lblNewHighSallinity;
		private System.Windows.Forms.TextBox txtCosConcentration;
		private System.Windows.Forms.TextBox txtMarineWT;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.TextBox txtBrood;
		private System.Windows.Forms.Label lblBrood;
		private System.Windows.Forms.TextBox txtSpawnTtemp;
		private System.Windows.Forms.TextBox txtNewLowSalinity;
		private System.Windows.Forms.TextBox txtSpawnWTThreshold;
		private System.Windows.Forms.TextBox txtAdultWT;
		private System.Windows.Forms.Label lblAdultWT;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.TextBox txtEggsTtemp;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.TextBox txtNewHighsalinity;
		private System.Windows.Forms.TextBox txtLarvaTdays1;
		private System.Windows.Forms.TabPage tabPage8;
		private System.Windows.Forms.TextBox txtLarvaNumber;
		private System.Windows.Forms.TextBox txtLarvaT0;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.TextBox txtFractionHatched;
		/// <summary>
		/// Closes the dialog with Cancel without calling GetControls, but values written by an
		/// earlier OK that failed checkPerc remain in the shellfish.
		/// </summary>
		private System.Windows.Forms.Button cmdCancel;
		/// <summary>
		/// Its DialogResult starts as OK from the designer and is rewritten by cmdOK_Click on every
		/// click.
		/// </summary>
		private System.Windows.Forms.Button cmdOK;
	}
}
