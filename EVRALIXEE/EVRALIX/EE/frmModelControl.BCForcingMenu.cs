/*
 * Builds and handles the tree-view context menu for the model's boundary-condition and forcing
 * data. MenuEditBCForcingData reads the numeric value of a MainMenuItems tag, where the low four
 * digits pick one series and the rest pick a category. It then either shows a field in the chart
 * or fills m_menu with items that carry that same tag. The handlers read the tag back from the
 * clicked MenuItem and route to edit, view, wind-rose or file-load actions, and the view handlers
 * differ only in the TSType value they set before calling ViewBCForcingData. OnLoadInputData
 * replaces a category's series on m_model from files in a chosen folder, then refreshes counts and
 * the tree, while ExportRatingCurveGraphic writes a rating-curve chart to a PNG under the work
 * path and returns its path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX;
using EVRALIX.EE;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace EVRALIX.EE
{
    public partial class frmModelControl : Form
    {
        /// <summary>
        /// shows the context menu to edit input data for a boundary condition
        /// </summary>
        public void MenuEditBCForcingData(MainMenuItems tag, Point pos)
        {
            // Clears the previous items first so each right-click builds a fresh menu instead of
            // adding to the last one; the menu is shown at pos only if the single-field branch
            // below does not return early.
            m_menu.MenuItems.Clear();

            // A nonzero remainder modulo 10000 means the tag names one item within a category, and
            // a multiple of 10000 names the category node itself. For example, a value of 6180003
            // leaves 3 and takes this branch, while 6180000 leaves 0 and takes the else branch.
            if ((int)tag % 10000 != 0)
            {
                // Values from 6200001 through 6201000 are single fields rather than series; for
                // example 6200500 leaves a remainder of 500 and lies inside the range. They log a
                // fixed code per field kind, show the field in ucChart1 and the report, and return
                // without opening a context menu.
                if ((int)tag > 6200000 && (int)tag <= 6201000)  // single time series
                {
                    switch (tag)
                    {
                        // The switch only records a tracking code; a tag in the range that is not
                        // listed here logs nothing but is still shown in the chart and report
                        // below.
                        case MainMenuItems.BathymetryField: TrackLogs.InsertCode(121023, ""); break;
                        case MainMenuItems.RoughnessField: TrackLogs.InsertCode(121024, ""); break;
                        case MainMenuItems.EvaporationField: TrackLogs.InsertCode(121028, ""); break;
                        case MainMenuItems.PrecipitationField: TrackLogs.InsertCode(121026, ""); break;
                        case MainMenuItems.PressureField: TrackLogs.InsertCode(121025, ""); break;
                        case MainMenuItems.ShadingField: TrackLogs.InsertCode(121027, ""); break;
                        case MainMenuItems.GroundwaterField: TrackLogs.InsertCode(121029, ""); break;
                        case MainMenuItems.VegetationField: TrackLogs.InsertCode(121030, ""); break;
                        case MainMenuItems.WindVelocityField: TrackLogs.InsertCode(121031, ""); break;
                        case MainMenuItems.WindShelterField: TrackLogs.InsertCode(121032, ""); break;
                    }

                    ucChart1.SelectField(tag, treeMenu.SelectedNode, m_culture_info);
                    ShowReport(m_model, tag);
                    return;
                }

                // Items strictly between 6180000 and 6190000 get only the Edit and View entries;
                // every other series item also calls GetMenuItem(tag) between those two entries.
                if ((int)tag > 6180000 && (int)tag < 6190000)
                {
                    AddMenuItem("Edit data", tag, new EventHandler(OnEditBCForcingData));
                    AddMenuItem("View data", tag, new EventHandler(OnViewTimeSeries));
                }
                else
                {
                    AddMenuItem("Edit data", tag, new EventHandler(OnEditBCForcingData));
                    GetMenuItem(tag);
                    AddMenuItem("View data", tag, new EventHandler(OnViewTimeSeries));
                }
            }
            else
            {
                // Together with the else-if below, every category except StructureData and
                // HarmonicData gets an Edit input data entry, which opens a file dialog through
                // OnLoadInputData.
                if (tag != MainMenuItems.StructureData && tag != MainMenuItems.HarmonicData && tag != MainMenuItems.ControlRules)
                {
                    AddMenuItem("Edit input data", tag, new EventHandler(OnLoadInputData));
                }
                else if (tag == MainMenuItems.ControlRules)
                {
                    AddMenuItem("Edit input data", tag, new EventHandler(OnLoadInputData));
                }

                // The series view and edit entries appear only when the category already holds at
                // least one series, so an empty category offers loading but nothing to view.
                if (GetNumberofSeries(m_model, tag) > 0)
                {
                    AddMenuItem("View time series", tag, new EventHandler(OnViewTSType3));
                    AddMenuItem("Edit data series", tag, new EventHandler(OnEditBCForcingData));
                }

                // Help is offered for ControlRules, for DyeData, and for category values that are
                // not multiples of 100000. For example, 1230000 leaves 30000 and gets Help, while
                // 1200000 leaves 0 and gets none unless it is DyeData.
                if (tag == MainMenuItems.ControlRules)
                {
                    AddMenuItem("Help", tag, new EventHandler(OnHelpClick));
                }
                else if ((int)tag % 100000 != 0 || tag == MainMenuItems.DyeData)
                {
                    AddMenuItem("Help", tag, new EventHandler(OnHelpClick));
                }
            }

            // Reached for every tag outside the single-field range; pos is interpreted relative to
            // treeMenu.
            m_menu.Show(treeMenu, pos);
            return;
        }


        #region event handlers

        void OnEditBCForcingData(object sender, EventArgs e)
        {
            // The clicked MenuItem's Tag is cast back to MainMenuItems; the cast throws if sender
            // is not a MenuItem or its Tag is not such a value.
            MainMenuItems tag = (MainMenuItems)(sender as MenuItem).Tag;
            EditBCForcingData(m_model, tag);
        }

        void OnViewTimeSeries(object sender, EventArgs e)
        {
            // TSType is a form field; OnViewTimeSeries, OnViewCrossSection, OnViewTSType2 and
            // OnViewTSType3 differ only in setting it to 0, 1, 2 or 3 before the same
            // ViewBCForcingData call.
            TSType = 0;

            MainMenuItems tag = (MainMenuItems)(sender as MenuItem).Tag;
            ViewBCForcingData(m_model, tag);
        }
        void OnViewWindRose(object sender, EventArgs e)
        {
            // The low four digits of the tag are a one-based station number, so a tag ending in
            // 0002 reads WSER[1].
            int i = (int)((MainMenuItems)(sender as MenuItem).Tag) % 10000;
            WindDataSeries wind = m_model.WindModule.WSER[i - 1];
            int rowCnt = wind.RowCnt;
            float[] y = new float[rowCnt];
            float[] x = new float[rowCnt];
            // Column 0 of each row is copied into y and column 1 into x, giving two arrays of
            // RowCnt entries for the rose form.
            for (int j = 0; j < rowCnt; j++)
            {
                y[j] = wind.Values[j, 0];
                x[j] = wind.Values[j, 1];
            }
            frmRose frmrose = new frmRose();
            // The rose is built from these arrays together with the series times, the model's base
            // date and the series' ISWDINT setting.
            frmrose.BindData(wind.Name, wind.Times, m_model.Timing.DateBase, y, x, wind.ISWDINT, RoseType.Rose_TimeSeries);
            // The form is centred on m_parent and shown modeless with m_parent as owner, so this
            // handler returns at once.
            EVRALIX.Utilities.SetControlCenter(m_parent, frmrose);
            frmrose.Show(m_parent);
        }

        /// <summary>
        /// Renders the rating table chart of structure series i to a PNG and returns its full path,
        /// or returns an empty string when there are no structure series or no work path. Here i is
        /// a zero-based index into STRSER, unlike the one-based station number in the wind handler,
        /// and negative values are clamped to 0.
        /// </summary>
        string ExportRatingCurveGraphic(int i, bool forceExport = true)
        {
            if (m_model.STRSER.Count == 0 || m_model.WorkPath == null)
            {
                return string.Empty;
            }

            if (i < 0)
            {
                i = 0;
            }

            TSType = 0;

            frmRatingTable frmRatingTable1 = new frmRatingTable(this, m_model, i);
            // The series combo box is bound only for i of 1 or more, so index 0 is exported
            // without binding it.
            if (m_model.STRSER != null && i >= 1)
            {
                frmRatingTable1.BindToDataSeriesComboBox<LookupTableDataSeries>(m_model.STRSER, m_model.STRSER[i]);
            }

            // The file name joins the context menu's Name and the series Name, so each series maps
            // to one fixed file that later exports overwrite.
            string str3 = string.Format("baoGao_{0}_{1}.png", m_menu.Name, m_model.STRSER[i].Name);

            // The tempFiles folder under WorkPath is created on first use.
            if (!Directory.Exists(Path.Combine(m_model.WorkPath, "tempFiles")))
            {
                Directory.CreateDirectory(Path.Combine(m_model.WorkPath, "tempFiles"));
            }

            str3 = Path.Combine(m_model.WorkPath, "tempFiles", str3);
            // The non-short-circuit OR evaluates both sides. The graphic is drawn when the file is
            // absent or forceExport is true, which is the default, so passing false reuses an
            // image that already exists.
            if ((!File.Exists(str3)) | forceExport)
            {
                frmRatingTable1.Series = m_model.STRSER[i];
                // The image is exported at 500 by 400 pixels with fixed axis titles for flow in
                // m³/s on Y and water level in m on X.
                Size sz = new Size(500, 400);
                frmRatingTable1.YTitle = "流量 (m" + '\xB3' + "/s)";
                frmRatingTable1.XTitle = "水位 (m)";
                frmRatingTable1.ExportGraphic(str3, sz);
            }

            // The path is returned even when no new image was written in this call.
            return str3;
        }

        void OnEditWindRoseDistribution(object sender, EventArgs e)
        {
            MainMenuItems _MenuItemEnum = (MainMenuItems)(sender as MenuItem).Tag;
            int index = (int)_MenuItemEnum % 10000;
            MainMenuItems menu = _MenuItemEnum - index;
        }

        void OnViewCrossSection(object sender, EventArgs e)
        {
            TSType = 1;

            MainMenuItems tag = (MainMenuItems)(sender as MenuItem).Tag;
            ViewBCForcingData(m_model, tag);
        }

        void OnViewTSType2(object sender, EventArgs e)
        {
            TSType = 2;

            MainMenuItems tag = (MainMenuItems)(sender as MenuItem).Tag;
            ViewBCForcingData(m_model, tag);
        }

        void OnViewTSType3(object sender, EventArgs e)
        {
            // Used by the category-level View time series entry, which MenuEditBCForcingData adds
            // only when GetNumberofSeries reports at least one series.
            TSType = 3;

            MainMenuItems tag = (MainMenuItems)(sender as MenuItem).Tag;
            ViewBCForcingData(m_model, tag);
        }

        void OnLoadInputData(object sender, EventArgs e)
        {
            // Lets the user pick a file for the clicked category, then reloads that category's
            // series from the file's folder and refreshes the model counts and the tree. Any
            // exception from the dialog or the readers is reported in a message box, and the
            // remaining steps are skipped.
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();

                MainMenuItems menu = (MainMenuItems)(sender as MenuItem).Tag;
                MainMenuItems _MenuItemEnum = menu;

                // Subtracting the low four digits yields the category value, so a category node
                // and any of its items open the same loader; for example, 1090003 gives index 3
                // and category 1090000.
                int index = (int)_MenuItemEnum % 10000;
                MainMenuItems _MenuItem = _MenuItemEnum - index;

                // Only the dialog title and filter are set per category, and each filter keeps an
                // all-files option. HarmonicData, and categories not listed here such as IceData,
                // keep the dialog defaults.
                switch (_MenuItem)
                {
                    case MainMenuItems.AtmosphericData:
                        openFileDialog.Title = "加载环境数据";
                        openFileDialog.Filter = "环境数据(*.ASER)|*.ASER|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.WindData:
                        openFileDialog.Title = "加载风数据";
                        openFileDialog.Filter = "风数据(*.WT)|*.WT|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.LevelData:
                        openFileDialog.Title = "加载水位数据";
                        openFileDialog.Filter = "水位数据(*.qser)|*.Qser|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.FlowData:
                        openFileDialog.Title = "加载流量数据";
                        openFileDialog.Filter = "流量数据(*.QT4)|*.QT4|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.SalinityData:
                        openFileDialog.Title = "加载盐度浓度数据";
                        openFileDialog.Filter = "盐度浓度数据(*.C2SEF)|*.C2SEF|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.TemperatureData:
                        openFileDialog.Title = "加载温度浓度数据";
                        openFileDialog.Filter = "温度浓度数据(*.C3TEF)|*.C3TEF|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.DyeData:
                        openFileDialog.Title = "加载水龙带浓度数据";
                        openFileDialog.Filter = "水龙带浓度数据(*.C4DYE)|*.C4DYE|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.CohesiveData:
                        openFileDialog.Title = "加载粘性泥沙浓度数据";
                        openFileDialog.Filter = "粘性泥沙浓度数据(*.C5CS)|*.C5CS|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.NoncohesiveData:
                        openFileDialog.Title = "加载非粘性泥沙浓度数据";
                        openFileDialog.Filter = "非粘性泥沙浓度数据(*.C6SND)|*.C6SND|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.ToxicData:
                        openFileDialog.Title = "加载有毒污染物浓度数据";
                        openFileDialog.Filter = "有毒污染物浓度数据(*.C7TOX)|*.C7TOX|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.ToxicDry:
                        openFileDialog.Title = "加载干沉降数据";
                        openFileDialog.Filter = "干沉降数据(*.TOA)|*.TOA|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.ToxicWet:
                        openFileDialog.Title = "加载湿沉降数据";
                        openFileDialog.Filter = "湿沉降数据(*.TOW)|*.TOW|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.WaterQualityData:

                        // When IWQPSL is 1, the filter offers only .WQ3 files, matching the
                        // Read_WQ_PSL path taken after the dialog; otherwise any .WQ* extension is
                        // allowed.
                        if (m_model.WQModule.IWQPSL == 1)
                        {
                            openFileDialog.Filter = "波斯湖(*.WQ3)|*.WQ3|所有文件(*.*)|*.*";
                        }
                        else
                        {
                            openFileDialog.Filter = "水质数据(*.WQ*)|*.WQ*|所有文件(*.*)|*.*";
                        }
                        openFileDialog.Title = "加载水质数据";
                        break;
                    case MainMenuItems.ZooplanktonData:
                        openFileDialog.Title = "加载浮游生物数据";
                        openFileDialog.Filter = "浮游生物数据(*.JSR)|*.JSR|所有文件(*.*)|*.*";

                        break;
                    case MainMenuItems.WithdrawalReturnData:
                        openFileDialog.Title = "加载提取-返回数据";
                        openFileDialog.Filter = "提取-返回数据(*.QWR)|*.QWR|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.RatingCurveData:
                        openFileDialog.Title = "加载水位流量方程数据";
                        openFileDialog.Filter = "水位流量方程数据(*.QCTL)|*.QCTL|所有文件(*.*)|*.*";
                        break;
                    // RatingCurveData and ControlData use the same .QCTL extension but are loaded
                    // by different readers below.
                    case MainMenuItems.ControlData:
                        openFileDialog.Title = "加载水控制数据";
                        openFileDialog.Filter = "水控制数据(*.QCTL)|*.QCTL|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.GroundWaterData:
                        openFileDialog.Title = "加载地下水数据";
                        openFileDialog.Filter = "地下水数据(*.HGW)|*.HGW|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.ControlRules:
                        openFileDialog.Title = "加载QC控制规则数据";
                        openFileDialog.Filter = "QC控制规则数据(*.QCTLT)|*.QCTLT|所有文件(*.*)|*.*";
                        break;
                    case MainMenuItems.HarmonicData:

                        break;
                }

                // The dialog opens in the model folder from FolderSettings, and cancelling leaves
                // the model unchanged.
                openFileDialog.InitialDirectory = EVRALIX.FolderSettings.ModelFolder;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the folder of the chosen file is passed to the readers; the file name
                    // itself is used only for the water quality format check below.
                    string path = Path.GetDirectoryName(openFileDialog.FileName);

                    // Most branches replace the list with a new empty one before reading, so
                    // earlier series are discarded rather than merged, then copy the new Count
                    // into the matching count field.
                    switch (_MenuItem)
                    {
                        case MainMenuItems.AtmosphericData:
                            m_model.AtmModule.ASER = new List<AtmosphericDataSeries>();
                            AtmosphericData.ReadFromFile(ref m_model, m_model.AtmModule.ASER, path, null);

                            // The station map count is kept in step with NASER only when a map
                            // exists.
                            m_model.NASER = m_model.AtmModule.ASER.Count;
                            if (m_model.AtmModule.AtmMap != null)
                                m_model.AtmModule.AtmMap.StationCount = m_model.NASER;

                            // Each branch that logs records its own fixed tracking code after the
                            // read succeeds.
                            TrackLogs.InsertCode(99001, "");
                            break;
                        case MainMenuItems.WindData:
                            m_model.WindModule.WSER = new List<WindDataSeries>();
                            m_model.WindModule.ReadFromFiles(m_model, path, null);

                            m_model.NWSER = m_model.WindModule.WSER.Count;
                            if (m_model.WindModule.WindMap != null)
                                m_model.WindModule.WindMap.StationCount = m_model.NWSER;

                            TrackLogs.InsertCode(98001, "");
                            break;
                        case MainMenuItems.LevelData:
                            m_model.PSER = new List<WSELDataSeries>();
                            WSELData.ReadFromFile(m_model.PSER, m_model.Grid.KC, path, null);

                            m_model.NPSER = m_model.PSER.Count;
                            TrackLogs.InsertCode(100001, "");
                            break;
                        case MainMenuItems.ControlData:
                            m_model.QCTLSER = new List<ControlDataSeries>();
                            HydraulicControlData.ReadFromFile(m_model, m_model.QCTLSER, path, null, -1);

                            m_model.NQCTLSER = m_model.QCTLSER.Count;
                            TrackLogs.InsertCode(106001, "");
                            break;
                        case MainMenuItems.ControlRules:
                            m_model.QCTRULES = ControlRules.ReadQCTRULES(m_model, path, null);
                            m_model.NQCTRULES = m_model.QCTRULES.Count;

                            break;
                        case MainMenuItems.FlowData:
                            m_model.QSER = new List<FlowDataSeries>();
                            FlowData.ReadFromFile(m_model.QSER, m_model.Grid.KC, path, null);

                            m_model.NQSER = m_model.QSER.Count;
                            TrackLogs.InsertCode(102001, "");
                            break;
                        case MainMenuItems.SalinityData:
                            m_model.SSER = new List<TransportDataSeries>();
                            TransportData.ReadFromFile(m_model.SSER, DataSeriesType.Salinity, m_model.Grid.KC, path, diag);

                            // NCSER slots filled in this switch are 1 salinity, 2 temperature, 3
                            // dye, 5 toxics, 6 cohesive, 7 noncohesive and 8 water quality.
                            m_model.NCSER[1] = m_model.SSER.Count;
                            TrackLogs.InsertCode(109001, "");
                            break;
                        case MainMenuItems.TemperatureData:
                            m_model.TSER = new List<TransportDataSeries>();
                            TransportData.ReadFromFile(m_model.TSER, DataSeriesType.Temp, m_model.Grid.KC, path, diag);

                            m_model.NCSER[2] = m_model.TSER.Count;
                            TrackLogs.InsertCode(110001, "");
                            break;
                        case MainMenuItems.DyeData:
                            m_model.DSER = new List<ConcentrationDataSeries>();
                            // The concentration readers also take a component count: NDYE here,
                            // and NSED, NSND or NTOX in the branches that follow.
                            BCSeriesData.ReadFromFile(m_model.DSER, DataSeriesType.Dye, m_model.Grid.KC, m_model.NDYE, path, diag);

                            m_model.NCSER[3] = m_model.DSER.Count;
                            TrackLogs.InsertCode(111001, "");
                            break;
                        case MainMenuItems.CohesiveData:
                            m_model.SDSER = new List<ConcentrationDataSeries>();
                            BCSeriesData.ReadFromFile(m_model.SDSER, DataSeriesType.Cohesive, m_model.Grid.KC, m_model.NSED, path, diag);

                            m_model.NCSER[6] = m_model.SDSER.Count;
                            TrackLogs.InsertCode(119004, "");
                            break;
                        case MainMenuItems.NoncohesiveData:
                            m_model.SNSER = new List<ConcentrationDataSeries>();
                            BCSeriesData.ReadFromFile(m_model.SNSER, DataSeriesType.NonCohesive, m_model.Grid.KC, m_model.NSND, path, diag);

                            m_model.NCSER[7] = m_model.SNSER.Count;
                            TrackLogs.InsertCode(120001, "");
                            break;
                        case MainMenuItems.ToxicData:
                            m_model.TXSER = new List<ConcentrationDataSeries>();
                            BCSeriesData.ReadFromFile(m_model.TXSER, DataSeriesType.Toxics, m_model.Grid.KC, m_model.NTOX, path, diag);

                            m_model.NCSER[5] = m_model.TXSER.Count;
                            TrackLogs.InsertCode(122001, "");
                            break;
                        case MainMenuItems.ToxicDry:
                            m_model.TXDRY = new List<ConcentrationDataSeries>();
                            // Dry and wet deposition pass 1 in place of Grid.KC and update no
                            // count field.
                            BCSeriesData.ReadFromFile(m_model.TXDRY, DataSeriesType.ToxDry, 1, m_model.NTOX, path, diag);

                            break;
                        case MainMenuItems.ToxicWet:
                            m_model.TXWET = new List<ConcentrationDataSeries>();
                            BCSeriesData.ReadFromFile(m_model.TXWET, DataSeriesType.ToxWet, 1, m_model.NTOX, path, diag);
                            break;
                        case MainMenuItems.WaterQualityData:
                            // An IWQPSL of 1 selects Read_WQ_PSL with 1 in place of Grid.KC; any
                            // other value uses ReadFromFile with NWQV + 1 variables.
                            m_model.WQModule.CWQSR = new List<WaterQualityDataSeries>();
                            if (m_model.WQModule.IWQPSL == 1)
                            {
                                WaterQualityData.Read_WQ_PSL(m_model.WQModule.CWQSR, m_model.WQModule, DataSeriesType.WaterQuality,
                                    1, m_model.WQModule.NWQV, path, diag);
                            }
                            else
                            {

                                // The current IsWQ102 flag is saved so that the file-name test
                                // below steers only this read.
                                bool isOld = m_model.WQModule.IsWQ102;
                                // A file whose upper-cased name without extension starts with
                                // "WQ102B" is in the old format.
                                m_model.WQModule.IsWQ102 = Path.GetFileNameWithoutExtension(openFileDialog.FileName).ToUpper().StartsWith("WQ102B");

                                WaterQualityData.ReadFromFile(m_model, m_model.WQModule.CWQSR, DataSeriesType.WaterQuality,
                                    m_model.Grid.KC, m_model.WQModule.NWQV + 1, path, null);

                                // For files not in the old format, algae series are read when
                                // NALGAE is positive and zooplankton series when zooplankton is
                                // on. For the old format, UpdateAlgaeDataSeries is called instead.
                                if (!m_model.WQModule.IsWQ102)
                                {
                                    if (m_model.NALGAE > 0 && !m_model.WQModule.IsWQ102)
                                        m_model.PhytoModule.ReadTimeSeries(m_model, path, diag, "ALGAE");

                                    if (m_model.IsZooplanktonOn)
                                    {
                                        ZooPlanktonData.ReadFromFile(m_model, m_model.WQModule.CWQSR, DataSeriesType.WaterQuality,
                                            m_model.Grid.KC, m_model.WQModule.NWQV, path, diag);
                                    }
                                }
                                else
                                {
                                    WaterQualityData.UpdateAlgaeDataSeries(m_model);
                                }
                                m_model.WQModule.IsWQ102 = isOld; //restore old value
                            }
                            // The count is taken after the format-specific steps, so it covers
                            // everything those steps added to CWQSR.
                            m_model.NCSER[8] = m_model.WQModule.CWQSR.Count;

                            TrackLogs.InsertCode(121001, "");
                            break;
                        case MainMenuItems.WithdrawalReturnData:
                            m_model.QWRSR = new List<WithdrawlReturnDataSeries>();
                            WithdrawalReturnData.ReadFromFile(m_model, m_model.QWRSR, path, null);

                            // UpdateDataSeries runs only when the water quality module's IsWR102
                            // flag is set.
                            if (m_model.WQModule.IsWR102)
                            {
                                WithdrawalReturnData.UpdateDataSeries(m_model);
                            }

                            m_model.NQWRSR = m_model.QWRSR.Count;
                            TrackLogs.InsertCode(103001, "");
                            break;
                        case MainMenuItems.RatingCurveData:
                            // Rating curves and groundwater are read into the existing STRSER and
                            // GWSER lists, which are not recreated first; the rating count is
                            // stored in NQCTLT.
                            HydraulicStructureData.ReadFromFile(m_model, m_model.STRSER, m_model.Grid.KC, path, null);
                            m_model.NQCTLT = m_model.STRSER.Count;

                            TrackLogs.InsertCode(104001, "");
                            break;
                        case MainMenuItems.GroundWaterData:
                            GroundwaterData.ReadFromFile(m_model, m_model.GWSER, m_model.Grid.KC, path, null);

                            TrackLogs.InsertCode(107004, "");
                            break;
                        case MainMenuItems.IceData:
                            // Ice data is skipped when there is no ice module, and the map station
                            // count is taken from NISER.
                            if (m_model.IceModule != null)
                            {
                                IceData.ReadIser(m_model.IceModule.ISER, path, null);
                                if (m_model.IceModule.IceMap != null)
                                    m_model.IceModule.IceMap.StationCount = m_model.NISER;
                            }
                            break;

                        case MainMenuItems.HarmonicData:

                            break;
                        case MainMenuItems.ZooplanktonData:
                            break;
                    }

                    // Runs after every accepted file, whatever the category, before the tree is
                    // rebuilt from the updated model using the original clicked tag.
                    EE_BoundaryDataEdit.UpdateNCSER(m_model);

                    // update treeview
                    EE_Menu.UpdateTreeMenu(treeMenu, m_model, m_culture_info, _MenuItemEnum);
                }
            }
            catch (Exception ex)
            {
                // Errors from any step, including the readers, end up here as a message box with
                // the exception text and a hand icon.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return;
        }
        #endregion
    }
}
