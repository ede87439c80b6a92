/*
 * Fills the extraction form's combo boxes and layer limits from the loaded model `m_model`, based
 * on the chosen parameter group or parameter. `BindParameterQuantities` binds `cboGroup` to either
 * vertical-profile or time-series quantity groups, depending on `bVPTS`. When a model is loaded,
 * it then calls `cbLayItem_SelectedIndexChanged` with null arguments. `BindWCOptions` and
 * `BindParamComboBox` rebind `cboLayerOption` to dictionaries that map enum values to their
 * descriptions. `BindParamComboBox` also caps `nudLayer` at the grid layer count `KC` or the bed
 * layer count `KB`, and fills `cboClass` from the matching model module when that module exists
 * and its class count is positive.
 */
namespace EVRALIX.EE
{
	using EVRALIX.EFDC;
	using Microsoft.Win32;
	using System;
	using System.Collections.Generic;
    using System.Linq;
	using System.Windows.Forms;

	public partial class frmExtractTS : Form
	{
		/// <summary>
		/// Chooses the water-column layer choices offered for a parameter group; groups not named
		/// in the switch leave `cboLayerOption` as it was.
		/// </summary>
		public void BindWCOptions(Group group)
		{
			switch (group)
			{
				case Group.Sediments:
				case Group.Toxics:
				case Group.WASP:
				case Group.Dye:
					// A `BindingSource` over a dictionary exposes `KeyValuePair` items, so
					// `DisplayMember` "Value" shows the description text and `ValueMember` "Key"
					// makes `SelectedValue` the `WCOption` itself.
					var options = new Dictionary<WCOption, string> {
                        { WCOption.Water, Utilities.GetDescription(WCOption.Water) },
                        { WCOption.Surface, Utilities.GetDescription(WCOption.Surface) },
                        { WCOption.Bed, Utilities.GetDescription(WCOption.Bed) },
                        { WCOption.AirWater, Utilities.GetDescription(WCOption.AirWater) },
                        { WCOption.AirOil, Utilities.GetDescription(WCOption.AirOil) }
                    };
					cboLayerOption.DataSource = new BindingSource(options, null);
					cboLayerOption.DisplayMember = "Value";
					cboLayerOption.ValueMember = "Key";
					// Index 0 is valid because the list just bound always holds five entries.
					cboLayerOption.SelectedIndex = 0;
					break;
				case Group.WaterQuality:
					{
						// Water quality offers only the whole water column and surface choices.
						var opts = new Dictionary<WCOption, string> {
                            { WCOption.Water, Utilities.GetDescription(WCOption.Water) },
                            { WCOption.Surface, Utilities.GetDescription(WCOption.Surface) }
                        };
						cboLayerOption.DataSource = new BindingSource(opts, null);
						cboLayerOption.DisplayMember = "Value";
						cboLayerOption.ValueMember = "Key";
						cboLayerOption.SelectedIndex = 0;
						break;
					}
				// Only the data source is replaced here; `DisplayMember`, `ValueMember` and the
				// selection are left as earlier code on `cboLayerOption` set them.
				case Group.Thermal:
					var o = new Dictionary<WCOption, string> {
                        { WCOption.Water, Utilities.GetDescription(WCOption.Water) },
                        { WCOption.Surface, Utilities.GetDescription(WCOption.Surface) }
                    };
					cboLayerOption.DataSource = new BindingSource(o, null);
					break;
			}
		}

		/// <summary>
		/// Rebinds the quantity-group list for the current mode; does nothing until a model is
		/// loaded.
		/// </summary>
		private void BindParameterQuantities()
		{
			if (m_model == null)
				return;
			if (bVPTS)
			{
				// The source is bound before the count check, so an empty list is briefly bound
				// and then replaced by null below; `QuantityGroupsVP` is called once for each
				// step.
				cboGroup.DataSource =
					new BindingSource(m_model.Parameters.QuantityGroupsVP(), null);
				if (m_model.Parameters.QuantityGroupsVP().Count < 1)
				{
					// With no groups, the combo is cleared, and the layer-item handler still runs
					// so dependent controls refresh against an empty selection.
					cboGroup.DataSource = null;
					cbLayItem_SelectedIndexChanged(null, null);
					return;
				}
			}
			else
			{
				// The `false` argument is passed to `QuantityGroupsTS` both when binding and when
				// counting, so both calls see the same set of groups.
				cboGroup.DataSource = new BindingSource(
					m_model.Parameters.QuantityGroupsTS(false), null);
				if (m_model.Parameters.QuantityGroupsTS(false).Count < 1)
				{
					cboGroup.DataSource = null;
					cbLayItem_SelectedIndexChanged(null, null);
					return;
				}
			}
			// Unlike `cboLayerOption`, this list shows the `Key` of each item and returns its
			// `Value`.
			cboGroup.DisplayMember = "Key";
			cboGroup.ValueMember = "Value";
			// The handler is invoked directly with null sender and event args, so it must not rely
			// on either.
			cbLayItem_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Adjusts layer limits, class lists and layer-option choices for one parameter; parameters
		/// without a case change only `cboClass.Enabled`.
		/// </summary>
		private void BindParamComboBox(Parameters param)
		{
			// This runs before the null-model check, so `cboClass` is enabled even when no model
			// is loaded.
			cboClass.Enabled = true;
			if (m_model == null)
				return;
			switch (param)
			{
				case Parameters.Velocity:
				case Parameters.VelX:
				case Parameters.VelY:
				case Parameters.VelZ:
				case Parameters.VelDir:
				case Parameters.VelFlow:
				case Parameters.Density:
				case Parameters.Turbulence:
					// Water-column quantities allow layer numbers up to the grid's `KC` layers.
					nudLayer.Maximum = m_model.Grid.KC;
					break;
				case Parameters.ExtinctionCoeff:
					// The two checkboxes are hidden and their row is reused: the label and units
					// combo move up to `chkNutrient`'s top.
					chkNutrient.Visible = false;
					chkDominance.Visible = false;
					gbWQ.Visible = true;
					gbClass.Visible = false;
					lblWQType.Text = "Type of Light Extinction";
					lblWQType.Top = chkNutrient.Top;
					cboWQUnits.Top = chkNutrient.Top - 2;
					// The group box ends 6 pixels below the label; for example, a label at `Top`
					// 20 with `Height` 13 gives a box height of 39.
					gbWQ.Height = lblWQType.Top + lblWQType.Height + 6;
					populateBedAvgDDL();
					// Phytoplankton class names are bound only when algae groups exist and the
					// module is present; otherwise `cboClass` keeps its previous source.
					if (m_model.NALGAE > 0 && m_model.PhytoModule != null)
						cboClass.DataSource = get_phyto_class_names();
					break;
				case Parameters.NutrientLimitation:
				case Parameters.GrowthLimitation:
					chkNutrient.Visible = true;
					chkDominance.Visible = true;
					gbWQ.Visible = true;
					gbClass.Visible = false;
					lblWQType.Text = "Type of nutrient";
					// Here the checkboxes stay visible, so the label sits 6 pixels below
					// `chkNutrient`, and the units combo sits 2 pixels above the label.
					lblWQType.Top = chkNutrient.Top + chkNutrient.Height + 6;
					cboWQUnits.Top = lblWQType.Top - 2;
					gbWQ.Height = lblWQType.Top + lblWQType.Height + 6;
					// `GrowthLimitation` passes 0 and `NutrientLimitation` passes 1 to
					// `populateDisplayDDL`.
					var index = param == Parameters.GrowthLimitation ? 0 : 1;
					populateDisplayDDL(index);
					if (m_model.NALGAE > 0 && m_model.PhytoModule != null)
						cboClass.DataSource = get_phyto_class_names();
					break;
				case Parameters.ErosionFlux:
				case Parameters.DepositionFlux:
					cboBedOption.SelectedIndex = 0;
					// Bed quantities are indexed by bed layer, so the limit is the bed layer count
					// `KB` rather than `KC`.
					nudLayer.Maximum = m_model.KB;
					if (m_model.NSXD > 0 && m_model.SedimentModule != null)
					{
						var scs = new List<SedimentClass>();
						// Cohesive classes are listed before noncohesive ones; if neither kind is
						// switched on, an empty list is bound.
						if (m_model.IsCohesiveOn)
							scs.AddRange(m_model.SedimentModule.Classes.Where(x => !x.IsNonCohesive).ToList());
						if (m_model.IsNoncohesiveOn)
							scs.AddRange(m_model.SedimentModule.Classes.Where(x => x.IsNonCohesive).ToList());
						cboClass.DataSource = scs;
					}
					// Flux options start with `All`, whereas bed-state parameters below start with
					// `BedWater`; no selection index is set after binding.
					var bd = new Dictionary<BedOption, string> {
                        { BedOption.All, Utilities.GetDescription(BedOption.All) },
                        { BedOption.TotalSurfaceLayers, Utilities.GetDescription(BedOption.TotalSurfaceLayers) },
                        { BedOption.SurfaceActiveLayer, Utilities.GetDescription(BedOption.SurfaceActiveLayer) }
                    };
					cboLayerOption.DataSource = new BindingSource(bd, null);
					cboLayerOption.DisplayMember = "Value";
					cboLayerOption.ValueMember = "Key";
					break;
				case Parameters.Bed_Mass:
				case Parameters.Bed_Thick:
				case Parameters.Bed_Porosity:
				case Parameters.BedComposition:
				case Parameters.Bed_DryDensity:
				case Parameters.BedVoidRatio:
					cboBedOption.SelectedIndex = 0;
					nudLayer.Maximum = m_model.KB;
					if (m_model.NSXD > 0 && m_model.SedimentModule != null)
					{
						var scs2 = new List<SedimentClass>();
						if (m_model.IsCohesiveOn)
							scs2.AddRange(m_model.SedimentModule.Classes.Where(x => !x.IsNonCohesive).ToList());
						if (m_model.IsNoncohesiveOn)
							scs2.AddRange(m_model.SedimentModule.Classes.Where(x => x.IsNonCohesive).ToList());
						cboClass.DataSource = scs2;
					}
					var bed2 = new Dictionary<BedOption, string> {
                        { BedOption.BedWater, Utilities.GetDescription(BedOption.BedWater) },
                        { BedOption.TotalSurfaceLayers, Utilities.GetDescription(BedOption.TotalSurfaceLayers) },
                        { BedOption.SurfaceActiveLayer, Utilities.GetDescription(BedOption.SurfaceActiveLayer) }
                    };
					// Only `BedComposition` gains the all-layers, all-classes choice, making four
					// entries.
					if (param == Parameters.BedComposition)
						bed2.Add(BedOption.AllLayersAllClasses, Utilities.GetDescription(BedOption.AllLayersAllClasses));
					cboLayerOption.DataSource = new BindingSource(bed2, null);
					cboLayerOption.DisplayMember = "Value";
					cboLayerOption.ValueMember = "Key";
					break;
				case Parameters.Bed_D50:
				case Parameters.BedGrainSizeD90:
				case Parameters.BedArmoring:
					cboBedOption.SelectedIndex = 0;
					nudLayer.Maximum = m_model.KB;
					if (m_model.NSXD > 0 && m_model.SedimentModule != null)
					{
						var scs3 = new List<SedimentClass>();
						if (m_model.IsCohesiveOn)
							scs3.AddRange(m_model.SedimentModule.Classes.Where(x => !x.IsNonCohesive).ToList());
						if (m_model.IsNoncohesiveOn)
							scs3.AddRange(m_model.SedimentModule.Classes.Where(x => x.IsNonCohesive).ToList());
						cboClass.DataSource = scs3;
					}
					// Grain-size and armoring parameters add the total-sediment-layers choice to
					// the three shared bed options.
					var bd3 = new Dictionary<BedOption, string> {
                        { BedOption.BedWater, Utilities.GetDescription(BedOption.BedWater) },
                        { BedOption.TotalSurfaceLayers, Utilities.GetDescription(BedOption.TotalSurfaceLayers) },
                        { BedOption.SurfaceActiveLayer, Utilities.GetDescription(BedOption.SurfaceActiveLayer) },
                        { BedOption.TotalSedLayers, Utilities.GetDescription(BedOption.TotalSedLayers) }
                    };
					cboLayerOption.DataSource = new BindingSource(bd3, null);
					cboLayerOption.DisplayMember = "Value";
					cboLayerOption.ValueMember = "Key";
					break;
				case Parameters.Bed_Toxics:
					{
						// Bed toxics get five layer choices, including the single-class and
						// all-classes variants across all layers.
						var bedOptions = new Dictionary<BedOption, string> {
							{ BedOption.BedWater, Utilities.GetDescription(BedOption.BedWater) },
							{ BedOption.SurfaceActiveLayer, Utilities.GetDescription(BedOption.SurfaceActiveLayer) },
							{ BedOption.TotalSurfaceLayers, Utilities.GetDescription(BedOption.TotalSurfaceLayers) },
							{ BedOption.AllLayersAllClasses, Utilities.GetDescription(BedOption.AllLayersAllClasses) },
							{ BedOption.AllLayersOneClasses, Utilities.GetDescription(BedOption.AllLayersOneClasses) }
						};
						cboLayerOption.DataSource = new BindingSource(bedOptions, null);
						cboLayerOption.DisplayMember = "Value";
						cboLayerOption.ValueMember = "Key";
						nudLayer.Maximum = m_model.KB;
						cboBedOption.SelectedIndex = 0;
						if (m_model.NTOX > 0 && m_model.ToxicModule != null)
							cboClass.DataSource = m_model.ToxicModule.Classes;
						break;
					}
				case Parameters.Toxics:
					{
						// Water-column toxics offer water, the `AirOil` option and surface.
						var options2 = new Dictionary<WCOption, string> {
                            { WCOption.Water, Utilities.GetDescription(WCOption.Water) },
                            { WCOption.AirOil, Utilities.GetDescription(WCOption.AirOil) },
                            { WCOption.Surface, Utilities.GetDescription(WCOption.Surface) }
                        };
						cboLayerOption.DataSource = new BindingSource(options2, null);
						cboLayerOption.DisplayMember = "Value";
						cboLayerOption.ValueMember = "Key";
						// Toxics in the water column are layered by `KC`, while `Bed_Toxics` above
						// uses `KB`.
						nudLayer.Maximum = m_model.Grid.KC;
						cboBedOption.SelectedIndex = 0;
						if (m_model.NTOX > 0 && m_model.ToxicModule != null)
							cboClass.DataSource = m_model.ToxicModule.Classes;
						break;
					}
				case Parameters.Salinity:
				case Parameters.Temperature:
					nudLayer.Maximum = m_model.Grid.KC;
					break;
				case Parameters.Dye:
					// Dye classes are bound only when `NDYE` is positive and the dye module
					// exists.
					nudLayer.Maximum = m_model.Grid.KC;
					if (m_model.NDYE > 0 && m_model.DyeModule != null)
						cboClass.DataSource = m_model.DyeModule.Classes;
					break;
				case Parameters.TSS:
					// `TSS` lists every sediment class and leaves `nudLayer.Maximum` unchanged.
					if (m_model.NSXD > 0 && m_model.SedimentModule != null)
						cboClass.DataSource = m_model.SedimentModule.Classes;
					break;
				case Parameters.SED:
					if (m_model.NSED > 0 && m_model.SedimentModule != null)
						cboClass.DataSource = m_model.SedimentModule.Classes.Take(m_model.NSED).ToList();
					break;
				case Parameters.SND:
					if (m_model.NSND > 0 && m_model.SedimentModule != null)
						cboClass.DataSource = m_model.SedimentModule.Classes.Skip(m_model.NSED).ToList();
					break;
				case Parameters.RefractoryPOC:
				case Parameters.LabilePOC:
				case Parameters.DissolvedOrganicCarbon:
				case Parameters.RefractoryPOP:
				case Parameters.LabilePOP:
				case Parameters.DissolvedOrganicPhosphorus:
				case Parameters.TotalPhosphate:
				case Parameters.RefractoryPON:
				case Parameters.LabilePON:
				case Parameters.DissolvedOrganicNitrogen:
				case Parameters.Ammonia:
				case Parameters.Nitrate:
				case Parameters.ParticulateBiogenicSilica:
				case Parameters.AvailableSilica:
				case Parameters.ChemicalOxygenDemand:
				case Parameters.WQ_DOX:
				case Parameters.TotalActiveMetal:
				case Parameters.WQ_FCB:
				case Parameters.DissolvedCarbonDioxide:
				case Parameters.WQ_MAC:
				case Parameters.TotalAlgae:
				case Parameters.WQ_Chla:
				case Parameters.WQ_TOC:
				case Parameters.TotalParticulateOrganicCarbon:
				case Parameters.TotalOrganicPhosphorus:
				case Parameters.TotalParticulateOrganicPhosphorus:
				case Parameters.WQ_TP:
				case Parameters.DissolvedPhosphorus:
				case Parameters.TotalOrganicNitrogen:
				case Parameters.TotalParticulateOrganicNitrogen:
				case Parameters.WQ_TKN:
				case Parameters.WQ_TN:
				case Parameters.DissolvedNitrogen:
				case Parameters.TotalSilica:
				case Parameters.DissolvedOxygenSaturation:
				case Parameters.DissolvedOxygenDeficit:
				case Parameters.BiochemicalOxygenDemand:
				case Parameters.AlgalCarbon:
				case Parameters.AlgalNitrogen:
				case Parameters.AlgalPhosphorus:
				case Parameters.AlgalGrowthRate:
				case Parameters.AlgalRespiration:
				case Parameters.AlgalPredation:
				case Parameters.NitrogenLimitation:
				case Parameters.PhosphorusLimitation:
				case Parameters.SilicaLimitation:
				case Parameters.LightLimitation:
				case Parameters.TemperatureLimitation:
				case Parameters.Reaeration:
				case Parameters.SedimentOxygenDemand:
				case Parameters.AmmoniaFlux:
				case Parameters.NitrateFlux:
				case Parameters.PhosphateFlux:
				case Parameters.SilicaFlux:
				case Parameters.CODFlux:
				case Parameters.Alkalinity:
					// All these water-quality quantities only need the layer limit; `cboClass`
					// keeps whatever source it already had.
					nudLayer.Maximum = m_model.Grid.KC;
					break;
				case Parameters.Zooplankton:
					nudLayer.Maximum = m_model.Grid.KC;
					// Zooplankton classes are bound only when `NZOOP` is positive and the module
					// exists.
					if (m_model.NZOOP > 0 && m_model.ZoopModule != null)
						cboClass.DataSource = m_model.ZoopModule.Classes;
					break;
			}
		}

		/// <summary>
		/// Returns phytoplankton class names in module order; it dereferences `PhytoModule`
		/// directly, so callers check that it is non-null first.
		/// </summary>
		private List<string> get_phyto_class_names()
		{
			List<string> list = new List<string>();
			foreach (PhytoplanktonClass item in m_model.PhytoModule.Classes)
			{
				list.Add(item.Name);
			}

			return list;
		}
	}
}
