/*
 * Turns the boundary-condition time series held by a Model into chart series on a frmPlotTS form.
 * LoadBCForcingData switches on the series group and routes it to one of the LoadTS,
 * LoadTSSingleAll, LoadTSLayer or LoadTStable overloads. Each of those reads selection flags, the
 * time window and the chart from the form, builds EFDCSeries with their axes and titles, and adds
 * them to the chart. idxBC picks the series whose type sets the axis quantity.
 * GetTimeSeriesFileSize and GetFileSize estimate input file sizes so CopyData can choose between
 * deep-cloning a concentration series and sharing it, while GetLayers supplies the class names
 * used in plot titles.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using EVRALIX.EE;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System.Windows.Forms;
using System.IO;

#endregion

namespace EVRALIX
{
    /// <summary>
    /// Holds the plot settings set by the caller next to the model and parent form given at
    /// construction. idxBC, bcGroup, clsOpt and LyrOpt feed the plotting methods below. The
    /// selection arrays and the time window those methods filter with are read from the frmPlotTS
    /// form rather than from the same-named fields here.
    /// </summary>
    public class BCTSData
    {
        /// <summary>
        /// Model given at construction. GetLayers, CopyData and several plotting overloads read it.
        /// LoadTSSingleAll, LoadTSLayer, LoadTStable and two LoadTS overloads take a Model
        /// parameter of the same name, which hides this field inside them.
        /// </summary>
        private Model m_model = null;
        /// <summary>
        /// Parent form from construction. LoadBCForcingData takes its own m_parent parameter, which
        /// hides this field, and the plotting methods cast whichever form they receive to
        /// frmPlotTS.
        /// </summary>
        private Form m_parent = null;
        public bool isViewforcingBCData;
        /// <summary>
        /// Group passed to GetLayers by the class-and-layer LoadTS overload. It decides which list
        /// of class names is built, so it must match the type of the series being plotted, or
        /// per-class titles will index a list of the wrong length.
        /// </summary>
        public DataSeriesType bcGroup;
        /// <summary>
        /// Index into the series list being plotted. Its Type decides the quantity and units for
        /// the whole chart. Values below 0 or at or past the list count fall back to 0 in every
        /// overload that reads it.
        /// </summary>
        public int idxBC;
        public int TSType;
        /// <summary>
        /// Layer choice read by LoadTStable, which indexes QCTL with LyrOpt - 1. Any value other
        /// than -1 must therefore lie between 1 and the table's LyrCnt. The first LoadTS overload
        /// has a parameter of this name that hides the field.
        /// </summary>
        public int LyrOpt;
        /// <summary>
        /// Class index for the column-per-series LoadTS overload. It is used directly as the first
        /// index of Values and is shown one-based in sediment titles, so it must be below the
        /// series' class count.
        /// </summary>
        public int clsOpt;
        public bool[] isSeries;
        public bool[] isLayer;
        public bool[] isClasses;
        public bool isAVG = false;
        public bool isSUM;
        /// <summary>
        /// The default -1.0 matches the no-window marker that the plotting methods test for, though
        /// those methods read their bounds from the form.
        /// </summary>
        public double TimeStart = -1.0;
        public double TimeEnd = -1.0;
        /// <summary>
        /// Scratch field holding the last Parameter looked up. The layers overload of LoadTS and
        /// LoadTSSingleAll overwrite it for each series, so its value has meaning only within one
        /// call.
        /// </summary>
        private EFDC.Parameter.Parameter m_model_quantity;

        /// <summary>
        /// Stores the form and model without null checks. GetLayers tests m_model for null before
        /// using it.
        /// </summary>
        public BCTSData(Form parent, Model model)
        {
            m_parent = parent;
            m_model = model;
        }

        /// <summary>
        /// Builds the display names used to label classes in the plot titles. The order must match
        /// the class index of Values, because titles index this list with the class loop counter.
        /// An unmatched group type returns an empty list.
        /// </summary>
        private List<string> GetLayers(DataSeriesType groupType, ConcentrationDataSeries efdcdata = null)
        {
            // Names are appended in a fixed order per group, and the caller reads them by
            // position. The list index therefore has to line up with the first index of Values for
            // that group.
            var layerDescriptions = new List<string>();
            if (groupType == DataSeriesType.WaterQuality)
            {
                // With no model or no WQModule, the water-quality list stays empty.
                if (m_model != null && m_model.WQModule != null)
                {
                    //Water Quality Variables
                    var WCdesc = EFDC.WaterQuality.GetParametersWQ(!m_model.WQModule.IsWQ102);
                    // Without IsWQ102 the count is fixed at 19. The names start at offset 9 of the
                    // parameter list, so that list must hold at least nALGAE + 9 entries.
                    var nALGAE = m_model.WQModule.IsWQ102 ? m_model.WQModule.Classes.Count : 19;

                    // The water-quality list is built in three blocks in this order: the algae
                    // names from the parameter list, then phytoplankton class names (only when not
                    // IsWQ102), then zooplankton names. A class index maps to a name only if
                    // Values uses the same sequence.
                    for (int j = 0; j < nALGAE; j++)
                        layerDescriptions.Add(WCdesc[j + 9].Desc);

                    // Besides collecting names, this branch writes phytoClass.NALGAE into
                    // m_model.NALGAE. Calling GetLayers therefore changes model state whenever a
                    // phytoplankton module is present.
                    PhytoplanktonModule phytoClass = m_model.PhytoModule;
                    ZooplanktonModule zoopClass = m_model.ZoopModule;

                    //Phytoplankton Classes
                    if (phytoClass != null)
                        m_model.NALGAE = phytoClass.NALGAE;
                    if (phytoClass != null && !m_model.WQModule.IsWQ102)
                    {
                        for (int j = 0; j < phytoClass.Classes.Count; j++)
                        {
                            layerDescriptions.Add(phytoClass.Classes[j].Name);
                        }
                    }

                    //Zooplankton Classes
                    if (m_model != null && m_model.ZoopModule != null)
                    {
                        // The loop bound comes from zoopClass.NZOOP while the names come from
                        // m_model.ZoopModule. Both refer to the module read above, so its Classes
                        // must hold at least NZOOP entries.
                        for (int j = 0; j < zoopClass.NZOOP; j++)
                        {
                            layerDescriptions.Add(m_model.ZoopModule.Classes[j].Name);
                        }
                    }

                }
            }
            else if (groupType == DataSeriesType.Toxics || groupType == DataSeriesType.ToxDry || groupType == DataSeriesType.ToxWet)
            {
                // The toxics group and the dry and wet deposition groups share the toxic class
                // names, one for each of the NTOX classes.
                if (m_model != null && m_model.ToxicModule != null)
                {
                    for (int j = 0; j < m_model.ToxicModule.NTOX; j++)
                    {
                        layerDescriptions.Add(m_model.ToxicModule.Classes[j].Name);
                    }
                }
            }
            else if (groupType == DataSeriesType.Cohesive)
            {
                // Classes is tested for null here, unlike the water-quality branch, so a sediment
                // module without a class list yields an empty list.
                if (m_model != null && m_model.SedimentModule != null && m_model.SedimentModule.Classes != null)
                {
                    // Take caps the list at NSED, so a shorter Classes list simply yields fewer
                    // names.
                    var classes = m_model.SedimentModule.Classes.Take(m_model.NSED).ToList<SedimentClass>();
                    // Bounded by classes.Count rather than NSED, so the loop never reads past the
                    // list.
                    for (int j = 0; j < classes.Count; j++)
                    {
                        layerDescriptions.Add(classes[j].Name);
                    }
                }
            }
            else if (groupType == DataSeriesType.NonCohesive)
            {
                if (m_model != null && m_model.SedimentModule != null && m_model.SedimentModule.Classes != null)
                {
                    // There is no cap here, unlike the cohesive case, so Classes must hold at
                    // least NSED + NSND entries. With NSED 2 and NSND 3, entries 2, 3 and 4 are
                    // named.
                    for (int j = 0; j < m_model.NSND; j++)
                    {
                        // Noncohesive classes follow the NSED cohesive ones in the same Classes
                        // list, so the index is offset by NSED.
                        layerDescriptions.Add(m_model.SedimentModule.Classes[m_model.NSED + j].Name);
                    }
                }
            }
            else if (groupType == DataSeriesType.Zooplankton)
            {
                if (m_model != null && m_model.ZoopModule != null && m_model.ZoopModule.Classes != null)
                {
                    // The bound comes from model.NZOOP rather than ZoopModule.NZOOP, which the
                    // water-quality branch uses, so Classes must hold at least model.NZOOP
                    // entries.
                    for (int nFAL=0; nFAL<m_model.NZOOP;nFAL++)
                    {
                        layerDescriptions.Add(m_model.ZoopModule.Classes[nFAL].Name);
                    }
                }
            }

            // Group types with no branch here, such as Wind or Flow, get an empty list.
            return layerDescriptions;
        }
        /// <summary>
        /// Estimates the on-disk size in whole megabytes of the input file behind a series type.
        /// Callers compare it with CommonLib.MAX_TIME_SERIES_FILE_SIZE to choose between cloning
        /// and sharing a series.
        /// </summary>
        public static float GetTimeSeriesFileSize(Model model, DataSeriesType type)
        {
            string filePath = string.Empty;
            // Each listed type maps to one fixed file name in the model's work folder. Harmonic,
            // Structure and WaterQuality have no case.
            switch (type)
            {
                case DataSeriesType.Wind:
                    filePath = "ps_wind.pre";
                    break;
                case DataSeriesType.Atmospheric:
                    filePath = "ps_pres.pre";
                    break;
                case DataSeriesType.Level:
                    filePath = "ps.pre";
                    break;
                case DataSeriesType.WithdrawReturn:
                    filePath = "qweb.inp";
                    break;
                case DataSeriesType.Control:
                    filePath = "qctlfunc.inp";
                    break;
                case DataSeriesType.Flow:
                    filePath = "q_channel.npt";
                    break;
                case DataSeriesType.Cohesive:
                    filePath = "sconc.npt";
                    break;
                case DataSeriesType.NonCohesive:
                    filePath = "sconn.npt";
                    break;
                case DataSeriesType.Dye:
                    filePath = "stemp.npt";
                    break;
                case DataSeriesType.GroundWater:
                    filePath = "gw.npt";
                    break;
                case DataSeriesType.Ice:
                    filePath = "ice.npt";
                    break;
                case DataSeriesType.Salinity:
                    filePath = "stbc.npt";
                    break;
                case DataSeriesType.Temp:
                    filePath = "qtrbc.inp";
                    break;
                case DataSeriesType.Toxics:
                    filePath = "sbctox.npt";
                    break;
                case DataSeriesType.ToxDry:
                    filePath = "stoxr.npt";
                    break;
                case DataSeriesType.ToxWet:
                    filePath = "stoxw.npt";
                    break;
            }
            // Only WaterQuality reaches the multi-file branch. A type with no case in the switch
            // keeps an empty file name, so the combined path is the work folder itself, which
            // File.Exists reports as absent, giving 0.
            if (type != DataSeriesType.WaterQuality && model.WorkPath != null)
            {
                // For a non-WaterQuality type with a null WorkPath, control falls into the else
                // branch, whose own null test then returns 0.
                return GetFileSize(Path.Combine(model.WorkPath, filePath));
            }
            else
            {
                if (model.WorkPath != null)
                {
                    // filesize first totals the ws_ files and is then reset and reused for the
                    // wsl_ files.
                    float filesize = 0;
                    // Per-class files are probed as ws_1.inp through ws_21.inp; the "#" format
                    // drops nothing for these positive numbers, and a missing file adds 0.
                    for (int i = 0; i < 21; i++)
                    {
                        filePath = String.Format("ws_{0:#}.inp", i + 1);
                        filesize += GetFileSize(Path.Combine(model.WorkPath, filePath));
                    }

                    // The sum over the ws_ files is kept aside before the wsl_ files are summed, so
                    // both totals reach the Math.Max below.
                    float wsFilesize = filesize;
                    filesize = 0;
                    // Nineteen wsl_ files are probed, wsl_1.inp through wsl_19.inp, against
                    // twenty-one ws_ files.
                    for (int i = 0; i < 19; i++)
                    {
                        filePath = String.Format("wsl_{0:#}.inp", i + 1);
                        filesize += GetFileSize(Path.Combine(model.WorkPath, filePath));
                    }
                    // The single-file forms are sized on their own. A missing one contributes 0 to
                    // the comparison, so the result is 0 only when every candidate is missing or
                    // under 1 MB.
                    float a = GetFileSize(Path.Combine(model.WorkPath, "ws.inp"));
                    float b = GetFileSize(Path.Combine(model.WorkPath, "wsl.inp"));
                    // The result is the largest of the single ws.inp, the single wsl.inp and the
                    // per-class totals. With ws.inp at 3 MB, wsl.inp at 1 MB and the wsl_ files at
                    // 4 MB, it returns 4.
                    return Math.Max(Math.Max(a, b), Math.Max(wsFilesize, filesize));
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Returns 0 for a missing file, so a missing input counts as small.
        /// </summary>
        public static float GetFileSize(string FilePath)
        {
            // FileInfo.Length is a long in bytes. The two integer divisions happen before the
            // result is converted to float on return.
            if (File.Exists(FilePath))
            {
                // Integer division by 1024 twice truncates to whole megabytes, so a file under 1
                // MB reports 0 and a 2.9 MB file reports 2.
                return new FileInfo(FilePath).Length / 1024 / 1024;
            }
            else
                return 0;
        }

        /// <summary>
        /// Rebuilds dest as a new list and drops null entries. A series whose file is below the
        /// size limit is deep-cloned. Otherwise, or if cloning throws, the source instance itself
        /// is stored, so edits to dest then also change source.
        /// </summary>
        public void CopyData<T>(List<T> source, ref List<ConcentrationDataSeries> dest) where T : ConcentrationDataSeries
        {
            // Assigning a new list through ref replaces the caller's reference. The list dest
            // pointed to before is left untouched and is no longer referenced from here.
            dest = new List<ConcentrationDataSeries>();
            foreach (T concentrationDataSeries in source)
            {
                if (concentrationDataSeries != null)
                {
                    // The clone starts empty with the source's type and column and class counts;
                    // CloneSeries fills it in.
                    ConcentrationDataSeries wqDataSeries12 = new ConcentrationDataSeries(concentrationDataSeries.Type, concentrationDataSeries.ColCnt, concentrationDataSeries.ClassCnt, 0);
                    // The size is looked up for each element from that element's own Type. A list
                    // mixing types can therefore end up with some entries cloned and others
                    // shared.
                    float tsFilesize = GetTimeSeriesFileSize(m_model, concentrationDataSeries.Type);
                    try
                    {
                        // The comparison is strict, so a size equal to MAX_TIME_SERIES_FILE_SIZE
                        // counts as large and the series is shared rather than cloned.
                        if (tsFilesize < CommonLib.MAX_TIME_SERIES_FILE_SIZE)
                        {
                            wqDataSeries12.CloneSeries(concentrationDataSeries);
                        }
                        else
                        {
                            wqDataSeries12 = concentrationDataSeries;
                        }
                    }
                    catch
                    {
                        // Any exception from CloneSeries is swallowed and the partly filled clone
                        // is discarded, so the caller cannot tell a shared entry from a cloned
                        // one.
                        wqDataSeries12 = concentrationDataSeries;
                    }
                    dest.Add(wqDataSeries12);
                }
            }
        }

        /// <summary>
        /// Stores the same instances, not copies, so dest and source share every series object.
        /// </summary>
        public void CopyData<T>(List<T> source, ref List<EFDC_DataSeries> dest) where T : EFDC_DataSeries
        {
            // Null entries in source are kept here, unlike in the concentration overload, because
            // every element is added without a test.
            dest = new List<EFDC_DataSeries>();
            foreach (T efdcDataSeries in source)
            {
                var wqDataSeries12 = (EFDC_DataSeries)efdcDataSeries;
                dest.Add(wqDataSeries12);
            }
        }

        //Time series plot of classes and layers
        public void LoadTS<T>(Form parent, List<T> m_data, bool bclass = false, int ClsOpt = 0, int LyrOpt = 0) where T : ConcentrationDataSeries
        {
            // Plots concentration series by class and layer in one of four modes chosen by the
            // LyrOpt and ClsOpt parameters. LyrOpt hides the field of that name. Both nonzero
            // gives one series per data series; only ClsOpt gives one per selected layer; only
            // LyrOpt gives one per selected class; both zero gives one per class-layer pair.
            // ClsOpt 1 averages classes and 2 sums them; LyrOpt 1 takes a weighted layer average
            // and 2 sums layers.
            bool bValueIsValid = false;
            ConcentrationDataSeries efdcdata = null;
            // An out-of-range idxBC falls back to the first series. An empty list leaves efdcdata
            // null, and the SeriesQuantity call below then fails on efdcdata.Type.
            int idx = (this.idxBC < 0 || this.idxBC >= m_data.Count) ? 0 : this.idxBC;
            if (idx < m_data.Count)
            {
                efdcdata = m_data[idx];
            }

            Units[] units = null;
            // The parent must be a frmPlotTS, or the cast throws InvalidCastException. The
            // selection arrays are read from the form, not from this object's fields of the same
            // names.
            frmPlotTS m_form = (frmPlotTS)parent;
            // isClass is walked to its own length and indexes the first dimension of Values,
            // isLayer is indexed up to each series' ColCnt, and isSeries is indexed up to
            // m_data.Count. Each array must be at least that long.
            var isClass = m_form.isClasses;
            var isSeries = m_form.isSeries;
            var isLayer = m_form.isLayer;
            EFDCChart chart1 = m_form.EFDC_Chart;
            chart1.BottomAxis.Title.Text = KeyValue.EE_WQ_Utility_LoadTS_Time;
            // layers is indexed by class number in the per-class and per-pair titles of
            // non-sediment series. GetLayers must therefore return an entry for every selected
            // class index used there.
            var layers = GetLayers(bcGroup, efdcdata);
            double time1 = m_form.TimeStart;
            double time2 = m_form.TimeEnd;
            string quantityFlag = "";
            string tmpString = "";
            // A NaN bound from the form aborts the plot with nothing added. Both bounds at -1.0
            // mean no time window.
            if (double.IsNaN(time1) || double.IsNaN(time2))
                return;
            // The window may be adjusted to the model's time span before any point is filtered.
            EE_General.CheckTimeModel(m_model, ref time1, ref time2, out tmpString);

            // The quantity and units come from the type of the idxBC series and are shared by
            // every plotted series, whatever each series' own type is.
            EFDC.Parameter.Parameter quantity = EFDC_DataSeries.SeriesQuantity(m_model, efdcdata.Type, out quantityFlag, out units);

            quantityFlag = quantity != null ? quantity.Name : quantityFlag;

            // Only series whose isSeries flag is set are plotted. Each one picks its mode from the
            // same ClsOpt and LyrOpt values.
            for (int i = 0; i < m_data.Count; i++)
            {
                if (isSeries[i])
                {
                    bValueIsValid = false;
                    // Both options set: one series per data series, folding every selected class
                    // and layer into a single value per time.
                    if (LyrOpt != 0 && ClsOpt != 0)
                    {
                        //One series combining the selected classes and layers
                        EFDCSeries s = new EFDCSeries(chart1);
                        // Every series gets its own time axis in days and its own left axis.
                        // Water-quality series label it as concentration, and others use
                        // quantityFlag with the units found above.
                        s.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                        if (m_data[i].Type == DataSeriesType.WaterQuality)
                            s.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, KeyValue.EE_WQ_Utility_LoadTS_Concentration, units);
                        else
                            s.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                        s.YQuantity = quantity;
                        // clsOption and the title set just below are provisional. Each branch that
                        // follows overwrites the title, for every type.
                        string clsOption = "";
                        if (ClsOpt == 2)
                            clsOption = KeyValue.EE_WQ_Utility_LoadTS_ClassSUM;
                        else
                            clsOption = KeyValue.EE_WQ_Utility_LoadTS_ClassAVG;
                        s.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + clsOption;

                        if (m_data[i].Type == DataSeriesType.Cohesive)
                        {
                            if (ClsOpt == 2)
                                clsOption = KeyValue.EE_WQ_Utility_LoadTS_SolidsMassSum;
                            else
                                clsOption = KeyValue.EE_WQ_Utility_LoadTS_SolidsMassAvg;
                            s.Title = string.Format("{0}, {1}", clsOption, m_data[i].Name);
                        }
                        else if (m_data[i].Type == DataSeriesType.NonCohesive)
                        {
                            if (ClsOpt == 2)
                                clsOption = KeyValue.EE_WQ_Utility_LoadTS_BedLoadSum;
                            else
                                clsOption = KeyValue.EE_WQ_Utility_LoadTS_BedLoadAvg;
                            s.Title = string.Format("{0}, {1}", clsOption, m_data[i].Name);
                        }
                        else if (!string.IsNullOrEmpty(quantityFlag))
                            s.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + clsOption;
                        else
                            s.Title = m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + clsOption;

                        // LyrOpt 2 labels the title as a water-column distribution; any other
                        // nonzero value labels it as a water-column average.
                        s.Title += (LyrOpt == 2 ? KeyValue.EE_WQ_Utility_LoadTS_WaterColumnDistribution : KeyValue.EE_WQ_Utility_LoadTS_WaterColumnAvg);

                        // A time is kept when no window is set or when TimeValidInRange accepts
                        // it. Kept times outside [time1, time2] are pinned to the nearest bound,
                        // so the line reaches the window edges.
                        for (int j = 0; j < m_data[i].RowCnt; j++)
                        {
                            if (((time1 == -1.0) && (time2 == -1.0)) || EFDC_DataSeries.TimeValidInRange(m_data[i].Times, j, m_data[i].RowCnt, time1, time2))
                            {

                                // value2 accumulates across the selected classes for this time
                                // row. value1 holds one class's combination of its selected
                                // layers.
                                float value2 = (float)0.0;
                                int k = 0;
                                for (int num4 = 0; num4 < isClass.Length; num4++)
                                {
                                    float value1 = 0.0f;
                                    float tmpWeight = 0f;
                                    if (isClass[num4])
                                    {
                                        int iLyrCount = 0;
                                        // k counts selected classes, whether or not they hold
                                        // valid values, and it is the divisor for the class
                                        // average.
                                        k++;

                                        // Cells equal to InvalidFlag are skipped, so they add
                                        // neither to the sum nor to the weight. A class with no
                                        // valid selected layer contributes 0 to value2 but is
                                        // still counted in k.
                                        for (int num5 = 0; num5 < m_data[i].ColCnt; num5++)
                                        {
                                            if (isLayer[num5] && m_data[i].Values[num4, j, num5] != m_data[i].InvalidFlag)
                                            {
                                                bValueIsValid = true;
                                                // With layer averaging, each layer is weighted by
                                                // its thickness DZC. Layers of 0.2 and 0.8 holding
                                                // 10 and 20 give (2 + 16) / 1.0 = 18.
                                                if (LyrOpt == 1)
                                                {
                                                    float tmpValue = m_data[i].Values[num4, j, num5] * m_model.Grid.DZC[num5];
                                                    tmpWeight += m_model.Grid.DZC[num5];
                                                    value1 += tmpValue;
                                                }
                                                else
                                                    value1 += m_data[i].Values[num4, j, num5];
                                                iLyrCount++;
                                            }
                                        }

                                        if (LyrOpt == 1)
                                        {
                                            // When no selected layer is valid the weight stays 0
                                            // and value1 stays 0, avoiding a division by zero.
                                            if (tmpWeight > 0f)
                                                value1 = value1 / tmpWeight;
                                        }
                                        value2 += value1;

                                    }
                                }
                                // Class average divides the per-class results by the count of
                                // selected classes. With no class selected, k is 0 and the float
                                // division gives NaN.
                                if (ClsOpt == 1)
                                    value2 = value2 / k;

                                // Without a window, each point keeps its own time. If
                                // TimeValidInRange accepts a time of 1.5 for a window of 2 to 5,
                                // that point is plotted at 2.
                                if (time1 == -1.0 && time2 == -1.0)
                                {
                                    s.Add(m_data[i].Times[j], (double)value2);
                                }
                                else if ((m_data[i].Times[j] < time1))
                                    s.Add(time1, value2);
                                else if (m_data[i].Times[j] > time2)
                                    s.Add(time2, value2);
                                else
                                    s.Add(m_data[i].Times[j], value2);
                            }
                        }
                        // The series is kept only if some selected cell was valid. The flag is reset
                        // for each series.
                        if (bValueIsValid)
                        {
                            s.isBcTSData = true;
                            chart1.Add(s);
                        }
                    }
                    else if (LyrOpt == 0 && ClsOpt != 0)
                    {
                        //One series per selected layer, combining the selected classes
                        for (int j = 0; j < m_data[i].ColCnt; j++)
                        {
                            // Here j is the layer, the third index of Values. Each selected layer
                            // gets its own series combining the selected classes at that layer.
                            if (isLayer[j])
                            {
                                // The validity flag is reset for each layer series, so a layer
                                // holding only invalid cells across the selected classes is not
                                // added.
                                bValueIsValid = false;
                                // This constructor takes no chart, unlike the combined mode, but
                                // the axes are still built on chart1 and the series is added to
                                // chart1 below.
                                EFDCSeries s = new EFDCSeries();
                                s.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                                if (m_data[i].Type == DataSeriesType.WaterQuality)
                                    s.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, KeyValue.EE_WQ_Utility_LoadTS_Concentration, units);
                                else
                                    s.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                                s.YQuantity = quantity;

                                string clsOption = "";
                                if (ClsOpt == 2)
                                    clsOption = KeyValue.EE_WQ_Utility_LoadTS_ClassSUM;
                                else
                                    clsOption = KeyValue.EE_WQ_Utility_LoadTS_ClassAVG;
                                s.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + clsOption;

                                if (m_data[i].Type == DataSeriesType.Cohesive)
                                {
                                    if (ClsOpt == 2)
                                        clsOption = KeyValue.EE_WQ_Utility_LoadTS_SolidsMassSum;
                                    else
                                        clsOption = KeyValue.EE_WQ_Utility_LoadTS_SolidsMassAvg;
                                    s.Title = string.Format("{0}, {1}", clsOption, m_data[i].Name);
                                }
                                else if (m_data[i].Type == DataSeriesType.NonCohesive)
                                {
                                    if (ClsOpt == 2)
                                        clsOption = KeyValue.EE_WQ_Utility_LoadTS_BedLoadSum;
                                    else
                                        clsOption = KeyValue.EE_WQ_Utility_LoadTS_BedLoadAvg;
                                    s.Title = string.Format("{0}, {1}", clsOption, m_data[i].Name);
                                }
                                else if (!string.IsNullOrEmpty(quantityFlag))
                                    s.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + clsOption;
                                else
                                    s.Title = m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + clsOption;

                                // The layer number shown is one-based.
                                s.Title += KeyValue.EE_WQ_Utility_LoadTS_DropE + (j + 1).ToString();

                                // Here k walks the time rows, not the classes. Rows are kept by
                                // the same window test as in the combined mode.
                                for (int k = 0; k < m_data[i].RowCnt; k++)
                                {
                                    if (((time1 == -1.0) && (time2 == -1.0)) || EFDC_DataSeries.TimeValidInRange(m_data[i].Times, k, m_data[i].RowCnt, time1, time2))
                                    {
                                        float value2 = (float)0.0;
                                        float tmpValue = (float)0.0;
                                        int iLyrCount = 0;
                                        for (int num5 = 0; num5 < isClass.Length; num5++)
                                        {
                                            // A class contributes only if it is selected and its
                                            // cell at this row and layer is not InvalidFlag.
                                            if (isClass[num5] && m_data[i].Values[num5, k, j] != m_data[i].InvalidFlag)
                                            {
                                                bValueIsValid = true;
                                                // With ClsOpt 1 each class is weighted by the layer
                                                // thickness, and the division below turns the sum
                                                // into the class average.
                                                if (ClsOpt == 1)
                                                {
                                                    float value1 = m_data[i].Values[num5, k, j] * m_model.Grid.DZC[j];
                                                    value2 += value1;
                                                    tmpValue += m_model.Grid.DZC[j];
                                                }
                                                else
                                                    value2 += m_data[i].Values[num5, k, j];
                                                iLyrCount++;
                                            }
                                        }
                                        // Every selected class at layer j gets the same weight
                                        // Grid.DZC[j], so the weighted result equals the plain
                                        // class mean. Classes holding 4 and 8 with a weight of 0.5
                                        // give (2 + 4) / 1.0 = 6.
                                        if (ClsOpt == 1)
                                            if (tmpValue > 0f)
                                                value2 = value2 / tmpValue;

                                        if (time1 == -1.0 && time2 == -1.0)
                                            s.Add(m_data[i].Times[k], (double)value2);
                                        else if ((m_data[i].Times[k] < time1))
                                            s.Add(time1, (double)value2);
                                        else if (m_data[i].Times[k] > time2)
                                            s.Add(time2, (double)value2);
                                        else
                                            s.Add(m_data[i].Times[k], (double)value2);

                                    }
                                }
                                if (bValueIsValid)
                                {
                                    s.isBcTSData = true;
                                    chart1.Add(s);
                                }
                            }
                        }
                    }
                    else if (LyrOpt != 0 && ClsOpt == 0)
                    {
                        //One series per selected class, combining the selected layers
                        for (int j = 0; j < isClass.Length; j++)
                        {
                            // Here j is the class, used both as the first index of Values and as
                            // the index into layers for titles.
                            if (isClass[j])
                            {
                                bValueIsValid = false;
                                EFDCSeries s = new EFDCSeries();
                                s.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                                if (m_data[i].Type == DataSeriesType.WaterQuality)
                                    s.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, KeyValue.EE_WQ_Utility_LoadTS_Concentration, units);
                                else
                                    s.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                                s.YQuantity = quantity;

                                // clsOption carries the one-based class number but survives only
                                // in the provisional title, because every branch below overwrites
                                // the title.
                                string clsOption = KeyValue.EE_WQ_Utility_LoadTS_DropF + (j + 1).ToString();
                                s.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + clsOption;

                                if (m_data[i].Type == DataSeriesType.Cohesive)
                                    s.Title = string.Format(KeyValue.EE_WQ_Utility_LoadTS_SolidsMassClass, j + 1, m_data[i].Name);
                                else if (m_data[i].Type == DataSeriesType.NonCohesive)
                                    s.Title = string.Format(KeyValue.EE_WQ_Utility_LoadTS_BedLoadClass, j + 1, m_data[i].Name);
                                else if (!string.IsNullOrEmpty(quantityFlag))
                                    s.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_DropD + layers[j].ToString();
                                else
                                    s.Title = m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_DropD + layers[j].ToString();

                                // LyrOpt 2 appends the layer-distribution label, and any other
                                // nonzero value appends the layer-average label.
                                s.Title += (LyrOpt == 2 ? KeyValue.EE_WQ_Utility_LoadTS_ClassLayerDistribution : KeyValue.EE_WQ_Utility_LoadTS_ClassLayerAvg);

                                for (int k = 0; k < m_data[i].RowCnt; k++)
                                {
                                    if (((time1 == -1.0) && (time2 == -1.0)) || EFDC_DataSeries.TimeValidInRange(m_data[i].Times, k, m_data[i].RowCnt, time1, time2))
                                    {
                                        float value2 = (float)0.0;
                                        float tmpValue = (float)0.0;
                                        int iLyrCount = 0;
                                        for (int num5 = 0; num5 < m_data[i].ColCnt; num5++)
                                        {
                                            // Same layer filter as the combined mode, applied to
                                            // the single class j.
                                            if (isLayer[num5] && m_data[i].Values[j, k, num5] != m_data[i].InvalidFlag)
                                            {
                                                bValueIsValid = true;
                                                if (LyrOpt == 1)
                                                {
                                                    float value1 = m_data[i].Values[j, k, num5] * m_model.Grid.DZC[num5];
                                                    value2 += value1;
                                                    tmpValue += m_model.Grid.DZC[num5];
                                                }
                                                else
                                                    value2 += m_data[i].Values[j, k, num5];
                                                iLyrCount++;
                                            }
                                        }
                                        // With LyrOpt 1, layers weighted 0.25 and 0.75 holding 8
                                        // and 4 give (2 + 3) / 1.0 = 5. With LyrOpt 2, the same
                                        // cells sum to 12.
                                        if (LyrOpt == 1)
                                            if (tmpValue > 0f)
                                                value2 = value2 / tmpValue;

                                        if (((time1 == -1.0) && (time2 == -1.0)))
                                            s.Add(m_data[i].Times[k], (double)value2);
                                        else if ((m_data[i].Times[k] < time1))
                                            s.Add(time1, (double)value2);
                                        else if (m_data[i].Times[k] > time2)
                                            s.Add(time2, (double)value2);
                                        else
                                            s.Add(m_data[i].Times[k], (double)value2);


                                    }
                                }
                                if (bValueIsValid)
                                {
                                    s.isBcTSData = true;
                                    chart1.Add(s);
                                }
                            }
                        }
                    }

                    else
                    {
                        // Both options zero: one series per selected class and layer pair, built
                        // from the raw cell values with no combining.
                        for (int j = 0; j < isClass.Length; j++)
                        {
                            if (isClass[j])
                            {
                                for (int k = 0; k < m_data[i].ColCnt; k++)
                                {
                                    if (isLayer[k])
                                    {
                                        EFDCSeries s = new EFDCSeries();
                                        s.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });

                                        if (m_data[i].Type == DataSeriesType.WaterQuality)
                                            s.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, KeyValue.EE_WQ_Utility_LoadTS_Concentration, units);
                                        else
                                            s.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                                        s.YQuantity = quantity;

                                        // Sediment titles pass the one-based class and layer
                                        // numbers into format strings. Other types join
                                        // quantityFlag, the series name, the class name from
                                        // layers and the layer number.
                                        if (m_data[i].Type == DataSeriesType.Cohesive)
                                            s.Title = string.Format(KeyValue.EE_WQ_Utility_LoadTS_DropG, (j + 1).ToString(), m_data[i].Name, (k + 1).ToString());
                                        else if (m_data[i].Type == DataSeriesType.NonCohesive)
                                            s.Title = string.Format(KeyValue.EE_WQ_Utility_LoadTS_DropH, (j + 1).ToString(), m_data[i].Name, (k + 1).ToString());
                                        else if (!string.IsNullOrEmpty(quantityFlag))
                                            s.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_DropD + layers[j].ToString() + KeyValue.EE_WQ_Utility_LoadTS_DropE + (k + 1).ToString();
                                        else
                                            s.Title = m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_DropD + layers[j].ToString() + KeyValue.EE_WQ_Utility_LoadTS_DropE + (k + 1).ToString();

                                        // Unlike the combining modes, this loop makes no
                                        // InvalidFlag test, so every kept row is plotted with its
                                        // stored value.
                                        for (int num6 = 0; num6 < m_data[i].RowCnt; num6++)
                                        {
                                            if ((time1 == -1.0) && (time2 == -1.0))
                                            {
                                                s.Add(m_data[i].Times[num6], m_data[i].Values[j, num6, k]);
                                            }
                                            else if (EFDC_DataSeries.TimeValidInRange(m_data[i].Times, num6, m_data[i].RowCnt, time1, time2))
                                            {
                                                if ((m_data[i].Times[num6] < time1))
                                                    s.Add(time1, m_data[i].Values[j, num6, k]);
                                                else if (m_data[i].Times[num6] > time2)
                                                    s.Add(time2, m_data[i].Values[j, num6, k]);
                                                else
                                                    s.Add(m_data[i].Times[num6], m_data[i].Values[j, num6, k]);
                                            }
                                        }
                                        // Added even when no point fell in the window.
                                        s.isBcTSData = true;
                                        chart1.Add(s);
                                    }
                                }

                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Plots each selected harmonic series as a head curve computed from its constituents. The
        /// time span covers the model run, widened to the first and last times of every PSER
        /// series, and each PSER series must hold at least one time.
        /// </summary>
        public void LoadTS<T>(Form parent, Model m_model, List<T> m_data) where T : HarmonicDataSeries
        {
            // num3 and num4 hold the start and end of the plotted span. Their extreme initial
            // values are replaced straight away by the model's TBEGIN and TEND.
            double num3 = double.MaxValue;
            double num4 = double.MinValue;
            double calHeadValue = 0.0;
            // HARSER, PSER and Timing are read from the model parameter, which hides the field.
            // isSeries from the form is indexed by HARSER position.
            frmPlotTS m_form = (frmPlotTS)parent;
            var isSeries = m_form.isSeries;
            EFDCChart chart1 = m_form.EFDC_Chart;
            // Series here are appended directly to chart1.Series instead of going through
            // chart1.Add, which the other overloads use.
            List<EFDCSeries> list = chart1.Series;


            num3 = m_model.Timing.TBEGIN;
            num4 = m_model.Timing.TEND;
            // Each PSER series can only widen the span. With TBEGIN 10, TEND 20 and a PSER series
            // running from 5 to 30, the span becomes 5 to 30.
            for (int i = 0; i < m_model.NPSER; i++)
            {
                num3 = Math.Min(num3, m_model.PSER[i].Times[0]);
                num4 = Math.Max(num4, m_model.PSER[i].Times[m_model.PSER[i].Times.Length - 1]);
            }
            // isSeries must hold at least HARSER.Count entries.
            for (int j = 0; j < m_model.HARSER.Count; j++)
            {
                if (isSeries[j])
                {
                    EFDCSeries item = new EFDCSeries(chart1);
                    item.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, m_model.Parameters[Parameters.WaterElevation].Name, null);
                    item.YQuantity = m_model.GetParameter(Parameters.WaterElevation);
                    item.Title = m_model.HARSER[j].Name;
                    // The span is the same for every series, so the density and step chosen below
                    // are also the same for each.
                    double timeInterval = num4 - num3;
                    uint tsDensity;
                    // Spans over 50 days get 24 points per day and shorter spans get 48, which
                    // caps the point count on long runs.
                    if (timeInterval > 50)
                        tsDensity = 24;
                    else
                        tsDensity = 48;
                    // As a float, the step is close to 1/24 day (about 0.0417) or 1/48 day (about
                    // 0.0208).
                    float timeStep = (float)(1.0 / tsDensity);
                    // A positive density makes timeStep positive, so this guard never fires here.
                    if (timeStep < 0.0)
                    {
                        MessageBox.Show(EVRALIX.EFDC.Constants.CanNotGenerateTideSeries);
                        continue;
                    }
                    // Over a million points only warns and still generates them. Under 100 points
                    // resamples to 200 even steps. A 1-day span at 48 per day gives 48 points, so
                    // the step becomes 1/200 day.
                    int num6 = (int)(timeInterval / timeStep);
                    if (num6 > 1000000)
                        MessageBox.Show(EVRALIX.EFDC.Constants.TooManyPointForGeneratingTideSeries);
                    else if (num6 < 100)
                    {
                        // A 1.5-day span at 48 points per day gives about 72 steps, under 100, so
                        // the step becomes 1.5 / 200 = 0.0075 day.
                        num6 = 200;
                        timeStep = (float)(timeInterval / num6);
                    }
                    // Sampling starts at the widened start. Each point's value comes from
                    // BoundaryLayer.Get_CurBCHead for this series at that time.
                    double time = num3;
                    // The end time itself is not sampled. If the widened span is empty, no points
                    // are added and the check below reports it.
                    while (time < num4)
                    {
                        calHeadValue = BoundaryLayer.Get_CurBCHead(m_model, null, m_model.HARSER[j], time, true);
                        item.Add(time, calHeadValue);
                        time += timeStep;
                    }
                    if (item.Points.Count < 1)
                    {
                        MessageBox.Show(KeyValue.EE_WQ_Utility_LoadTS_Please, KeyValue.EE_WQ_Utility_LoadTS_ExceptionTide + m_model.HARSER[j].Name);
                        // A failed series ends the whole loop, so later selected series are not
                        // plotted.
                        return;
                    }
                    item.isBcTSData = true;
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Single-series form of the harmonic plot. iser selects from HARSER and is ignored when it
        /// is -1 or out of range.
        /// </summary>
        public void LoadTS<T>(Form parent, List<T> m_data, int iser) where T : HarmonicDataSeries
        {
            double num3 = double.MaxValue;
            double num4 = double.MinValue;
            double calHeadValue = 0.0;

            if ((iser == -1) || (iser >= m_model.HARSER.Count))
                return;
            // Uses the field m_model, so the model must have been given to the constructor; HARSER
            // was already read from it in the guard above.
            EFDCChart chart1 = ((frmPlotTS)parent).EFDC_Chart;
            List<EFDCSeries> list = chart1.Series;
            num3 = m_model.Timing.TBEGIN;
            num4 = m_model.Timing.TEND;
            // Checked before widening by PSER, so an equal begin and end in Timing stops the plot
            // even if PSER data would widen the span.
            if (num3 == num4)
            {
                MessageBox.Show(KeyValue.EE_WQ_Utility_LoadTS_ZeroDifference);
                return;
            }
            for (int i = 0; i < m_model.NPSER; i++)
            {
                num3 = Math.Min(num3, m_model.PSER[i].Times[0]);
                num4 = Math.Max(num4, m_model.PSER[i].Times[m_model.PSER[i].Times.Length - 1]);
            }
            EFDCSeries item = new EFDCSeries(chart1);
            item.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, m_model.Parameters[Parameters.WaterElevation].Name, null);
            item.YQuantity = m_model.GetParameter(Parameters.WaterElevation);
            item.Title = m_model.HARSER[iser].Name;
            double timeInterval = num4 - num3;
            // Same density rule as the multi-series overload: 24 points per day above 50 days,
            // otherwise 48.
            uint tsDensity = timeInterval > 50 ? 24 : (uint)48;

            float timeStep = (float)(1.0 / tsDensity);
            if (timeStep < 0.0)
            {
                MessageBox.Show(EVRALIX.EFDC.Constants.CanNotGenerateTideSeries);
                return;
            }
            // The int cast truncates the step count before it is compared with the 1,000,000 and
            // 100 thresholds.
            int num6 = (int)(timeInterval / timeStep);
            if (num6 > 1000000)
                MessageBox.Show(EVRALIX.EFDC.Constants.TooManyPointForGeneratingTideSeries);
            else if (num6 < 100)
            {
                num6 = 200;
                timeStep = (float)(timeInterval / num6);
            }
            double time = num3;
            // The end time is excluded, so the last point lies within one step before num4.
            while (time < num4)
            {
                calHeadValue = BoundaryLayer.Get_CurBCHead(m_model, null, m_model.HARSER[iser], time, true);
                item.Add(time, calHeadValue);
                time += timeStep;
            }
            if (item.Points.Count < 1)
            {
                MessageBox.Show(KeyValue.EE_WQ_Utility_LoadTS_Please, KeyValue.EE_WQ_Utility_LoadTS_ExceptionTide + m_model.HARSER[iser].Name);
                return;
            }
            item.isBcTSData = true;
            list.Add(item);
        }

        /// <summary>
        /// Plots every column of the series at idxBC for the single class clsOpt, which must be a
        /// valid class index for Values.
        /// </summary>
        public void LoadTS<T>(Form parent, Model m_model, List<T> m_data, bool bclass = false) where T : ConcentrationDataSeries
        {
            // Plots one series per column of the idxBC series only; other entries of m_data are
            // not drawn. Values are read at class clsOpt with no InvalidFlag filtering.
            ConcentrationDataSeries efdcdata = null;
            int idx = (this.idxBC < 0 || this.idxBC >= m_data.Count) ? 0 : this.idxBC;
            if (idx < m_data.Count)
            {
                efdcdata = m_data[idx];
            }
            Units[] units = null;

            // An empty series draws nothing, and a null efdcdata throws here.
            if (efdcdata.RowCnt == 0)
                return;
            frmPlotTS m_form = (frmPlotTS)parent;
            EFDCChart chart1 = m_form.EFDC_Chart;
            chart1.BottomAxis.Title.Text = KeyValue.EE_WQ_Utility_LoadTS_Time;
            // The window bounds go straight from the form to the filter below, without a NaN test
            // or CheckTimeModel.
            double time1 = m_form.TimeStart;
            double time2 = m_form.TimeEnd;
            string quantityFlag = "";
            EFDC.Parameter.Parameter quantity = EFDC_DataSeries.SeriesQuantity(m_model, efdcdata.Type, out quantityFlag, out units);

            quantityFlag = quantity != null ? quantity.Name : quantityFlag;

            // ColCnt columns give ColCnt series, and Columns[i] supplies each column's label in
            // its title.
            for (int i = 0; i < efdcdata.ColCnt; i++)
            {
                EFDCSeries item = new EFDCSeries(chart1);
                item.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });

                if (efdcdata.Type == DataSeriesType.WaterQuality)
                    item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, KeyValue.EE_WQ_Utility_LoadTS_Concentration, units);
                else
                    item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                item.YQuantity = quantity;
                // Sediment titles show the class as clsOpt + 1, so class 0 appears as 1.
                if (efdcdata.Type == DataSeriesType.Cohesive)
                    item.Title = string.Format(KeyValue.EE_WQ_Utility_LoadTS_DropK, (clsOpt + 1), efdcdata.Name, efdcdata.Columns[i]);
                else if (efdcdata.Type == DataSeriesType.NonCohesive)
                    item.Title = string.Format(KeyValue.EE_WQ_Utility_LoadTS_DropL, (clsOpt + 1), efdcdata.Name, efdcdata.Columns[i]);
                else if (!string.IsNullOrEmpty(quantityFlag))
                    item.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + efdcdata.Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + efdcdata.Columns[i];
                else
                    item.Title = efdcdata.Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + efdcdata.Columns[i];
                for (int j = 0; j < efdcdata.RowCnt; j++)
                {
                    if (time1 == -1.0 && time2 == -1.0)
                    {
                        // Values here is indexed as class, row, column.
                        item.Add(efdcdata.Times[j], efdcdata.Values[clsOpt, j, i]);
                    }
                    else if (EFDC_DataSeries.TimeValidInRange(efdcdata.Times, j, efdcdata.RowCnt, time1, time2))
                    {
                        if ((efdcdata.Times[j] < time1))
                            item.Add(time1, efdcdata.Values[clsOpt, j, i]);
                        else if (efdcdata.Times[j] > time2)
                            item.Add(time2, efdcdata.Values[clsOpt, j, i]);
                        else
                            item.Add(efdcdata.Times[j], efdcdata.Values[clsOpt, j, i]);
                    }
                }
                item.isBcTSData = true;
                chart1.Add(item);
            }
        }

        //Load TS by layers
        public void LoadTS<T>(Form parent, List<T> m_data, bool[] isSeries, bool[] isLayer, double time1 = 0.0, double time2 = 0.0) where T : EFDC_DataSeries
        {
            // Plots two-dimensional series, Values[row, column], as one series per selected series
            // and selected column. It is called directly and also as the fallback from
            // LoadTSSingleAll when neither averaging nor summing is chosen.
            EFDC_DataSeries efdcdata = null;
            int idx = (this.idxBC < 0 || this.idxBC >= m_data.Count) ? 0 : this.idxBC;
            if (idx < m_data.Count)
            {
                efdcdata = m_data[idx];
            }
            Units[] units = null;

            frmPlotTS m_form = (frmPlotTS)parent;
            EFDCChart chart1 = m_form.EFDC_Chart;
            chart1.BottomAxis.Title.Text = KeyValue.EE_WQ_Utility_LoadTS_Time;
            string quantityFlag = "";
            // isSeries must cover m_data.Count entries and isLayer each series' ColCnt.
            for (int i = 0; i < m_data.Count; i++)
            {
                if (isSeries[i])
                {
                    for (int j = 0; j < m_data[i].ColCnt; j++)
                    {
                        if (isLayer[j])
                        {
                            EFDCSeries efdcSeries = new EFDCSeries(chart1);
                            efdcSeries.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                            // The quantity is looked up from the idxBC series for every plotted
                            // series, so all series share its type.
                            m_model_quantity = EFDC_DataSeries.SeriesQuantity(m_model, efdcdata.Type, out quantityFlag, out units);
                            quantityFlag = m_model_quantity != null ? m_model_quantity.Name : quantityFlag;
                            // Units follow the Parameter when one is found; otherwise they keep
                            // whatever SeriesQuantity returned.
                            units = m_model_quantity != null ? m_model_quantity.Units : units;
                            // For wind stress the second column is direction, given its own
                            // right-hand axis.
                            if (j == 1 && efdcdata.Type == DataSeriesType.Wind)
                            {
                                efdcSeries.YDockType = System.Windows.Forms.DockStyle.Right;
                                m_model_quantity = m_model.GetParameter(Parameters.WindDirection);
                                // If the model has no WindDirection parameter, arc-degree units
                                // fill both unit slots.
                                units = m_model_quantity != null ? m_model_quantity.Units : new Units[2] { new UnitArcDegree(), new UnitArcDegree() };
                                efdcSeries.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Right, true, Utilities.GetDescription(Parameters.WindDirection), units);
                                efdcSeries.YQuantity = m_model_quantity;
                            }
                            else if (j == 1 && efdcdata.Type == DataSeriesType.GroundWater)
                            {
                                // The groundwater second column goes on a right axis with the
                                // solids-concentration label and no units.
                                efdcSeries.YDockType = System.Windows.Forms.DockStyle.Right;
                                efdcSeries.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Right, true, KeyValue.EE_WQ_Utility_LoadTS_SolidsConc, null);
                            }
                            else if (efdcdata.Type == DataSeriesType.Atmospheric)
                            {
                                // Atmospheric series label each left axis with the column's own
                                // name.
                                efdcSeries.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, m_data[i].Columns[j], null);
                            }
                            else if (efdcdata.Type == DataSeriesType.WithdrawReturn)
                            {
                                if (j == 0)
                                {
                                    // For withdrawal and return, column 0 is plotted as flow on
                                    // the left axis, and later columns go on a right concentration
                                    // axis.
                                    m_model_quantity = m_model.GetParameter(Parameters.TimeFunction);
                                    units = m_model_quantity != null ? m_model_quantity.Units : units = new Units[2] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                                    efdcSeries.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, KeyValue.EE_WQ_Utility_LoadTS_Flow, units);
                                    efdcSeries.YQuantity = m_model_quantity;
                                }
                                else
                                {
                                    efdcSeries.YDockType = System.Windows.Forms.DockStyle.Right;
                                    efdcSeries.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Right, true, KeyValue.EE_WQ_Utility_LoadTS_ConcentrationAxis, null);
                                }
                                // Cleared so the title below falls back to column and units.
                                m_model_quantity = null;
                            }
                            else
                            {
                                efdcSeries.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                                efdcSeries.YQuantity = m_model_quantity;
                            }
                            // A found Parameter whose ID differs from Parameters.Y names the title
                            // after it. Otherwise the title spells out the column and its unit
                            // from m_data[i].Units.
                            if (m_model_quantity != null && (int)m_model_quantity.ID != (int)EFDC.Parameters.Y)
                            {
                                efdcSeries.Title = m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_model_quantity.Name;
                            }
                            else
                            {
                                efdcSeries.Title = m_data[i].Name;
                                efdcSeries.Title += KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Columns[j] + KeyValue.EE_WQ_Utility_LoadTS_Drop2 + m_data[i].Units[j] + KeyValue.EE_WQ_Utility_LoadTS_Unit;
                            }
                            // No InvalidFlag test is made here, so every row inside the window is
                            // plotted with its stored value.
                            for (int k = 0; k < m_data[i].RowCnt; k++)
                            {
                                if (time1 == -1.0 && time2 == -1.0)
                                {
                                    efdcSeries.Add(m_data[i].Times[k], m_data[i].Values[k, j]);
                                }
                                else if (EFDC_DataSeries.TimeValidInRange(m_data[i].Times, k, m_data[i].RowCnt, time1, time2))
                                {
                                    if ((m_data[i].Times[k] < time1))
                                        efdcSeries.Add(time1, m_data[i].Values[k, j]);
                                    else if (m_data[i].Times[k] > time2)
                                        efdcSeries.Add(time2, m_data[i].Values[k, j]);
                                    else
                                        efdcSeries.Add(m_data[i].Times[k], m_data[i].Values[k, j]);
                                }
                            }
                            efdcSeries.isBcTSData = true;
                            chart1.Add(efdcSeries);
                            // Characters invalid in file names are stripped so the name can be
                            // used when saving. The last plotted series sets it.
                            chart1.FileName = string.Format(KeyValue.EE_WQ_Utility_LoadTS_FileName, quantityFlag, i + 1, m_data[i].Name);
                            // GetInvalidFileNameChars includes the path separators, so those are
                            // removed from the name as well.
                            foreach (char invalidFileNameChar in System.IO.Path.GetInvalidFileNameChars())
                            {
                                chart1.FileName = chart1.FileName.Replace(invalidFileNameChar.ToString(), "");
                            }
                        }
                    }
                }
            }
        }

        //Load Time series data for all layers
        public void LoadTSSingleAll<T>(Form parent, Model m_model, List<T> m_data, DataSeriesType type) where T : EFDC_DataSeries
        {
            // Plots the selected series either column by column or as one combined curve per
            // series. With neither isAVG nor isSUM set on the form it hands off to the layers
            // overload; otherwise each time row combines the selected, valid columns.
            EFDC_DataSeries efdcdata = null;
            int idx = (this.idxBC < 0 || this.idxBC >= m_data.Count) ? 0 : this.idxBC;
            if (idx < m_data.Count)
            {
                efdcdata = m_data[idx];
            }
            Units[] units = null;

            frmPlotTS m_form = (frmPlotTS)parent;
            bool isAVG, isSUM;
            bool[] isSeries, isLayer;
            double time1 = 0;
            double time2 = 0;

            // All flags and the window come from the form; the type parameter plays no part in
            // choosing the path.
            isSeries = m_form.isSeries;
            isLayer = m_form.isLayer;
            isAVG = m_form.isAVG;
            isSUM = m_form.isSUM;
            time1 = m_form.TimeStart;
            time2 = m_form.TimeEnd;
            //No ISUM and IAVG
            if (!isAVG && !isSUM)
            {
                // The hand-off passes the form's window along. That overload uses the field
                // m_model rather than the model passed in here.
                LoadTS(parent, m_data, isSeries, isLayer, time1, time2);
                return;
            }
            EFDCChart chart1 = m_form.EFDC_Chart;
            string quantityFlag = "";
            m_model_quantity = EFDC_DataSeries.SeriesQuantity(m_model, efdcdata.Type, out quantityFlag, out units);
            quantityFlag = m_model_quantity != null ? m_model_quantity.Name : quantityFlag;

            for (int i = 0; i < m_data.Count; i++)
            {
                if (isSeries[i])
                {
                    EFDCSeries item = new EFDCSeries(chart1);
                    item.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                    item.YQuantity = m_model_quantity;
                    item.Title = m_data[i].Name;
                    for (int j = 0; j < m_data[i].RowCnt; j++)
                    {
                        if (time1 == -1.0 && time2 == -1.0 || EFDC_DataSeries.TimeValidInRange(m_data[i].Times, j, m_data[i].RowCnt, time1, time2))
                        {
                            float value1 = 0.0f;
                            float content = 0;
                            // With isAVG, the selected valid columns are weighted by Grid.DZC[k];
                            // with isSUM alone they are added plainly. When both flags are set,
                            // isAVG decides.
                            for (int k = 0; k < m_data[i].ColCnt; k++)
                            {
                                if (isLayer[k] && m_data[i].Values[j, k] != m_data[i].InvalidFlag)
                                {
                                    if (isAVG)
                                    {
                                        // Weights of 0.3 and 0.7 over values 10 and 20 give (3 +
                                        // 14) / 1.0 = 17.
                                        float tmp = m_data[i].Values[j, k]
                                            * m_model.Grid.DZC[k];
                                        value1 += tmp;
                                        content += m_model.Grid.DZC[k];
                                    }
                                    else
                                        value1 += m_data[i].Values[j, k];
                                }
                            }

                            // With averaging and no valid layer the value stays 0.
                            if (isAVG && content > 0)
                                value1 /= content;
                            // This test is always true here, because the no-flag case returned
                            // above. It governs the whole if-else chain that follows.
                            if (isAVG || isSUM)
                                //Get Time Series that between time 1 and Time2
                                if (time1 == -1.0 && time2 == -1.0)
                                    item.Add(m_data[i].Times[j], value1);
                                else if (m_data[i].Times[j] < time1)
                                    item.Add(time1, value1);
                                else if (m_data[i].Times[j] > time2)
                                    item.Add(time2, value1);
                                else
                                    item.Add(m_data[i].Times[j], value1);
                        }
                    }
                    // The series is added even when no row fell in the window.
                    item.isBcTSData = true;
                    chart1.Add(item);
                }
            }
        }

        //Load Table Data
        public void LoadTStable<T>(Form parent, Model m_model, List<T> m_data) where T : LookupTableDataSeries
        {
            // Plots a lookup table as a curve of combined QCTL values on the x axis against HU on
            // the y axis. Axis units are taken from the TimeFunction and WaterElevation parameters
            // when they exist.
            string TStableYaxis = KeyValue.EE_WQ_Utility_LoadTS_LookEle;
            string TStableXaxis = KeyValue.EE_WQ_Utility_LoadTS_TableFlow;

            Units[] units = null;

            // An empty list leaves m_table null. The method then sets up the axes and returns
            // before plotting.
            int idx = (this.idxBC < 0 || this.idxBC >= m_data.Count) ? 0 : this.idxBC;
            LookupTableDataSeries m_table = idx < m_data.Count ? m_data[idx] : null;

            frmPlotTS m_form = (frmPlotTS)parent;
            EFDCChart chart1 = m_form.EFDC_Chart;
            //Initialize the TS value
            double TSValue = 0.0;

            //Initalize the Series
            EFDCSeries item = new EFDCSeries(chart1);
            //Initial the axis for Time
            EFDC.Parameter.Parameter quantity = m_model.GetParameter(Parameters.TimeFunction);
            units = quantity != null ? quantity.Units : new Units[2] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            item.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true,
                Utilities.GetDescription(Parameters.TimeFunction), units);
            // The chart's own bottom and left axes are replaced as well, so they match the axes of
            // the first series.
            chart1.BottomAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, Utilities.GetDescription(Parameters.TimeFunction), units);
            item.XQuantity = quantity;
            item.XAxis.Title.Text = TStableXaxis;
            //Initial the left axis for elevation
            quantity = m_model.GetParameter(Parameters.WaterElevation);
            units = quantity != null ? quantity.Units : new Units[2] { new UnitLengthMeter(), new UnitLengthFoot() };
            // quantity.Name is read here, so GetParameter(Parameters.WaterElevation) must return a
            // Parameter even though the units line above allows for null.
            item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true,
                quantity.Name, units);
            chart1.LeftAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true,
                quantity.Name, units);
            item.YQuantity = quantity;
            item.YAxis.Title.Text = TStableYaxis;

            // The return comes after the axes are set, so an empty list still relabels the chart.
            if (m_table == null)
                return;
            //Initialize the Series title
            item.Title = m_table.Name;

            // count1 and count2 swap roles with InType. Only the InType <= 1 branch uses them, and
            // there count1 is ColCnt and count2 is RowCnt.
            int count1 = m_table.InType <= 1 ? m_table.ColCnt : m_table.RowCnt;
            int count2 = m_table.InType <= 1 ? m_table.RowCnt : m_table.ColCnt;

            //If INTYPE is large than 1
            if (m_table.InType > 1)
            {
                // For InType above 1, each column j gets a fresh series titled with HU[j], which
                // replaces the series built above.
                for (int j = 0; j < m_table.ColCnt; j++)
                {
                    //If INTYPE is large than 1, neeed to create a TS for each layer
                    if (m_table.InType > 1)
                    {
                        item = new EFDCSeries(chart1);
                        //Initial the axis for Time
                        quantity = m_model.GetParameter(Parameters.TimeFunction);
                        units = quantity != null ? quantity.Units : new Units[2] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                        item.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true,
                            Utilities.GetDescription(Parameters.TimeFunction), units);
                        item.XQuantity = quantity;
                        item.XAxis.Title.Text = TStableXaxis;
                        //Initial the left axis for elevation
                        quantity = m_model.GetParameter(Parameters.WaterElevation);
                        units = quantity != null ? quantity.Units : new Units[2] { new UnitLengthMeter(), new UnitLengthFoot() };
                        item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true,
                            quantity.Name, units);
                        item.YQuantity = quantity;
                        item.YAxis.Title.Text = TStableYaxis;
                        //Initialize the Series title
                        item.Title = m_table.Name + KeyValue.EE_WQ_Utility_LoadTS_Drop4 + m_table.HU[j];
                    }

                    // Row k pairs QCTL[layer, k, j] with HU[k]. HU must therefore hold at least
                    // RowCnt entries, and at least ColCnt entries for the titles.
                    for (int k = 0; k < m_table.RowCnt; k++)
                    {
                        //Sum all layers or take the selected layer
                        TSValue = 0;
                        // LyrOpt -1 sums every layer, and any other value is a one-based layer
                        // index.
                        if (LyrOpt == -1)
                        {
                            // With two layers holding 1.5 and 2.5 at row k, LyrOpt -1 plots 4.0
                            // and LyrOpt 2 plots 2.5.
                            for (int i = 0; i < m_table.LyrCnt; i++)
                                TSValue += m_table.QCTL[i, k, j];
                        }
                        else
                            TSValue = m_table.QCTL[LyrOpt - 1, k, j];
                        item.Add(TSValue, m_table.HU[k]);
                    }
                    item.isBcTSData = true;
                    chart1.Add(item);
                }
            }
            else
            {
                // For InType 0 or 1, every point goes into one series. Each row k repeats ColCnt
                // times, and each column's value is paired with the same HU[k].
                for (int k = 0; k < count2; k++)
                {
                    for (int i = 0; i < count1; i++)
                    {
                        //Sum all layers or take the selected layer
                        TSValue = 0;
                        if (LyrOpt == -1)
                        {
                            for (int j = 0; j < m_table.LyrCnt; j++)
                                TSValue += m_table.QCTL[j, k, i];
                        }
                        else
                            TSValue = m_table.QCTL[LyrOpt - 1, k, i];
                        item.Add(TSValue, m_table.HU[k]);
                    }
                }

                item.isBcTSData = true;
                chart1.Add(item);
            }
        }

        //Load Layers Data
        public void LoadTS<T>(Form parent, List<T> m_data, bool[] Series, bool[] layers) where T : EFDC_DataSeries
        {
            // Plots each selected column of each selected series as raw values. The chart's shared
            // axes are set from the idxBC series, and each series gets a y axis from its own type.
            EFDC_DataSeries efdcdata = null;
            int idx = (this.idxBC < 0 || this.idxBC >= m_data.Count) ? 0 : this.idxBC;
            if (idx < m_data.Count)
            {
                efdcdata = m_data[idx];
            }
            Units[] units = null;

            frmPlotTS m_form = (frmPlotTS)parent;
            EFDCChart chart1 = m_form.EFDC_Chart;

            double time1 = m_form.TimeStart;
            double time2 = m_form.TimeEnd;
            // A NaN bound aborts before anything is changed on the chart.
            if (double.IsNaN(time1) || double.IsNaN(time2))
                return;
            string quantityFlag = "";
            // This name is replaced straight away by the SeriesQuantity out value on the lines
            // below.
            quantityFlag = efdcdata.Name;
            // The chart's bottom and left axes are replaced, so an earlier plot's axes do not
            // carry over.
            chart1.BottomAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            EFDC.Parameter.Parameter quantity = EFDC_DataSeries.SeriesQuantity(m_model, efdcdata.Type, out quantityFlag, out units);
            quantityFlag = quantity != null ? quantity.Name : quantityFlag;
            chart1.LeftAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
            chart1.LeftAxisQuantity = quantity;
            for (int i = 0; i < m_data.Count; i++)
            {
                if (Series[i])
                {
                    for (int j = 0; j < m_data[i].ColCnt; j++)
                    {
                        if (layers[j])
                        {
                            EFDCSeries item = new EFDCSeries(chart1);
                            item.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true,
                                KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                            // Each series recomputes its quantity from its own type, overwriting
                            // the axis quantity name set above.
                            quantity = EFDC_DataSeries.SeriesQuantity(m_model, m_data[i].Type, out quantityFlag, out units);
                            quantityFlag = quantity != null ? quantity.Name : quantityFlag;
                            item.Title = quantityFlag + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Name + KeyValue.EE_WQ_Utility_LoadTS_Droper + m_data[i].Columns[j];
                            item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                            item.YQuantity = quantity;
                            // An empty series ends the whole method with a message. Series already
                            // added stay on the chart, and later selections are skipped.
                            if (m_data[i].RowCnt < 1)
                            {
                                MessageBox.Show(KeyValue.EE_WQ_Utility_LoadTS_NoData);
                                return;
                            }
                            for (int k = 0; k < m_data[i].RowCnt; k++)
                            {
                                if (time1 == -1.0 && time2 == -1.0)
                                {
                                    item.Add(m_data[i].Times[k], m_data[i].Values[k, j]);
                                }
                                else if (EFDC_DataSeries.TimeValidInRange(m_data[i].Times, k, m_data[i].RowCnt, time1, time2))
                                {
                                    if (m_data[i].Times[k] < time1)
                                        item.Add(time1, m_data[i].Values[k, j]);
                                    else if (m_data[i].Times[k] > time2)
                                        item.Add(time2, m_data[i].Values[k, j]);
                                    else
                                        item.Add(m_data[i].Times[k], m_data[i].Values[k, j]);
                                }
                            }
                            // Series with no point inside the window are not added.
                            if (item.Points.Count > 0)
                            {
                                item.isBcTSData = true;
                                chart1.Add(item);
                            }
                        }
                    }
                }
            }
        }

        //Load Time series Data summed or averaged over the selected layers
        public void LoadTSLayer<T>(Form parent, Model m_model, List<T> m_data) where T : EFDC_DataSeries
        {

            // Same shape as LoadTSSingleAll. Its no-flag fallback goes to the overload that reads
            // the window itself and adds only non-empty series.
            EFDC_DataSeries efdcdata = null;
            int idx = (this.idxBC < 0 || this.idxBC >= m_data.Count) ? 0 : this.idxBC;
            if (idx < m_data.Count)
            {
                efdcdata = m_data[idx];
            }
            Units[] units = null;

            frmPlotTS m_form = (frmPlotTS)parent;
            bool isAVG, isSUM;
            bool[] isSeries, isLayer;
            double time1 = 0;
            double time2 = 0;

            isSeries = m_form.isSeries;
            isLayer = m_form.isLayer;
            isAVG = m_form.isAVG;
            isSUM = m_form.isSUM;
            time1 = m_form.TimeStart;
            time2 = m_form.TimeEnd;
            //No ISUM and IAVG
            if (!isAVG && !isSUM)
            {
                // The window read above is not passed on; the called overload reads TimeStart and
                // TimeEnd from the form again and returns on NaN.
                LoadTS(parent, m_data, isSeries, isLayer);
                return;
            }
            EFDCChart chart1 = m_form.EFDC_Chart;
            string quantityFlag = "";
            EFDC.Parameter.Parameter quantity = EFDC_DataSeries.SeriesQuantity(m_model, efdcdata.Type, out quantityFlag, out units);
            quantityFlag = quantity != null ? quantity.Name : quantityFlag;

            for (int i = 0; i < m_data.Count; i++)
            {
                if (isSeries[i])
                {
                    EFDCSeries item = new EFDCSeries(chart1);
                    item.XAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Bottom, true, KeyValue.EE_WQ_Utility_LoadTS_Time, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    item.YAxis = new ChartAxis(chart1, System.Windows.Forms.DockStyle.Left, true, quantityFlag, units);
                    item.YQuantity = quantity;
                    item.Title = m_data[i].Name;
                    for (int j = 0; j < m_data[i].RowCnt; j++)
                    {
                        if (time1 == -1.0 && time2 == -1.0 || EFDC_DataSeries.TimeValidInRange(m_data[i].Times, j, m_data[i].RowCnt, time1, time2))
                        {
                            float value1 = 0.0f;
                            float content = 0;
                            for (int k = 0; k < m_data[i].ColCnt; k++)
                            {
                                if (isLayer[k] && m_data[i].Values[j, k] != m_data[i].InvalidFlag)
                                {
                                    if (isAVG)
                                    {
                                        float tmp = m_data[i].Values[j, k] * m_model.Grid.DZC[k];
                                        value1 += tmp;
                                        content += m_model.Grid.DZC[k];
                                    }
                                    else
                                        value1 += Convert.ToSingle(m_data[i].Values[j, k]);
                                }
                            }

                            // Selected valid layers weighted 0.4 and 0.6 holding 5 and 10 give (2
                            // + 6) / 1.0 = 8. With isSUM alone, the same cells give 15.
                            if (isAVG && content > 0)
                                value1 = value1 / content;
                            if (isAVG || isSUM)
                                //Get Time Series that between time 1 and Time2
                                if (time1 == -1.0 && time2 == -1.0)
                                    item.Add(m_data[i].Times[j], value1);
                                else if (m_data[i].Times[j] < time1)
                                    item.Add(time1, value1);
                                else if (m_data[i].Times[j] > time2)
                                    item.Add(time2, value1);
                                else
                                    item.Add(m_data[i].Times[j], value1);
                        }
                    }
                    item.isBcTSData = true;
                    chart1.Add(item);
                }
            }
        }


        /// <summary>
        /// Separate out the loading for the various types of BC forcings
        /// </summary>
        /// <param name="m_parent"></param>
        /// <param name="model"></param>
        /// <param name="group"></param>
        public void LoadBCForcingData(Form m_parent, Model model, DataSeriesType group)
        {
            //Refresh the chart based on the selected subset
            switch (group)
            {
                // Each group goes to the overload that matches its data shape. Row-by-column
                // series go through LoadTSSingleAll or LoadTSLayer, harmonic series through the
                // head-curve LoadTS, structure tables through LoadTStable, and class-indexed
                // series through the column-per-series LoadTS. Groups with no case, such as
                // Zooplankton, draw nothing.
                case DataSeriesType.Wind:
                    LoadTSSingleAll(m_parent, model, model.WindModule.WSER, DataSeriesType.Wind);
                    break;
                case DataSeriesType.Control:
                    LoadTSSingleAll(m_parent, model, model.QCTLSER, DataSeriesType.Control);
                    break;
                case DataSeriesType.Atmospheric:
                    LoadTSSingleAll(m_parent, model, model.AtmModule.ASER, DataSeriesType.Atmospheric);
                    break;
                case DataSeriesType.Level:
                    LoadTSSingleAll(m_parent, model, model.PSER, DataSeriesType.Level);
                    // Some cases log their code before plotting and some after. Where InsertCode
                    // comes first, the code is recorded even if the plot call then throws. Wind,
                    // Control and Atmospheric log nothing.
                    TrackLogs.InsertCode(100002, "");
                    break;
                case DataSeriesType.Harmonic:
                    // Harmonic plotting uses the model passed in here and sizes its span from
                    // Timing and PSER rather than from the form's window.
                    LoadTS(m_parent, model, model.HARSER);
                    TrackLogs.InsertCode(101002, "");
                    break;
                case DataSeriesType.Flow:
                    LoadTSLayer(m_parent, model, model.QSER);
                    TrackLogs.InsertCode(102002, "");
                    break;
                case DataSeriesType.WithdrawReturn:
                    LoadTSSingleAll(m_parent, model, model.QWRSR, DataSeriesType.WithdrawReturn);
                    TrackLogs.InsertCode(103002, "");
                    break;
                case DataSeriesType.Structure:
                    // LoadTStable reads the LyrOpt field, so the caller must set it before
                    // choosing this group.
                    LoadTStable(m_parent, model, model.STRSER);
                    TrackLogs.InsertCode(104002, "");
                    break;
                case DataSeriesType.Salinity:
                    LoadTSLayer(m_parent, model, model.SSER);
                    TrackLogs.InsertCode(109002, "");
                    break;
                case DataSeriesType.Temp:
                    LoadTSLayer(m_parent, model, model.TSER);
                    TrackLogs.InsertCode(110002, "");
                    break;
                case DataSeriesType.Dye:
                    LoadTS(m_parent, model, model.DSER, false);
                    TrackLogs.InsertCode(111002, "");
                    break;
                case DataSeriesType.Cohesive:
                    TrackLogs.InsertCode(119002, "");
                    LoadTS(m_parent, model, model.SDSER, false);
                    break;
                case DataSeriesType.NonCohesive:
                    TrackLogs.InsertCode(120002, "");
                    LoadTS(m_parent, model, model.SNSER, false);
                    break;
                case DataSeriesType.Toxics:
                    // The toxics, dry-deposition and wet-deposition groups all log the same code
                    // before plotting.
                    TrackLogs.InsertCode(122002, "");
                    LoadTS(m_parent, model, model.TXSER, false);
                    break;
                case DataSeriesType.ToxDry:
                    TrackLogs.InsertCode(122002, "");
                    LoadTS(m_parent, model, model.TXDRY, false);
                    break;
                case DataSeriesType.ToxWet:
                    TrackLogs.InsertCode(122002, "");
                    LoadTS(m_parent, model, model.TXWET, false);
                    break;
                // The water quality group loads model.SDSER here.
                case DataSeriesType.WaterQuality:
                    TrackLogs.InsertCode(121002, "");
                    LoadTS(m_parent, model, model.SDSER, false);
                    break;
                case DataSeriesType.Ice:
                    TrackLogs.InsertCode(118002, "");
                    LoadTSSingleAll(m_parent, model, model.IceModule.ISER, DataSeriesType.Ice);
                    break;
                case DataSeriesType.GroundWater:
                    LoadTSSingleAll(m_parent, model, model.GWSER, DataSeriesType.GroundWater);
                    TrackLogs.InsertCode(107002, "");
                    break;
            }
        }
    }
}
