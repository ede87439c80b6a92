/*
 * Handles the model-control tree's context-menu actions for boundary forcing series and boundary
 * condition groups: deleting, editing, counting and viewing series, and adding, editing, charting
 * and deleting groups. Each handler reads a MainMenuItems value from a tree node or menu item tag
 * and splits it into a type part and a one-based item position, where the position is the
 * remainder after dividing by 10000. It then switches on the type part to reach the matching list
 * on the shared m_model. Changes go through EE_BoundaryDataEdit and EE_Boundary helpers, and the
 * tree is then rebuilt with EE_Menu.UpdateTreeMenu or UpdateMenu so the nodes match the changed
 * lists. Most actions also pass a numeric code to TrackLogs.InsertCode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.Linq;
using EVRALIX.EFDC;
using EVRALIX;


using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EE
{
    public partial class frmModelControl : Form
    {
        #region Build Menu

        //when a ts right clicks
        void treeview_right_click(object sender, EventArgs e)
        {
            // The tag is read from the tree's selected node, not from sender, so whichever node is
            // selected when the menu item fires decides what gets deleted.
            MainMenuItems mmi = (MainMenuItems)treeMenu.SelectedNode.Tag;
            MainMenuItems vm = (MainMenuItems)mmi;
            // Splits the encoded value into its two parts. The remainder is the one-based position
            // in the series list, and the value minus that remainder is the series type. For
            // example, a tag of 6180003 gives iindex 3 and istid 6180000.
            int iindex = (int)vm % 10000;
            int istid = (int)vm - iindex;
            // Code handed to UpdateBCCellSER to say which kind of boundary cell reference to
            // reset. It stays -1 for the types whose case sets no code: atmospheric, wind, ice and
            // groundwater.
            int remSTable = -1;

            // C#'s % keeps the sign of the dividend, so only a negative tag value gives a negative
            // remainder. In that case the handler returns before any prompt is shown.
            if (iindex < 0)
            {
                return; //no delete for top level menues
            }
            string message = "Are you sure you want to Delete the selected item?" + Environment.NewLine + Environment.NewLine +
                            "All references to this series in the control files will be reset to default" + Environment.NewLine +
                            "Undo function is not available at this moment" + Environment.NewLine;
            // For this type part, the prompt gets an extra note that Zooplankton series sharing
            // the vertical profile are reset too. It also drops the undo line.
            if (istid == 6180000)
                message = "Are you sure you want to Delete the selected item?" + Environment.NewLine + Environment.NewLine +
                                  "All references to this series in the control files will be reset to default, in addition to Zooplankton series, if any, that shared this vertical profile" + Environment.NewLine;
           

            // Nothing is changed unless the user answers OK. Cancel leaves the model and the tree
            // as they were.
            if (MessageBox.Show(message, EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Each case removes the zero-based entry iindex - 1. Where the model keeps a
                // separate count field, the case also decrements it, never below zero. For
                // example, node position 1 removes element 0.
                switch ((MainMenuItems)istid)
                {
                    case MainMenuItems.AtmosphericData:
                        m_model.AtmModule.ASER.RemoveAt(iindex - 1);
                        if (m_model.NASER > 0) m_model.NASER--;
                        break;
                    case MainMenuItems.WindData:
                        m_model.WindModule.WSER.RemoveAt(iindex - 1);
                        if (m_model.NWSER > 0) m_model.NWSER--;
                        break;
                    case MainMenuItems.IceData:
                        m_model.IceModule.ISER.RemoveAt(iindex - 1);
                        if (m_model.NISER > 0) m_model.NISER--;
                        break;
                    case MainMenuItems.GroundWaterData:
                        // Groundwater decrements no count field and sets no table code, so the
                        // cell update below receives -1 for it.
                        m_model.GWSER.RemoveAt(iindex-1);
                        break;
                    case MainMenuItems.LevelData:
                        // Level series pass code 11; flow series in the next case pass 0.
                        remSTable = 11; 
                        m_model.PSER.RemoveAt(iindex - 1);
                        if (m_model.NPSER > 0) m_model.NPSER--;
                        break;
                    case MainMenuItems.FlowData:
                        remSTable = 0;
                        m_model.QSER.RemoveAt(iindex - 1);
                        if (m_model.NQSER > 0) m_model.NQSER--;
                        break;
                    case MainMenuItems.SalinityData:
                        remSTable = 1;
                        m_model.SSER.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.TemperatureData:
                        remSTable = 2;
                        m_model.TSER.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.DyeData:
                        remSTable = 3;
                        m_model.DSER.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.CohesiveData:
                        remSTable = 6;
                        m_model.SDSER.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.NoncohesiveData:
                        remSTable = 7;
                        m_model.SNSER.RemoveAt(iindex - 1);
                        break;
                    // Toxic, dry-deposition and wet-deposition series all pass code 5, so the cell
                    // update cannot tell them apart by code alone.
                    case MainMenuItems.ToxicData:
                        remSTable = 5;
                        m_model.TXSER.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.ToxicDry:
                        remSTable = 5;
                        m_model.TXDRY.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.ToxicWet:
                        remSTable = 5;
                        m_model.TXWET.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.WaterQualityData:
                        remSTable = 8;
                        m_model.WQModule.CWQSR.RemoveAt(iindex - 1);
                        break;
                    // Harmonic and Zooplankton nodes both remove from HARSER. NPFOR is reset to
                    // the new list count rather than decremented, so it always matches the list
                    // afterwards.
                    case MainMenuItems.HarmonicData:
                    case MainMenuItems.ZooplanktonData:
                        remSTable = 12;
                        m_model.HARSER.RemoveAt(iindex - 1);
                        m_model.NPFOR = m_model.HARSER.Count;
                        break;
                    case MainMenuItems.WithdrawalReturnData:
                        remSTable = 9;
                        m_model.QWRSR.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.RatingCurveData:
                        remSTable = 13;
                        m_model.STRSER.RemoveAt(iindex - 1);
                        break;
                    case MainMenuItems.StructureData:
                        remSTable = 14; 
                        m_model.HYDSTR.RemoveAt(iindex - 1);
                        break;
                    // Control rules and control series each keep their own count field, which is
                    // decremented with the same floor of zero.
                    case MainMenuItems.ControlRules:
                        remSTable = 15;
                        m_model.QCTRULES.RemoveAt(iindex - 1);
                        if (m_model.NQCTRULES>0) m_model.NQCTRULES--;
                        break;
                    case MainMenuItems.ControlData:
                        remSTable = 16;
                        m_model.QCTLSER.RemoveAt(iindex - 1);
                        if (m_model.NQCTLSER>0) m_model.NQCTLSER--;
                        break; 
                }
                //update IDSER lists
                EE_BoundaryDataEdit.UpdateNCSER(m_model);

                //Check and update [STABLE] cells               
                EE_BoundaryDataEdit.UpdateBCCellSER(m_model, remSTable, iindex - 1);

                // Before this step, UpdateNCSER refreshes the series ID lists, and UpdateBCCellSER
                // receives the type code together with the removed zero-based position so it can
                // adjust boundary cells that refer to it. The tree is rebuilt last so its node
                // positions follow the shortened lists.
                EE_Menu.UpdateTreeMenu(this.treeMenu, this.m_model, this.m_culture_info, mmi);
            }
        }

        //when a ts right clicks
        void treeview_right_click_edit(object sender, EventArgs e)
        {
            // Unlike the delete handler, the encoded value is taken from the Tag of the clicked
            // MenuItem, so sender must be a MenuItem carrying that tag.
            MainMenuItems mmi = (MainMenuItems)(sender as MenuItem).Tag;
            EditBCForcingData(m_model, mmi);
        }


        /// <summary>
        /// Opens the editor that matches the type part of selectedItem for the series at iindex,
        /// working on m_model's lists. Each helper reports through bModelDataChanged whether
        /// anything was saved. The tree is rebuilt only when that flag is set, but ShowReport runs
        /// after every call, whether the edit was saved or not.
        /// </summary>
        public void EditBCForcingData(Model model, MainMenuItems selectedItem)
        {
            // Stays false in the cases that open no editor, such as the disabled-class messages
            // and Zooplankton.
            bool bModelDataChanged = false;
            MainMenuItems vm = (MainMenuItems)selectedItem;
            int iindex = (int)vm % 10000;
            int istid = (int)vm - iindex;



            // Unlike the delete handler, there is no sign check here; the position is passed on
            // one-based to every helper.
            switch ((MainMenuItems)istid)
            {
                case MainMenuItems.WindData:
                    {
                        // Lists are passed by ref, so a helper can replace the list object held by
                        // m_model and not only edit its items.
                        EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<WindDataSeries>(m_parent, m_model, ref m_model.WindModule.WSER, DataSeriesType.Wind, iindex, out bModelDataChanged); 
                        break;
                    }
                case MainMenuItems.AtmosphericData:
                    {
                        EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<AtmosphericDataSeries>(m_parent, m_model, ref m_model.AtmModule.ASER, DataSeriesType.Atmospheric, iindex, out bModelDataChanged); 
                        break;
                    }
                case MainMenuItems.LevelData:
                    {
                        EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<WSELDataSeries>(m_parent, m_model, ref m_model.PSER, DataSeriesType.Level, iindex, out bModelDataChanged); 
                        break;
                    }

                case MainMenuItems.HarmonicData:
                    {
                        // HARSER is passed without ref, so this editor can change the list's
                        // contents but cannot swap in a new list.
                        EE_BoundaryDataEdit.EditBoundaryHarmonicDataSeries(m_parent, m_model, m_model.HARSER, iindex, out bModelDataChanged);
                        break;
                    }
                case MainMenuItems.FlowData:
                    {
                        // Flow, salinity and temperature go through the layer-series editor; most
                        // single-value series go through EditBoundaryDataSeriesSingle.
                        EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<FlowDataSeries>(m_parent, m_model, ref m_model.QSER, DataSeriesType.Flow, iindex, out bModelDataChanged); 
                        break;
                    }
                case MainMenuItems.GroundWaterData:
                    {
                        EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<GroundwaterDataSeries>(m_parent, m_model, ref m_model.GWSER, DataSeriesType.GroundWater, iindex, out bModelDataChanged); 
                        break;
                    }

                case MainMenuItems.WithdrawalReturnData:
                    {
                        EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<WithdrawlReturnDataSeries>(m_parent, m_model, ref m_model.QWRSR, DataSeriesType.WithdrawReturn, iindex, out bModelDataChanged); 
                        break;
                    }

                case MainMenuItems.RatingCurveData:
                    {
                        // After the lookup-table editor returns, the rating-curve graphic is
                        // exported for the zero-based entry. This happens whether or not the data
                        // changed.
                        EE_BoundaryDataEdit.EditBoundaryDataSeriesHydraulicStructure<LookupTableDataSeries>(m_parent, m_model, ref m_model.STRSER, iindex, out bModelDataChanged);

                        ExportRatingCurveGraphic(iindex - 1, true);
                        break;                
                    }

                case MainMenuItems.StructureData:
                    {
                        // Structure equations are edited using only the model and the position; no
                        // list reference is passed.
                        EE_BoundaryDataEdit.EditHSEquation(m_parent, m_model, iindex, out bModelDataChanged); 
                        break;
                    }

                case MainMenuItems.SalinityData:
                    {
                        EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<TransportDataSeries>(m_parent, m_model, ref m_model.SSER, DataSeriesType.Salinity, iindex, out bModelDataChanged); 
                        break;
                    }

                case MainMenuItems.TemperatureData:
                    {
                        EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<TransportDataSeries>(m_parent, m_model, ref m_model.TSER, DataSeriesType.Temp, iindex, out bModelDataChanged); 
                        break;
                    }
                case MainMenuItems.DyeData:
                    {
                        // Dye, sediment and toxic series all use the class-series editor with
                        // ConcentrationDataSeries.
                        EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.DSER, DataSeriesType.Dye, iindex, out bModelDataChanged); 
                        break;
                    }
                case MainMenuItems.CohesiveData:
                    {
                        // Editing requires at least one cohesive sediment class (NSED > 0).
                        // Otherwise the user only sees a message, and the change flag stays false.
                        if (m_model.NSED > 0)
                        {
                            EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.SDSER, DataSeriesType.Cohesive, iindex, out bModelDataChanged); 
                        }
                        else
                        {
                            MessageBox.Show("You will need to have Cohesive Sediments enabled to update these series", EE_Config.ApplicationName(), MessageBoxButtons.OK);
                        }
                        break;
                    }
                case MainMenuItems.NoncohesiveData:
                    {
                        // Same gate for noncohesive series, keyed on NSND.
                        if (m_model.NSND > 0)
                        {
                            EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.SNSER, DataSeriesType.NonCohesive, iindex, out bModelDataChanged);
                        }
                        else
                        {
                            MessageBox.Show("You will need to have NonCohesive Sediments enabled to update these series", EE_Config.ApplicationName(), MessageBoxButtons.OK);
                        }
                        break;
                    }
                case MainMenuItems.ToxicData:
                    {
                        // The toxic, dry-deposition and wet-deposition cases are all gated on NTOX
                        // > 0 with the same message.
                        if (m_model.NTOX > 0)
                        {
                            EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.TXSER, DataSeriesType.Toxics, iindex, out bModelDataChanged); 
                        }
                        else
                        {
                            MessageBox.Show("You will need to have Toxic Concentrations enabled to update these series", EE_Config.ApplicationName(), MessageBoxButtons.OK);
                        }
                        break;
                    }
                case MainMenuItems.ToxicDry:
                    {
                        if (m_model.NTOX > 0)
                        {
                            EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.TXDRY, DataSeriesType.ToxDry, iindex, out bModelDataChanged); 
                        }
                        else
                        {
                            MessageBox.Show("You will need to have Toxic Concentrations enabled to update these series", EE_Config.ApplicationName(), MessageBoxButtons.OK);
                        }
                        break;
                    }
                case MainMenuItems.ToxicWet:
                    {
                        if (m_model.NTOX > 0)
                        {
                            EE_BoundaryDataEdit.EditBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, ref m_model.TXWET, DataSeriesType.ToxWet, iindex, out bModelDataChanged); 
                        }
                        else
                        {
                            MessageBox.Show("You will need to have Toxic Concentrations enabled to update these series", EE_Config.ApplicationName(), MessageBoxButtons.OK);
                        }
                        break;
                    }
                case MainMenuItems.WaterQualityData:
                    {
                        // Water quality series have a dedicated editor that takes no generic
                        // series type.
                        EE_BoundaryDataEdit.EditBoundaryClassWQDataSeries(m_parent, m_model, ref m_model.WQModule.CWQSR, DataSeriesType.WaterQuality, iindex, out bModelDataChanged); 
                        break;
                    }
                case MainMenuItems.IceData:
                    {
                        EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle<IceDataSeries>(m_parent, m_model, ref m_model.IceModule.ISER, DataSeriesType.Ice, iindex, out bModelDataChanged); 
                        break;
                    }

                case MainMenuItems.ControlRules: //edit rating curve control rules
                    {
                        // The rules form gets m_model and the zero-based position, and can change
                        // m_model.QCTRULES directly while it is open.
                        frmBcStrCtrlRules fst = new frmBcStrCtrlRules(this, m_model, iindex - 1);
                        Utilities.SetControlCenter(m_parent, fst);

                        //Save for undo purposes
                        List<ControlRules> cancelForUndo = DeepCopyByExpressionTrees.DeepClone(m_model.QCTRULES);

                        // Cancel is undone using the deep copy taken above, before the dialog
                        // opened. On any result other than OK, QCTRULES is replaced by that copy,
                        // discarding whatever the dialog changed.
                        if (fst.ShowDialog(m_parent) == DialogResult.OK)
                        {
                            bModelDataChanged = true;
                        }
                        else
                        {
                            m_model.QCTRULES = cancelForUndo;
                        }
                        // A form shown with ShowDialog is not disposed when it closes, so it is
                        // disposed here.
                        fst.Dispose();

                        break;
                    }

                case MainMenuItems.ControlData:
                    {
                        EE_BoundaryDataEdit.EditBoundaryDataSeriesCTL<ControlDataSeries>(m_parent, m_model, ref m_model.QCTLSER, DataSeriesType.Control, iindex, out bModelDataChanged); 
                        break;
                    }
                // Zooplankton has no editor here. The change flag stays false, so only the report
                // refresh below runs.
                case MainMenuItems.ZooplanktonData:
                    {
                        break;
                    }

            }

            // Skipping the rebuild when nothing changed keeps the current tree as it is after a
            // cancelled edit.
            if (bModelDataChanged)
            {
                EE_Menu.UpdateTreeMenu(this.treeMenu, this.m_model, this.m_culture_info, selectedItem);
            }

            // Runs on every path, including cancelled edits and cases that opened no editor.
            ShowReport(m_model, selectedItem);
            
        }

        /// <summary>
        /// returns the number of series available for the selected item
        /// </summary>
        public int GetNumberofSeries(Model model, MainMenuItems selectedItem)
        {
            // Uses the same split as the other handlers, but only the type part affects the
            // result; the position is ignored.
            MainMenuItems vm = (MainMenuItems)selectedItem;
            int iindex = (int)vm % 10000;
            int istid = (int)vm - iindex;
            // Stays 0 for Structure, ControlRules and Zooplankton, for any type part without a
            // case, and for sediment or toxic types whose class count is zero.
            int number = 0;

            switch ((MainMenuItems)istid)
            {
                case MainMenuItems.WindData:
                    {
                        number = m_model.WindModule.WSER.Count;
                        break;
                    }
                case MainMenuItems.AtmosphericData:
                    {
                        number = m_model.AtmModule.ASER.Count;
                        break;
                    }
                case MainMenuItems.LevelData:
                    {
                        number = m_model.PSER.Count;
                        break;
                    }

                case MainMenuItems.HarmonicData:
                    {
                        number = m_model.HARSER.Count;
                        break;
                    }
                case MainMenuItems.FlowData:
                    {
                        number = m_model.QSER.Count;
                        break;
                    }
                case MainMenuItems.GroundWaterData:
                    {
                        number = m_model.GWSER.Count;
                        break;
                    }

                case MainMenuItems.WithdrawalReturnData:
                    {
                        number = m_model.QWRSR.Count;
                        break;
                    }

                case MainMenuItems.RatingCurveData:
                    {
                        number = m_model.STRSER.Count;
                        break;
                    }

                case MainMenuItems.SalinityData:
                    {
                        number = m_model.SSER.Count;
                        break;
                    }

                case MainMenuItems.TemperatureData:
                    {
                        number = m_model.TSER.Count;
                        break;
                    }
                case MainMenuItems.DyeData:
                    {
                        number = m_model.DSER.Count;
                        break;
                    }
                case MainMenuItems.CohesiveData:
                    {
                        // Counts cohesive series only when NSED > 0, matching the editor's gate,
                        // so a disabled class reports 0 even if SDSER still holds entries.
                        if (m_model.NSED > 0)
                        {
                            number = m_model.SDSER.Count;
                        }
                        break;
                    }
                case MainMenuItems.NoncohesiveData:
                    {
                        if (m_model.NSND > 0)
                        {
                            number = m_model.SNSER.Count;
                        }
                        break;
                    }
                case MainMenuItems.ToxicData:
                    {
                        // The toxic, dry and wet counts all depend on NTOX > 0, as their editors
                        // do.
                        if (m_model.NTOX > 0)
                        {
                            number = m_model.TXSER.Count;
                        }
                        break;
                    }
                case MainMenuItems.ToxicDry:
                    {
                        if (m_model.NTOX > 0)
                        {
                            number = m_model.TXDRY.Count;
                        }
                        break;
                    }
                case MainMenuItems.ToxicWet:
                    {
                        if (m_model.NTOX > 0)
                        {
                            number = m_model.TXWET.Count;
                        }
                        break;
                    }
                case MainMenuItems.WaterQualityData:
                    {
                        number = m_model.WQModule.CWQSR.Count;
                        break;
                    }
                case MainMenuItems.IceData:
                    {
                        number = m_model.IceModule.ISER.Count;
                        break;
                    }
                
                case MainMenuItems.ControlData:
                    {
                        number = m_model.QCTLSER.Count;
                        break;
                    }
                case MainMenuItems.StructureData:
                    {
                        break;
                    }
                case MainMenuItems.ControlRules:
                    {
                        break;
                    }
                case MainMenuItems.ZooplanktonData:
                    {
                        break;
                    }
            }

            return number;
        }

        /// <summary>
        /// Shows the series at iindex for the type part of selectedItem without editing it. Lists
        /// are passed without ref, and no change flag or tree rebuild follows. Each case also logs
        /// a tracking code, in some cases before the viewer opens and in others after it closes.
        /// </summary>
        public void ViewBCForcingData(Model model, MainMenuItems selectedItem)
        {
            MainMenuItems vm = (MainMenuItems)selectedItem;
            int iindex = (int)vm % 10000;
            int istid = (int)vm - iindex;

            // No sediment, toxic or class-count gate is applied here, unlike in the editor, so
            // disabled classes can still be viewed.
            switch ((MainMenuItems)istid)
            {
                
                case MainMenuItems.WindData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<WindDataSeries>(m_parent, m_model, m_model.WindModule.WSER, DataSeriesType.Wind, iindex);
                        TrackLogs.InsertCode(98002, "");
                        break;
                    }
                case MainMenuItems.AtmosphericData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<AtmosphericDataSeries>(m_parent, m_model, m_model.AtmModule.ASER, DataSeriesType.Atmospheric, iindex);
                        TrackLogs.InsertCode(99002, "");
                        break;
                    }
                case MainMenuItems.LevelData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<WSELDataSeries>(m_parent, m_model, m_model.PSER, DataSeriesType.Level, iindex);
                        TrackLogs.InsertCode(100002, "");
                        break;
                    }

                case MainMenuItems.HarmonicData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryHarmonicDataSeries(m_parent, m_model, m_model.HARSER, iindex);
                        TrackLogs.InsertCode(101002, "");
                        break;
                    }
                case MainMenuItems.FlowData:
                    {
                        // The layer and class viewers also receive the form's TSType; the
                        // single-series viewers do not take it.
                        EE_BoundaryDataEdit.ViewBoundaryLayerDataSeries<FlowDataSeries>(m_parent, m_model, m_model.QSER, DataSeriesType.Flow, iindex, TSType);
                        TrackLogs.InsertCode(102002, "");
                        break;
                    }

                case MainMenuItems.WithdrawalReturnData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<WithdrawlReturnDataSeries>(m_parent, m_model, m_model.QWRSR, DataSeriesType.WithdrawReturn, iindex);
                        TrackLogs.InsertCode(103002, "");
                        break;
                    }

                case MainMenuItems.RatingCurveData:
                    {
                        // Rating curves use a lookup-table viewer that takes neither a series type
                        // nor TSType.
                        EE_BoundaryDataEdit.ViewBoundaryLookupTableDataSeries(m_parent, m_model, m_model.STRSER, iindex);
                        TrackLogs.InsertCode(104002, "");
                        break;
                    }

                case MainMenuItems.SalinityData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryLayerDataSeries<TransportDataSeries>(m_parent, m_model, m_model.SSER, DataSeriesType.Salinity, iindex, TSType);
                        TrackLogs.InsertCode(109002, "");
                        break;
                    }

                case MainMenuItems.TemperatureData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryLayerDataSeries<TransportDataSeries>(m_parent, m_model, m_model.TSER, DataSeriesType.Temp, iindex, TSType);
                        TrackLogs.InsertCode(110002, "");
                        break;
                    }
                case MainMenuItems.DyeData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, m_model.DSER, DataSeriesType.Dye, iindex, TSType);
                        TrackLogs.InsertCode(111002, "");
                        break;
                    }
                case MainMenuItems.CohesiveData:
                    {
                        TrackLogs.InsertCode(119002, "");
                        EE_BoundaryDataEdit.ViewBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, m_model.SDSER, DataSeriesType.Cohesive, iindex, TSType);
                        break;
                    }
                case MainMenuItems.NoncohesiveData:
                    {
                        TrackLogs.InsertCode(120002, "");
                        EE_BoundaryDataEdit.ViewBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, m_model.SNSER, DataSeriesType.NonCohesive, iindex, TSType);
                        break;
                    }
                case MainMenuItems.ToxicData:
                    {
                        TrackLogs.InsertCode(122002, "");
                        EE_BoundaryDataEdit.ViewBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, m_model.TXSER, DataSeriesType.Toxics, iindex, TSType);
                        break;
                    }

                case MainMenuItems.ToxicDry:
                    {
                        // The dry-deposition and wet-deposition views log the same code as
                        // ToxicData.
                        TrackLogs.InsertCode(122002, "");
                        EE_BoundaryDataEdit.ViewBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, m_model.TXDRY, DataSeriesType.ToxDry, iindex, TSType);
                        break;
                    }

                case MainMenuItems.ToxicWet:
                    {
                        TrackLogs.InsertCode(122002, "");
                        EE_BoundaryDataEdit.ViewBoundaryClassDataSeries<ConcentrationDataSeries>(m_parent, m_model, m_model.TXWET, DataSeriesType.ToxWet, iindex, TSType);
                        break;
                    }

                case MainMenuItems.WaterQualityData:
                    {
                        TrackLogs.InsertCode(121002, "");
                        // Water quality viewing uses the generic class viewer with
                        // WaterQualityDataSeries, while editing goes through a dedicated method.
                        EE_BoundaryDataEdit.ViewBoundaryClassDataSeries<WaterQualityDataSeries>(m_parent, m_model, m_model.WQModule.CWQSR, DataSeriesType.WaterQuality, iindex, TSType);
                        break;
                    }

                case MainMenuItems.IceData:
                    {
                        TrackLogs.InsertCode(118002, "");
                        EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<IceDataSeries>(m_parent, m_model, m_model.IceModule.ISER, DataSeriesType.Ice, iindex);
                        break;
                    }

                case MainMenuItems.GroundWaterData:
                    {
                        EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<GroundwaterDataSeries>(m_parent, m_model, m_model.GWSER, DataSeriesType.GroundWater, iindex);
                        TrackLogs.InsertCode(107002, "");
                        break;

                    }

                case MainMenuItems.ControlData:
                    {
                        // Control series are viewed with the single-series viewer, while editing
                        // uses EditBoundaryDataSeriesCTL.
                        EE_BoundaryDataEdit.ViewBoundaryDataSeriesSingle<ControlDataSeries>(m_parent, m_model, m_model.QCTLSER, DataSeriesType.Control, iindex);
                        TrackLogs.InsertCode(106002, "");
                        break;
                    }

                case MainMenuItems.ZooplanktonData:
                    {
                        // Nothing is shown or logged for Zooplankton.
                        break;
                    }
            }
        }

        #endregion

        #region BC

        //when a bc is right clicked
        void treeview_right_click_add_series(object sender, EventArgs e)
        {
            // Opens the batch-group dialog for the clicked node's value. The tree is rebuilt
            // through UpdateMenu only when the dialog returns OK, and the dialog is disposed
            // either way.
            MainMenuItems mmi = (MainMenuItems)(sender as MenuItem).Tag;
            frmBcAddBatchGroup fba = new frmBcAddBatchGroup(m_model, mmi);
            if (fba.ShowDialog() == DialogResult.OK)
            {
                UpdateMenu();
            }
            fba.Dispose();
        }

        void treeview_right_click_bcs_add_bc(object sender, EventArgs e)
        {
            MainMenuItems mmi = (MainMenuItems)(sender as MenuItem).Tag;
            // Adds a new group for the type encoded in mmi. The menu is rebuilt afterwards without
            // checking whether anything was added.
            EE_Boundary.AddNewBcGroup(this, m_model, mmi);
            UpdateMenu();

        }

        void treeview_bc_right_click_edit(object sender, EventArgs e)
        {
            MainMenuItems mmi = (MainMenuItems)(sender as MenuItem).Tag;
            // The tracking code is logged after EditBoundary returns, whatever the outcome.
            EditBoundary(m_model, mmi);
            TrackLogs.InsertCode(112001, "");
        }
        
        void treeview_right_click_set_uniform(object sender, EventArgs e)
        {
            MainMenuItems mmi = (MainMenuItems)(sender as MenuItem).Tag;
            // Applies a uniform layer flow for the clicked item, then logs a code. The tree is not
            // rebuilt here.
            SetUniformLayerFlow(m_model, mmi);
            TrackLogs.InsertCode(112003, "");
        }

        /// <summary>
        /// Looks up the boundary group for the clicked node and opens its chart view with the last
        /// flag set to false. Pbc_view_charts_label below does the same lookup but passes true.
        /// </summary>
        void Pbc_view_charts(object sender, EventArgs e)
        {
            BoundaryGroup group = null;
            MainMenuItems mmi = (MainMenuItems)(sender as MenuItem).Tag;
            MainMenuItems vm = (MainMenuItems)mmi;
            // iindex is the one-based position in the group list chosen by istid.
            int iindex = (int)vm % 10000;
            int istid = (int)vm - iindex;
            EFDCChart chart = new EFDCChart();

            // When the parent form is a frmMain, its DrawWaterMark handler is attached to this
            // chart's PrePaint event.
            if ((m_parent as frmMain) != null)
                chart.PrePaint += new EventHandler<PaintEventArgs>((m_parent as frmMain).DrawWaterMark);

            List<EFDCSeries> series_list = new List<EFDCSeries>();
            chart.BottomAxis.Title.Text = "Time, Days";

            // Logged before the group lookup, so the code is recorded even when no group is found.
            TrackLogs.InsertCode(112006, "");
            switch ((MainMenuItems)istid)
            {
                case MainMenuItems.LevelBC:
                    {
                        // Only the upper bound is checked. With three level groups, iindex 3 picks
                        // BcGroupLevel[2], while iindex 4 leaves group null.
                        if (iindex <= m_model.BcGroupLevel.Count)
                            group = m_model.BcGroupLevel[iindex - 1];
                        break;
                    }
                case MainMenuItems.FlowBC:
                    {
                        if (iindex <= m_model.BcGroupFlow.Count)
                            group = m_model.BcGroupFlow[iindex - 1];
                        break;
                    }
                case MainMenuItems.WithdrawalReturnBC:
                    {
                        if (iindex <= m_model.BcGroupWR.Count)
                            group = m_model.BcGroupWR[iindex - 1];
                        break;
                    }
                case MainMenuItems.StructureBC:
                    {
                        if (iindex <= m_model.BcGroupStruct.Count)
                            group = m_model.BcGroupStruct[iindex - 1];
                        break;
                    }
                case MainMenuItems.JetPlumeBC:
                    {
                        if (iindex <= m_model.BcGroupJet.Count)
                            group = m_model.BcGroupJet[iindex - 1];
                        break;
                    }

            }
            // A null group, from an out-of-range position or a type part without a case, means
            // nothing is shown.
            if (group != null)
            {
                EE_Boundary.View_BCGroups(m_parent, m_model, group, false);
            }
        }

        void Pbc_view_charts_label(object sender, EventArgs e)
        {
            BoundaryGroup group = null;
            MainMenuItems mmi = (MainMenuItems)(sender as MenuItem).Tag;
            MainMenuItems vm = (MainMenuItems)mmi;
            int iindex = (int)vm % 10000;
            int istid = (int)vm - iindex;
            // The chart set-up matches Pbc_view_charts. This variant differs only in the flag it
            // passes and in logging after the view rather than before.
            EFDCChart chart = new EFDCChart();

            if ((m_parent as frmMain) != null)
                chart.PrePaint += new EventHandler<PaintEventArgs>((m_parent as frmMain).DrawWaterMark);

            List<EFDCSeries> series_list = new List<EFDCSeries>();
            chart.BottomAxis.Title.Text = "Time, Days";

            switch ((MainMenuItems)istid)
            {
                case MainMenuItems.LevelBC:
                    {
                        if (iindex <= m_model.BcGroupLevel.Count)
                            group = m_model.BcGroupLevel[iindex - 1];
                        break;
                    }
                case MainMenuItems.FlowBC:
                    {
                        if (iindex <= m_model.BcGroupFlow.Count)
                            group = m_model.BcGroupFlow[iindex - 1];
                        break;
                    }
                case MainMenuItems.WithdrawalReturnBC:
                    {
                        if (iindex <= m_model.BcGroupWR.Count)
                            group = m_model.BcGroupWR[iindex - 1];
                        break;
                    }
                case MainMenuItems.StructureBC:
                    {
                        if (iindex <= m_model.BcGroupStruct.Count)
                            group = m_model.BcGroupStruct[iindex - 1];
                        break;
                    }
                case MainMenuItems.JetPlumeBC:
                    {
                        if (iindex <= m_model.BcGroupJet.Count)
                            group = m_model.BcGroupJet[iindex - 1];
                        break;
                    }

            }
            if (group != null)
            {
                // The true flag is the only difference from the plain chart view.
                EE_Boundary.View_BCGroups(m_parent, m_model, group, true);
            }
            // Logged after the lookup, whether or not a group was found and shown.
            TrackLogs.InsertCode(112007, "");
        }

        void Pbc_delete(object sender, EventArgs e)
        {
            BoundaryGroup group = null;
            MainMenuItems mmi = (MainMenuItems)(sender as MenuItem).Tag;
            MainMenuItems vm = (MainMenuItems)mmi;
            int iindex = (int)vm % 10000;
            int istid = (int)vm - iindex;
            
            // Asks with Yes/No under a fixed caption, unlike the series delete, which uses
            // OKCancel and the configured application name.
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete this item?", "EFDC Explorer", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                TrackLogs.InsertCode(112005, "");
                switch ((MainMenuItems)istid)
                {
                    case MainMenuItems.LevelBC:
                        {
                            // The same upper-bound-only check as the chart handlers. An
                            // out-of-range position deletes nothing.
                            if (iindex <= m_model.BcGroupLevel.Count)
                            {
                                group = m_model.BcGroupLevel[iindex - 1];
                                // DeleteBCSandSeries receives the group object rather than its
                                // position, so the lookup above must succeed first.
                                EE_Boundary.DeleteBCSandSeries(m_model, group);

                            }
                            break;
                        }
                    case MainMenuItems.FlowBC:
                        {
                            if (iindex <= m_model.BcGroupFlow.Count)
                            {
                                group = m_model.BcGroupFlow[iindex - 1];
                                EE_Boundary.DeleteBCSandSeries(m_model, group);
                            }
                            break;
                        }
                    case MainMenuItems.WithdrawalReturnBC:
                        {
                            if (iindex <= m_model.BcGroupWR.Count)
                            {
                                group = m_model.BcGroupWR[iindex - 1];
                                EE_Boundary.DeleteBCSandSeries(m_model, group);
                            }
                            break;
                        }
                    case MainMenuItems.StructureBC:
                        {
                            if (iindex <= m_model.BcGroupStruct.Count)
                            {
                                group = m_model.BcGroupStruct[iindex - 1];
                                EE_Boundary.DeleteBCSandSeries(m_model, group);
                            }
                            break;
                        }
                    case MainMenuItems.JetPlumeBC:
                        {
                            if (iindex <= m_model.BcGroupJet.Count)
                            {
                                group = m_model.BcGroupJet[iindex - 1];
                                EE_Boundary.DeleteBCSandSeries(m_model, group);
                            }
                            break;
                        }
                }

            }
            // Sits outside the confirmation block, so the tree is rebuilt even when the user
            // answers No.
            EE_Menu.UpdateTreeMenu(this.treeMenu, this.m_model, this.m_culture_info, mmi);
        }

        #endregion

    }
}
