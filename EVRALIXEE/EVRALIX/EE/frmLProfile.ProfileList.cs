/*
 * Maintains the list of chart profiles in the longitudinal profile form. It builds a view layer
 * for the quantity chosen in the controls and, when comparing runs, wraps it in a composite of the
 * current model and m_modelCompare. It adds, removes, reorders and clears entries in m_profiles,
 * then calls RefreshProfiles so lstLayers mirrors that list by index. Selecting an entry loads its
 * layer settings back into the controls. Applying a drape file copies the cells found along the
 * track into every profile, and two writers save one profile's cells as text.
 */
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace EVRALIX.EE
{
	public partial class frmLProfile : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds one layer from the quantity selected in cboQuantity and picks the layer class by
		/// parameter ID. It applies the layer, time, class and toxic options read from the form,
		/// then adds the layer either as a run comparison or directly. Nothing happens when no
		/// model is loaded or no quantity is selected.
		/// </summary>
		private void AddProfile_Click(object sender, EventArgs e)
		{
			if (this.m_model != null)
			{
				if (this.cboQuantity.SelectedItem != null)
				{
					this.m_parameter = (Parameter)this.cboQuantity.SelectedItem;
					Parameters parameterId = this.m_parameter.ID;
					// Only a vertical-slice view of a group 1300 parameter starts from the model's
					// KB as layer option; e.g. VPSlice true, group 1300 and KB 8 give 8, and
					// anything else gives 1.
					int layerOption = (this.VPSlice == true && (int)this.m_parameter.Group == 1300) ? this.m_model.KB : 1;
					int toxicOption = 1;
					int classOption = this.GetClassOption();
					// With fixed time unchecked the time index stays 0.
					int timeIdx = (this.chkFixedTime.Checked == true) ? this.tbarTime.Value : 0;
					// The new layer's ID is the profile count plus one, e.g. 3 existing profiles
					// give ID 4.
					int item = checked(this.m_profiles.Count + 1);
					EFDC_Layer eFDC_Layer = new EFDC_Layer(item, this.m_model, this.m_parameter);
					// Group 1700 layers read their DO cutoff and water-quality option from the
					// form.
					if ((int)this.m_parameter.Group == 1700)
					{
						eFDC_Layer.DOCutoff = EVRALIX.Utilities.ParseFlt(this.txtDOCutoff.Text, eFDC_Layer.DOCutoff, "");
						this.GetWQOptions(out eFDC_Layer.WQOption, out eFDC_Layer.DOCutoff);
					}
					// Parameter 1601 gets an LPTLayer carrying the time mode from the radio
					// buttons and a tolerance width.
					if ((int)parameterId == 1601)
					{
						eFDC_Layer = new LPTLayer(item, this.m_model);
						eFDC_Layer.Parameter = this.m_parameter;
						int timeOption = 0;
						float timeLen = 0f;
						this.GetTimeOption(ref timeOption, ref timeLen);
						eFDC_Layer.TimeOption = timeOption;
						eFDC_Layer.TimeLen = timeLen;
						// The tolerance box is overwritten with the grid's largest cell dimension
						// before it is parsed, so that value becomes the tolerance.
						this.txtTolerance.Text = this.m_model.Grid.GetMaxDXDY().ToString();
						float toleranceWidth = 1f;
						// If parsing fails, TryParse sets the width to 0 rather than keeping the 1
						// assigned above; negative widths are clamped to 0.
						float.TryParse(this.txtTolerance.Text, out toleranceWidth);
						((LPTLayer)eFDC_Layer).ToleraceWid = ((toleranceWidth < 0f) ? 0f : toleranceWidth);
						((LPTLayer)eFDC_Layer).UseTolerance = this.chkUseTolerance.Checked;
					}
					else
					{
						// Parameter IDs 1606 to 1610 give an oil surface layer whose tolerance is
						// read from the text box as typed.
						if ((int)parameterId == 1606 || (int)parameterId == 1607 || (int)parameterId == 1610 || (int)parameterId == 1608 || (int)parameterId == 1609)
						{
							eFDC_Layer = new EE_Surface_Oil(item);
							eFDC_Layer.Parameter = this.m_parameter;
							eFDC_Layer.Model = this.m_model;
							float toleranceWidth = 1f;
							float.TryParse(this.txtTolerance.Text, out toleranceWidth);
							((EE_Surface_Oil)eFDC_Layer).ToleraceWid = ((toleranceWidth < 0f) ? 0f : toleranceWidth);
							((EE_Surface_Oil)eFDC_Layer).UseTolerance = this.chkUseTolerance.Checked;
							int timeOption = 0;
							float timeLen = 0f;
							this.GetTimeOption(ref timeOption, ref timeLen);
							eFDC_Layer.TimeOption = timeOption;
							eFDC_Layer.TimeLen = timeLen;
						}
						else if ((int)parameterId == 102)
						{
							// Parameter 102 gives a mask layer pinned to layer option 0, time
							// index 0, fixed layer and fixed time, named after its parameter.
							eFDC_Layer = new MaskLayer(item, this.m_model);
							eFDC_Layer.Parameter = this.m_parameter;
							eFDC_Layer.Group = eFDC_Layer.Parameter.Group;
							eFDC_Layer.FixedLayer = true;
							eFDC_Layer.Name = eFDC_Layer.Parameter.Name;
							eFDC_Layer.LayerOption = 0;
							eFDC_Layer.FixedTime = true;
							eFDC_Layer.TimeIdx = 0;
						}
					}
					// These settings are applied after the type-specific construction; the Mask
					// layer keeps its own layer option and time settings.
					if ((int)parameterId != 102)
					{
						eFDC_Layer.LayerOption = layerOption;
						eFDC_Layer.FixedTime = this.chkFixedTime.Checked;
						eFDC_Layer.TimeIdx = timeIdx;
					}
					// Class and toxic options apply to every layer type, mask included.
					eFDC_Layer.ClassOption = classOption;
					eFDC_Layer.ToxicOption = toxicOption;
					float lvl = 0f;
					// GetSelectedIndex takes LayerOption by reference and fills lvl, so it can
					// replace the option set above, for the mask layer too.
					this.GetSelectedIndex(ref eFDC_Layer.LayerOption, ref lvl);
					eFDC_Layer.ToxicOption = this.cboToxic.SelectedIndex;
					// Outside slice mode a non-negative layer option clears Level, and options -2,
					// -3, -6 and -8 take the level from GetSelectedIndex; any other negative
					// option keeps the layer's existing Level.
					if (!this.VPSlice)
					{
						if (eFDC_Layer.LayerOption >= 0)
						{
							eFDC_Layer.Level = 0f;
						}
						else if (eFDC_Layer.LayerOption == -2 || eFDC_Layer.LayerOption == -3 || eFDC_Layer.LayerOption == -6 || eFDC_Layer.LayerOption == -8)
						{
							eFDC_Layer.Level = lvl;
						}
					}
					// Comparison needs both the checkbox and a second model; with the box checked
					// but no m_modelCompare, the layer goes down the ordinary path.
					if (this.chkCompare.Checked && this.m_modelCompare != null)
					{
						// Marks the layer as type 2001 and appends the run suffix, e.g. compare
						// run 2 against run 1 gives "::Run 2-Run 1".
						eFDC_Layer.Type = (LayerType)2001;
						eFDC_Layer.Name += string.Format("::Run {0}-Run {1}", this.m_modelCompare.RunID, this.m_model.RunID);
						object obj = this.CreateCompareLayer(0, this.m_parameter.ID, eFDC_Layer);
						// CreateCompareLayer returns null when IsValidLayer rejects the composite,
						// and then no profile is added.
						if (obj != null)
						{
							// The profile's chart index is the count before adding, which is its
							// position in m_profiles.
							ChartProfile chartProfile = new ChartProfile(this.m_chart, this.m_profiles.Count, this.m_model);
							chartProfile.ViewLayer = obj;
							if (obj is LPTLayer)
							{
								chartProfile.ShowGrid = false;
							}
							// The title from GetName is also written back as the layer name, so
							// the list entry and the layer carry the same name.
							chartProfile.Title = chartProfile.GetName(this.VPSlice, this.m_model);
							((EFDC_Layer)chartProfile.ViewLayer).Name = chartProfile.Title;
							// Parameter 701 profiles get a VelocityProfile attached.
							if ((int)((EFDC_Layer)chartProfile.ViewLayer).Parameter.ID == 701)
							{
								chartProfile.VelProfile = new VelocityProfile(this.m_model, chartProfile, null, null);
							}
							if (this.m_profiles != null)
							{
								// Parameters 1211, 1212 and 1213 are drawn in a single colour.
								if ((int)parameterId == 1212 || (int)parameterId == 1211 || (int)parameterId == 1213)
								{
									chartProfile.isSingleColor = true;
								}
								chartProfile.isSingleColor = true;
								this.m_profiles.Add(chartProfile);
							}
							this.RefreshProfiles(this.m_profiles);
						}
					}
					else if (this.IsValidLayer(this.m_profiles, eFDC_Layer))
					{
						// Reached only when IsValidLayer accepts the layer against the existing
						// profiles.
						ChartProfile chartProfile = new ChartProfile(this.m_chart, this.m_profiles.Count, this.m_model);
						chartProfile.ViewLayer = eFDC_Layer;
						if (eFDC_Layer is LPTLayer)
						{
							chartProfile.ShowGrid = false;
						}
						chartProfile.Title = chartProfile.GetName(this.VPSlice, this.m_model);
						((EFDC_Layer)chartProfile.ViewLayer).Name = chartProfile.Title;
						if ((int)((EFDC_Layer)chartProfile.ViewLayer).Parameter.ID == 701)
						{
							chartProfile.VelProfile = new VelocityProfile(this.m_model, chartProfile, null, null);
						}
						if (this.m_profiles != null)
						{
							if ((int)parameterId == 1212 || (int)parameterId == 1211 || (int)parameterId == 1213)
							{
								chartProfile.isSingleColor = true;
							}
							this.m_profiles.Add(chartProfile);
						}
						this.RefreshProfiles(this.m_profiles);
					}
					// Selecting the last entry makes the new profile current when one was added,
					// and loads its settings through ProfileList_SelectedIndexChanged.
					if (this.lstLayers.SelectedItems != null)
					{
						this.lstLayers.SelectedItems.Clear();
					}
					if (this.lstLayers.Items.Count > 0)
					{
						this.lstLayers.SelectedIndex = checked(this.lstLayers.Items.Count - 1);
					}
				}
			}
		}

		/// <summary>
		/// Builds a CompositeLayer of kind Minuend: its base surface takes the source layer's
		/// settings on the current model, and its secondary surface takes the same settings but
		/// points at m_modelCompare. The composite gets the given id, and its parameter is looked
		/// up again from the current model by ID. It is returned only when IsValidLayer accepts it,
		/// otherwise null.
		/// </summary>
		private object CreateCompareLayer(int id, Parameters parameterId, EFDC_Layer layer)
		{
			object result;
			if (layer != null)
			{
				// Surface IDs 0 and 1 tell the base and comparison halves apart.
				EE_Surface baseSurface = new EE_Surface(0);
				EE_Surface compareSurface = new EE_Surface(1);
				CompositeLayer compositeLayer = new CompositeLayer(id);
				compositeLayer.IsUserChanged = true;
				compositeLayer.UpdateSetting(layer);
				baseSurface.UpdateSetting(layer);
				compareSurface.UpdateSetting(layer);
				// The comparison model is assigned after UpdateSetting, so the two surfaces end up
				// differing in ID and source run.
				compareSurface.Model = this.m_modelCompare;
				compositeLayer.BaseLayer = baseSurface;
				compositeLayer.Type = (LayerType)2001;
				// Reads m_modelCompare.RunID, so a comparison model must exist; AddProfile_Click
				// checks this before calling.
				compositeLayer.Name = layer.Name + string.Format("::Run {0}-Run {1}", this.m_modelCompare.RunID, this.m_model.RunID);
				compositeLayer.IsSelectable = true;
				compositeLayer.IsEditable = false;
				compositeLayer.SameGrid = this.chkSameGrid.Checked;
				compositeLayer.SecondaryLayer = compareSurface;
				compositeLayer.Kind = ComposeType.Minuend;
				compositeLayer.Parameter = this.m_model.GetParameter(parameterId);
				if (this.IsValidLayer(this.m_profiles, compositeLayer))
				{
					result = compositeLayer;
					return result;
				}
			}
			else if (layer is EE_Vector2D)
			{
				EE_Vector2D baseVector = new EE_Vector2D(0);
				EE_Vector2D compareVector = new EE_Vector2D(1);
				baseVector.UpdateSetting(layer);
				compareVector.UpdateSetting(layer);
				compareVector.Model = this.m_modelCompare;
				CompositeVector compositeVector = new CompositeVector(id);
				compositeVector.UpdateSetting(layer);
				compositeVector.IsUserChanged = true;
				compositeVector.BaseLayer = baseVector;
				compositeVector.Type = (LayerType)2002;
				compositeVector.Name = layer.Name + string.Format("::Run {0}-Run {1}", this.m_modelCompare.RunID, this.m_model.RunID);
				compositeVector.IsSelectable = true;
				compositeVector.IsEditable = false;
				compositeVector.SameGrid = this.chkSameGrid.Checked;
				compositeVector.SecondaryLayer = compareVector;
				compositeVector.Kind = ComposeType.Minuend;
				compositeVector.Parameter = this.m_model.GetParameter(parameterId);
				if (this.IsValidLayer(this.m_profiles, compositeVector))
				{
					result = compositeVector;
					return result;
				}
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Replaces the caller's layer reference with a comparison composite built the same way as
		/// in CreateCompareLayer. It keeps the source layer's own ID and makes no IsValidLayer
		/// check.
		/// </summary>
		private void ConvertToCompareLayer(Parameters parameterId, ref EFDC_Layer layer)
		{
			if (layer != null)
			{
				EE_Surface baseSurface = new EE_Surface(0);
				EE_Surface compareSurface = new EE_Surface(1);
				baseSurface.UpdateSetting(layer);
				compareSurface.UpdateSetting(layer);
				compareSurface.Model = this.m_modelCompare;
				CompositeLayer compositeLayer = new CompositeLayer(layer.ID);
				compositeLayer.UpdateSetting(layer);
				compositeLayer.IsUserChanged = true;
				compositeLayer.BaseLayer = baseSurface;
				compositeLayer.Type = (LayerType)2001;
				compositeLayer.Name = layer.Name + string.Format("::Run {0}-Run {1}", this.m_modelCompare.RunID, this.m_model.RunID);
				compositeLayer.IsSelectable = true;
				compositeLayer.IsEditable = false;
				compositeLayer.SameGrid = this.chkSameGrid.Checked;
				compositeLayer.SecondaryLayer = compareSurface;
				compositeLayer.SecondaryLayer.Model = this.m_modelCompare;
				compositeLayer.Kind = ComposeType.Minuend;
				compositeLayer.Parameter = this.m_model.GetParameter(parameterId);
				layer = compositeLayer;
			}
			else if (layer is EE_Vector2D)
			{
				EE_Vector2D baseVector = new EE_Vector2D(0);
				EE_Vector2D compareVector = new EE_Vector2D(1);
				baseVector.UpdateSetting(layer);
				compareVector.UpdateSetting(layer);
				compareVector.Model = this.m_modelCompare;
				CompositeVector compositeVector = new CompositeVector(layer.ID);
				compositeVector.UpdateSetting(layer);
				compositeVector.IsUserChanged = true;
				compositeVector.BaseLayer = baseVector;
				compositeVector.Type = (LayerType)2002;
				compositeVector.Name = layer.Name + string.Format("::Run {0}-Run {1}", this.m_modelCompare.RunID, this.m_model.RunID);
				compositeVector.IsSelectable = true;
				compositeVector.IsEditable = false;
				compositeVector.SameGrid = this.chkSameGrid.Checked;
				compositeVector.SecondaryLayer = compareVector;
				compositeVector.Kind = ComposeType.Minuend;
				compositeVector.Parameter = this.m_model.GetParameter(parameterId);
				layer = compositeVector;
			}
		}

		/// <summary>
		/// Maps the time-mode radio buttons to options 0 to 3. Only option 1 reads a length from
		/// txtMode, passing the incoming timeLen to ParseFlt; every other option leaves timeLen
		/// unchanged.
		/// </summary>
		private void GetTimeOption(ref int timeOption, ref float timeLen)
		{
			if (this.rbMode2.Checked)
			{
				timeOption = 1;
				timeLen = EVRALIX.Utilities.ParseFlt(this.txtMode.Text, timeLen, "");
			}
			else if (this.rbMode3.Checked)
			{
				timeOption = 2;
			}
			else if (this.rbMode4.Checked)
			{
				timeOption = 3;
			}
			else
			{
				timeOption = 0;
			}
		}

		/// <summary>
		/// Counterpart of GetTimeOption: it checks the matching radio button and enables the length
		/// label and box only for option 1. Values outside 0 to 3 leave the radio buttons as they
		/// were.
		/// </summary>
		private void SetTimeOption(int timeOption, float timeLen)
		{
			this.grpMode.Enabled = true;
			this.lblMode.Enabled = false;
			this.txtMode.Enabled = false;
			switch (timeOption)
			{
			case 0:
				this.rbMode1.Checked = true;
				break;
			case 1:
				this.lblMode.Enabled = true;
				this.txtMode.Enabled = true;
				this.txtMode.Text = timeLen.ToString(Conversions.ToString(1));
				this.rbMode2.Checked = true;
				break;
			case 2:
				this.rbMode3.Checked = true;
				break;
			case 3:
				this.rbMode4.Checked = true;
				break;
			}
		}

		/// <summary>
		/// Works only in slice mode and keeps one parameter-102 profile. The first such profile
		/// found gets a new MaskLayer if its view layer is not one already. If none exists, a "Mask
		/// Layer" profile is appended. Both new mask layers draw their block line with a 5-pixel
		/// dark red pen.
		/// </summary>
		private void AddMaskLayer_Click(object sender, EventArgs e)
		{
			if (this.m_model != null)
			{
				if (this.VPSlice)
				{
					this.m_parameter = this.m_model.GetParameter((Parameters)102);
					int item = checked(this.m_profiles.Count + 1);
					// Placeholder only: every path that later uses this variable first assigns a
					// MaskLayer to it.
					EFDC_Layer eFDC_Layer = new EFDC_Layer(item, this.m_model, this.m_parameter);
					ChartProfile renderingProfile = null;
					bool found = false;
					// Only the first profile with parameter 102 is handled; the loop stops there.
					foreach (ChartProfile current in this.m_profiles)
					{
						if (current.ViewLayer is EFDC_Layer && (int)((EFDC_Layer)current.ViewLayer).Parameter.ID == 102)
						{
							if (!(current.ViewLayer is MaskLayer))
							{
								eFDC_Layer = new MaskLayer(item, this.m_model);
								eFDC_Layer.Parameter = this.m_parameter;
								((MaskLayer)eFDC_Layer).BlockLine = new Pen(Color.DarkRed, 5f);
								// The existing profile keeps its title and position; only its view
								// layer is replaced.
								current.ViewLayer = eFDC_Layer;
							}
							found = true;
							break;
						}
					}
					if (!found)
					{
						renderingProfile = new ChartProfile(this.m_chart, this.m_profiles.Count, this.m_model);
						eFDC_Layer = new MaskLayer(item, this.m_model);
						eFDC_Layer.Name = "Mask Layer";
						eFDC_Layer.Parameter = this.m_parameter;
						((MaskLayer)eFDC_Layer).BlockLine = new Pen(Color.DarkRed, 5f);
						renderingProfile.ViewLayer = eFDC_Layer;
						renderingProfile.Title = "Mask Layer";
						if (this.m_profiles != null)
						{
							this.m_profiles.Add(renderingProfile);
						}
					}
					this.RefreshProfiles(this.m_profiles);
					if (this.lstLayers.SelectedItems != null)
					{
						this.lstLayers.SelectedItems.Clear();
					}
					if (this.lstLayers.Items.Count > 0)
					{
						this.lstLayers.SelectedIndex = checked(this.lstLayers.Items.Count - 1);
					}
				}
			}
		}

		/// <summary>
		/// Skipped while m_bUpdating is set. Otherwise it loads the selected profile's layer into
		/// the controls: compare flag from type 2001, comparison model, group, quantity, time mode
		/// for group 1600, and parameter and layer options, the latter only outside slice mode.
		/// SelPrf is updated even when the profile holds no EFDC_Layer.
		/// </summary>
		private void ProfileList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.m_bUpdating)
			{
				if (this.m_model != null)
				{
					if (this.lstLayers.SelectedItem != null)
					{
						// Indexing m_profiles by the list index relies on lstLayers listing the
						// profiles in the same order.
						this.m_currentProfile = this.m_profiles[this.lstLayers.SelectedIndex];
						if (this.m_currentProfile != null && this.m_currentProfile.ViewLayer is EFDC_Layer && ((EFDC_Layer)this.m_currentProfile.ViewLayer).Parameter != null)
						{
							this.m_selectedLayer = (EFDC_Layer)this.m_currentProfile.ViewLayer;
							this.chkCompare.Checked = ((int)this.m_selectedLayer.Type == 2001);
							// Models other than the current one, in manager order, give the index
							// looked up in cboCompareModel; a model not found gives -1, which
							// clears the combo selection.
							List<object> list = new List<object>();
							foreach (Model model in m_manager.Models)
							{
								if (model != m_model)
								{
									list.Add(model);
								}
							}
							if (this.m_currentProfile.ViewLayer is CompositeLayer)
							{
								this.cboCompareModel.SelectedIndex = list.IndexOf(((CompositeLayer)this.m_currentProfile.ViewLayer).SecondaryLayer.Model);
							}
							this.cboGroup.SelectedValue = this.m_selectedLayer.Parameter.Group;
							this.cboQuantity.SelectedItem = ((EFDC_Layer)this.m_currentProfile.ViewLayer).Parameter;
							if ((int)this.m_selectedLayer.Parameter.Group == 1600)
							{
								this.SetTimeOption(this.m_selectedLayer.TimeOption, m_selectedLayer.TimeLen);
							}
							this.ArrangeParameterControls(this.m_selectedLayer.Parameter.ID);
							this.SetComboBoxSelections(this.m_selectedLayer);
							if (!this.VPSlice)
							{
								this.SetLayerOptionSelections(this.m_selectedLayer);
							}
							this.btnAddUser.Visible = true;
							this.btnAddPredefined.Visible = this.VPSlice;
							this.m_selectedLayer = (EFDC_Layer)this.m_currentProfile.ViewLayer;
						}
						this.SelPrf = this.lstLayers.SelectedIndex;
					}
				}
			}
		}

		/// <summary>
		/// Stores the drape file path, IJin and profile option on the form and the model, updates
		/// the chart, then asks Get_RM for the cells along the track plus a measure returned in
		/// num. No cells shows a message and sets DialogResult None to keep the form open. On
		/// success every profile is re-seeded and OK is set, which closes a form shown with
		/// ShowDialog.
		/// </summary>
		private void ApplyDrapeFile_Click(object sender, EventArgs e)
		{
			this.ListCells = new List<Cell>();
			double num = 0.0;
			this.m_drapfile = this.txtDrapeFile.Text;
			this.m_model.DrapeFile = this.m_drapfile;
			this.m_ijin = (int)this.nudIJin.Value;
			this.m_model.IJin = this.m_ijin;
			// With no option button checked, m_lpOpt keeps its previous value.
			if (this.rbDrapeFile.Checked)
			{
				this.m_lpOpt = 0;
			}
			else if (this.rbLayers.Checked)
			{
				this.m_lpOpt = 1;
			}
			else if (this.rbInterpolate.Checked)
			{
				this.m_lpOpt = 2;
			}
			this.m_model.LPOpt = this.m_lpOpt;
			this.m_chart.UpdateProfile(this.m_ijin, this.m_lpOpt);
			ChartProfile chartProfile = ChartProfile.Get_RM(this.m_model, this.m_chart, this.txtDrapeFile.Text, out num, out this.ListCells);
			checked
			{
				if (this.ListCells.Count <= 0)
				{
					MessageBox.Show("No cells found along track line.");
					this.DialogResult = System.Windows.Forms.DialogResult.None;
				}
				else if (chartProfile != null && chartProfile.CellProfiles.Count > 0 && !(num <= 0.0))
				{
					// The template cells are copied once, then each profile gets its own new
					// CellProfile objects with the listed fields and an empty rects list, so no
					// cell object is shared between profiles.
					List<CellProfile> list = new List<CellProfile>();
					foreach (CellProfile current in chartProfile.CellProfiles)
					{
						list.Add(new CellProfile(current));
					}
					int num2 = 0;
					int num3 = this.m_profiles.Count - 1;
					for (int i = num2; i <= num3; i++)
					{
						this.m_profiles[i].CellProfiles.Clear();
						foreach (CellProfile current2 in list)
						{
							CellProfile cellProfile = new CellProfile();
							cellProfile.RM = current2.RM;
							cellProfile.i = current2.i;
							cellProfile.j = current2.j;
							cellProfile.L = current2.L;
							cellProfile.x = current2.x;
							cellProfile.y = current2.y;
							cellProfile.cell = current2.cell;
							cellProfile.rects = new List<RectangleD>();
							this.m_profiles[i].CellProfiles.Add(cellProfile);
						}
						// Every profile takes the template's Drapedata and the current IJin and
						// profile option.
						this.m_profiles[i].Drapedata = chartProfile.Drapedata;
						this.m_profiles[i].IJin = this.IJin;
						this.m_profiles[i].LPOpt = this.m_lpOpt;
						((EFDC_Layer)this.m_profiles[i].ViewLayer).ColorRamp = this.m_profiles[i].ColorRamp;
					}
					this.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
			}
		}

		/// <summary>
		/// Deletes any existing file, writes a header of "N" or "S" (from rbLayers) followed by
		/// IJin, e.g. "N 5", then one line per cell with x, y, Elev, RM, i, j and L. The column
		/// widths 15, 8, 15, 4, 6, 6, 4 are minimums, so wider values push later columns right.
		/// </summary>
		public void WriteFileProfileP2D(string strFileName, ChartProfile profile)
		{
			EVRALIX.Utilities.DeleteFile(strFileName);
			StreamWriter streamWriter = new StreamWriter(strFileName);
			// The finally block closes the writer even when a write throws.
			try
			{
				if (this.rbLayers.Checked)
				{
					streamWriter.WriteLine("N {0}", checked((int)this.nudIJin.Value));
				}
				else
				{
					streamWriter.WriteLine("S {0}", checked((int)this.nudIJin.Value));
				}
				int num = 0;
				int num2 = checked(profile.CellProfiles.Count - 1);
				for (int i = num; i <= num2; i++)
				{
					CellProfile cellProfile = profile.CellProfiles[i];
					streamWriter.WriteLine("{0,15}   {1,8}   {2,15}   {3,4}   {4,6}   {5,6}   {6,4}", new object[]
					{
						cellProfile.x,
						cellProfile.y,
						cellProfile.Elev,
						cellProfile.RM,
						cellProfile.i,
						cellProfile.j,
						cellProfile.L
					});
				}
			}
			finally
			{
				streamWriter.Close();
			}
		}

		/// <summary>
		/// Same content as WriteFileProfileP2D in a comma-separated layout: a quoted "North" or
		/// "South" header with IJin, a variables line naming the seven columns, then one row per
		/// cell padded to width 10.
		/// </summary>
		public void WriteFileProfileDat(string strFileName, ChartProfile profile)
		{
			EVRALIX.Utilities.DeleteFile(strFileName);
			StreamWriter streamWriter = new StreamWriter(strFileName);
			try
			{
				if (this.rbLayers.Checked)
				{
					streamWriter.WriteLine(string.Format("\"North\" {0}", checked((int)this.nudIJin.Value)));
				}
				else
				{
					streamWriter.WriteLine(string.Format("\"South\" {0}", checked((int)this.nudIJin.Value)));
				}
				streamWriter.WriteLine(string.Format("variables={0}, {1}, {2}, {3}, {4}, {5}, {6}", new object[]
				{
					"x",
					"y",
					"Elev",
					"RM",
					"i",
					"j",
					"L"
				}));
				int num = 0;
				int num2 = checked(profile.CellProfiles.Count - 1);
				for (int i = num; i <= num2; i++)
				{
					CellProfile cellProfile = profile.CellProfiles[i];
					streamWriter.WriteLine(string.Format("{0,10}, {1,10},  {2,10}, {3,10}, {4,10}, {5,10}  {6,10}", new object[]
					{
						cellProfile.x,
						cellProfile.y,
						cellProfile.Elev,
						cellProfile.RM,
						cellProfile.i,
						cellProfile.j,
						cellProfile.L
					}));
				}
			}
			finally
			{
				streamWriter.Close();
			}
		}

		/// <summary>
		/// Only fills txtDrapeFile; the file is read when ApplyDrapeFile_Click runs. The dialog
		/// starts in the working folder for the model's analysis path, and the chosen file's folder
		/// becomes the new working folder. Any exception is shown in a message box.
		/// </summary>
		private void BrowseDrapeFile_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Title = "SELECT GDRAPE FILE";
				openFileDialog.Filter = "DAT Files (*.dat)|*.dat|All files (*.*)|*.*";
				openFileDialog.FilterIndex = 1;
				openFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder(this.m_model.AnalysisPath);
				if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					this.txtDrapeFile.Text = openFileDialog.FileName;
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		private void RemoveProfiles_Click(object sender, EventArgs e)
		{
			// Removes selected indices from highest to lowest so earlier removals do not shift
			// later ones; e.g. selected 1 and 3 remove 3, then 1.
			foreach (int current in Enumerable.Reverse<int>(Enumerable.Select<int, int>(Enumerable.Cast<int>(this.lstLayers.SelectedIndices), (int index) => index)))
			{
				this.m_profiles.RemoveAt(current);
			}
			this.RefreshProfiles(this.m_profiles);
		}

		private void ClearProfiles_Click(object sender, EventArgs e)
		{
			// Emptying m_profiles and refreshing also empties lstLayers.
			this.m_profiles.Clear();
			this.RefreshProfiles(this.m_profiles);
		}

		/// <summary>
		/// Moves each selected profile one place up, in ascending index order, and reselects the
		/// moved profiles. The indices are copied first because RefreshProfiles and ClearSelected
		/// change the list's selection.
		/// </summary>
		private void MoveProfileUp_Click(object sender, EventArgs e)
		{
			int[] array = new int[this.lstLayers.SelectedIndices.Count];
			int num = 0;
			checked
			{
				int num2 = array.Length - 1;
				for (int i = num; i <= num2; i++)
				{
					array[i] = this.lstLayers.SelectedIndices[i];
				}
				int num3 = 0;
				int num4 = array.Length - 1;
				for (int j = num3; j <= num4; j++)
				{
					ChartProfile item = this.m_profiles[array[j]];
					this.m_profiles.Remove(item);
					// A profile already at the top wraps to the bottom: with 4 profiles, removing
					// index 0 leaves Count 3, the index becomes 4, and insertion at 3 puts it
					// last.
					if (array[j] < 1)
					{
						array[j] = this.m_profiles.Count + 1;
					}
					this.m_profiles.Insert(array[j] - 1, item);
					array[j]--;
				}
				this.RefreshProfiles(this.m_profiles);
				this.lstLayers.ClearSelected();
				// MultiExtended lets several indices be reselected at once.
				this.lstLayers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
				int num6 = 0;
				int num7 = array.Length - 1;
				for (int k = num6; k <= num7; k++)
				{
					this.lstLayers.SelectedIndices.Add(array[k]);
				}
			}
		}

		/// <summary>
		/// Moves each selected profile one place down, in ascending index order, and reselects the
		/// moved profiles.
		/// </summary>
		private void MoveProfileDown_Click(object sender, EventArgs e)
		{
			int[] array = new int[this.lstLayers.SelectedIndices.Count];
			int num = 0;
			checked
			{
				int num2 = array.Length - 1;
				for (int i = num; i <= num2; i++)
				{
					array[i] = this.lstLayers.SelectedIndices[i];
				}
				int num3 = 0;
				int num4 = array.Length - 1;
				for (int j = num3; j <= num4; j++)
				{
					ChartProfile item = this.m_profiles[array[j]];
					this.m_profiles.Remove(item);
					// A profile at the bottom wraps to the top: with 4 profiles, removing index 3
					// leaves Count 3, 3 >= 3 sets -1, and insertion at 0 puts it first.
					if (array[j] >= this.m_profiles.Count)
					{
						array[j] = -1;
					}
					this.m_profiles.Insert(array[j] + 1, item);
					array[j]++;
				}
				this.RefreshProfiles(this.m_profiles);
				this.lstLayers.ClearSelected();
				this.lstLayers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
				int num6 = 0;
				int num7 = array.Length - 1;
				for (int k = num6; k <= num7; k++)
				{
					this.lstLayers.SelectedIndices.Add(array[k]);
				}
			}
		}

		/// <summary>
		/// Apply runs the same steps as the drape-file apply button, including its DialogResult
		/// handling.
		/// </summary>
		private void ApplyButton_Click(object sender, EventArgs e)
		{
			this.ApplyDrapeFile_Click(sender, e);
		}
	}
}
