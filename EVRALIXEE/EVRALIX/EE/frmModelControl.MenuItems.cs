/*
 * Routes selections from the model tree menu to the editor dialogs and pop-up menus for the active
 * model. ShowEditForm splits a MainMenuItems value into a group part and an item part. It switches
 * on the group, then on the full value, and opens the matching form on m_model. After an accepted
 * dialog it refreshes the report through ShowReport and the tree through UpdateMenu or EE_Menu.
 * GetMenuItem and MenuEditBC fill the shared m_menu through AddMenuItem, and each entry is tagged
 * with the item it came from; MenuEditBC clears m_menu first, while GetMenuItem only appends.
 */
#region Using directives

using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

#endregion

namespace EVRALIX.EE
{
	public partial class frmModelControl : Form
	{
		#region Public Methods

		/// <summary>
		/// Dispatches a tree selection: selectedItem picks the form or menu, and pos is only passed
		/// on to the pop-up menu builders. A selection whose group has no case here falls through
		/// with no action.
		/// </summary>
		public void ShowEditForm(MainMenuItems selectedItem, Point pos)
		{
			int menutype = (int)selectedItem;
			// Subtracting the remainder modulo Utilities.MILLION leaves the group value that the
			// outer switch tests, and the inner switches then test the full value. A value that is
			// already a multiple of Utilities.MILLION is its own group, so group entries such as
			// Modules can match in both switches.
			int main = menutype - (menutype % Utilities.MILLION);
			switch ((MainMenuItems)main)
			{
				case MainMenuItems.General:
					{
						switch ((MainMenuItems)menutype)
						{
							case MainMenuItems.Description:
								Form desw=new frmDesc(this.m_model);
								ShowForm(desw,this.m_model,selectedItem);
								break;
								
							case MainMenuItems.ChangeLogs:
								// The second argument is passed as true to the HTML editor.
								// Run_Log is only replaced when the dialog returns OK, so Cancel
								// leaves the stored log untouched.
								var change_log = new frmHTMLEditor(this.m_model.Run_Log, true);
								Utilities.SetControlCenter(this, change_log);
								if (change_log.ShowDialog() == DialogResult.OK)
								{
									// A tracking code is recorded before the edited text is
									// stored.
									TrackLogs.InsertCode(47001);
		    						// Each font-family declaration is renamed to a property name
		    						// CSS does not define, so renderers ignore it, and the Courier
		    						// New face becomes Arial. The cleaned text, not HTMLContent
		    						// itself, becomes Run_Log.
		    						string s = change_log.HTMLContent.Replace("font-family","DoNothing");
		    						s = s.Replace("Courier New", "Arial");
		    						m_model.Run_Log = s;
									// The report is rebuilt only after the new log is stored, so
									// it shows the edited text.
									this.ShowReport(m_model,selectedItem);
								}
								break;
						}
						break;
					}

				case MainMenuItems.Domain:
					{
						switch ((MainMenuItems)menutype)
						{
							case MainMenuItems.Grid:
								frmGrid frmGridData;
								// The result of ShowForm is not checked here. IsKCUpdated alone
								// decides whether the main window refreshes its model summary, and
								// that refresh casts m_parent to frmMain.
								frmGridData = new frmGrid(m_model);
								ShowForm(frmGridData, m_model, selectedItem);
								if (frmGridData.IsKCUpdated == true)
									((frmMain)m_parent).UpdateActiveModelInfo();
								break;
							case MainMenuItems.Layers:								
								// Opens the same grid form as Grid but does not check IsKCUpdated
								// afterwards.
								ShowForm(new frmGrid(m_model),m_model,selectedItem);
								break;
						}
						break;
					}

				case MainMenuItems.Modules:
					{
						switch ((MainMenuItems)menutype)
						{
							case MainMenuItems.Modules:
								ShowForm(new frmModules(m_model), m_model, selectedItem);
								// After the module settings form closes, only the third root node
								// of the tree is rebuilt, so the tree must hold at least three
								// root nodes.
								EE_Menu.UpdateTreeMenuNode(this.treeMenu, m_model, m_culture_info, this.treeMenu.Nodes[2]);
								break;
							case MainMenuItems.HydrodynamicModule:
								// The hydrodynamic group entry itself opens no form and only
								// rebuilds the report.
								ShowReport(m_model, selectedItem);
                                break;
							case MainMenuItems.HydWind:
                                EVRALIX.EE.Hydrodynamics.frmHydroWind hydWind = new EVRALIX.EE.Hydrodynamics.frmHydroWind(m_model);
                                // hydWind is positioned against m_parent through SetControlCenter,
                                // the same pattern most dialogs in this group use.
                                Utilities.SetControlCenter(this.m_parent, hydWind);
								if (hydWind.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									// On OK the report is always rebuilt. The tree is rebuilt only
									// when the dialog also reports a changed data series.
									if (hydWind.isDataSeriesChanged)
										UpdateMenu();
								}
								break;
							case MainMenuItems.WetDry:
								EVRALIX.EE.Hydrodynamics.frmShallowWater wd = new EVRALIX.EE.Hydrodynamics.frmShallowWater(m_model);
								Utilities.SetControlCenter(this.m_parent, wd);
								// Shown without an owner argument, unlike the neighbouring dialogs
								// that pass m_parent.
								if (wd.ShowDialog() == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
								}
								break;
							case MainMenuItems.Turbulence:
								frmHydroTurb ht = new frmHydroTurb(m_model);
								Utilities.SetControlCenter(this.m_parent, ht);
								if (ht.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
								}
								break;
							case MainMenuItems.NumericalOptions:
                                EVRALIX.EE.Hydrodynamics.frmNumericalOptions non = new EVRALIX.EE.Hydrodynamics.frmNumericalOptions(m_model);
								Utilities.SetControlCenter(this.m_parent, non);
								if (non.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
								}
								break;
							case MainMenuItems.Vegetation:
								// OnRefreshInput is handed to the vegetation form as a callback.
								// An OK rebuilds the tree as well as the report.
								EVRALIX.EE.Hydrodynamics.frmVegetation veg = new EVRALIX.EE.Hydrodynamics.frmVegetation(m_model, this.OnRefreshInput);
								Utilities.SetControlCenter(this.m_parent, veg);
								if (veg.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									UpdateMenu();
								}
								break;
                            case MainMenuItems.CoriolisEffect:
                                var corilosForm = new Hydrodynamics.frmCoriolis(m_model);
								Utilities.SetControlCenter(this.m_parent, corilosForm);
								if (corilosForm.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
								}
								break;
							case MainMenuItems.DensityFactor:
                                var densityForm = new Hydrodynamics.frmDensityEffects(m_model);
								Utilities.SetControlCenter(this.m_parent, densityForm);
								if (densityForm.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
								}
								break;
							// Module group entries act as switches: with the module off nothing
							// happens, and with it on selectedItem and pos go to MenuModules.
							case MainMenuItems.SalinityModule:
							// Check to see if module is on
								if (this.m_model.IsSalinityOn == false) break;

								// Display Menu for this module
								MenuModules(selectedItem, pos);
								break;						
							case MainMenuItems.TemperatureModule:
							// Check to see if module is on
								if (this.m_model.IsTemperatureOn == false) break;

								// Display Menu for this module
								MenuModules(selectedItem, pos);
								break;								
							case MainMenuItems.TemperatureGeneral:
								// The same frmTemperature class serves the general, initial,
								// boundary, heat exchange and ice entries, and selectedItem tells
								// it which one to show.
								var tempForm=new frmTemperature(m_parent, OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, tempForm);
								if(tempForm.ShowDialog(this.m_parent) == System.Windows.Forms.DialogResult.OK)
								{	
									// Here the tree is rebuilt before the report, the reverse of
									// the boundary, heat exchange and ice cases; all of them act
									// only after OK.
									if (tempForm.IsDataSeriesChangedOrIceEnabled == true) UpdateMenu();
									ShowReport(m_model, selectedItem);
								}
								break;
							case MainMenuItems.TemperatureInitialConditions:
								// Unlike TemperatureGeneral, this entry requires the temperature
								// module to be on. It opens the form through ShowForm and checks
								// the data-series flag whatever the dialog result.
								if(this.m_model.IsTemperatureOn == false) break;
								var tempForm1 = new frmTemperature(this.m_parent, this.OnRefreshInput, this.m_model, selectedItem);
								ShowForm(tempForm1, this.m_model, selectedItem);
								if (tempForm1.IsDataSeriesChangedOrIceEnabled == true) this.UpdateMenu();
								break;
							
							case MainMenuItems.TemperatureBC:							
								var tempForm2=new frmTemperature(m_parent, OnRefreshInput, m_model,selectedItem);					
								Utilities.SetControlCenter(this.m_parent,tempForm2);
								if(tempForm2.ShowDialog(this.m_parent)==DialogResult.OK)
								{
									ShowReport(m_model,selectedItem);
									if (tempForm2.IsDataSeriesChangedOrIceEnabled == true) UpdateMenu();
								}
								break;

							case MainMenuItems.TemperatureSurfaceHeatExchange:							
								var tempForm3=new frmTemperature(m_parent, OnRefreshInput, m_model, selectedItem);					
								Utilities.SetControlCenter(this.m_parent, tempForm3);
								if(tempForm3.ShowDialog(this.m_parent)==DialogResult.OK)
								{
									ShowReport(m_model,selectedItem);
									if (tempForm3.IsDataSeriesChangedOrIceEnabled == true) UpdateMenu();
								}
								break;
							case MainMenuItems.IceModule:							
								var tempForm4=new frmTemperature(m_parent, OnRefreshInput, m_model, selectedItem);					
								Utilities.SetControlCenter(this.m_parent, tempForm4);
								if(tempForm4.ShowDialog(this.m_parent)==DialogResult.OK)	
								{
									ShowReport(m_model, selectedItem);
									if (tempForm4.IsDataSeriesChangedOrIceEnabled == true) UpdateMenu();
								}
								break;
							case MainMenuItems.DyeModule:
								// Check to see if module is on
								if(this.m_model.IsDyeOn == false) break;

								// Display Menu for this module
								MenuModules(selectedItem, pos);
								break;
								
							case MainMenuItems.ToxicModule:
								// Check to see if module is on
								if(m_model.IsToxicsOn == false) break;

								// Display Menu for this module
								MenuModules(selectedItem, pos);
								break;

							// Sediment uses MenuSedimentModules rather than MenuModules for its
							// pop-up.
							case MainMenuItems.SedimentModule:
								// Check to see if module is on
								if(m_model.IsSedimentOn == false) break;

								// Display Menu for this module
								MenuSedimentModules(selectedItem, pos);
								break;

							case MainMenuItems.WaterQualityModule:
								// Check to see if module is on
								if(m_model.IsWaterQualityOn == false) break;

								// Display Menu for this module
								MenuModules(selectedItem, pos);
								break;

							case MainMenuItems.Kinetics:
								// Kinetics and SedimentFluxes share frmWQ and are told apart by
								// selectedItem. refreshMainMenu decides whether the tree is
								// rebuilt after OK.
								var wQ_KineticsForm = new frmWQ(m_parent, OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, wQ_KineticsForm);
								if (wQ_KineticsForm.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									if (wQ_KineticsForm.refreshMainMenu == true) UpdateMenu();
								}
								break;

							case MainMenuItems.SedimentFluxes:
								var wQ_SedimentFluxesForm = new frmWQ(m_parent, OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, wQ_SedimentFluxesForm);
								if (wQ_SedimentFluxesForm.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									if (wQ_SedimentFluxesForm.refreshMainMenu == true) UpdateMenu();
								}
								break;

							case MainMenuItems.RPEM:
								// The RPEM form receives the RPEM member of WQModule directly, so
								// m_model.WQModule must be set before this entry is chosen; no
								// module-on check guards it.
								var rpemForm = new frmWQRPEM(m_model, m_model.WQModule.RPEM, OnRefreshInput);
								EVRALIX.Utilities.SetControlCenter(m_parent, rpemForm);

								if (rpemForm.ShowDialog(m_parent) == DialogResult.OK)
									ShowReport(m_model, selectedItem);
								break;
							case MainMenuItems.ShellfishFarm:
								// Check to see if module is on
								if(m_model.IsShellfishFarmOn == false) break;

								// Display Menu for this module
								MenuModules(selectedItem, pos);
								break;
							case MainMenuItems.ShellfishFarmModelSetting:
								// All six shellfish farm entries build frmShellfishFarm the same
								// way and differ only in selectedItem. Each OK rebuilds both the
								// report and the tree.
								var frmSF0 = new frmShellfishFarm(this.m_parent, this.OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, frmSF0);
								if (frmSF0.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									UpdateMenu();
								}
								break;
							case MainMenuItems.ShellfishFarmSpecices:
								var frmSF1 = new frmShellfishFarm(this.m_parent, this.OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, frmSF1);
								if (frmSF1.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									UpdateMenu();
								}
								break;
							case MainMenuItems.ShellfishFarmSettings:
								var frmSF2 = new frmShellfishFarm(this.m_parent, this.OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, frmSF2);
								if (frmSF2.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									UpdateMenu();
								}
								break;
							case MainMenuItems.ShellfishFarmIC:
								var frmSF3 = new frmShellfishFarm(this.m_parent, this.OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, frmSF3);
								if (frmSF3.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									UpdateMenu();
								}
								break;
							case MainMenuItems.ShellfishFarmHarvesting:
								var frmSF4 = new frmShellfishFarm(this.m_parent, this.OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, frmSF4);
								if (frmSF4.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									UpdateMenu();
								}
								break;
							case MainMenuItems.ShellfishFarmPosition:
								var frmSF5 = new frmShellfishFarm(this.m_parent, this.OnRefreshInput, m_model, selectedItem);
								Utilities.SetControlCenter(this.m_parent, frmSF5);
								if (frmSF5.ShowDialog(this.m_parent) == DialogResult.OK)
								{
									ShowReport(m_model, selectedItem);
									UpdateMenu();
								}
								break;
							case MainMenuItems.Zooplankton:
								// Check to see if module is on
								if(m_model.IsZooplanktonOn == false) break;

								// Display Menu for this module
								MenuModules(selectedItem, pos);
								break;

								
							case MainMenuItems.WaveModule:
								// Check to see if module is on
								if(m_model.IsWaveOn == false) break;
								// The tree is refreshed for selectedItem whatever result the wave
								// form returns.
								ShowForm(new frmWaves(m_model, OnRefreshInput), m_model, selectedItem);
								EE_Menu.UpdateTreeMenu(this.treeMenu,m_model,m_culture_info,selectedItem);
								break;
							
							case MainMenuItems.LPTModule:
								// Check to see if module is on
								if(this.m_model.LPTModule == null) break;
								ShowForm(new frmLPTInputSetting(m_model, OnRefreshInput), m_model, selectedItem);
								EE_Menu.UpdateTreeMenu(this.treeMenu,m_model,m_culture_info,selectedItem);
								break;
							case MainMenuItems.MHK:
								// MHK has no module check, and the tree is refreshed after the
								// form closes.
								ShowForm(new frmMHK(m_model, OnRefreshInput), m_model, selectedItem);
								EE_Menu.UpdateTreeMenu(this.treeMenu,m_model,m_culture_info,selectedItem);
								break;
							case MainMenuItems.PropWash:
								// ShowForm returns the dialog result. Only OK makes the main
								// window rerun UpdatePlots, with null for both arguments.
								if (ShowForm(new frmPropWash(m_model, OnRefreshInput), m_model, selectedItem) == DialogResult.OK)
								{			
									((frmMain)this.m_parent).UpdatePlots(null,null);
								}
								break;
							case MainMenuItems.GVC:
								// Opens only when IsEFDC_GVC is set, and the tree is rebuilt after
								// the form closes whatever its result.
								if (this.m_model.IsEFDC_GVC == false) break;
								ShowForm(new frmGVC(m_model), m_model, selectedItem);
								UpdateMenu();
							break;

							// Items of this group with no case here do nothing.
							default:
								break;
						}
						break;
					}
				case MainMenuItems.TimingLinkage:
					{
						switch ((MainMenuItems)menutype)
						{
							case MainMenuItems.Timing:																
								// frmTime also receives the parent window. An OK refreshes the
								// main window's model summary, which requires m_parent to be an
								// frmMain.
								if (ShowForm(new frmTime(this.m_parent, m_model), m_model, selectedItem) == DialogResult.OK)
								{			
									((frmMain)this.m_parent).UpdateActiveModelInfo();
								}								
								break;

							case MainMenuItems.Linkages:
								ShowForm(new frmLinkage(m_model),this.m_model,selectedItem);
								break;
							case MainMenuItems.RestartOptions:
								// The restart form also receives m_diag.
								ShowForm(new frmLinkageRestart(m_model,m_diag),m_model,selectedItem);
								break;
							case MainMenuItems.RampUpOptions:
								ShowForm(new frmRampUp(m_model),m_model,selectedItem);
								break;							
						}
						break;
					}

				case MainMenuItems.InitialCondition:
					{
						switch ((MainMenuItems)menutype)
						{
							// Bathymetry, depth and roughness have no module check, while the
							// remaining initial-condition entries open only when their module is
							// on.
							case MainMenuItems.Bathymetry:
								ShowForm(new frmIC_Bathy(m_model, OnRefreshInput), m_model, selectedItem);
								break;
							case MainMenuItems.WaterDepth:
								ShowForm(new frmIC_Depth(m_model, OnRefreshInput), m_model, selectedItem);
								break;
							case MainMenuItems.Roughness:
								ShowForm(new frmHydroRoughness(this.m_model, OnRefreshInput), m_model, selectedItem);
								break;
							case MainMenuItems.SalinityIC:
								// Check to see if module is on
								if(this.m_model.IsSalinityOn == false) break;
								ShowForm(new frmICSalinity(m_model, OnRefreshInput), m_model, selectedItem);
								break;
							case MainMenuItems.TemperatureIC:
								// Check to see if module is on
								if(this.m_model.IsTemperatureOn == false) break;
								ShowForm(new frmTemperature(m_parent, OnRefreshInput, m_model, selectedItem), m_model, selectedItem);
								break;
							case MainMenuItems.DyeIC:
								// Check to see if module is on
								if(this.m_model.IsDyeOn == false) break;
								ShowForm(new frmIC_Dye(m_model, OnRefreshInput), m_model, selectedItem);
								break;
							case MainMenuItems.SedimentWCIC:
								// Check to see if module is on
								if(this.m_model.IsSedimentOn == false) break;
								ShowForm(new frmIC_SedWC(m_model, OnRefreshInput), m_model, selectedItem);
								break;
							case MainMenuItems.SedimentBedIC:
								// Check to see if module is on
								if(this.m_model.IsSedimentOn == false) break;
								// Layer and class counts are read from the model when the form is
								// built. Because this reads SedimentModule.ClassMax,
								// SedimentModule must be non-null here.
								ShowForm(new frmIC_SedBed(m_model, m_model.KB, m_model.NSED, m_model.NSND, m_model.SedimentModule.ClassMax, OnRefreshInput), m_model, selectedItem);
								break;
						
							case MainMenuItems.ToxicWCIC:
								// Check to see if module is on
								if(this.m_model.IsToxicsOn == false) break;
								// The water-column and bed toxic entries open the same form, and
								// selectedItem tells them apart.
								ShowForm(new frmIC_Toxic(m_parent, OnRefreshInput, m_model, selectedItem), m_model, selectedItem);
								break;
							case MainMenuItems.ToxicBedIC:
								// Check to see if module is on
								if(this.m_model.IsToxicsOn == false) break;
								ShowForm(new frmIC_Toxic(m_parent, OnRefreshInput, m_model, selectedItem), m_model, selectedItem);
								break;
							case MainMenuItems.WaterQualityIC:
								// Check to see if module is on
								if(m_model.IsWaterQualityOn == false) break;

								// The fixed WaterQualityIC value is passed instead of
								// selectedItem; inside this case the two are equal.
								ShowForm(new frmIC_WQ(m_parent, OnRefreshInput, m_model, MainMenuItems.WaterQualityIC), m_model, MainMenuItems.WaterQualityIC);
								break;
							case MainMenuItems.IceIC:
								// Check to see if module is on
								if(this.m_model.IsIceOn == false) break;
								// Gated on IsIceOn, but the temperature form is opened on the
								// TemperatureInitialConditions item. The report after OK still
								// uses selectedItem.
								var tempForm = new frmTemperature(m_parent, OnRefreshInput, this.m_model, MainMenuItems.TemperatureInitialConditions);
								Utilities.SetControlCenter(this.m_parent, tempForm);
								if(tempForm.ShowDialog(this.m_parent)==DialogResult.OK)	ShowReport(this.m_model, selectedItem);
								break;								
						}
						break;
					}
				case MainMenuItems.ExternalForcings:
					{
						// Every forcing item, whether a group or a single entry, is passed to
						// MenuEditBCForcingData with pos.
						MenuEditBCForcingData(selectedItem, pos);
						break;
					}
				
				case MainMenuItems.Boundaries:
					{						
						// Boundary items go to MenuEditBC, which uses the item part to choose
						// between a pop-up menu and a direct edit.
						MenuEditBC(selectedItem,pos);						
						break;
					}

				case MainMenuItems.Output:
					{
						// The two habitat outputs open frmHabitat without an owner argument.
						// HabitatAnalysis opens nothing, and every other output item goes to
						// MenuCalibration.
						if (selectedItem == MainMenuItems.HabitatSuitabilityAnalysis || MainMenuItems.CriticalLimitsTimeSeries == selectedItem)
						{
							frmHabitat habitat = new frmHabitat(this.m_model, selectedItem);
							if (habitat.ShowDialog() == DialogResult.OK)
								ShowReport(this.m_model, selectedItem);
							break;
						}
						if (selectedItem == MainMenuItems.HabitatAnalysis)
						{
							break;
						}
						MenuCalibration(selectedItem, pos);
						break;
					}
			}//end Switch												
		}//end ShowEditForm

		/// <summary>
		/// Appends time-series viewing entries to m_menu for a forcing data item without clearing
		/// it, so entries already in the menu stay.
		/// </summary>
		public void GetMenuItem(MainMenuItems tag)
		{
			// Splits on 10000, a finer step than ShowEditForm uses: for 7020005, sub is 5 and main
			// is 7020000, and the switch then tests 7020000.
			int sub = (int)tag % 10000;
			int main = (int)tag - sub;
			switch ((MainMenuItems)main)
			{
				case MainMenuItems.WindData:
				case MainMenuItems.AtmosphericData:
				case MainMenuItems.LevelData:
				case MainMenuItems.WithdrawalReturnData:
				case MainMenuItems.RatingCurveData:
				case MainMenuItems.ControlData:
					// Every matched group gets OnViewTimeSeries and sets m_isViewTS. A group with
					// no case adds nothing and leaves m_isViewTS as it was.
					AddMenuItem("", tag, new EventHandler(OnViewTimeSeries));
					m_isViewTS = true;
					// The raw group number 6010000 also gets a wind rose entry; it is compared as
					// an int, not as an enum member.
					if (main == 6010000)
						AddMenuItem("", tag, new EventHandler(OnViewWindRose));
					break;

				case MainMenuItems.HarmonicData:
					AddMenuItem("", tag, new EventHandler(OnViewTimeSeries));
					m_isViewTS = true;
					break;

				case MainMenuItems.FlowData:
					AddMenuItem("", tag, new EventHandler(OnViewTimeSeries));
					// Flow data adds cross-section and type-2 views on top of the plain time
					// series.
					AddMenuItem("", tag, new EventHandler(OnViewCrossSection));
					AddMenuItem("", tag, new EventHandler(OnViewTSType2));
					m_isViewTS = true;
					break;

				case MainMenuItems.SalinityData:
				case MainMenuItems.TemperatureData:
				case MainMenuItems.DyeData:
				case MainMenuItems.CohesiveData:
				case MainMenuItems.NoncohesiveData:
				case MainMenuItems.ToxicData:
				case MainMenuItems.WaterQualityData:
				case MainMenuItems.ZooplanktonData:
					// For the constituent data groups the type-3 view comes first, followed by the
					// plain time series and the type-2 view.
					AddMenuItem("", tag, new EventHandler(OnViewTSType3));
					AddMenuItem("", tag, new EventHandler(OnViewTimeSeries));
					AddMenuItem("", tag, new EventHandler(OnViewTSType2));
					m_isViewTS = true;
					break;

				case MainMenuItems.ToxicDry:
				case MainMenuItems.ToxicWet:
					AddMenuItem("", tag, new EventHandler(OnViewTimeSeries));
					AddMenuItem("", tag, new EventHandler(OnViewTSType2));
					m_isViewTS = true;
					break;

				case MainMenuItems.IceData:
				case MainMenuItems.GroundWaterData:
					AddMenuItem("", tag, new EventHandler(OnViewTimeSeries));
					m_isViewTS = true;
					break;
			}
		}

		/// <summary>
		/// For a single boundary item this builds a context menu and shows it at pos over treeMenu.
		/// For a whole group it edits the boundary directly.
		/// </summary>
		public void MenuEditBC(MainMenuItems tag, Point pos)
		{
			// Clearing first keeps entries from earlier pop-ups out of this menu.
			m_menu.MenuItems.Clear();
			// A non-zero part below 10000 marks a single item within a group. A round group value
			// such as 7020000 takes the else branch.
			if ((int)tag % 10000 != 0)
			{
				AddMenuItem("", tag, new EventHandler(treeview_bc_right_click_edit));
				AddMenuItem("", tag, new EventHandler(Pbc_view_charts));
				int sub = (int)tag % 10000;
				int main = (int)tag - sub;
				// Only group 7020000 gets the set-uniform entry.
				if (main == 7020000)
					AddMenuItem("", tag, new EventHandler(treeview_right_click_set_uniform));
				AddMenuItem("", tag, new EventHandler(Pbc_view_charts_label));
				AddMenuItem("", tag, new EventHandler(m_mnu_bc_edit_del_Click));
				AddMenuItem("", tag, new EventHandler(m_mnu_bc_del_Click));
				// Groups 7030000 and 7040000 get no Pbc_delete entry, and every other group does.
				if (main != 7040000 && main != 7030000)
					AddMenuItem("", tag, new EventHandler(Pbc_delete));
			}
			else
			{
				// For a group value the boundary editor runs directly on the model with the tag.
				EditBoundary(m_model, tag);
			}
			// Shown in both branches; in the group branch this method adds no entries before
			// showing it.
			m_menu.Show(treeMenu, pos);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Appends one entry to the shared m_menu. The MenuItem constructor wires handler to the
		/// entry's Click event, and Tag keeps the tree value so a handler shared by several entries
		/// can read it from the sender.
		/// </summary>
		private void AddMenuItem(string text, MainMenuItems tag, EventHandler handler)
		{
			MenuItem item = new MenuItem(text, handler);
			item.Tag = tag;
			m_menu.MenuItems.Add(item);
		}

		#endregion
	}
}
