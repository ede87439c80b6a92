/*
 * Builds the report text for the item selected in the model-control menu, returned as a string
 * from a static Report method for the given Model. A switch first maps named menu items to their
 * reports, some only when the matching module is on. Any item the switch does not return for is
 * read as a packed integer: the enum value is split into a block base and a one-based index. The
 * block picks a collection (data series, boundary groups, fields or calibration stations) and the
 * index picks one entry in it. An item that matches nothing yields string.Empty.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using EVRALIX.EFDC;
using static System.Windows.Forms.ListView;


namespace EVRALIX.EE
{
    public partial class frmModelControl : Form
    {
        /// <summary>
        /// The model argument supplies the data for every report built here, but the module on/off
        /// checks in the switch read the form's m_model field instead.
        /// </summary>
        public string ModelReport(Model model, MainMenuItems selectedItem)
        {
            // Each case either returns at once or breaks. A break leaves the switch and sends the
            // item on to the integer-range decoding below, which returns string.Empty unless the
            // item's numeric value falls in one of those ranges.
            switch (selectedItem)
            {
                case MainMenuItems.General:
                    // Every report call passes true as its second argument. A few take extra
                    // arguments as well, such as the trailing false for GVC and the temperature
                    // module, and the 0 for the sediment bed.
                    return Report.GeneralReport(model, true);
                case MainMenuItems.Domain:
                    return Report.DomainReport( model, true);
                case MainMenuItems.TimingLinkage:
                    return Report.TimingLinkageReport( model, true);
                case MainMenuItems.Timing:
                    return Report.TimingReport(model, true);
                case MainMenuItems.Linkages:
                    return Report.LinkageReport(model, true);
                case MainMenuItems.Description:
                    return Report.DescriptionReport(model, true);
                case MainMenuItems.ChangeLogs:
                    return Report.RunLogReport( model, true);
                case MainMenuItems.Grid:
                    return Report.HorizontalGridReport( model, true);
                case MainMenuItems.Layers:
                    return Report.VerticalGridReport( model, true);
                case MainMenuItems.Modules:
                    return Report.ActiveModuleReport( model, true);
                case MainMenuItems.HydrodynamicModule:
                    return Report.HydrodynamicReport(model, true);
                case MainMenuItems.HydWind:
                    return Report.HydrodynamicReport_Wind( model, true);
                case MainMenuItems.Bathymetry:
                    return Report.ICReport_Bathymetry(model, true);
                case MainMenuItems.Roughness:
                    return Report.ICReport_Roughness(model, true);
                case MainMenuItems.WaterDepth:
                    return Report.ICReport_WaterDepth(model, true);
                case MainMenuItems.WetDry:
                    return Report.HydrodynamicReport_WettingDrying(model, true);
                case MainMenuItems.Turbulence:
                    return Report.HydrodynamicReport_Turbulence( model, true);
                case MainMenuItems.NumericalOptions:
                    return Report.HydrodynamicReport_NumericalOptions(model, true);
                case MainMenuItems.Vegetation:
                    return Report.HydrodynamicReport_Vegetation( model, true);
                case MainMenuItems.CoriolisEffect:
                    return Report.HydrodynamicReport_Coriolis(model, true);
                case MainMenuItems.DensityFactor:
                    return Report.HydrodynamicReport_DensityEffects( model, true);
                case MainMenuItems.SalinityModule:
                    // Gated case: the salinity report is built only while IsSalinityOn is true;
                    // otherwise control leaves the switch. The other module pages below follow the
                    // same pattern with their own flags.
                    if (m_model.IsSalinityOn) return Report.SalinityReport(model, true);
                    break;
                case MainMenuItems.GVC:
                    return Report.GVCReport( model, true, false);

                case MainMenuItems.SalinityIC:
                    return Report.ICReport_Salinity(model, true);
                case MainMenuItems.TemperatureModule:
                    if (m_model.IsTemperatureOn) return Report.TemperatureReport(model, true, false);
                    break;

                case MainMenuItems.TemperatureGeneral:
                    if (m_model.IsTemperatureOn) return Report.TemperatureGeneralReport(model, true);
                    break;

                case MainMenuItems.TemperatureSurfaceHeatExchange:
                    if (m_model.IsTemperatureOn) return Report.TemperatureSHExchangeReport(model, true);
                    break;

                case MainMenuItems.TemperatureInitialConditions:
                    if (m_model.IsTemperatureOn) return Report.TemperatureICReport(model, true);
                    break;

                case MainMenuItems.TemperatureHeatExchange:
                    if (m_model.IsTemperatureOn) return Report.TemperatureHeatExchangeReport( model, true);
                    break;

                case MainMenuItems.TemperatureBC:
                    if (m_model.IsTemperatureOn) return Report.TemperatureBCReport(model, true);
                    break;
                case MainMenuItems.TemperatureIC:
                    // The temperature initial-condition report is not gated on IsTemperatureOn,
                    // unlike the temperature pages above, so it is produced whether or not the
                    // module is enabled. The salinity, dye and water-quality initial-condition
                    // cases behave the same way.
                    return Report.ICReport_Temperature(model, true);


                case MainMenuItems.IceModule:
                    if (m_model.IsIceOn) return Report.IceReport(model, true);
                    break;

                case MainMenuItems.IceIC:
                    if (m_model.IsIceOn) return Report.IceICStatistics(model, true);
                    break;

                case MainMenuItems.DyeModule:
                    if (m_model.IsDyeOn) return Report.DyeReport(model, true);
                    break;
                case MainMenuItems.DyeIC:
                    return Report.ICReport_Dye(model, true);

                case MainMenuItems.SedimentModule:
                    if (m_model.IsSedimentOn) return Report.SedimentReport(model, true);
                    break;

                case MainMenuItems.SedimentWCIC:
                    if (m_model.IsSedimentOn) return Report.ICReport_SedimentWC( model, true);
                    break;

                case MainMenuItems.SedimentBedIC:
                    if (m_model.IsSedimentOn) return Report.ICReport_SedimentBed(model, true, 0);
                    break;

                case MainMenuItems.ToxicModule:
                    if (m_model.IsToxicsOn) return Report.ToxicReport( model, true);
                    break;

                case MainMenuItems.ToxicWCIC:
                    if (m_model.IsToxicsOn) return Report.ICReport_ToxicWC( model, true);
                    break;

                case MainMenuItems.ToxicBedIC:
                    if (m_model.IsToxicsOn) return Report.ICReport_ToxicBed(model, true);
                    break;

                case MainMenuItems.WaterQualityModule:
                    if (m_model.IsWaterQualityOn) return Report.WaterQualityReport(model, true);
                    break;

                case MainMenuItems.Kinetics:
                    if (m_model.IsWaterQualityOn) return Report.WQKineticsReport( model, true);
                    break;

                case MainMenuItems.SedimentFluxes:
                    if (m_model.IsWaterQualityOn) return Report.WQBenthicFluxReport( model, true);
                    break;

                case MainMenuItems.RPEM:
                    if (m_model.IsWaterQualityOn) return Report.WQRPEMReport( model, true);
                    break;

                case MainMenuItems.GroundWaterBC:
                    // This case is gated on ISGWIT being greater than zero rather than on a
                    // boolean flag, so 0 or any negative value leaves the switch without a report.
                    if (m_model.ISGWIT > 0) return Report.GroundwaterReport( model, true);
                    break;

                case MainMenuItems.WaveModule:
                    if (m_model.IsWaveOn) return Report.WaveReport(model, true);
                    break;

                case MainMenuItems.LPTModule:
                    // These three are gated by presence instead of a flag: a null LPTModule, MHK
                    // or PropWash object means no report from the switch.
                    if (m_model.LPTModule != null) return Report.LPTReport( model, true);
                    break;

                case MainMenuItems.MHK:
                    if (m_model.MHK != null) return Report.MHKReport( model, true);
                    break;

                case MainMenuItems.PropWash:
                    if (m_model.PropWash != null) return Report.PropWashReport( model, true);
                    break;

                case MainMenuItems.RestartOptions:
                    // Restart, ramp-up and initial-condition reports have no gate and are always
                    // returned for their items.
                    return Report.ModelRestartReport( model, true);

                case MainMenuItems.RampUpOptions:
                    return Report.RampUpOptionsReport( model, true);
                case MainMenuItems.InitialCondition:
                    return Report.InitialConditionsReport(model, true);

                case MainMenuItems.WaterQualityIC:
                    return Report.ICReport_WQ( model, true);
                case MainMenuItems.ExternalForcings:
                // ExternalForcings has no body of its own and falls through to Boundaries, so both
                // items show the same boundary report.
                case MainMenuItems.Boundaries:
                    return Report.BoundaryReport(model, true);

                case MainMenuItems.Output:
                    return Report.ModelAnalysisReport(model, true);
                case MainMenuItems.TimeSeriesCalibration:
                    // Each calibration case passes that kind's station list, a title from
                    // EncodedStrings.Get and the path of the kind's .cal file. The path is built
                    // as WorkPath, then Calibration, then the file name, with Path.Combine
                    // supplying the separators.
                    return Report.ModelCalibReport(model, model.CalTS,
                        EncodedStrings.Get(-1888641184 >> 4 ^ -117973776), Path.Combine(model.WorkPath, "Calibration", "TimeSeries.cal"), true);

                case MainMenuItems.VProfilePlot:
                    return Report.ModelCalibReport(model, model.CalVP,
                        EncodedStrings.Get(435681046 ^ 435232254), Path.Combine(model.WorkPath, "Calibration", "VerticalProfile.cal"), true);

                case MainMenuItems.HiFreqCalibration:
                    return Report.ModelCalibReport(model, model.CalHF,
                        EncodedStrings.Get(-289089772 ^ -289260496), Path.Combine(model.WorkPath, "Calibration", EncodedStrings.Get(587445569 ^ -1964034138 ^ -1444121509)), true);

                case MainMenuItems.TransectCalibration:
                    return Report.ModelCalibReport(model, model.CalFlux,
                        EncodedStrings.Get(-1265281856 << 4 ^ 1230219100), Path.Combine(model.WorkPath, "Calibration", "TransectCalibration.cal"), true);

                case MainMenuItems.CruiseTracks:
                    return Report.ModelCalibReport(model, model.CalTrack,
                        EncodedStrings.Get(91990982 ^ 92094534), Path.Combine(model.WorkPath, "Calibration", EncodedStrings.Get(-276598196 >> 3 ^ -34563737)), true);
                case MainMenuItems.HabitatAnalysis:
                    return Report.HabitatReport(model, true);
                case MainMenuItems.HabitatSuitabilityAnalysis:
                    return Report.HabitatSCReport(model, true);
                case MainMenuItems.CriticalLimitsTimeSeries:
                    return Report.HabitatCLReport(model, true);
                case MainMenuItems.ShellfishFarm:
                    return Report.ShellfishFarmReports(model, true);
                case MainMenuItems.ShellfishFarmModelSetting:
                    return Report.ShellfishFarmModelSetting(model, true);
                case MainMenuItems.ShellfishFarmSpecices:
                    return Report.ShellfishFarmSpecies(model, true);
                case MainMenuItems.ShellfishFarmSettings:
                    return Report.ShellfishFarmSettings(model, true);
                case MainMenuItems.ShellfishFarmIC:
                    return Report.ShellfishFarmIC(model, true);
                case MainMenuItems.ShellfishFarmHarvesting:
                    return Report.ShellfishFarmHarvesting(model, true);
                case MainMenuItems.ShellfishFarmPosition:
                    return Report.ShellfishFarmPosition(model, true);
                case MainMenuItems.Zooplankton:
                    return Report.ZooplanktonClasses(model, true);
            }

            // Starts empty and is set only by the wind, atmospheric and GWSER group branches, so
            // every other group report gets an empty icon string.
            string icon = "";
            var ii = (int)selectedItem;
            // i is the one-based index inside a block and max is the block base. For example,
            // 6050003 yields i = 3 and max = 6050000, which later reports QSER[2], its third
            // entry. A value equal to its block base gives i = 0, which the blocks below treat as
            // a request for the whole group.
            int i = ii % 10000;
            // max is only read by the calibration-station branch near the end.
            int max = ii - i;

            // Holds the index passed to BCGroupReport and stays 0 unless a boundary-group branch
            // sets it.
            int o = 0;
            // Overrides is tested before any range check, so its numeric value never reaches the
            // block decoding.
            if (selectedItem == MainMenuItems.Overrides)
            {
                return EVRALIX.EFDC.Report.ExternalForcingReports.TimeVaryingFieldsReport(model);
            }

            // Field items are matched by exact enum value inside this window. A value in the
            // window that matches none of them is not returned here and continues into the series
            // blocks below. That is how the TXDRY and TXWET blocks at 6210000 and 6220000, both
            // inside this window, are still reached.
            if ((ii > 6200000) && (ii < 7000000))
            {
                if (selectedItem == MainMenuItems.BathymetryField)
                {
                    // Each field report pairs the model's field data with its companion flag
                    // property and a title.
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.Topo, model.TopoFlag, EncodedStrings.Get(~1582417295 ^ -1582771772), true);
                }
                if (selectedItem == MainMenuItems.RoughnessField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.Roughness, model.RoughnessFlag, EncodedStrings.Get(unchecked(-(208256076)) ^ -208623508), true);
                }
                if (selectedItem == MainMenuItems.PressureField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.Pressure, model.PressureFlag, EncodedStrings.Get(unchecked(-1503228310 - 337923221) ^ -1840993745), true);
                }
                if (selectedItem == MainMenuItems.ShadingField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.AtmShading, model.AtmShadingFlag, EncodedStrings.Get(140242155 ^ 140312793), true);
                }
                if (selectedItem == MainMenuItems.PrecipitationField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.Rainfall, model.RainfallFlag, EncodedStrings.Get(unchecked(679318654 + -360028858) ^ 318838188), true);
                }
                if (selectedItem == MainMenuItems.EvaporationField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.Evaporation, model.EvaporationFlag, EncodedStrings.Get(unchecked(-1503228310 - 337923221) ^ -1840992953), true);
                }
                if (selectedItem == MainMenuItems.VegetationField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.Vegetation, model.VegetationFlag, EncodedStrings.Get(-465711655 ^ -465886879), true);
                }
                if (selectedItem == MainMenuItems.GroundwaterField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.Seepage, model.SeepageFlag, EncodedStrings.Get(~-1814783058 ^ 1814923405), true);
                }
                if (selectedItem == MainMenuItems.WindVelocityField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.Wind, model.WindFlag, EncodedStrings.Get(-656249745 ^ -656113299), true);
                }
                if (selectedItem == MainMenuItems.WindShelterField)
                {
                    return EVRALIX.EFDC.Report.ExternalForcingReports.FieldReport(model.WindShelter, model.WindShelterFlag, EncodedStrings.Get(-402020454 ^ -401651018), true);
                }
            }

            // The series blocks form one else-if chain tested in order, so where ranges overlap
            // the earlier test wins. The GWSER block spans 6190000 to 6229999, but 6210000 to
            // 6229999 is claimed first by the TXDRY and TXWET blocks, leaving it only 6190000 to
            // 6209999.
            if ((ii >= 6010000) && (ii < 6020000))
            {
                // The block base itself, or any index when the collection is empty, shows the
                // group report. An index from 1 up to Count shows that one series, and an index
                // past Count matches nothing and ends at string.Empty. With three wind series,
                // 6010002 reports WSER[1] and 6010007 returns an empty string.
                if ((ii == 6010000) || (model.WindModule.WSER.Count == 0))
                {
                    // The group icon is set only when WindFlag is nonzero and the Wind field
                    // exists; WindFlag 0 or a null Wind leaves it empty.
                    icon = model.WindFlag == 0 || model.Wind == null ? "" : EncodedStrings.Get(1413307526 ^ 1413198290);
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.WindModule.WSER, EncodedStrings.Get(-1265281856 << 4 ^ 1230217678), icon, true);
                }
                else if ((i > 0) && (i <= model.WindModule.WSER.Count))
                {
                    // The index is one-based, hence i - 1. The -1, 0 or 1 third argument differs
                    // between series kinds and is passed unchanged to DataSeriesStatistics.
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.WindModule.WSER[i - 1], -1, false,
                        true);
                }
            }
            else if ((ii >= 6020000) && (ii < 6030000))
            {
                if ((ii == 6020000) || (model.AtmModule.ASER.Count == 0))
                {
                    // Same icon rule as wind, here driven by PressureFlag and the Pressure field
                    // while the listed series are the atmospheric ASER collection.
                    icon = (model.PressureFlag == 0) || (model.Pressure == null) ? "" : EncodedStrings.Get(-1657897911 ^ -1658285637);
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.AtmModule.ASER, EncodedStrings.Get(-1662198512 ^ -1662372982), icon, true);
                }
                else if ((i > 0) && (i <= model.AtmModule.ASER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.AtmModule.ASER[i - 1], -1, false,
                        true);
                }
            }
            else if ((ii >= 6030000) && (ii < 6040000))
            {
                // From here on the group reports get no icon and pass an empty string for it.
                if ((ii == 6030000) || (model.PSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.PSER, EncodedStrings.Get(-1308978409 ^ -1308852773), "", true);
                }
                else if ((i > 0) && (i <= model.PSER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.PSER[i - 1], 0, false, true);
                }
            }
            else if ((ii >= 6040000) && (ii < 6050000))
            {
                // This block uses its own report pair: HarmonicTides for the group, which is given
                // no series list, and HarmonicSeries for one HARSER entry.
                if ((ii == 6040000) || (model.HARSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.HarmonicTides(model, EncodedStrings.Get(-2130204973 ^ -2130622419), true);
                }
                else if ((i > 0) && (i <= model.HARSER.Count))
                {
                    return EVRALIX.EFDC.Report.HarmonicSeries(model, model.HARSER[i - 1], true);
                }
            }
            else if ((ii >= 6050000) && (ii < 6060000))
            {
                if ((ii == 6050000) || (model.QSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.QSER, EncodedStrings.Get(587445569 ^ -1964034138 ^ -1444254215), "", true);
                }
                else if ((i > 0) && (i <= model.QSER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.QSER[i - 1], 1, false,
                        true);
                }
            }
            else if ((ii >= 6060000) && (ii < 6070000))
            {
                if ((ii == 6060000) || (model.QWRSR.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.QWRSR, EncodedStrings.Get(527848753 ^ 527481459), "", true);
                }
                else if ((i > 0) && (i <= model.QWRSR.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.QWRSR[i - 1], 0, false,
                        true);
                }
            }
            else if ((ii >= 6070000) && (ii < 6080000))
            {
                if ((ii == 6070000) || (model.STRSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.STRSER, EncodedStrings.Get(54768780 ^ 54876940), "", true);
                }
                else
                {
                    // Any value in this block other than the base has i of at least 1, so the
                    // zero-based i - 1 passed to the export is never negative. The directory the
                    // export returns is handed to RatingCurveStatistic for the selected STRSER
                    // entry.
                    string plotDir = ExportRatingCurveGraphic(i - 1, true);
                    return ((i > 0) && (i <= model.STRSER.Count)) ? EVRALIX.EFDC.Report.RatingCurveStatistic(model, model.STRSER[i - 1], plotDir, true) : string.Empty;
                }
            }
            else if ((ii >= 6080000) && (ii < 6090000))
            {
                if ((ii == 6080000) || (model.SSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.SSER, EncodedStrings.Get(unchecked(-(272509495)) ^ -272156073), "", true);
                }
                else if ((i > 0) && (i <= model.SSER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.SSER[i - 1], 0, false,
                        true);
                }
            }
            else if ((ii >= 6090000) && (ii < 6100000))
            {
                if ((ii == 6090000) || (model.TSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.TSER, EncodedStrings.Get(-715007528 ^ -714656238), "", true);
                }
                else if ((i > 0) && (i <= model.TSER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.TSER[i - 1], 0, false,
                        true);
                }
            }
            else if ((ii >= 6100000) && (ii < 6110000))
            {
                if ((ii == 6100000) || (model.DSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.DSER, EncodedStrings.Get(-1285479248 ^ -1040590850 ^ 1922964658), "", true);
                }
                else if ((i > 0) && (i <= model.DSER.Count))
                {
                    // Series tied to constituent classes (dye, sediment, TXSER, TXDRY, TXWET and
                    // water quality) also receive the matching class list as an extra argument.
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.DSER[i - 1], model.DyeModule.Classes, 1,
                        false, true);
                }
            }
            else if ((ii >= 6110000) && (ii < 6120000))
            {
                if ((ii == 6110000) || (model.SDSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.SDSER, EncodedStrings.Get(902842452 ^ 903264330), "", true);
                }
                else if ((i > 0) && (i <= model.SDSER.Count))
                {
                    // Sediment classes are split at NSED: SDSER series get the first NSED classes
                    // via Take, and SNSER series below get the remainder via Skip. With five
                    // classes and NSED = 2, SDSER uses classes 0 and 1 and SNSER uses 2, 3 and 4.
                    // If NSED exceeds the class count, Take yields all classes and Skip yields
                    // none.
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.SDSER[i - 1], model.SedimentModule.Classes.Take(model.NSED).ToList(), 1, false, true);
                }
            }
            else if ((ii >= 6120000) && (ii < 6130000))
            {
                if ((ii == 6120000) || (model.SNSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.SNSER, EncodedStrings.Get(~129881141 ^ -129705066), "", true);
                }
                else if ((i > 0) && (i <= model.SNSER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.SNSER[i - 1], model.SedimentModule.Classes.Skip(model.NSED).ToList(), 1, false, true);
                }
            }
            else if ((ii >= 6130000) && (ii < 6140000))
            {
                if ((ii == 6130000) || (model.TXSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.TXSER, EncodedStrings.Get(1004576597 ^ 1004957687), "", true);
                }
                else if ((i > 0) && (i <= model.TXSER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.TXSER[i - 1], model.ToxicModule.Classes, 1,
                        false, true);
                }
            }
            else if ((ii >= 6210000) && (ii < 6220000))
            {
                if ((ii == 6210000) || (model.TXDRY.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.TXDRY, EncodedStrings.Get(-748495839 ^ -748409623), "", true);
                }
                else if ((i > 0) && (i <= model.TXDRY.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.TXDRY[i - 1], model.ToxicModule.Classes, 1,
                        false, true);
                }
            }
            else if ((ii >= 6220000) && (ii < 6230000))
            {
                // The index test comes before the group test here, with the same outcome as
                // elsewhere. The base value has i = 0 and fails the index test, so it reaches the
                // group report, as does any index when TXWET is empty.
                if ((i > 0) && (i <= model.TXWET.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.TXWET[i - 1], model.ToxicModule.Classes, 1,
                        false, true);
                }
                else if ((ii == 6220000) || (model.TXWET.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.TXWET, EncodedStrings.Get(-1810818877 ^ -1810372159), "", true);
                }
                else if ((i > 0) && (i <= model.TXWET.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.TXWET[i - 1], model.ToxicModule.Classes, 1,
                        false, true);
                }
            }
            else if ((ii >= 6140000) && (ii < 6150000))
            {
                if ((ii == 6140000) || (model.WQModule.CWQSR.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.WQModule.CWQSR, EncodedStrings.Get(1095179205 >> 2 ^ 274151373), "", true);
                }
                else if ((i > 0) && (i <= model.WQModule.CWQSR.Count))
                {
                    // Water-quality series go to WQDataSeriesStatistics with the water-quality
                    // class list rather than to the generic statistics report.
                    return EVRALIX.EFDC.Report.WQDataSeriesStatistics(model, model.WQModule.CWQSR[i - 1], model.WQModule.Classes, 1, false, true);
                }
            }
            else if ((ii >= 6150000) && (ii < 6160000))
            {
                if ((ii == 6150000) || (model.IceModule.ISER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.IceModule.ISER, EncodedStrings.Get(unchecked(313918051 + 1404598871) ^ 1718128072), "", true);
                }
                else if ((i > 0) && (i <= model.IceModule.ISER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.IceModule.ISER[i - 1], 1, false,
                        true);
                }
            }
            else if ((ii >= 6160000) && (ii < 6170000))
            {
                if ((ii == 6160000) || (model.HYDSTR.Count == 0))
                {
                    // The group report for this block is EquationGroup, which takes only the model
                    // and a title. Each HYDSTR entry goes to EquationStatistic.
                    return EVRALIX.EFDC.Report.EquationGroup(model, EncodedStrings.Get(unchecked(488909907 - -2145286189) ^ -1660758910), true);
                }
                else if ((i > 0) && (i <= model.HYDSTR.Count))
                {
                    return EVRALIX.EFDC.Report.EquationStatistic(model, model.HYDSTR[i - 1], true);
                }
            }
            else if ((ii >= 6170000) && (ii < 6180000))
            {
                if ((ii == 6170000) || (model.QCTLSER.Count == 0))
                {
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.QCTLSER, EncodedStrings.Get(91990982 ^ 92101202), "", true);
                }
                else if ((i > 0) && (i <= model.QCTLSER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.QCTLSER[i - 1], 1, false,
                        true);
                }
            }
            else if ((ii >= 6180000) && (ii < 6190000))
            {
                // Only the exact base shows the control-rule group. There is no empty-collection
                // fallback here, so with no QCTRULES entries any index falls through to
                // string.Empty.
                if (ii == 6180000)
                {
                    return EVRALIX.EFDC.Report.ControlRuleGroup(model, EncodedStrings.Get(-465711655 ^ -465879961), true);
                }
                else if ((i > 0) && (i <= model.QCTRULES.Count))
                {
                    return EVRALIX.EFDC.Report.ControlRuleStatistic(model, model.QCTRULES[i - 1], true);
                }
            }
            else if ((ii >= 6190000) && (ii < 6230000))
            {
                if ((ii == 6190000) || (model.GWSER.Count == 0))
                {
                    // Same icon rule again, driven by SeepageFlag and the Seepage field.
                    icon = (model.SeepageFlag == 0) || (model.Seepage == null) ? "" : EncodedStrings.Get(unchecked(-(-1128854551)) ^ 1129186763);
                    return EVRALIX.EFDC.Report.DataSeriesGroup(model, model.GWSER, EncodedStrings.Get(unchecked(-(1394420997)) ^ -1394335607), icon, true);
                }
                else if ((i > 0) && (i <= model.GWSER.Count))
                {
                    return EVRALIX.EFDC.Report.DataSeriesStatistics(model, model.GWSER[i - 1], 1, false,
                        true);
                }
            }
            else
            {
                // Reached only when ii lies outside 6010000 to 6229999, including field-window
                // values not matched above. Boundary groups use the same base-plus-index encoding,
                // but the index is passed to BCGroupReport as a number instead of picking a list
                // entry here.
                if (ii >= 7010000 && ii < 7020000)
                {
                    // o is 0 at the block base and the raw index otherwise. So 7010000 passes 0
                    // and 7010004 passes 4, along with the BcGroupLevel collection.
                    o = ii > 7010000 ? i : 0;  //return group report
                    return Report.BCGroupReport(model, model.BcGroupLevel, o, true);
                }
                if (ii >= 7020000 && ii < 7030000)
                {
                    o = ii > 7020000 ? i : 0;
                    return Report.BCGroupReport(model, model.BcGroupFlow, o, true);
                }
                if (ii >= 7030000 && ii < 7040000)
                {
                    o = ii > 7030000 ? i : 0;
                    return Report.BCGroupReport(model, model.BcGroupWR, o, true);
                }
                if (ii >= 7040000 && ii < 7050000)
                {
                    o = ii > 7040000 ? i : 0;
                    return Report.BCGroupReport(model, model.BcGroupStruct, o, true);
                }
                if (ii >= 7050000 && ii < 7060000)
                {
                    o = ii > 7050000 ? i : 0;
                    return Report.BCGroupReport(model, model.BcGroupJet, o, true);
                }
                else if ((ii >= 7060000) && (ii < 8000000))
                {
                    // Every value from 7060000 up to 7999999 maps to the single groundwater
                    // report, whatever its index part.
                    return EVRALIX.EFDC.Report.GroundwaterReport(model, true);
                }
                else if ((max == 8060000) || (max == 8070000) || (max == 8080000) || (max == 8110000) || (max == 8100000))
                {
                    // Calibration items match on the block base max alone. Each allowed base
                    // selects one station list: CalTS, CalHF, CalFlux, CalTrack or CalVP.
                    Station station = null;
                    if (max == 8060000)
                    {
                        // The one-based index is turned into a list position with i - 1, so
                        // 8060002 selects CalTS[1].
                        station = model.CalTS[i - 1];
                    }
                    else if (max == 8070000)
                    {
                        station = model.CalHF[i - 1];
                    }
                    else if (max == 8080000)
                    {
                        station = model.CalFlux[i - 1];
                    }
                    else if (max == 8110000)
                    {
                        station = model.CalTrack[i - 1];
                    }
                    else if (max == 8100000)
                    {
                        station = model.CalVP[i - 1];
                    }
                    // max is passed along with the station, so the report receives which
                    // calibration kind was selected as well as the station itself.
                    return EVRALIX.EFDC.Report.CalibrationStationReport(model, max, station, true);
                }
            }

            // Reached when no case or range returned. This covers indexes past the end of a list,
            // values outside every block, and gated modules that are switched off whose numeric
            // value lies in no range above.
            return string.Empty;
        }
    }
}
