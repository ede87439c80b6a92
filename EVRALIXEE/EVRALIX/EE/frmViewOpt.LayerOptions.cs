/*
 * Builds and manages the layers shown by the view options form and keeps the form's controls in
 * step with them. Comparison layers are made by rendering one parameter at one time for both
 * m_model and m_modelCompare, then wrapping the two results in a composite layer whose base is the
 * primary run's layer. The layer-option combo is rebound for each group with enum keys. Getter
 * methods read the selections back into enums, with fallback defaults. SetLayerOption and
 * SetBedLayerOption turn a stored integer LayerOption back into combo selections. AddLayer_3D,
 * ReplaceLayer_2D and EditLayer_Click move layers between m_control and the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using OpenTK;

namespace EVRALIX.EE
{
    public partial class frmViewOpt : System.Windows.Forms.Form
    {

		#region COMPOSITELAYERS

		/// <summary>
		/// Renders the same parameter and display options once for m_model and once for
		/// m_modelCompare through EFDC_Layers.ChangeViewOptions3D, then wraps them in a composite.
		/// Returns null when TM lies outside either run's result window, or when the first layer is
		/// neither a volume nor a surface.
		/// </summary>
		private EFDC_Layer CreateCompositeLayerVolume(int modelGridType, Parameters PAR, double TM, int I, int L, object J, int INX, int IBK1 = 0,
			int IBK2 = 0, int ISKP = 0, int ISKPL = 0, float ISCL = 0, int ISPEC = 0, float MSL = 0, IODiagnostic myDiagnostic = null, bool useBeltaVia = false)
		{
			//Check this scenarios
			if (TM < m_model.Results.TimeBegin || TM > m_model.Results.TimeEnd) { return null; }
			// Both runs need results at TM. Checking only the primary run would let the compare
			// layer be built for a time the second run does not cover.
			if (TM < m_modelCompare.Results.TimeBegin || TM > m_modelCompare.Results.TimeEnd) { return null; }
			//Make first Layer
			EFDC_Layer FisrtLayer = null;
			// FisrtLayer starts as null and is filled through the ref argument. Its runtime type
			// selects the composite branch below.
			EFDC_Layers.ChangeViewOptions3D(m_view3D.Viewer, modelGridType, m_model, PAR, TM, I, L, J, ref FisrtLayer, INX, IBK1, IBK2, ISKP, ISKPL, ISCL, ISPEC, MSL, myDiagnostic, false, false);
			EFDC_Layer SecondLayer = null;
			EFDC_Layers.ChangeViewOptions3D(m_view3D.Viewer, modelGridType, m_modelCompare, PAR, TM, I, L, J, ref SecondLayer, INX, IBK1, IBK2, ISKP, ISKPL, ISCL, ISPEC, MSL, myDiagnostic, false, false);
			if (FisrtLayer is EE_Volume)
			{
				// Water depth and bottom elevation come only from the primary model at TM and
				// index I, so the composite volume takes the first run's geometry.
				float[] depth = this.m_model.Results.GetWaterDepth(TM, I, null);
				float[] bottomElevation = this.m_model.Results.GetBottomElevation(TM, I, null);
				//Make Composite
				var pr = m_model.GetParameter(PAR);
				// The name adds the compare run ID first, so compare run 2 against primary run 1
				// gives "... RUN 2 - RUN 1". SameGrid copies the form's Check_CompareSameGrid
				// state.
				var CLV = new CompositeLayerVolume(m_view3D.Viewer, modelGridType, m_model, pr, TM, null, depth, bottomElevation)
				{
					LayerOption = L,
					ClassOption = INX,
					IsUserChanged = true,
					BaseLayer = (EE_Volume)FisrtLayer,
					Type = LayerType.GD_CompositeLayer,
					Name = FisrtLayer.Name + String.Format(" RUN {0} - RUN {1}", m_modelCompare.RunID, m_model.RunID),
					IsSelectable = true,
					IsEditable = false,
					SameGrid = Check_CompareSameGrid.Checked,
					SecondaryLayer = (EE_Volume)SecondLayer,
					Kind = ComposeType.Minuend
				};
				CLV.Parameter = m_model.GetParameter(PAR);
				// AssignData_Volume runs after BaseLayer, SecondaryLayer and Parameter are set,
				// because it fills the composite from them.
				CLV.AssignData_Volume();
				return CLV;
			}
			else if (FisrtLayer is EE_Surface)
			{
				// In this 3D path a surface gets a plain CompositeLayer, and FixedTime and
				// FixedLayer are left unset, unlike the 2D path.
				CompositeLayer CL = new CompositeLayer(modelGridType)
				{
					LayerOption = L,
					ClassOption = INX,
					IsUserChanged = true,
					BaseLayer = (EE_Surface)FisrtLayer,
					Type = LayerType.GD_CompositeLayer,
					Name = FisrtLayer.Name + String.Format(" RUN {0} - RUN {1}", m_modelCompare.RunID, m_model.RunID),
					IsSelectable = true,
					IsEditable = false,
					SameGrid = Check_CompareSameGrid.Checked,
					SecondaryLayer = (EE_Surface)SecondLayer,
					Kind = ComposeType.Minuend,
				};
				CL.Parameter = m_model.GetParameter(PAR);

				CL.AssignData();
				return CL;
			}
			return null;
		}


		/// <summary>
		/// Both runs go through EFDC_Layers.ChangeViewOptions. A surface first layer gives a
		/// CompositeLayer and a 2D vector gives a CompositeVector. Any other type, or a TM outside
		/// either run's window, returns null.
		/// </summary>
		private EFDC_Layer CreateCompositeLayer(int modelGridType, Parameters PAR, double TM, int I, int L, object J, int INX, int IBK1 = 0,
			int IBK2 = 0, int ISKP = 0, int ISKPL = 0, float ISCL = 0, int ISPEC = 0, float MSL = 0, IODiagnostic myDiagnostic = null, bool useBeltaVia = false)
		{
			//Check this scenarios
			if (TM < m_model.Results.TimeBegin || TM > m_model.Results.TimeEnd) { return null; }
			if (TM < m_modelCompare.Results.TimeBegin || TM > m_modelCompare.Results.TimeEnd) { return null; }
			//Make first Layer
			EFDC_Layer FisrtLayer = null;
			EFDC_Layers.ChangeViewOptions(modelGridType, m_model, PAR, TM, I, L, J, ref FisrtLayer, INX, IBK1, IBK2, ISKP, ISKPL, ISCL, ISPEC, MSL, myDiagnostic, false, false);
			EFDC_Layer SecondLayer = null;
			EFDC_Layers.ChangeViewOptions(modelGridType, m_modelCompare, PAR, TM, I, L, J, ref SecondLayer, INX, IBK1, IBK2, ISKP, ISKPL, ISCL, ISPEC, MSL, myDiagnostic, false, false);
			//Make Composite
			if (FisrtLayer is EE_Surface)
			{
				var CL = new CompositeLayer(modelGridType)
				{
					LayerOption = L,
					ClassOption = INX,
					IsUserChanged = true,
					BaseLayer = (EE_Surface)FisrtLayer,
					Type = LayerType.GD_CompositeLayer,
					Name = FisrtLayer.Name + String.Format(" RUN {0} - RUN {1}", m_modelCompare.RunID, m_model.RunID),
					IsSelectable = true,
					IsEditable = false,
					SameGrid = Check_CompareSameGrid.Checked,
					SecondaryLayer = (EE_Surface)SecondLayer,
					Kind = ComposeType.Minuend,
				};
				CL.Parameter = m_model.GetParameter(PAR);
				CL.AssignData();
				// FixedTime and FixedLayer copy the compare checkboxes after AssignData has run.
				CL.FixedTime = Check_CompareSameTime.Checked;
				CL.FixedLayer = Check_CompareSameLayer.Checked;
				return CL;
			}
			else if (FisrtLayer is EE_Vector2D)
			{
				// Same setup as the surface branch, but with the vector types and
				// LayerType.GD_CompositeVector.
				EVRALIX.EFDC.CompositeVector CV = new CompositeVector(modelGridType)
				{
					LayerOption = L,
					ClassOption = INX,
					IsUserChanged = true,
					BaseLayer = (EE_Vector2D)FisrtLayer,
					Type = LayerType.GD_CompositeVector,
					Name = FisrtLayer.Name + String.Format(" RUN {0} - RUN {1}", m_modelCompare.RunID, m_model.RunID),
					IsSelectable = true,
					IsEditable = false,
					SameGrid = Check_CompareSameGrid.Checked,
					SecondaryLayer = (EE_Vector2D)SecondLayer,
					Kind = ComposeType.Minuend,
				};
				CV.Parameter = m_model.GetParameter(PAR);
				CV.AssignData();
				CV.FixedTime = Check_CompareSameTime.Checked;
				CV.FixedLayer = Check_CompareSameLayer.Checked;
				return CV;
			}
			else
				return null;
		}

		#endregion

		/// <summary>
		/// Each combo entry is an enum Key shown by its description Value, bound through a
		/// BindingSource over a dictionary. Groups not listed keep the previous binding. The key
		/// type matters because the getters below cast SelectedItem to a KeyValuePair of one
		/// specific enum.
		/// </summary>
		public void BindLayerOption(Group group)
		{
			this.cboLayerOption.DisplayMember = "Value";
			this.cboLayerOption.ValueMember = "Key";
            switch (group)
            {
                // These four groups share the five-entry WCOption list, which includes the
                // mid-water and total-loads choices.
                case Group.NutrientWASP:
				case Group.Toxics:
				case Group.WaterColumn:
				case Group.WaterQuality:

				{
					var dicLayerOption = new Dictionary<WCOption, String>();
					dicLayerOption.Add(WCOption.DepthAvg, Utilities.GetDescription<WCOption>(WCOption.DepthAvg));
					dicLayerOption.Add(WCOption.ByLayer, Utilities.GetDescription<WCOption>(WCOption.ByLayer));
					dicLayerOption.Add(WCOption.BotLay, Utilities.GetDescription<WCOption>(WCOption.BotLay));
					dicLayerOption.Add(WCOption.Water_Mid, Utilities.GetDescription<WCOption>(WCOption.Water_Mid));
					dicLayerOption.Add(WCOption.TotalLoads_From_Start, Utilities.GetDescription<WCOption>(WCOption.TotalLoads_From_Start));
					this.cboLayerOption.DataSource = new BindingSource(dicLayerOption, null);
				}
				break;
				// Sediment bed keys are BedOption, so only getSelectedBedLayerOption reads this
				// binding correctly.
				case Group.SedimentBed:
                {
					var dicLayerOption = new Dictionary<BedOption, String>();
					dicLayerOption.Add(BedOption.ByLayer, Utilities.GetDescription<BedOption>(BedOption.ByLayer));
					dicLayerOption.Add(BedOption.BotLay, Utilities.GetDescription<BedOption>(BedOption.BotLay));
					dicLayerOption.Add(BedOption.TopLay, Utilities.GetDescription<BedOption>(BedOption.TopLay));
					this.cboLayerOption.DataSource = new BindingSource(dicLayerOption, null);
				}
                break;
			// Velocities and ShellfishFarm offer only depth average and by-layer.
			case Group.Velocities:
                {
					var dicLayerOption = new Dictionary<WCOption, String>();
					dicLayerOption.Add(WCOption.DepthAvg, Utilities.GetDescription<WCOption>(WCOption.DepthAvg));
					dicLayerOption.Add(WCOption.ByLayer, Utilities.GetDescription<WCOption>(WCOption.ByLayer));
					this.cboLayerOption.DataSource = new BindingSource(dicLayerOption, null);
				}
                break;
				case Group.ShellfishFarm:
                {
					var dicLayerOption = new Dictionary<WCOption, String>();
					dicLayerOption.Add(WCOption.DepthAvg, Utilities.GetDescription<WCOption>(WCOption.DepthAvg));
					dicLayerOption.Add(WCOption.ByLayer, Utilities.GetDescription<WCOption>(WCOption.ByLayer));
					this.cboLayerOption.DataSource = new BindingSource(dicLayerOption, null);
				}
				break;
			}
        }

        /// <summary>
        /// If cboLayerOption is bound to BedOption keys, the cast below throws and the catch returns
        /// Vertical_Average. A hidden combo or an empty selection gives the same default.
        /// </summary>
        private WCOption getSelectedLayerOption()
        {
            try
            {
                if (!this.cboLayerOption.Visible || cboLayerOption.SelectedItem == null) return WCOption.DepthAvg;
				var curItem = (KeyValuePair<WCOption, String>)this.cboLayerOption.SelectedItem;
				return curItem.Key;
			}
            catch (Exception)
            {
                return WCOption.DepthAvg;
            }
        }

        /// <summary>
        /// Falls back to BotLay when the combo is hidden, nothing is selected, or the items are not
        /// BedOption pairs and the cast throws.
        /// </summary>
        private BedOption getSelectedBedLayerOption()
		{
			try
			{
				if (!cboLayerOption.Visible || cboLayerOption.SelectedItem == null) return BedOption.BotLay;
				var curItem = (KeyValuePair<BedOption, String>)this.cboLayerOption.SelectedItem;
				return curItem.Key;
			}
            catch { return BedOption.BotLay; }
		}

        /// <summary>
        /// Reads the same Combo_BioEstimations as getSelectedWQBioFactor but casts to a different
        /// enum pair. Whichever enum the combo holds, the other getter's cast throws and it returns
        /// its default: Daily here, Salinity there.
        /// </summary>
        private WQBioUnitOptions getSelectedWQBioUnitOption()
		{
			try
			{
				if (!Combo_BioEstimations.Visible || Combo_BioEstimations.SelectedItem == null) return WQBioUnitOptions.Daily;
				var curItem = (KeyValuePair<WQBioUnitOptions, String>)Combo_BioEstimations.SelectedItem;
				return curItem.Key;
			}
            catch { return WQBioUnitOptions.Daily; }
		}

        private WQBioGrowthFactorOptions getSelectedWQBioFactor()
		{
			try
			{
				if (!Combo_BioEstimations.Visible || Combo_BioEstimations.SelectedItem == null) return WQBioGrowthFactorOptions.Salinity;
				var curItem = (KeyValuePair<WQBioGrowthFactorOptions, String>)Combo_BioEstimations.SelectedItem;
				return curItem.Key;
			}
            catch { return WQBioGrowthFactorOptions.Salinity; }
		}
        /// <summary>
        /// Reads the item at a given index, not the current selection. A hidden combo or an index
        /// outside 0..Count-1 returns ByLayer. There is no try, so items of another key type throw
        /// here.
        /// </summary>
        private WCOption getOptionFromString(int itemIndex)
		{
            if (!cboLayerOption.Visible || (itemIndex < 0) || (itemIndex >= cboLayerOption.Items.Count)) return WCOption.ByLayer;
			var selItem = (KeyValuePair<WCOption, String>)cboLayerOption.Items[itemIndex];
            return selItem.Key;	
		}

		/// <summary>
		/// Unboxes SelectedItem directly, so an empty selection or items that are not
		/// KeyValuePair&lt;Group,String&gt; throw.
		/// </summary>
		private Group getGroup()
		{
			var curGroup = (KeyValuePair<Group, String>)this.cboGroup.SelectedItem;
			return curGroup.Key;
		}
		
		private EVRALIX.EFDC.Parameter.Parameter getParameter()
		{
			// ShellfishFarm ignores the parameter combo and always uses the model's Shellfish3D
			// parameter.
			if (m_group == Group.ShellfishFarm) return m_model.GetParameter(Parameters.Shellfish3D);
            else return ((EVRALIX.EFDC.Parameter.Parameter)this.cboParameter.SelectedItem);
		}
		private CellIndices getCellIndices()
		{
			// When neither left nor right is checked, the mode is ShowIJ.
			if (this.rdoLEFT.Checked) return CellIndices.ShowI;
			else if (this.rdoRIGHT.Checked) return CellIndices.ShowJ;
            else return CellIndices.ShowIJ;
		}
		/// <summary>
		/// Selects the first item whose key equals g. If none matches, index 0 is selected. Setting
		/// SelectedIndex raises the combo's selection-change handling.
		/// </summary>
		private void ChangeCV_Group(Group g)
		{
			int i = 0;
			for (int n = 0; n < this.cboGroup.Items.Count; n++)
			{
				if (((KeyValuePair<Group, String>)cboGroup.Items[n]).Key == g)
				{
					i = n;
					break;
				}
			}
			this.cboGroup.SelectedIndex = i;
		}

		/// <summary>
		/// Matches by ID rather than by reference, so a parameter object from another model still
		/// finds its entry. With no match, index 0 is selected. P must not be null.
		/// </summary>
		private void ChangeCV_Parameter(EVRALIX.EFDC.Parameter.Parameter P)
		{
			int i = 0;
			for (int n = 0; n < this.cboParameter.Items.Count; n++)
			{
				if (((EVRALIX.EFDC.Parameter.Parameter)cboParameter.Items[n]).ID == P.ID)
				{
					i = n;
					break;
				}
			}
			cboParameter.SelectedIndex = i;
		}

		//This change for compositeLayers and LPT Layer
		private void AddLayer_3D(Layer L)
		{
			if (m_control == null || m_control.Layers == null || L == null) return;
			// The ID is the layer count before adding, so it equals the new layer's index when
			// AddLayer appends it.
			L.ID = this.m_layers.Count;
			if (!isView3D)
				L.OnViewExtent += new System.EventHandler<System.EventArgs>(m_view2D.Layer_ViewExtent);
			//Add new layer
			m_layers.AddLayer(L, true, true);
			m_layers.RefreshData(null);
			m_control.Layers = m_layers;
			//Add events
			if (!isView3D)
				L.OnModifyData += new System.EventHandler<System.EventArgs>(m_view2D.EditLayer_Click);
			else
				L.OnModifyData += new System.EventHandler<System.EventArgs>(m_view3D.EditLayer_Click);
			// PropertiesChanged is wired to the collection now held by m_control, which is the
			// m_layers object assigned just above.
			L.PropertiesChanged += new System.EventHandler<System.EventArgs>(m_control.Layers.PropertiesChanged);
			//Change the index
			m_control.SelectedLayer = null;
			// SelectedLayer is set to null before L, so the selection moves from nothing to the
			// new layer.
			m_control.SelectedLayer = L;
		}

		//This change for compositeLayers and LPT Layer
		private void ReplaceLayer_2D(Layer L, bool ChangeColorRamp)
		{
			// Replaces the layer at m_control.LayerIndex and returns without change when there is
			// no valid current index. Event handlers are attached only when ChangeColorRamp is
			// true.
			if (m_control == null || m_control.Layers == null || L == null) return;
			var idx = m_control.LayerIndex;
			if (idx < 0 || idx >= m_control.Layers.Count) return;
			if (ChangeColorRamp)
			{
				//Add events (Must Be Repeated)
				if (!isView3D)
				{
					L.OnModifyData += new System.EventHandler<System.EventArgs>(m_view2D.EditLayer_Click);
					L.OnViewExtent += new System.EventHandler<System.EventArgs>(m_view2D.Layer_ViewExtent);
				}
				else
					L.OnModifyData += new System.EventHandler<System.EventArgs>(m_view3D.EditLayer_Click);
			}
			// The old layer's color bar is taken before the swap. If L has no bar it inherits this
			// one, and the bar then gets L's ramp and caption, e.g. name "Salinity" with units
			// "ppt" gives "Salinity  (ppt)".
			var cb = (m_control.Layers[idx] as Layer).ColorBar;
			bool AddedColorBar = cb != null;
			m_control.Layers[idx] = L;
            m_control.RefreshData();
			// LayerIndex is restored after RefreshData, so the replaced slot stays current.
			m_control.LayerIndex = idx;
			if (AddedColorBar)
			{
				if (L.ColorBar == null) L.ColorBar = cb;
				L.ColorBar.ColorRamp = L.ColorRamp;
				L.ColorBar.Text = L.Name + "  (" + L.UnitsLabel + ")";
			}
		}

        /// <summary>
        /// Loads the form from m_control.SelectedLayer. The type tests run in order and the first
        /// match wins, so the final EFDC_Layer branch only handles layers none of the earlier tests
        /// matched. A CVL_Grid returns without loading anything.
        /// </summary>
        public void EditLayer_Click()
		{
			if (m_control == null) return;
			var idx = m_control.LayerIndex;
			// m_update is set before LoadLayerSettings fills the controls from the selected layer.
			m_update = true;
			this.Text_Status.Text = "";
			if (m_control.SelectedLayer is LPTLayer)
			{
				var L = (LPTLayer)m_control.SelectedLayer;
				// Model is set before LoadLayerSettings, so the LPT layer refers to this form's
				// model.
				L.Model = m_model;
				this.LoadLayerSettings(L);
			}
			else if (m_control.SelectedLayer is EE_Surface)
			{
				var EL = (EE_Surface)m_control.SelectedLayer;
				this.LoadLayerSettings(EL);
                // A composite surface also checks chkCompare, putting the form into comparison
                // mode.
                if (m_control.SelectedLayer is EVRALIX.EFDC.CompositeLayer)
				{
                    chkCompare.Checked = true;
                }
			}
			else if (m_control.SelectedLayer is EE_Vector2D)
			{
				var EL = (EE_Vector2D)m_control.SelectedLayer;
				this.LoadLayerSettings(EL);
			}
			else if (m_control.SelectedLayer is CVL_Grid)
			{ return; }
			else if (m_control.SelectedLayer is EE_CellIndices)
			{
				// Cell index layers skip LoadLayerSettings. Their parameter, display mode, skip
				// counts and direction flags are copied onto the controls directly.
				var CI = (EE_CellIndices)m_control.SelectedLayer;
				this.ChangeCV_Parameter(CI.Parameter);
                if (CI.DisplayMode == CellIndices.ShowI) this.rdoLEFT.Checked = true;
                else if (CI.DisplayMode == CellIndices.ShowJ) this.rdoRIGHT.Checked = true;
                else this.rdoMIDDLE.Checked = true;
                this.nudSkipI.Value = CI.SkipI;
                this.nudSkipJ.Value = CI.SkipJ;
                this.chkEast.Checked = CI.ShowEast;
                this.chkNorth.Checked = CI.ShowSouth;
			}
			else if (m_control.SelectedLayer is EFDC_Layer)
			{
				var L = (EFDC_Layer)m_control.SelectedLayer;
				this.LoadLayerSettings(L);
			}
		}

		/// <summary>
		/// Encodes the legend radio choice as LegOpt: 1 for max class, 2 for mean, 3 for menu level
		/// and 0 otherwise. Only option 1 reads Text_Max, and it passes the incoming MaxLeg to
		/// ParseFlt as the fallback value.
		/// </summary>
		private void getColorRampLegend(ref int LegOpt, ref float MaxLeg)
		{
			if (this.RadioClassMax.Checked)
			{
				LegOpt = 1;
				MaxLeg = Utilities.ParseFlt(Text_Max.Text, MaxLeg, "");
			}
			else if (this.RadioClassMean.Checked)
			{
				
				LegOpt = 2;
			}
			else if (this.RadioMenuLevel.Checked)
				LegOpt = 3;
			else
				LegOpt = 0;
		}

		/// <summary>
		/// Reverse of getColorRampLegend: checks the matching radio and enables both the min and
		/// max boxes only for option 1. Any other code leaves the radios unchanged and both boxes
		/// disabled.
		/// </summary>
		private void setColorRampLegend(int LegOpt, float MaxLeg)
		{
			this.Enabled_Click.Enabled = true;
			this.Text_Max.Enabled = false;
			this.Text_MinValue.Enabled = false;
			switch (LegOpt)
			{
				case 1:
					this.Text_MinValue.Enabled = true;
					this.Text_Max.Enabled = true;
					this.Text_Max.Text = MaxLeg.ToString("");
					this.RadioClassMax.Checked = true;
					break;
				case 2:
					this.RadioClassMean.Checked = true;
					break;
				case 3:
					this.RadioMenuLevel.Checked = true;
					break;
				case 0:
					this.RadioClassSetDefault.Checked = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Encodes the chosen vertical option into ISPEC. A positive value is a layer number from
		/// nudLayer, and otherwise it is the enum's integer value. For example, WCOption.ByLayer
		/// with nudLayer at 3 gives 3. Where Text_Level is read, float.TryParse sets MSL to 0 for
		/// text that is not a number.
		/// </summary>
		private void getSpecialConditions(ref int ISPEC, ref float MSL)
		{
			ISPEC = -999;
			Parameters PAR;
			// For the listed parameters, ISPEC becomes the selected index of Combo_SalBiPlat,
			// which is -1 with no selection. Other parameters keep -999, and MSL is not touched.
			if (this.m_group == Group.Salinity || this.m_group == Group.Shellfish)
			{
				PAR = this.m_par.ID;
				switch (PAR)
				{
					case Parameters.WC_Salinity:
					case Parameters.WC_Temperature:
					case Parameters.WC_Dye:
					case Parameters.WC_Tox1:
					case Parameters.WC_Tox2:
					case Parameters.WQ_Ref_Depth:
					case Parameters.Shellfish_WQBio_IB1:
						{ ISPEC = Combo_SalBiPlat.SelectedIndex; }
						break;
					default:
						break;
				}
				// Shellfish_WQBio_IB1 also logs a tracking code for indexes 0 to 3. Any other
				// index logs nothing.
				if (this.m_par.ID == Parameters.Shellfish_WQBio_IB1)
				{
					switch (ISPEC)
					{
						case 0:
							TrackLogs.InsertCode((int)TrackingCode.Parms_Playback_3DSalinity_IB0, "");
							break;
						case 1:
							TrackLogs.InsertCode((int)TrackingCode.Parms_Playback_3DShellfish_IB1, "");
							break;
						case 2:
							TrackLogs.InsertCode((int)TrackingCode.Parms_Playback_3DShellfish_IB2, "");
							break;
						case 3:
							TrackLogs.InsertCode((int)TrackingCode.Parms_Playback_3DShellfish_IB3, "");
							break;
						default:
							break;
					}
				}

			}
			else if (this.m_group == Group.SedimentBed)
			{
                BedOption IBKV = getSelectedBedLayerOption();
                ISPEC = IBKV == BedOption.ByLayer ? (int)this.nudLayer.Value : (int)IBKV;
				float.TryParse(Text_Level.Text, out MSL);
			}
			else if (this.m_group == Group.SedimentFlux)
			{
			}
			else
			{
				// Groups other than those above and SedimentFlux end here. SedimentFlux leaves
				// ISPEC at -999 and MSL as passed in.
				PAR = this.m_par.ID;
				if (PAR == Parameters.WC_Velocity)
				{
					// Velocity encodes ISPEC the same way but never reads MSL.
					var wc = getSelectedLayerOption();
                    if (wc == WCOption.ByLayer) ISPEC = (int)nudLayer.Value;
                    else ISPEC = (int)wc;
				}
				else if (PAR == Parameters.WC_TotalSedClasses)
				{
                    // Total sediment classes use the bed encoding even outside the SedimentBed
                    // group.
                    BedOption IBKV = getSelectedBedLayerOption();
                    ISPEC = IBKV == BedOption.ByLayer ? (int)nudLayer.Value : (int)IBKV;
					float.TryParse(Text_Level.Text, out MSL);
				}
				else
				{
					var wc = getSelectedLayerOption();
                    ISPEC = wc == WCOption.ByLayer ? (int)nudLayer.Value : (int)wc;
					float.TryParse(Text_Level.Text, out MSL);
				}
			}
		}

		/// <summary>
		/// Decodes DL.LayerOption: a positive value is a layer number, 0 is depth average, and the
		/// negative codes map to specific WCOption entries. For example, 4 selects ByLayer and sets
		/// nudLayer to 4. Codes not listed leave the combo as it was. The dependent controls are
		/// hidden first and shown only for the cases that need them.
		/// </summary>
		private void SetLayerOption(EFDC_Layer DL)
		{
			this.nudLayer.Visible = false;
			this.lblLayerOption.Visible = false;
			this.Text_Level.Visible = false;
			if (DL.LayerOption > 0)
			{
				this.lblLayerOption.Visible = true;
				this.lblLayerOption.Text = "By Layers";
				this.nudLayer.Visible = true;
                cboLayerOption.SelectedValue = WCOption.ByLayer;
				// NumericUpDown throws if LayerOption is outside nudLayer's minimum and maximum.
				nudLayer.Value = DL.LayerOption;
			}
			else if (DL.LayerOption == 0) this.cboLayerOption.SelectedValue = WCOption.DepthAvg;
			else if (DL.LayerOption == -2) //Water_Bottom
			{
				this.lblLayerOption.Visible = true;
				this.lblLayerOption.Text = "AtLevel";
				this.cboLayerOption.SelectedValue = WCOption.BotLay;
				// A null Level gives an empty text box.
				this.Text_Level.Text = DL.Level == null ? "" : DL.Level.ToString();
			}
			else if (DL.LayerOption == -3) //Water_Middle
			{
				this.lblLayerOption.Visible = true;
				this.lblLayerOption.Text = "AtLevel";
				this.cboLayerOption.SelectedValue = WCOption.Water_Mid;
				this.Text_Level.Text = DL.Level == null ? "" : DL.Level.ToString();
			}
			else if (DL.LayerOption == -4) this.cboLayerOption.SelectedValue = WCOption.Water_AtLevel;
			else if (DL.LayerOption == -1)
				this.cboLayerOption.SelectedValue = WCOption.ByLayer;
			else if (DL.LayerOption == -7)
				this.cboLayerOption.SelectedValue = WCOption.TotalLoads_From_Start;
			else if (DL.LayerOption == -6)
				this.cboLayerOption.SelectedValue = WCOption.TotalLoads_From_LastTime;
			else if (DL.LayerOption == -5)
				this.cboLayerOption.SelectedValue = WCOption.DailyLoads;
			// The handler is called directly with null arguments, so dependent controls update for
			// the value just selected.
			ComboBox_Layer_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Bed counterpart using BedOption. Its negative codes differ from SetLayerOption, e.g. -3
		/// means BotLay here but Water_Mid there, so the caller must pick by group. It does not
		/// call the combo's change handler afterwards.
		/// </summary>
		private void SetBedLayerOption(EFDC_Layer DL)
		{
			this.nudLayer.Visible = false;
			this.lblLayerOption.Visible = false;
			this.Text_Level.Visible = false;
			if (DL.LayerOption > 0)
			{
				this.lblLayerOption.Visible = true;
				this.lblLayerOption.Text = "By Layers";
				this.nudLayer.Visible = true;
                cboLayerOption.SelectedValue = BedOption.ByLayer;
				this.nudLayer.Value = DL.LayerOption;
			}
			else if (DL.LayerOption == -3)
				this.cboLayerOption.SelectedValue = BedOption.BotLay;
			else if (DL.LayerOption == 0)
				this.cboLayerOption.SelectedValue = BedOption.AvgLays;
			else if (DL.LayerOption == -2)
				this.cboLayerOption.SelectedValue = BedOption.TopLay;
			else if (DL.LayerOption == -4)
				this.cboLayerOption.SelectedValue = BedOption.Bed_OnShallow;
			else if (DL.LayerOption == -6)
			{
				this.cboLayerOption.SelectedValue = BedOption.Bed_OnShallowNoCorr;
				this.lblLayerOption.Visible = true;
				this.lblLayerOption.Text = "AtLevel"; ;
				// Only the -6, -8 and -7 bed codes show the level label and restore Text_Level
				// from DL.Level.
				this.Text_Level.Text = DL.Level == null ? "" : DL.Level.ToString();
			}
			else if (DL.LayerOption == -8)
			{
				this.cboLayerOption.SelectedValue = BedOption.Bed_OnDeep;
				this.lblLayerOption.Visible = true;
				this.lblLayerOption.Text = "AtLevel"; ;
				this.Text_Level.Text = DL.Level == null ? "" : DL.Level.ToString();
			}
			else if (DL.LayerOption == -7)
			{
				this.cboLayerOption.SelectedValue = BedOption.FixedDepth;
				this.lblLayerOption.Visible = true;
                this.lblLayerOption.Text = "AtLevel";
				this.Text_Level.Text = DL.Level == null ? "" : DL.Level.ToString();
			}
		}
    }
}
