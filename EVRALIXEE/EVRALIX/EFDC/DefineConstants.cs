/*
 * Defines shared model definitions. One class checks model results against observed series: it
 * interpolates base data in time and sums up error statistics. A channel modifier record finds its
 * host and receiving cells on a model grid. A static class holds version time stamps, parsed once
 * when the class is first used, and static tables hold file names, folder names, header markers
 * and message texts. CheckingValues.ErrorStatistics calls Interpolation on the calling instance's
 * own BaseData and BaseTimes for each check time of the object passed in. The caller must
 * therefore fill the base series and the argument must carry CheckData and CheckTimes.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Class for Checking values against observed data.
    /// </summary>
    public class CheckingValues
    {

        protected Model m_model;
        public int ID { get; set; }
        public string Name { get; set; }
        public Parameters ParID;
        public Parameters VarID;
        public OutputType FileID;
        public float ValueCheck { get; set; } = 0;

        /// <summary>
        /// Statistics has twenty slots. The constructor sets slots 3 and 4 to the largest and
        /// smallest double, and leaves the rest at zero.
        /// </summary>
        public double[] Statistics;

        /// <summary>
        /// Both start as NaN; ValueMin and ValueMax return them only while CheckData has at least
        /// one row.
        /// </summary>
        protected float m_min = float.NaN;
        protected float m_max = float.NaN;

        /// <summary>
        /// Jagged arrays indexed [time row][column]. Row k of BaseData belongs to BaseTimes[k], and
        /// row k of CheckData to CheckTimes[k].
        /// </summary>
        public float[][] BaseData;
        public float[][] CheckData;
        /// <summary>
        /// Times are day offsets from basedate, as TimeMin and TimeMax add them with AddDays.
        /// Interpolation's binary search needs BaseTimes in ascending order.
        /// </summary>
        public double[] BaseTimes;
        public double[] CheckTimes;
        public DateTime basedate;

        public bool IsUsed { get; set; } = false;

        public CheckingValues()
        {
            Statistics = new double[20];
            Statistics[3] = double.MaxValue;
            Statistics[4] = double.MinValue;
        }

        /// <summary>
        /// The first base time as a date, or basedate itself when BaseTimes is empty. Example:
        /// BaseTimes {0.5, 10.25} gives basedate plus 12 hours.
        /// </summary>
        public DateTime TimeMin
        {
            get
            {
                if (BaseTimes.Length < 1) { return basedate; }
                return basedate.AddDays(BaseTimes[0]);
            }
        }

        /// <summary>
        /// The last base time as a date. With the example above this is basedate plus 10 days 6
        /// hours; an empty BaseTimes again gives basedate.
        /// </summary>
        public DateTime TimeMax
        {
            get
            {
                if (BaseTimes.Length < 1) { return basedate; }
                return basedate.AddDays(BaseTimes[BaseTimes.Length - 1]);
            }
        }

        /// <summary>
        /// GetLength(0) on a jagged array is its number of rows, so with no check rows this returns
        /// NaN and otherwise m_min widened to double.
        /// </summary>
        public double ValueMin
        {
            get { return CheckData.GetLength(0) > 0 ? m_min : float.NaN; }
        }

        public double ValueMax
        {
            get { return CheckData.GetLength(0) > 0 ? m_max : float.NaN; }
        }

        #region Methods

        /// <summary>
        /// Finds the BaseData row at a time in days. It brackets the time by binary search over
        /// BaseTimes, then returns a stored row, an average or a linear blend of the two bracketing
        /// rows, column by column. It returns null when fewer than two rows are usable, when the
        /// time lies outside the series range widened by the tolerance, or when interpolation
        /// throws.
        /// </summary>
        public float[] Interpolation(double time, float TimeTol)
        {
            const float MPERD = 1440;
            int Az;
            int ia;
            int ib;
            int ic;
            int id;
            // TimeTol comes in minutes and is turned into days. Example: 15 minutes gives 15 /
            // 1440 ≈ 0.0104 days.
            double TIMTOL = TimeTol / MPERD;
            double DBTI;
            double TBI = 1; // linear interpolation factor

            // Az is the last index that BaseData and BaseTimes both have, so extra entries in the
            // longer array are ignored. Below 1 there is no interval to bracket.
            Az = Math.Min(BaseData.Length - 1, BaseTimes.Length - 1);
            if (Az < 1) { return null; }

            ia = 0; // index of begining time bundary
            ib = Az; // index of end time bundary
            // Rejects times earlier than the first base time, or later than the last, by more than
            // the tolerance.
            if (time < (BaseTimes[ia] - TIMTOL) || time > (BaseTimes[ib] + TIMTOL)) { return null; }
            // try to find the relevant interval to intepolate
            while (ib - ia > 1)
            {
                // Halves the bracket until ia and ib are neighbours. Example: BaseTimes {0,1,2,3}
                // and time 1.4: ic=1 gives ia=1, then ic=2 gives ib=2, leaving the interval [1,2].
                ic = (int)Math.Floor((ia + ib) / 2.0);
                if (time >= BaseTimes[ic])
                {
                    ia = ic;
                }
                else
                {
                    ib = ic;
                }
            }

            // Width of the bracketing interval in days, used both to test for a tiny interval and
            // as the interpolation divisor.
            DBTI = BaseTimes[ib] - BaseTimes[ia];

            // The column count is taken from the first row; every row is then read up to this many
            // columns.
            int Nmax = BaseData[0].Length;
            float[] dataInterp;
            // check if simulation time is near one of the boundaries
            if (Math.Abs(time - BaseTimes[ia]) <= TIMTOL)
            {
                // Time within tolerance of the lower bound: the stored row itself is returned, not
                // a new array, so changes by the caller reach BaseData. A time slightly before the
                // first base time ends here with ia = 0.
                return BaseData[ia];
            }

            if (Math.Abs(time - BaseTimes[ib]) <= TIMTOL)
            {
                // Same for the upper bound. A time slightly after the last base time lands here,
                // because the search ends with ib = Az.
                return BaseData[ib];
            }

            // check to see if the time interval surronding the simulation time is too small
            if (Math.Abs(DBTI) <= TIMTOL)
            {
                // Interval no wider than the tolerance: each column is the mean of the two rows.
                // Example: 2 and 4 give 3.
                dataInterp = new float[Nmax];
                for (id = 0; id < Nmax; id++)
                {
                    dataInterp[id] = (float)(0.5 * (BaseData[ia][id] + BaseData[ib][id]));
                }
                return dataInterp;
            }
            // lets interpolate between the upper and lower time series points
            try
            {
                // TBI is the fraction of the interval already passed. Example: interval [1,2],
                // time 1.4, values 10 and 20 give TBI 0.4 and 10 + 0.4 × 10 = 14.
                TBI = (time - BaseTimes[ia]) / DBTI;
                dataInterp = new float[Nmax];
                for (id = 0; id < Nmax; id++)
                {
                    dataInterp[id] = (float)(BaseData[ia][id] + TBI * (BaseData[ib][id] - BaseData[ia][id]));
                }
                return dataInterp;
            }
            catch (Exception ex)
            {
                // An exception here, such as a row shorter than Nmax, is written to the console
                // and the method returns null.
                Console.WriteLine(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Pairs each check time of cval with this instance's interpolated base row. For every
        /// column where both exist, it takes the error (model minus observed) and adds it into
        /// running sums. It then turns the sums into counts, means and skill scores in a new
        /// 20-slot array. The caller's Statistics array is not touched.
        /// </summary>
        public void ErrorStatistics(CheckingValues cval, float TimeTol, out double[] Stats)
        {
            int it;
            int Num = 0;

            Stats = new double[20];
            // The zero-filled array is returned when cval has no BaseData rows; the loop itself
            // reads cval.CheckTimes and cval.CheckData.
            if (cval.BaseData.GetLength(0) < 1) { return; }

            DateTime Ti;
            double er, err;

            double Obs_Mean = 0.0, Mod_Mean = 0.0, Mod_Bias = 0.0;
            double NEMA = 0.0, NMAE = 0.0, MNEMA = 0, NRMSE = 0, NR2 = 0;

            // Tmax starts at the last base time and is lowered to each earlier paired time; Tmin
            // starts at the first and is raised to each later one. After the loop Tmax therefore
            // holds the earliest paired time and Tmin the latest.
            DateTime Tmax = TimeMax;
            DateTime Tmin = TimeMin;

            // Observed range over the paired values. Both start at the opposite extreme so that
            // the first value replaces them; with no pairs they keep those extremes and are
            // written out that way.
            double valMax = double.MinValue;
            double valMin = double.MaxValue;

            // Slots 13 and 14 track the smallest and largest error. Slots 15 and 17 record the
            // column and check time of the minimum, and 16 and 18 those of the maximum. Equal
            // errors reassign, so the latest pair wins a tie.
            Stats[14] = double.MinValue;
            Stats[13] = double.MaxValue;

            for (it = 0; it < cval.CheckTimes.Length; it++)
            {

                // Skips NaN check times and check times that have no matching CheckData row.
                if (!Double.IsNaN(cval.CheckTimes[it]) && it < cval.CheckData.Length)
                {
                    // Ti is the check time as a date, used only for the earliest and latest paired
                    // times.
                    Ti = basedate.AddDays(cval.CheckTimes[it]);
                    float[] yterp = Interpolation(cval.CheckTimes[it], TimeTol);
                    // A check time outside the base range, or one whose interpolation failed, adds
                    // nothing.
                    if (yterp == null) { continue; }
                    for (int iheader = 0; iheader < yterp.Length; iheader++)
                    {
                        // A column counts only when the interpolated value is not NaN and the
                        // observed row has that column.
                        if (!Double.IsNaN(yterp[iheader]) && iheader < cval.CheckData[it].Length)
                        {
                            valMax = Math.Max(valMax, cval.CheckData[it][iheader]);
                            valMin = Math.Min(valMin, cval.CheckData[it][iheader]);

                            // Positive when the model is above the observation. Example: model 14
                            // and observed 12 give er = 2, which adds 2 to the bias sum, 2 to the
                            // absolute sum and 4 to the squared sum.
                            er = yterp[iheader] - cval.CheckData[it][iheader];
                            Stats[14] = Math.Max(Stats[14], er);
                            Stats[13] = Math.Min(Stats[13], er);
                            if (Stats[13] == er)
                            {
                                Stats[15] = iheader;
                                Stats[17] = cval.CheckTimes[it];
                            }
                            if (Stats[14] == er)
                            {
                                Stats[16] = iheader;
                                Stats[18] = cval.CheckTimes[it];
                            }

                            err = er * er;
                            Num++;
                            Obs_Mean += cval.CheckData[it][iheader];
                            Mod_Mean += yterp[iheader];
                            Mod_Bias += er; // ME
                            NEMA += Math.Abs(er); // MAE
                            NRMSE += err;
                            // MNEMA holds the sum of squared observations here; the efficiency
                            // formula after the loop reuses it.
                            MNEMA += cval.CheckData[it][iheader] * cval.CheckData[it][iheader];
                            // date
                            if (Tmax > Ti) { Tmax = Ti; }
                            if (Tmin < Ti) { Tmin = Ti; }
                        }
                    }
                }
            }

            // Turns the sums into results. If nothing was paired, Num is zero and these double
            // divisions give NaN or infinity rather than throwing.
            Mod_Bias /= Num;
            // Computed before either sum is divided, so it equals 100 × mean absolute error / mean
            // observation. Example: absolute errors 2 and 4 with observations 10 and 30 give 100 ×
            // 6 / 40 = 15.
            NMAE = 100 * NEMA / Obs_Mean;
            NEMA /= Num;

            Obs_Mean /= Num;
            Mod_Mean /= Num;
            // 1 − squared error sum / sum of squared deviations of the observations from their
            // mean. This must follow the division of Obs_Mean and come before NRMSE is rooted.
            // Example: observations 10 and 30 give 1000 − 2 × 400 = 200; with a squared error sum
            // of 20 the score is 0.9.
            MNEMA = 1.0 - NRMSE / (MNEMA - Num * Obs_Mean * Obs_Mean);
            // Root mean square error. Example: squared error sum 20 over 2 pairs gives √10 ≈
            // 3.162.
            NRMSE = Math.Sqrt(NRMSE / Num);

            // RMSE as a percentage of the observed range. Example: 3.162 over a range of 20 gives
            // about 15.8. With all observations equal the range is zero and the double division
            // gives infinity or NaN.
            NR2 = 100 * NRMSE / (valMax - valMin);

            // Slot layout: 0 pair count; 1 and 2 time bounds as OLE Automation date numbers; 3 and
            // 4 observed and model means; 5 mean error; 6 percent error; 7 mean absolute error; 8
            // RMSE; 9 percent RMSE; 10 efficiency; 11 and 12 observed minimum and maximum.
            Stats[0] = Num;
            if (Num > 0)
            {
                Stats[1] = Tmax.ToOADate();
                Stats[2] = Tmin.ToOADate();
            }
            else
            {
                // With no pairs the whole base series range is written instead. Slot 1 gets the
                // start and slot 2 the end, in the same order as the paired branch, where Tmax
                // holds the earliest time.
                Stats[1] = TimeMin.ToOADate();
                Stats[2] = TimeMax.ToOADate();
            }
            Stats[3] = Obs_Mean;
            Stats[4] = Mod_Mean;
            Stats[5] = Mod_Bias;
            Stats[6] = NMAE;
            Stats[7] = NEMA;
            Stats[8] = NRMSE;
            Stats[9] = NR2;
            Stats[10] = MNEMA;

            Stats[11] = valMin;
            Stats[12] = valMax;

        }

        #endregion
    }

    /// <summary>
    /// Bank protection class
    /// </summary>
    public class ChannelModifier
    {
        public Int32 MDCHTYP; // type of modifier == 1 for U only, == 2 for U and V
        public Int32 IMDCHH, JMDCHH; // I,J index of cell being modified to redirect its outflow
        public Int32 IMDCHU, JMDCHU; // I,J index of entire cell as future wet as 
        public Int32 IMDCHV, JMDCHV; // I,J index of entire cell as future wet at
        public float CHANLEN; // Estimated width or length of the feature or features that the modifier represents [L]
        public float PMDCH; // [none] [none] Loss coefficient for the channel modifier

        /// <summary>
        /// The cell whose outflow is modified, looked up on the model grid by the host I,J pair.
        /// </summary>
        public Cell Host(Model model) { return model.Grid.Cell(IMDCHH, JMDCHH); }

        /// <summary>
        /// A type of 1 selects the U index pair; any other type value selects the V pair.
        /// </summary>
        public Cell Reciever(Model model)
        {
            return MDCHTYP == 1 ? model.Grid.Cell(IMDCHU, JMDCHU) : model.Grid.Cell(IMDCHV, JMDCHV);
        }

        /// <summary>
        /// The hash is built from the six index fields only through an anonymous type. Modifiers
        /// that differ only in type, length or loss coefficient get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (new { IMDCHH, JMDCHH, IMDCHU, JMDCHU, IMDCHV, JMDCHV }).GetHashCode();
        }
        public override string ToString()
        {
            // Passes four values to the format in this order: host I, host J, then the receiving
            // I,J pair chosen by the same type rule as Reciever.
            var s = CheckingRowHeaders.MOD73_JCHANU;

            return MDCHTYP == 1 ? string.Format(s, this.IMDCHH, this.JMDCHH, this.IMDCHU, this.JMDCHU) : string.Format(s, this.IMDCHH, this.JMDCHH, this.IMDCHV, this.JMDCHV);
        }

    }
    /// <summary>
    /// The static constructor sets every stamp once, before any field is first read.
    /// </summary>
    public static class Versions
    {
        #region Version DateTime stamps for model execution.
        public static DateTime V20170914;
        public static DateTime V20170117;
        public static DateTime V19900101;
        public static DateTime V20180101;
        public static DateTime V20190611;
        public static DateTime V20190628;
        public static DateTime V20210601;
        public static DateTime V20211012;

        static Versions()
        {
            // Each field is passed its own current value, which is still default(DateTime) while
            // the static constructor runs, together with an empty string.
            Versions.V20170914 = Utilities.ParseTime("2017/09/14 00:00:00", Versions.V20170914, "");

            Versions.V20170117 = Utilities.ParseTime("2017/01/17 00:00:00", Versions.V20170117, "");

            Versions.V19900101 = Utilities.ParseTime("1990/01/01 00:00:00", Versions.V19900101, "");

            Versions.V20180101 = Utilities.ParseTime("2018/01/01 00:00:00", Versions.V20180101, "");

            Versions.V20190611 = Utilities.ParseTime("2019/06/11 00:00:00", Versions.V20190611, "");

            Versions.V20190628 = Utilities.ParseTime("2019/06/28 00:00:00", Versions.V20190628, "");

            Versions.V20210601 = Utilities.ParseTime("2021/06/01 00:00:00", Versions.V20210601, "");

            Versions.V20211012 = Utilities.ParseTime("2021/10/12 00:00:00", Versions.V20211012, "");
        }

        #endregion
    }
    /// <summary>
    /// Constant values.
    /// </summary>
    public static partial class Constants
    {
        public const float RHOWCPI = (float)2.393e-07; // Inverse of 1/ρC where ρ=1000 kg/m3 and C=4184 J/K/kg, so: RHOWCPI =  10-3/(4184*ρ)
        /// <summary>
        /// These are static fields rather than const, so they can be reassigned at run time and are
        /// not copied into callers when compiled.
        /// </summary>
        public static double NODATA = -999.0;
        public static double GRAV = 9.80665; //g: GRAV = 9.80665 [m/s^2^]
        public static double EPSILON6 = 1e-06; //  1E-06
        public static double EPSILON9 = 1e-09; //  1E-09

        #region Result files and parameter texts
        /// <summary>
        /// Result file names are FILE_PRO_PREFIX + FILE_X + FILE_RES_EXT (EE_WS.OUT, ..., as
        /// FileOut lists them); without the prefix they are looked for as WS.OUT, ....
        /// </summary>
        public const string FILE_PRO_PREFIX = "EE_", FILE_RES_EXT = ".OUT";
        public const string FILE_WS = "WS", FILE_VEL = "VEL", FILE_WC = "WC", FILE_BC = "BC", FILE_BED = "BED";
        public const string FILE_SD = "SD", FILE_RPEM = "RPEM", FILE_SEDDF = "SEDZLJ", FILE_SHF = "SHF", FILE_ARRAY = "ARRAYS";
        public const string FILE_WQ_WC_RESTART = FileOut.WQWCRST;
        /// <summary>High-frequency result files: FILE_HF_PREFIX + the parameter + the 4-digit location.</summary>
        public const string FILE_HF_PREFIX = "EE_EFDC_HF_";
        /// <summary>Prefixes naming the reader of a parameter's high-frequency file; filter_files formats sub and the location.</summary>
        public const string PrefixNameHYD = "HYD", PrefixNameWC = "WC", PrefixNameWQ = "WQ";
        /// <summary>
        /// Example: string.Format(filter_files, PrefixNameWC, sub) gives "WC_HF.OUT".
        /// </summary>
        public const string filter_files = "{0}{1}.OUT", sub = "_HF";
        /// <summary>Minutes in a day: time tolerances are given in minutes, times in days.</summary>
        public const double MinInDay = 1440.0;
        public const string MSG_ESC_TS = "Do you want to cancel loading the time series?";
        public const string NUMBER_OF_CELL_INCONSISTENT_INSIDE = "The number of cells or layers in the output file does not match the model.";
        public const string TableHeader_Total = "Total", ClassNameHeader = "Class ";
        public const string TSSName = "Total Suspended Sediments", TSSDesc = "Total Suspended Sediments", TSSAbbrev = "TSS";
        public const string CohsName = "Cohesive Sediment", CohsName_Calm = "Sediment", CohsDesc = "Cohesive Sediment", CohsAbbrev = "SED";
        public const string NoncohsName = "Non-cohesive Sediment", NoncohsDesc = "Non-cohesive Sediment", NoncohsAbbrev = "SND";
        public const string BACKEName = "Background Extinction Coefficient", BACKEDesc = "Background Extinction Coefficient", BACKEAbbrev = "BACKE";
        public const string ExtinctionCoeffName = "Extinction Coeff.", ExtinctionCoeffDesc = "Light Extinction Coefficient", ExtinctionCoeffAbbrev = "Ke";
        #endregion

        public static int HeaderLengthCheck = 15;

        /// <summary>
        /// Several names share a value: NonGVC and EE10 equal EEMS10 (0), and GVC equals EEMS85
        /// (1). Comparisons therefore treat them as the same, and ToString on a shared value may
        /// return any of its names.
        /// </summary>
        public enum InputFormat
        {
            EEMS103 = -1,
            EEMS10 = 0,
            EEMS85 = 1,
            // Names the save dialog and the project settings writer use for the same layouts.
            NonGVC = EEMS10,
            GVC = EEMS85,
            EE10 = EEMS10,
        }

        /// <summary>
        /// Model version
        /// </summary>
        public const string ProductVer = "10.3.0";

        /// <summary>
        /// Static field initializers run in the order they are written, so Warning must stay above
        /// the texts built from it, such as BoundaryGroupIsEmpty and IgnoringBadSeries.
        /// </summary>
        public static string Warning = "Warning: ";
        public static string Success = "Saved Successfully";
        public static string ErrorPrefix = "Error: ";
        public static string DataIsImportedSuccessfully = "Data is imported successfully.";
        public static string AccessConnection = "Cannot open the file. Please install Microsoft Access Database Engine 2010 Redistributable. https://www.microsoft.com/en-us/download/details.aspx?id=13255";
        public static string InvalidNumericValue = "Invalid numeric value at Row: ";
        public static string PleasePressAddNewButton = "Please press Add-New-Series button to create a new datasets.";
        public static string OnlyCellforBCGroup = "Cell is only allowable for boundary condition group.";
        public static string FinishSmoothingSeries = "Finished smoothing time series.";
        public static string RemoveDataPoints = "Data points are removed according to optiosn selected.";
        public static string TimeSeriesDataSmoothing = "Time Series Data Smoothing";
        public static string SeriesIsInitialized = "Warning:  Selected Time Series is initialized. Please select another time series for editing.";
        public static string SeriesUndoResetConfirmation = "Do you want to undo to the original (reset) dataset?";
        public static string SeriesDeleteConfirmation = "Do you want to delete this series?";
        public static string CurrentCellDeleteConfirmation = "Do you want to delete all data in current Grid Cell?";
        public static string AllCellsDeleteConfirmation = "Do you want to delete all data?";
        public static string StringNotFound = "String Not Found";
        public static string CanNotGenerateTideSeries = "Can not generate tide elevation series.";
        public static string TooManyPointForGeneratingTideSeries = "Too many points for generating tide elevation series.";
        public static string BoundaryConditionTimeSeries = "Boundary Condition Time Series";
        public static string FlowAccelerationFoundAtTidalInlet = "Flow accelaration found at tidal inlet.";
        /// <summary>
        /// Corner codes run 1 to 4 in the order NE, SE, SW, NW, and CellQD takes 5.
        /// </summary>
        public const int CellNE = 1;
        public const int CellSE = 2;
        public const int CellSW = 3;
        public const int CellNW = 4;
        public const int CellQD = 5;

        public static string Change_N_Cells = "Do you want to delete this series or current cell?";
        public static string INotValid = "i is not valid";
        public static string JNotValid = "j is not valid";
        public static string CellNotValid = "Cell i and j are not valid";
        public static string CellExists = "Cell i and j already exists";

        /// <summary>
        /// Built by joining strings when the type is initialized, so a later change to Warning does
        /// not change this text.
        /// </summary>
        public static string BoundaryGroupIsEmpty = Warning + "Boundary Condition group is empty.";
        public static string ProceedAnyways = "Do you want to proceed anyways?";
        public static string InconsistentBoundarySpec = Warning + "Current cell has inconsistent boundary specification with others.";

        /// <summary>
        /// The placeholder series has ID -1 but list index 0, so for it the ID and the position
        /// differ.
        /// </summary>
        public static int NONE_SERIES_ID = -1;
        public static int NONE_SERIES_INDEX = 0;
        public static string NONE_SERIES_NAME = "<NONE>";
        public static string IgnoringBadSeries = Warning + "One of data series in tide elevation is ignored because of mismatched data length.";
        public static string AngleIsNotValid = "Orientation Angle is not valid.";
        public static string InterpolationFormTitle = "Cell Interpolation";
        public static string POCFractionIsNotValid = "POC Fraction is not valid.";
        public static string POPFractionIsNotValid = "POP Fraction is not valid.";
        public static string PONFractionIsNotValid = "PON Fraction is not valid.";
        public static string DoYouWantToDeleteAllSeries = "Do you want to delete all series?";
        public static string EFDC10WillNotStart = "Incorrect entry for SVPT. EFDC 10 will not start.";
        public static string NotUsed = "Not used";
        public static string PercentOfFinerInvalid = "Sediment class fraction is not valid.";
        public static string DoYouWantToDeleteBedCore = "Do you want to delete all Bed Layer Data?";
        public static string ValueIsInvalid = "Invalid Value.";
        public static string CriteriaDoNotMatch = "Detail criteria for row selection do not match any row.";

        //EFDC Series Dialog
        public static string ImportSeriesCorrectDateFormat = "Time series are read with the correct file name. If the time series is correctly loaded and the date/time format is incorrect, then no data series would be found.";
        public static string ImportSeriesIncorrectDateFormat = "You are entering the incorrect file. Please check HelpM3 for the details on specifying the file name.";

        public static string FieldFileNotSave = "Horizontal K Multiplier file is not saved.";
        public static string FieldHeaderSaveOnly = "Vertical K Multiplier file is not saved.";
        public static string FieldFileSaveSuccess = "Field data has been saved successfully.";

        public static string DyeUnitTooltip = "CWCTMG is the unit for the dye concentration, where CWC is generally ug/L and TMG is, say, seconds, hours, days, etc..";
        public static string DataTimeSeriesFormatTooltip = "Click \"?\" to know more about Data format.";
        public static string SillIsLowerThanBottomElevation = "Sill elevation is lower than the channel bottom. If a value of zero is entered, then the channel bottom will be used as the sill.";

        #region Input file names and markers
        /// <summary>
        /// Names of the model's input files. The save writes them under these names and the load
        /// reads them back under the same (upper case, as the save compares them).
        /// </summary>
        public const string FILE_CSC = "EFDC.INP";
        /// <summary>
        /// FILE_TSER here and FILE_TEM below are both "TSER.INP", so the two names refer to the
        /// same file.
        /// </summary>
        public const string FILE_FLOW = "QSER.INP", FILE_WITH = "QWRS.INP", FILE_WSEL = "WSELDATA.INP";
        public const string FILE_TSER = "TSER.INP", FILE_VELTMSER = "VELTMSER.INP", CELL_LXLYH = "LXLY.INP";
        public const string FILE_ASER = "ASER.INP", FILE_WIND = "WSER.INP", FILE_DXDYMAP = "DXDY.INP", FILE_LACFLAG = "LACFLAG.INP";
        public const string FILE_GWSE = "GWSER.INP", FILE_HT0 = "HT0.INP", FILE_MRT = "MRT.INP", FILE_HW = "HW.INP";
        public const string FILE_FWDEBMAP = "FWDEBMAP.INP", FILE_ICMAP = "ICMAP.INP", FILE_SAV = "SAV.INP", FILE_EEG = "EEG.INP";
        public const string FILE_POINT_SEDI = "POINTSED.INP", VIRST_LYRSZ_RDX = "VIRSTLYR.INP", FILE_FIB = "FIB", FILE_ROUGH = "ROUGH.INP";
        public const string FILE_CST = "CST.INP", FILE_VEG = "VEGE.INP", FILE_GWTR = "GWATER.INP", FILE_GWT = "GWSEEP.INP", FILE_GWZ = "GWMAP.INP";
        public const string FILE_LID = "SHOW.INP", FILE_TEMPBED = "TSED.INP", FILE_BEDTEMP = "TEMB.INP", FILE_MODCHAN = "MODCHAN.INP";
        public const string FILE_MAPMD = "MAPHMD.INP", FILE_AHMAP = "AHMAP.INP", FILE_AVMAP = "AVMAP.INP";
        public const string FILE_SHADMAP = "SHADEMAP.INP", FILE_SVHEATFACT = "SVHTFACT.INP";
        public const string FILE_SAL = "SSER.INP", FILE_TEM = "TSER.INP", FILE_DYE = "DSER.INP", FILE_COHE = "SDSER.INP", FILE_NSED = "SNSER.INP";
        public const string FILE_TOX = "TXSER.INP", FILE_SAL_2 = "SALT.INP", FILE_TEM_2 = "TEMP.INP", FILE_DYE_2 = "DYE.INP", FILE_SFL = "SFL.INP";
        public const string FILE_ZOO = "ZOOPL.INP", FILE_SED = "SEDB.INP", FILE_TSED_1 = "TOXB.INP", FILE_TSED_2 = "TOXW.INP", FILE_TSED_3 = "TOXD.INP";
        public const string FILE_WQ = "WQ", FILE_NIKIM = "RESTART.INP", FILE_HAR = "HARMONIC.INP";
        public const string FILE_QCTLT = "QCTL.INP", FILE_QCTL = "QCTLSER.INP", FILE_QCTRULES = "QCTRULES.INP";
        public const string FILE_ICE_NET = "ICE.INP", FILE_ICE_THICKNESS = "ICETHICK.INP", FILE_ZLJ_ERATE = "ERATE.INP";
        public const string FILE_WAVE = "WAVE.INP", FILE_WAVE_TIMES = "WAVETIME.INP", FILE_WAVE_CELLS = "WAVECELL.INP";
        public const string FILE_SNAPSHOT = "SSOUT.TRL", FILE_SAV_2 = "SUBDTIN.INP", FILE_LPT = "DRIFTER", FILE_MHK = "MHKinput.txt";
        /// <summary>
        /// Each of these is a const alias of a file constant above; changing the base constant
        /// changes the alias with it.
        /// </summary>
        public const string MASK_INPUT_QCTL_OPT = FILE_QCTL, MASK_INPUT_HSTRUCT_OPT = FILE_QCTLT;
        public const string PSFilename = FILE_SAL, TMPFilename = FILE_TEM, DyeFilename = FILE_DYE;
        public const string SedimentFilename = FILE_COHE, SedFluxFilename = FILE_NSED, BuiltInToxicsFilename = FILE_TOX;
        public const string SedimentFilenameMsg = "Cohesive sediment series file not found: cohesive series count set to 0";
        public const string SedFluxFilenameMsg = "Noncohesive sediment series file not found: noncohesive series count set to 0";
        public const string BuiltInToxicsFilenameMsg = "Toxic series file not found: toxic series count set to 0";
        public const string FOLDER_SPATIALDATA = "SpatialData";

        /// <summary>Extensions of the "EFDC" series file names written by the boundary series writer.</summary>
        public const string C1cohExtension = "_SDSER.INP", C2CNHExtension = "_SNSER.INP", QSERTOXExtension = "_TXSER.INP";
        public const string C3TOXExtension = "_TXDRY.INP", C4TOXExtension = "_TXWET.INP", C2DYEExtension = "_DSER.INP";

        /// <summary>Markers the master file reader looks for on a card's header line.</summary>
        public const string BCCoordsComment = "TPCOORDS", EE2002Comment = "NDYE", HarmonicMultipleFrequenciesComment = "NPFORT";
        public const string IsNewWaveForceFlag = "WVNEWF";

        /// <summary>First lines of the grid files; comment lines, so that the readers skip them.</summary>
        public const string EFDC10Header = "C EFDC10", CELL_CHAR_VEG = "C CELL_CHAR_VEG";
        /// <summary>
        /// Begins with C like the other card header lines, so readers that skip comment lines skip
        /// it too.
        /// </summary>
        public const string STR_CARD_SEPARATOR = "C-------------------------------------------------------------------------------";

        public const string DownloadRestart = "Writing a restart file of the initial conditions...";
        public const double SecondsInDay = 86400.0;

        /// <summary>Tags that start the special lines of a series file.</summary>
        public static class LineEncoders
        {
            public const string DSS = "DSS", Tag = "TAG";
        }

        /// <summary>Comment lines of the master file's card headers; card numbers written before the transport and sediment headers.</summary>
        public const string MB = "C", MC = "C", MH = "C", MWC = "C", M56 = "C ", M15_SHOW = "C ";
        /// <summary>
        /// Every card marker in these lines is the single letter C; only M56 and M15_SHOW above
        /// carry a trailing blank.
        /// </summary>
        public const string M1 = "C", M2 = "C", M3 = "C", M4 = "C", M5 = "C", M6 = "C";
        public const string M7 = "C", M8 = "C", M9 = "C", M10 = "C", M11 = "C", M12 = "C";
        public const string M13 = "C", M14 = "C", M14_C30 = "C", M15 = "C", M15_C29 = "C", M16 = "C";
        public const string M17 = "C", M18 = "C", M19 = "C", M20 = "C", M21 = "C", M22 = "C";
        public const string M23 = "C", M24 = "C", M25 = "C", M26 = "C", M28 = "C", M30 = "C";
        public const string M31 = "C", M32 = "C", M34 = "C", M36_WQV = "C", M38 = "C", M39 = "C";
        public const string M40_Outputs = "C", M41 = "C", M42 = "C", M43 = "C", M43_36 = "C", M44 = "C";
        public const string M45 = "C", M46 = "C", M47 = "C", M47_Outputs = "C", M48 = "C", M49 = "C";
        public const string M52 = "C", M52_36 = "C", M52_36Temp = "C", M53_36 = "C", M54 = "C", M55 = "C";
        public const string M57 = "C", M58 = "C", M59 = "C", M61_SED = "C", M62 = "C", M63 = "C";
        public const string M64 = "C", M65_Outputs = "C", M66 = "C", M67 = "C", M68_WQV = "C", M69_WQV = "C";
        public const string M74 = "C", M515_36 = "C", M516_GVC = "C", M517_GVC = "C", M518_GVC = "C", M519_GVC = "C";
        public const string M520_36 = "C", M622 = "C";
        #endregion

        #region Module files and texts
        /// <summary>
        /// Multiply degrees by this to get radians. Example: 90 × π / 180 = π / 2 ≈ 1.5708.
        /// DEGtoRAD is the same value.
        /// </summary>
        public const double DEGREES_TO_RADIANS = Math.PI / 180.0, DEGtoRAD = DEGREES_TO_RADIANS;
        /// <summary>Field separators of the wave and ice data lines: blanks, tabs or commas.</summary>
        public const string StringSplit = @"[\s,]+", DelimiterChars = StringSplit;
        public const string TAB = "\t", StatusPrefix = "  ";
        /// <summary>Initial condition files of the water column transport modules.</summary>
        public const string SALIN = FILE_SAL_2, TEMPR = FILE_TEM_2, DYE = FILE_DYE_2, SDTMASS = FILE_SFL, TOXM = ToxicModule.FileWC;
        /// <summary>
        /// Aliases of the file constants above, so the module code and the master file code use the
        /// same names.
        /// </summary>
        public const string AtmosphericFilename = FILE_ASER, WindConstant = FILE_WIND, WindMap = "WINDMAP.INP", ICE = FILE_ICE_NET, ICE_Weights = "ICEMAP.INP";
        /// <summary>Sections of the project settings file (FileEE.EFDC) that hold the stations of a weight map.</summary>
        public const string EE_WindPars = "WIND_PARS";
        /// <summary>The project settings files the groundwater class names are read from, the second when the first is missing.</summary>
        public const string OutputLog = FileEE.EFDC, FileNameLst = FileEE.EFDC_DS;
        /// <summary>The prop-wash folder and its files under the model folder.</summary>
        public const string PropWash = "PropWash", Default_Ships_Filename = "propwash_ships.json", Default_Tracks_Filename = "propwash_tracks.json", Default_Mesh_Filename = "propwash_mesh.json";
        /// <summary>Format of one constituent value: the width follows (" {0," + width + "}").</summary>
        public const string Constituent = " {0,";
        /// <summary>
        /// Error9990 takes the file name as {0}; ErrorFloatConversion takes the class as {0} and
        /// the value it failed to read as {1}.
        /// </summary>
        public const string Error9990 = "File not found: {0}", ErrorFloatConversion = "Class {0}: could not read {1}", DiagReadInput = "Reading ";
        /// <summary>Card markers of the zooplankton file, as its card headers begin.</summary>
        public const string C0 = "C0", C1 = "C1", C2 = "C2 ", C3 = "C3 ", C4 = "C4 ", C5 = "C5 ", C6 = "C6 ", C7 = "C7 ", C8 = "C8 ", C9 = "C9 ";
        /// <summary>
        /// C0, C1 and C10 to C13 have no trailing blank while C2 to C9 do, so a prefix test on C1
        /// also matches lines beginning C10 to C13.
        /// </summary>
        public const string C10 = "C10", C11 = "C11", C12 = "C12", C13 = "C13";

        /// <summary>Values of Model.WriteOption (0 writes every file).</summary>
        public static class WriteOption
        {
            /// <summary>
            /// 1 restricts writing to changed files; the summary above gives 0 as writing every
            /// file.
            /// </summary>
            public const int Changes_Only = 1;
        }

        /// <summary>The water quality files named by FileNames[(int)InputFilesEnum.X].</summary>
        public enum InputFilesEnum { WQWCRST, WQICI, WQALGMP }

        /// <summary>
        /// One shared table, created when Constants is initialized; read it through the int indexer
        /// with a cast enum value.
        /// </summary>
        public static readonly FileNameTable FileNames = new FileNameTable();

        public class FileNameTable
        {
            public string this[int file]
            {
                get
                {
                    // The cast accepts any int. WQWCRST and WQICI map to the two Utilities names,
                    // while WQALGMP and every other value, such as 99, fall to the zone algae file
                    // name.
                    switch ((InputFilesEnum)file)
                    {
                        case InputFilesEnum.WQWCRST: return Utilities.SWWQCs2;
                        case InputFilesEnum.WQICI: return Utilities.SWWQCri;
                        default: return InputWQ3DWC_Zone.JSON_ZN_ALGAE_INFILE;
                    }
                }
            }

            /// <summary>The shellfish species and farm files, in lower case as their writers write them.</summary>
            public string SHL => "shellfish.json";
            /// <summary>
            /// This farm name is separate from Constants.FILE_SFL, the sediment flux initial file
            /// "SFL.INP".
            /// </summary>
            public string SFL => "shellfish_farm.json";
        }

        /// <summary>
        /// Header lines of the water quality initial condition and restart files: each begins with
        /// a comment mark, so that the readers skip them; the column names follow FCOL.
        /// </summary>
        public const string FVER = "C VERSION", FTITLE = "C TITLE: ", FICI = "C WATER QUALITY INITIAL CONDITIONS", FIC1 = "C   I   J  VALUES BY WATER QUALITY VARIABLE", FAC = "C";
        /// <summary>
        /// FCOL starts the column header line, and the remaining constants are the column names
        /// that follow it.
        /// </summary>
        public const string FCOL = "C  L", FROW = "K", FLAY = "", FRPHA = "CHC", FRPHB = "CHD", FRPHC = "CHG", FDO = "DO", FTAM = "TAM";
        /// <summary>
        /// FORN and FORP each hold three column names separated by blanks in one string.
        /// </summary>
        public const string FORN = "RPON LPON DON", FORP = "RPOP LPOP DOP", FNHX = "NHX", FNOX = "NOX", FPO4 = "PO4", FPOS = "POS", FPO4D = "PO4D", FBSI = "BSI";
        public const string FSAS = "SA", FHS = "HS", FSU = "SU", FCH4 = "CH4", FCO2 = "CO2", FSF = "SF", FBC1 = "BC1", FNOD = "NOD";
        /// <summary>
        /// Names of grouped organic matter, the algae placeholder and the constant zooplankton
        /// column.
        /// </summary>
        public const string FPOMaster = "POM", FLPOM = "LPOM", FRPOMaster = "RPOM", FRPOM = "RPO", FDOM = "DOM", FALPPhytoNonVariable = "ALG", FZooConstant = "ZOO";
        #endregion

        #region Model control and run
        /// <summary>
        /// The run form's control batch, written in the model folder (a batch found in the
        /// scenario folder EE_Run.WQ means a run there is already set up).
        /// </summary>
        public const string RunNowFile = "EE_RunNow.bat";
        /// <summary>
        /// The constituents the run form offers for the shown cell's display (NSTYPE), in the order
        /// of its selection index; their texts are the ones the form compares its list with.
        /// </summary>
        public const string Sedimentation = "Sediment", Salinity = "Salinity", Temperature = "Temperature", Dye = "Dye",
            Toxics = "Toxic/Algae", Cohesive = "Sed Cohesive", Noncohesive = "Sed NonCohesive", WaterQuality = "WQ";
        /// <summary>
        /// Single letters A to H, one per constant.
        /// </summary>
        public const string EFDC_Letter_A = "A", EFDC_Letter_B = "B", EFDC_Letter_C = "C", EFDC_Letter_D = "D",
            EFDC_Letter_E = "E", EFDC_Letter_F = "F", EFDC_Letter_G = "G", EFDC_Letter_H = "H";
        // Texts of the model control forms: as with the other missing texts, each is its own name.
        public const string EFDCVersionIncompatibleWithCloud = "EFDCVersionIncompatibleWithCloud {0}";
        public const string WindStressCoefFormulation_0 = "WindStressCoefFormulation_0", WindStressCoefFormulation_1 = "WindStressCoefFormulation_1",
            WindStressCoefFormulation_2 = "WindStressCoefFormulation_2", WindStressCoefFormulation_3 = "WindStressCoefFormulation_3";
        public const string SolarScaleShadow = "SolarScaleShadow";
        public const string EL1UsIsNotValid = "EL1UsIsNotValid", EL2DsIsNotValid = "EL2DsIsNotValid", LengthIsNotValid = "LengthIsNotValid",
            ManningsNIsNotValid = "ManningsNIsNotValid", Coef1IsNotValid = "Coef1IsNotValid", Coef2IsNotValid = "Coef2IsNotValid",
            Coef3IsNotValid = "Coef3IsNotValid", Coef4IsNotValid = "Coef4IsNotValid", CsWidthIsNotValid = "CsWidthIsNotValid",
            CsHeightIsNotValid = "CsHeightIsNotValid", S6S7CanOnlonlyBeUsedWithRectOrTriangular = "S6S7CanOnlonlyBeUsedWithRectOrTriangular",
            HydrolicStrNameMustNotBeBlank = "HydrolicStrNameMustNotBeBlank";
        public const string StrUpstreamWaterSurfaceElevation = "StrUpstreamWaterSurfaceElevation",
            StrDownstreamWaterSurfaceElevation = "StrDownstreamWaterSurfaceElevation", UpstreamWaterSurfaceElevation = "UpstreamWaterSurfaceElevation";
        #endregion

        #region Boundary conditions, forcing data and tides
        // Texts of the boundary and data series forms: as with the other missing texts, each is its
        // own name (those formatted with a value take it as {0}); the names the forms parse or show
        // as headers are the words they stand for.
        public const string ActiveBC = "ActiveBC", AdjacentBoundaryCellNotFound = "AdjacentBoundaryCellNotFound", ApplicationReferenceErrorCaption = "ApplicationReferenceErrorCaption";
        public const string BCGrpError = "BCGrpError", BOUNDARY_FLOW = "BOUNDARY_FLOW", BOUNDARY_STRUCTURE = "BOUNDARY_STRUCTURE";
        public const string BOUNDARY_WITHDRAW = "BOUNDARY_WITHDRAW", CONCENTRATION = "CONCENTRATION", CanotPlotZeroDurationSeries = "CanotPlotZeroDurationSeries";
        public const string CaptionBCCell = "CaptionBCCell", CaptionBCGroup = "CaptionBCGroup", CfgTimeOffset = "CfgTimeOffset";
        public const string CfgTimeScale = "CfgTimeScale", ClearGridWarningText = "ClearGridWarningText", ComputeHarmonics = "ComputeHarmonics";
        public const string DataSeries_All_Missing = "DataSeries_All_Missing", DataTimeSeriesHeaderColumnName = "DataTimeSeriesHeaderColumnName", DataWeightingColumnHeader = "DataWeightingColumnHeader";
        public const string DateTimeText = "DateTimeText", Duplicate = "Duplicate", EmptyData = "EmptyData";
        public const string FL50plotAverage = "FL50plotAverage", FLOW = "FLOW", FLOW_GPD = "FLOW_GPD";
        public const string GetTimeSeriesRange = "GetTimeSeriesRange", GroupAverageWarningText = "GroupAverageWarningText", GroupRemove = "GroupRemove";
        public const string HeaderColumnFormat = "HeaderColumnFormat", HeaderColumnParameterName = "HeaderColumnParameterName", HeaderColumnUnits = "HeaderColumnUnits";
        public const string HeaderColumnValues = "HeaderColumnValues", HeaderColunmWeights = "HeaderColunmWeights", HelpFileBoundaryCohesiveSeries = "HelpFileBoundaryCohesiveSeries";
        public const string HelpFileBoundaryFlowSeries = "HelpFileBoundaryFlowSeries", HelpFileBoundaryNonCohesiveSeries = "HelpFileBoundaryNonCohesiveSeries", InvalidOptionTime = "InvalidOptionTime";
        public const string InvalidValueFlag = "InvalidValueFlag", JULIAN_DATE = "JULIAN_DATE", MaximumDateText = "MaximumDateText";
        public const string MinimumDateText = "MinimumDateText", NameDuplicate = "NameDuplicate", NoValidObservationsToPlotWarningText = "NoValidObservationsToPlotWarningText";
        public const string No_Of_Records = "No_Of_Records", No_Of_Records1 = "No_Of_Records1", PlotFileTitle = "PlotFileTitle";
        public const string PlotLayerTitle = "PlotLayerTitle", PlotSegTilte = "PlotSegTilte", PlotSeriesTitle = "PlotSeriesTitle";
        public const string Plot_Title = "Plot_Title", RUN_TIME = "RUN_TIME", ScaleUnit = "ScaleUnit";
        public const string TOTAL_FLOW = "TOTAL_FLOW", TSeriesGridRightClick1 = "TSeriesGridRightClick1", TSeriesGridRightClick2 = "TSeriesGridRightClick2";
        public const string TSeriesGridRightClick31 = "TSeriesGridRightClick31", TimeScaleTitle = "TimeScaleTitle", TimeSeries = "TimeSeries";
        public const string TotalSediment = "TotalSediment", TsSeriesGridRightClick3 = "TsSeriesGridRightClick3", TsSeriesGridRightClick4 = "TsSeriesGridRightClick4";
        public const string UseFullSimulationPeriodText = "UseFullSimulationPeriodText", VELOCITY = "VELOCITY", WATER_SURFACE = "WATER_SURFACE";
        public const string WATER_SURFACE_ELEVATION = "WATER_SURFACE_ELEVATION", XAXIS_DAY = "XAXIS_DAY", ZeroStepToPlotTimeSeries = "ZeroStepToPlotTimeSeries";
        public const string ZeroValueSeriesDetected = "ZeroValueSeriesDetected";
        public const string BoundaryFlowGroup = "BoundaryFlowGroup {0}", BoundaryHydraulicStruct = "BoundaryHydraulicStruct {0}", BoundaryJetGroup = "BoundaryJetGroup {0}";
        public const string BoundarySideGroup = "BoundarySideGroup {0}", BoundaryWithdrawGroup = "BoundaryWithdrawGroup {0}", CanNotMatchTideConstituents = "CanNotMatchTideConstituents {0}";
        public const string READ_ERROR = "READ_ERROR {0}", RemoveBC = "RemoveBC {0}";
        public const string DateTimeFormatIncorrect = "DateTimeFormatIncorrect";
        /// <summary>
        /// FalseValueAsString matches the text bool.FalseString produces.
        /// </summary>
        public const string TimeLabel = "Time", X = "X", Y = "Y", Longitude = "Longitude", Latitude = "Latitude", FalseValueAsString = "False";
        /// <summary>Time range texts the range dialog parses back as numbers (days).</summary>
        public const string UserDefinedTimeStartFormat = "{0:0.000000}", UserDefinedTimeEndFormat = "{0:0.000000}";
        /// <summary>
        /// Example: string.Format(PlotFileNameFormat, "A", "B", "C") gives "A_B_C.csv".
        /// </summary>
        public const string HeaderTextColumn = "Column {0}", PlotFileNameFormat = "{0}_{1}_{2}.csv";
        #endregion
    }
    /// <summary>
    /// Filename constants for fast lookup.
    /// </summary>
    public static class FileEE
    {
        /// <summary>
        /// Project settings file; Constants.OutputLog and FileNameLst alias this and EFDC_DS.
        /// </summary>
        public const string EFDC = "EFDC.EE";
        public const string EFDC_DS = "EFDC.DS";
        public const string EFDC_LOG = "EFDC_LOG.EE";
        public const string EFDC_LOG_HTML = "EFDC_LOG.HTML";
        public const string HARCONST = "HARCONST.EE";
        /// <summary>
        /// Each calibration kind (TS, HF, CP, VP, LP, FX, CR, CRP) has a _Data.dat file, a
        /// _Format.EE file and a layout file. The layout extension is .tsl for most kinds, .vpl for
        /// VP and CRP, and .lpl for LP.
        /// </summary>
        public const string CalTS_Dat = "CalTS_Data.dat";
        public const string CalHF_Dat = "CalHF_Data.dat";
        public const string CalCP_Dat = "CalCP_Data.dat";
        public const string CalVP_Dat = "CalVP_Data.dat";
        public const string CalLP_Dat = "CalLP_Data.dat";
        public const string CalFX_Dat = "CalFX_Data.dat";
        public const string CalCR_Dat = "CalCR_Data.dat";
        public const string CalCRP_Dat = "CalCRP_Data.dat";
        public const string CalTS_Fmt = "CalTS_Format.EE";
        public const string CalHF_Fmt = "CalHF_Format.EE";
        public const string CalCP_Fmt = "CalCP_Format.EE";
        public const string CalVP_Fmt = "CalVP_Format.EE";
        public const string CalLP_Fmt = "CalLP_Format.EE";
        public const string CalFX_Fmt = "CalFX_Format.EE";
        public const string CalCR_Fmt = "CalCR_Format.EE";
        public const string CalCRP_Fmt = "CalCRP_Format.EE";
        public const string CalHF_Lay = "CalHF_Layout.tsl";
        public const string CalTS_Lay = "CalTS_Layout.tsl";
        public const string CalCP_Lay = "CalCP_Layout.tsl";
        public const string CalVP_Lay = "CalVP_Layout.vpl";
        public const string CalLP_Lay = "CalLP_Layout.lpl";
        public const string CalFX_Lay = "CalFX_Layout.tsl";
        public const string CalCR_Lay = "CalCR_Layout.tsl";
        public const string CalCRP_Lay = "CalCRP_Layout.vpl";
        public const string TS_Lay = "TS_Layout.tsl";
        public const string SWAN = "SWAN.EE";
        /// <summary>
        /// A relative path with a forward slash, taken relative to whatever folder it is combined
        /// with.
        /// </summary>
        public const string MDB = "Data/EFDC.MDB";


        /// <summary>
        /// Static and writable rather than const, so the plot file extension can be changed at run
        /// time.
        /// </summary>
        public static string PlotExtention = ".emf";


        public const string HelpIndex = "index.htm";
        public const string Help2DH = "Help2DH.htm";
        public const string Help2DV = "Help2DV.htm";
        public const string HelpTS = "HelpTS.htm";
        public const string HelpVP = "HelpVP.htm";
        public const string HelpLP = "HelpLP.htm";
        public const string HelpCalib = "HelpCalib.htm";
        public const string Help3DView = "Help3DView.htm";
        public const string HelpTimeSeriesFormat = "HelpTimeSeriesFormat.htm";
    }
    /// <summary>
    /// Folder constants for lookup.
    /// </summary>
    public static class FolderEE
    {
        #region Output

        /// <summary>
        /// Each folder name ends in a backslash, so a file name can be appended directly;
        /// Path.Combine keeps that trailing separator.
        /// </summary>
        public const string OUTPUT = "#output\\";
        public const string ANALYSIS = "#analysis\\";
        public const string EXPORT = "#calib_export\\";
        public const string PLOTS = "#calib_plots\\";
        public const string ANIMATIONS = "#animations\\";
        public const string REPORTS = "#reports\\";
        public const string STATS = "#calib_stats\\";
        public const string HABITAT = "#habitat\\";
        #endregion

        #region Methods
        /// <summary>
        /// Joins the two parts, creates the folder and any missing parents when it does not exist,
        /// and returns the joined path in both cases. Example: CheckFolder("proj", FolderEE.STATS)
        /// returns "proj\#calib_stats\" on Windows.
        /// </summary>
        public static string CheckFolder(string parentFolder, string subFolder)
        {
            string path = System.IO.Path.Combine(parentFolder, subFolder);
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            return path;
        }
        #endregion
    }
}
