using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using EVRALIX;
using EVRALIX.EE;
using EVRALIX.EFDC;
using System.IO;

namespace EVRALIX
{
    public partial class TS_General
    {

        public static List<EFDCChart> CalTS = new List<EFDCChart>();
        public static List<EFDCChart> CalCP = new List<EFDCChart>();
        public static List<MultiChart> CalVP = new List<MultiChart>();
        public static List<EFDCChart> CalFX = new List<EFDCChart>();
        public static List<EFDCChart> CalHF = new List<EFDCChart>();
        public static List<MultiChart> CalCRP = new List<MultiChart>();
        public static List<EFDCChart> CalCR = new List<EFDCChart>();


        public static EFDCChart ChartTS = new EFDCChart();
        public static EFDCChart Chart2DV = new EFDCChart();
        public static EFDCChart ChartLP = new EFDCChart();
        public static EFDCChart ChartVP = new EFDCChart();

        public static EFDCChart BaseChartLayout = new EFDCChart();
        public static MultiChart BaseMTChartLayout = new MultiChart();

        public static string LayoutSettingsFile = "";

        public static List<EFDCSeries> DataSeries = new List<EFDCSeries>();
        public static List<EFDCSeries> MMASeries = new List<EFDCSeries>();

        public static bool isApplyStyle = false;

        // FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT
        //  FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT - FFT
        public static void FFT_FOUR1(double[] tSer, object NN, long iSign)
        {
            // tSer is a 1-based array of interleaved [Re,Im] values
            long iData, jData, n, m, mmax;
            long iStep = 0;
            double wr, wi, wpr, wpi, wTemp, theta, tempRe, tempIm;

            // n counts doubles, not complex points: NN complex values occupy tSer[1..2·NN], so
            // tSer needs at least 2·NN + 1 elements.
            n = 2 * Convert.ToInt64(NN);
            jData = 1;

            // swap data pairs
            for (iData = 1; iData <= n; iData += 2)
            {
                if (jData > iData)
                {
                    tempRe = tSer[jData];
                    tempIm = tSer[jData + 1];
                    tSer[jData] = tSer[iData];
                    tSer[jData + 1] = tSer[iData + 1];
                    tSer[iData] = tempRe;
                    tSer[iData + 1] = tempIm;
                }
                m = n / 2;
                while (m >= 2 && jData > m)
                {
                    jData -= m;
                    m /= 2;
                }
                jData += m;
            }

            // butterfly passes
            mmax = 2;
            do
            {
                iStep = 2 * mmax;
                // theta is 2π divided by the signed stage width, so iSign = 1 and iSign = -1
                // rotate the twiddle factors in opposite directions; the filters use 1 for the
                // forward pass and -1 for the inverse.
                theta = 6.28318530717959 / (iSign * mmax);
                // -2·sin²(θ/2) equals cos θ − 1, which keeps precision when θ is small. For θ =
                // π/2, sin²(π/4) = 0.5, so wpr = -1 = cos(π/2) − 1.
                wpr = -2d * Math.Sin(0.5 * theta) * Math.Sin(0.5 * theta);
                wpi = Math.Sin(theta);
                wr = 1d;
                wi = 0d;
                for (m = 1; m <= mmax; m += 2)
                {
                    iData = m;
                    while (iData <= n)
                    {
                        jData = iData + mmax;
                        tempRe = wr * tSer[jData] - wi * tSer[jData + 1];
                        tempIm = wr * tSer[jData + 1] + wi * tSer[jData];
                        tSer[jData] = tSer[iData] - tempRe;
                        tSer[jData + 1] = tSer[iData + 1] - tempIm;
                        tSer[iData] = tSer[iData] + tempRe;
                        tSer[iData + 1] = tSer[iData + 1] + tempIm;
                        iData += iStep;
                    }
                    wTemp = wr;
                    // This rotates (wr, wi) by θ using the recurrence w ← w·(1 + wpr + i·wpi). It
                    // avoids calling Sin and Cos for every butterfly.
                    wr = wr * wpr - wi * wpi + wr;
                    wi = wi * wpr + wTemp * wpi + wi;
                }
                // The stage width doubles each pass (2, 4, 8, …) until it reaches n, the
                // interleaved length.
                mmax = iStep;
            } while (n > mmax);
        }
        // -----------------------------------------------


        private static void FFT_FilterType1(double[] input, double[] output, object nSize, long nInput = 0, double dt = 0d, double fMax = 0d, long nPow = 0)
        {
            // The passed nPow is discarded. The loop finds the smallest power of two with nPow ≥
            // nInput. For nInput = 100 it gives 128, because 128 ≥ 100.
            nPow = 1;
            do
            {
                nPow += nPow;
            }
            while (nPow < nInput);

            int nCut;
            long s;
            // This is the frequency resolution. For nPow = 64 and dt = 3600 s, df = 1/230400 ≈
            // 4.34e-6 Hz. nCut is the number of whole df steps below fMax.
            double df = 1f / (nPow * dt);  // frequency step
            nCut = (int)(fMax / df);
            for (s = 1; s <= 2 * nPow; s++)
            {
                output[s] = 0f;
            }
            for (s = 1; s <= nInput; s++)
            {
                // Only real slots (odd indices) get input values, so every imaginary part stays
                // zero from the clearing loop above.
                output[2 * s - 1] = input[s];
            }
            FFT_FOUR1(output, nPow, 1L);

            // This zeroes every bin above nCut together with its negative-frequency mirror, so
            // only the lowest nCut frequencies survive the inverse transform.
            for (s = (2 * nCut + 1); s <= 2 * (nPow - nCut) + 2; s++)
            {
                output[s] = 0f;
            }
            FFT_FOUR1(output, nPow, -1L);
            for (s = 1; s <= nInput; s++)
            {
                // The inverse transform is unscaled, so each real part is divided by nPow to bring
                // it back to the input's magnitude.
                output[s] = output[2 * s - 1] / nPow;
            }

            for (s = (nInput + 1); s <= 2 * nPow; s++)
            {
                output[s] = 0f;
            }

            return;
        }

        private static void FFT_FilterType2(double[] input, double[] output, object nSize, long nInput = 0, double dt = 0d, double fMax = 0d, long nPow = 0)
        {
            nPow = 1;
            do
            {
                nPow += nPow;
            } while (nPow < nInput);

            int nCut;
            long s;
            double df = 1d / (nPow * dt);  // frequency step
            nCut = (int)(fMax / df);
            for (s = 1; s <= 2 * nPow; s++)
            {
                output[s] = 0;
            }
            for (s = 1; s <= nInput; s++)
            {
                output[2 * s - 1] = input[s];
            }

            FFT_FOUR1(output, nPow, 1L);
            // This clears the lowest 2·nCut slots (nCut complex bins) of the spectrum, removing
            // the low-frequency content.
            for (s = 1; s <= 2 * nCut; s++)
            {
                output[s] = 0;
            }

            for (s = 1; s <= 2 * nCut; s++)
            {
                output[s] = 0;
            }
            for (s = 2 * (nPow - nCut) + 3; s <= nPow * 2; s++)
            {
                output[s] = 0;
            }
            FFT_FOUR1(output, nPow, -1L);
            for (s = 1; s <= nInput; s++)
            {
                output[s] = output[2 * s - 1] / nPow;
            }
            for (s = nInput + 1; s <= 2 * nPow; s++)
            {
                output[s] = 0;
            }
            return;
        }


        // FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter
        //  FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter - FFT Filter


        /// <summary>
        ///  Performs FFT filtering on the given time series data
        /// </summary>
        /// <param name="YVal">Y values of Data Points in TimeSeries</param>
        /// <param name="nPoints">Number of Points</param>
        /// <param name="dt">Time Step</param>
        /// <param name="tpMax">Peak Period</param>
        /// <param name="iType">Filter Type</param>
        public static void FFT_Filter_2(double[] YVal, int nPoints, double dt, double tpMax, int iType)
        {
            double fmax, Trend;
            double[] yt, hyt;
            long i, j;
            long nFilter = 0;
            long nc;
            double InValidFlag = -999;

            j = 2 * nPoints;
            yt = new double[j + 1];

            // GET Y VALUES
            for (i = 1; i <= nPoints; i++)
            {
                yt[i] = YVal[i - 1];
                // A -999 value is replaced by the previous sample, so gaps hold the last value
                // instead of injecting a large spike.
                if (yt[i] == InValidFlag)
                    yt[i] = yt[i - 1];
            }

            nc = nPoints;
            // The second half of the buffer holds the series reflected end to start. This doubles
            // the record, so the periodic FFT sees no jump where the end wraps to the start.
            for (i = (nPoints + 1); i <= 2 * nPoints; i++)
            {
                yt[i] = YVal[nc - 1];
                nc--;
            }

            // SET F MAX
            j = 2 * nPoints;
            // Frequencies above half the inverse peak period are treated as the cutoff. For tpMax
            // = 43200 s (12 h), fmax ≈ 1.157e-5 Hz.
            fmax = 0.5 / tpMax;                    //Calculate the maximum allowable frequency
            i = j;
            nFilter = i;

            // Calc Trend 
            Trend = 0d;
            for (i = 1; i <= nFilter; i++)
            {
                Trend += yt[i];
            }
            // The mean over the doubled record is subtracted before filtering, so the
            // zero-frequency bin does not dominate the spectrum.
            Trend /= nFilter;

            // Array hyt
            double[] xt;
            hyt = new double[nFilter + 1];
            xt = new double[4 * nFilter + 1];

            for (i = 1; i <= nFilter; i++)
            {
                hyt[i] = yt[i] - Trend;
            }

            // iType 1 runs FFT_FilterType1 and iType 2 runs FFT_FilterType2. Any other value
            // leaves xt all zeros.
            if (iType == 1)
            {
                FFT_FilterType1(hyt, xt, nFilter, nFilter, dt, fmax);
            }
            else if (iType == 2)
            {
                FFT_FilterType2(hyt, xt, nFilter, nFilter, dt, fmax);
            }

            for (i = 1; i <= nPoints; i++)
            {
                YVal[i - 1] = xt[i];
            }
        }

        // MERGE SORT
        public static void MergeSort(double[] input, int left, int right)
        {
            if (left < right)
            {
                // left and right are inclusive bounds, so the halves are [left, mid] and [mid+1,
                // right].
                int mid = (left + right) / 2;
                MergeSort(input, left, mid);
                MergeSort(input, mid + 1, right);
                double[] left_side = new double[mid - left + 1];
                double[] right_side = new double[right - mid];
                Array.Copy(input, left, left_side, 0, mid - left + 1);
                Array.Copy(input, mid + 1, right_side, 0, right - mid);
                int i = 0;
                int j = 0;
                // Ties take from the left half first, which keeps equal values in their original
                // order.
                for (int x = left; x < right + 1; x++)
                {
                    if (i == left_side.Length)
                    {
                        input[x] = right_side[j];
                        j++;
                    }
                    else if (j == right_side.Length)
                    {
                        input[x] = left_side[i];
                        i++;
                    }
                    else if (left_side[i] <= right_side[j])
                    {
                        input[x] = left_side[i];
                        i++;
                    }
                    else
                    {
                        input[x] = right_side[j];
                        j++;
                    }
                }
            }
        }
        // GetTimeStep
        public static double GetTimeStep(double[] arrInput,  int nInput = 0)
        // Returns time step based on mode value of differences between consecutive time series elements
        {
            double[] arrDif;
            double getTimeStep = 0.0;
            arrDif = new double[nInput];

            // GET Differences btwn Points
            long i;
            for (i = 0; i < nInput - 1; i++)
            {
                arrDif[i] = arrInput[i + 1] - arrInput[i];
            }

            // Sort Differences 
            MergeSort(arrDif, 0, nInput - 2);

            // Most Common Difference is the Time Step
            long jMax = 0, j = 1;
            double Dif = arrDif[0];
            for (i = 1; i < nInput; i++)
            {
                if (i < nInput - 1 && arrDif[i] == Dif)
                {
                    j++;
                }
                else
                {
                    if (j > jMax)
                    {
                        jMax = j;
                        getTimeStep = arrDif[i - 1];
                    }

                    j = 1;
                    Dif = arrDif[i];
                }
            }
            return getTimeStep;
        }


        // Write Line for missing Data
        private static void FillMissingData(ChartSeries srs, double timestep)
        {
            // Writes lines between missing data points
            double[] xtArr = new double[srs.Points.Count];
            List<DataPoint> d = srs.Points;
            int j = 0;
            double total = 0.0;
            int result;

            // GET X Values from Points  
            for (int i = 0; i < srs.Points.Count; i++)
            {
                xtArr[i] = srs.Points[i].X;
                if (srs.Points[i].Y != (double)srs.InvalidFlag)
                {
                    j++;
                    total += srs.Points[i].Y; 
                }
            } // i

            // If every point carries the invalid flag, the series is returned untouched, before
            // its points are cleared.
            if (j == 0) return;

            // total becomes the mean of the valid points and stands in for any -999 point during
            // interpolation.
            total /= j;

            // Calc Time Step from X values
            double Time = EVRALIX.TS_General.GetTimeStep(xtArr, srs.Points.Count);
            result = 0;
            double xt = xtArr[0];
            double yt1 = 0.0, yt;
            int jtMax = srs.Points.Count;
            // d is the same list as srs.Points, so clearing it empties the series. The source
            // points survive only in xtArr and src, which is why they are copied first.
            List<DataPoint> src = new List<DataPoint>(d);
            d.Clear();

            int jt = 1;
            while (jt < jtMax)
            {
                do
                {
                    result = result + 1;

                    double time0T = xtArr[jt - 1];
                    yt1 = src[jt - 1].Y == -999 ? total : src[jt - 1].Y;  // Data Point Value

                    double timeT = xtArr[jt];

                    yt = src[jt].Y == -999 ? total : src[jt].Y;  // Data Point Value

                    if ((xt == timeT) || (timeT - time0T == 0))     // xt is equal to timeT
                    {
                        yt = yt;
                    }
                    else // Interpolate between the points
                    {
                        // Linear interpolation between neighbours. For time0T = 0, timeT = 2, yt1
                        // = 10, yt = 20 and xt = 0.5, the result is 10 + 10/2·0.5 = 12.5.
                        yt = yt1 + (yt - yt1) / (timeT - time0T) * (xt - time0T);
                    }

                    d.Add(new DataPoint(xt, yt)); // New data point

                    // Output points step by a uniform Time from the first X value, regardless of
                    // where the source samples fell.
                    xt += Time;                           // Increment by one TimeStep
                } while (xt <= xtArr[jt]);

                jt++;
            }
        }

        // Power Filter Layouts - Power Filter Layouts - Power Filter Layouts - Power Filter Layouts - Power Filter Layouts
        //  Power Filter Layouts - Power Filter Layouts - Power Filter Layouts - Power Filter Layouts - Power Filter Layouts

        public static void NewSeries(out ChartSeries series, BeltaVia beltavia1, EVRALIX.EFDC.Station stn, List<DataPoint> Data, string title, ChartAxis xaxis, ChartAxis yaxis, List<ChartSeries> mseries)
        {

            series = new ChartSeries();
            series.XAxis = xaxis;
            series.YAxis = yaxis;

            // name from station
            if (stn.Parameter != null)
                series.YAxis.Title.Text = stn.Parameter.Name;

            series.Title = title;
            series.Points.Clear();

            // Add Series Points
            for (int i = 0; i < Data.Count; i++)
                series.Add(Data[i].X, Data[i].Y);

            mseries.Add(series);

        }  // NewSeries()

        public static void FilterLine(ChartSeries series, int filterApply, double peakperiod, int FilterMethod, BeltaVia beltavia1, EVRALIX.EFDC.Station sta, EVRALIX.EFDC.TimeSeriesData data, string title, ChartAxis xaxis, ChartAxis yaxis, List<ChartSeries> mseries)
        {
            // Filters an existing line series

            float f;
            double timestep = 0.0;

            // Series with fewer than two points are not filtered.
            if (series.Points.Count < 2) return;

            TS_General.FillMissingData(series, timestep);
            timestep = series.Points[1].X - series.Points[0].X;

            // Double Array of Y Values
            double[] YArray = new double[series.Points.Count];
            for (int i = 0; i < series.Points.Count; i++)
                YArray[i] = series.Points[i].Y;

            // X values are in days and peak periods in hours; both become seconds for
            // FFT_Filter_2. f converts back to hours for the title text.
            timestep *= 86400;           // Convert to seconds
            peakperiod *= 3600;          // Convert to seconds

            // Create New Series
            if (filterApply == 2)      // Single
                TS_General.NewSeries(out series, beltavia1, sta, series.Points, series.Title, xaxis, yaxis, mseries);

            f = (float)peakperiod / 3600;

            // Low Pass
            if (FilterMethod == 1)
            {
                // FilterMethod 1 passes iType 2 to FFT_Filter_2, and FilterMethod 2 passes iType
                // 1. The mapping is crossed relative to the numbers.
                TS_General.FFT_Filter_2(YArray, YArray.Length, timestep, peakperiod, 2); // lowpass

                series.Title = series.Title + " Filter Tp=" + f.ToString() + " (Low Pass)";
            }

            // High Pass
            else if (FilterMethod == 2)
            {
                TS_General.FFT_Filter_2(YArray, YArray.Length, timestep, peakperiod, 1); // highpass
                series.Title = series.Title + " Filter Tp=" + f.ToString() + " (High Pass)";
            }

            // Set Filter Data as difference from filter data and series data
            for (int i = 0; i < series.Points.Count; i++)
                series.Points[i] = new DataPoint(series.Points[i].X, series.Points[i].Y - YArray[i]);

        }   // FilterLine

        public static void Moving_AvgDate(EVRALIX.EFDC.TimeSeriesData data, double timestep,
                                                 float HrAvg, float YInvalid, out List<System.Drawing.PointF> Outdata)
        // This Subroutine averages a time series of data points using a moving average technique.
        // HrAvg is the average duration in hours
        // timestep is the output time step in hours
        // YInvalid is the flag for invalid data
        {
            float total;
            int nPts = 0;
            int i;
            int j10 = 0;
            Outdata = new List<System.Drawing.PointF>();

            if (data.Data.Count < 1) return;
            // Nothing is produced when the step is not positive or is longer than the averaging
            // window. Outdata is then an empty list, never null.
            if (timestep <= 0 || timestep > HrAvg) return;

            // From here on, timestep is in days, to match the X values.
            timestep /= 24;

            // Number of output points
            int nOutPts = (int)((data.Data[data.Data.Count - 1].X - data.Data[0].X) / timestep + 1d);
            total = 0f;
            nPts = 0;

            // Begin Time Step
            double xt = data.Data[0].X + 0.00017361111111111111111111111111111;

            // End of Average Period
            double maxXt = xt + HrAvg / 24.0f;

            // The window length in output steps, minus one. HrAvg = 24 with a 1 h step gives 23,
            // which becomes the slot before the first full average.
            int nTmpPts = (int)(HrAvg / (timestep * 24) + 0.5) - 1;

            nTmpPts = Math.Min(nTmpPts, nOutPts);

            for (i = 0; i < nOutPts; i++)
            {
                // Every slot is pre-filled with YInvalid, so slots before the first full window
                // stay flagged as invalid.
                Outdata.Add(new System.Drawing.PointF((float)(xt + i * timestep), YInvalid));
            }

            i = nTmpPts;
            int jInc0 = 0;     // init step to zero

            // First average period
            while (data.Data[jInc0].X < maxXt)
            {
                if (data.Data[jInc0].Y != YInvalid)
                {
                    nPts++;
                    total +=(float)data.Data[jInc0].Y;     // summation of "up-to-average" time steps
                    if (nPts == 1) j10 = jInc0;
                }
                jInc0++;
                // If the data ends inside the first window, no average is written and every slot
                // keeps YInvalid.
                if (jInc0 >= data.Data.Count) return;
            }
            i++;
            PointF pt = Outdata[i]; 
            // Each average is stamped at the end of its window, not at its centre.
            pt.X = (float)maxXt;

            if (nPts > 0) pt.Y = (total / nPts);
            else pt.Y = YInvalid;

            Outdata[i] = pt;

            // Moving window
            while ( maxXt < data.Data[data.Data.Count-1].X)
            {
                xt += timestep;
                maxXt = xt + HrAvg / 24.0f;

                // Add points entering the window
                while ( data.Data[jInc0].X < maxXt)
                {
                    if (data.Data[jInc0].Y != YInvalid)
                    {
                        nPts += 1;
                        total+= (float)( data.Data[jInc0].Y);
                    }
                    jInc0++;
                    if (jInc0 >= data.Data.Count) break;
                    
                }

                // Remove points leaving the window
                while (data.Data[j10].X < xt)
                {
                    if (data.Data[j10].Y!= YInvalid)
                    {
                        nPts--;
                        total -= (float) data.Data[j10].Y;
                    }
                    // Removal stops when the trailing index meets the leading one, ending the
                    // average with no further output.
                    if (j10 == jInc0) return;

                    j10++;
                }

                i++;           // Next Time Step in Results
                pt.X = (float)maxXt;
                
                if (nPts > 0)
                {
                    pt.Y = (total / nPts);   // Average
                }
                else {
                    pt.Y = YInvalid;
                }
                // Once past the pre-filled slots, new points are appended instead of overwritten.
                if ( i >= nOutPts) Outdata.Add(pt);
                else Outdata[i] = pt;


            }  // WHILE not end of period
        }   // Moving Average Calculator


        // Time Series / Power Filter Layout Settings
        public static void Read_EE_TSLayout(IniFile fi, string Section)
        {
            int nChartSeries;
            if (fi.ReadSection(Section).Count > 0)
            {
                // The layout is read only once. Later calls leave ChartTS as it is until
                // IsSettingLoaded is cleared.
                if (!ChartTS.IsSettingLoaded)
                {
                    nChartSeries = fi.ReadInteger(Section, "NSeries", 0);
                    // Empty series are created first, so ReadIniFile has NSeries entries to fill.
                    for (int i = 0; i < nChartSeries; i++)
                    {
                        ChartTS.Series.Add(new EFDCSeries());
                    }

                    ChartTS.ReadIniFile(fi, Section, false, false);
                    ChartTS.IsSettingLoaded = true;
                }
            }
        }

        public static void Read_EE_Chart_CalLayouts(IniFile fi, string Section) // validation and calibration series layouts
        {
            if (fi.ReadSection(Section).Count > 0)
            {
                // Time Series Plot
                ReadChartLayouts(fi, Section, "CalTS", ref CalTS);

                // Comparison Plot
                ReadChartLayouts(fi, Section, "CalCP", ref CalCP);

                // Velocity Plot
                ReadMultiChartLayouts(fi, Section, "CalVP", ref CalVP);

                // HF Plots
                ReadChartLayouts(fi, Section, "CalHF", ref CalHF);

                // Flux Plot
                ReadChartLayouts(fi, Section, "CalFX", ref CalFX);

                // Spatial Plot
                ReadMultiChartLayouts(fi, Section, "CalCRP", ref CalCRP);
            }
        }

        private static void ReadChartLayouts(IniFile fi, string Section, string name, ref List<EFDCChart> charts)
        {
            // The count key is "N" + name in Section, and each chart has its own section name_1 …
            // name_N. A missing or zero count sets the list to null rather than empty.
            int nCharts = fi.ReadInteger(Section, string.Format("N{0}", name), 0);
            if (nCharts > 0)
            {
                charts = new List<EFDCChart>();
                for (int i = 0; i < nCharts; i++)
                {
                    EFDCChart tmp = new EFDCChart();
                    tmp.ReadIniFile(fi, name + "_" + (i + 1).ToString(), false, false);
                    charts.Add(tmp);
                    // Each chart is marked loaded right after it is read, so other readers keyed
                    // on IsSettingLoaded skip it.
                    charts[i].IsSettingLoaded = true;
                }
                return;
            }
            charts = null;
        }

        private static void ReadMultiChartLayouts(IniFile fi, string Section, string name, ref List<MultiChart> charts)
        {
            int nCharts = fi.ReadInteger(Section, string.Format("N{0}", name), 0);
            if (nCharts > 0)
            {
                charts = new List<MultiChart>();
                for (int i = 0; i < nCharts; i++)
                {
                    MultiChart tmp = new MultiChart();
                    tmp.ReadIniFile(fi, name + "_" + (i + 1).ToString(), false, false);
                    charts.Add(tmp);
                    charts[i].IsSettingLoaded = true;
                }
                return;
            }
            charts = null;
        }

        public static void Write_EE_TSLayout(StreamWriter fo, string Section) // TimeSeries /Power Filter Layout Settings, only single layout is stored
        {
            if (ChartTS != null)
            {
                ChartTS.WriteIniFile(fo, Section, true);
            }

        }

        public static void Write_EE_Chart_CalLayouts(StreamWriter fo, string Section) // calibration Series Layout Settings
        {
            // Numbering starts at 1 for each group, matching the name_1 … name_N sections that
            // ReadChartLayouts expects.
            int nChartSeries = 1;
            if (CalTS != null && CalTS.Count > 0)
            {
                // Each group writes its own Section header before its count line. An empty or null
                // group writes nothing, so its count key is absent on the next read.
                fo.WriteLine("[{0}]", Section);
                fo.WriteLine("NCalTS={0}", CalTS.Count);
                foreach (EFDCChart c in CalTS)
                {
                    c.WriteIniFile(fo, "CalTS" + "_" + (nChartSeries++).ToString(), true);
                }

            }

            if (CalCP != null && CalCP.Count > 0)
            {
                nChartSeries = 1;
                fo.WriteLine("[{0}]", Section);
                fo.WriteLine("NCalCP={0}", CalCP.Count);
                foreach (EFDCChart c in CalCP)
                {
                    c.WriteIniFile(fo, "CalCP" + "_" + (nChartSeries++).ToString(), true);
                }

            }

            if (CalFX != null && CalFX.Count > 0)
            {
                nChartSeries = 1;
                fo.WriteLine("[{0}]", Section);
                fo.WriteLine("NCalFX={0}", CalFX.Count);
                foreach (EFDCChart c in CalFX)
                {
                    c.WriteIniFile(fo, "CalFX" + "_" + (nChartSeries++).ToString(), true);
                }

            }

            if (CalHF != null && CalHF.Count > 0)
            {
                nChartSeries = 1;
                fo.WriteLine("[{0}]", Section);
                fo.WriteLine("NCalHF={0}", CalHF.Count);
                foreach (EFDCChart c in CalHF)
                {
                    c.WriteIniFile(fo, "CalHF" + "_" + (nChartSeries++).ToString(), true);
                }

            }

            // CalCR is written here, but Read_EE_Chart_CalLayouts has no matching read for it.
            if (CalCR != null && CalCR.Count > 0)
            {
                nChartSeries = 1;
                fo.WriteLine("[{0}]", Section);
                fo.WriteLine("NCalCR={0}", CalCR.Count);
                foreach (EFDCChart c in CalCR)
                {
                    c.WriteIniFile(fo, "CalCR" + "_" + (nChartSeries++).ToString(), true);
                }

            }

            if (CalCRP != null && CalCRP.Count > 0)
            {
                nChartSeries = 1;
                fo.WriteLine("[{0}]", Section);
                fo.WriteLine("NCalCRP={0}", CalCRP.Count);
                foreach (MultiChart c in CalCRP)
                {
                    c.WriteIniFile(fo, "CalCRP" + "_" + (nChartSeries++).ToString(), true);
                }

            }

            if (CalVP != null && CalVP.Count > 0)
            {
                nChartSeries = 1;
                fo.WriteLine("[{0}]", Section);
                fo.WriteLine("NCalVP={0}", CalVP.Count);
                foreach (MultiChart c in CalVP)
                {
                    c.WriteIniFile(fo, "CalVP" + "_" + (nChartSeries++).ToString(), true);
                }

            }

        }


        /// <summary>
        /// Uses culture for formatting number and returns calculated number
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="FormatStrings"></param>
        /// <param name="warning"></param>
        /// <returns>"Thousand numbers are Spearated, decimal values are Separated by "."</returns>
        public static string NumberFormat(string Value, string FormatStrings, out string warning)
        {
            warning = "";

            string formatted = "";

            // Output always uses en-CA formatting, so the result does not depend on the user's
            // culture.
            System.Globalization.CultureInfo currentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-CA");

            long v;
            System.Numerics.BigInteger bv = 0;
            double dbl;
            // Whether the value is treated as decimal is decided by the current culture's
            // separator, not the en-CA one used for output.
            string decSep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator; //get the decimal separator for the current culture
            if (Value.Contains(decSep)) //if decimal
            {
                try
                {
                    // Returns null when the text does not parse or the format string is rejected.
                    // Callers must handle null as well as a string.
                    if (!double.TryParse(Value, out dbl)) return null;
                    formatted = dbl.ToString(FormatStrings, currentCulture);

                }
                catch (FormatException)
                {
                    return null;
                }
            }
            else if (!System.Numerics.BigInteger.TryParse(Value, out bv))
            {
                return null;
            }
            // see if the parsed number it's value in the range of Long, otherwise make it type of 'BigInteger'
            else if (bv >= long.MinValue && bv <= long.MaxValue) //long value
            {
                v = (long)bv;
                try
                {

                    formatted = v.ToString(FormatStrings, currentCulture);
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            else     //BigInteger
            {
                try
                {
                    formatted = bv.ToString(FormatStrings, currentCulture);
                }
                catch (FormatException)
                {
                    return null;
                }
            }

            return formatted;
        }


    }
}
