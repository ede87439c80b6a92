using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Interpolating function
    /// </summary>
    public class TimeSeries
    {
        // number of values
        protected int m_count;

        // Julian times of values
        protected double[] m_times;

        // values
        protected float[] m_values;

        #region Properties

        /// <summary>
        /// number of values
        /// </summary>
        public int Count
        {
            get { return m_count; }
        }

        /// <summary>
        /// Julian times of values
        /// </summary>
        public double[] Times
        {
            get { return m_times; }
        }

        /// <summary>
        /// values
        /// </summary>
        public float[] Values
        {
            get { return m_values; }
            set { m_values = value; }
        }

        #endregion

        /// <summary>
        /// Constructor for time series that only contains time data
        /// </summary>
        /// <param name="times"></param>
        public TimeSeries(double[] times)
        {

            this.m_count = times.Length;
            this.m_times = new double[m_count];
            Array.Copy(times, this.m_times, m_count);
            m_values = new float[m_count];
            return;
        }

        /// <summary>
        /// Constructor for time series that containes both time and data
        /// </summary>
        /// <param name="times"></param>
        /// <param name="values"></param>
        public TimeSeries(double[] times, float[] values)
        {

            // Count comes from times alone, so values must hold at least as many entries as times
            // or the copy throws.
            this.m_count = times.Length;
            this.m_times = new double[m_count];
            this.m_values = new float[m_count];
            Array.Copy(times, this.m_times, m_count);
            Array.Copy(values, this.m_values, m_count);
        }

        /// <summary>
        /// Interpolates time series into a series at the arguments.
        /// </summary>
        /// <param name="time">Julian times at which interpolated data are required</param>
        /// <returns></returns>
        public double Interpolate(double time)
        {
            double val;
            int lIdx, uIdx, tIdx;

            // An empty or missing series interpolates to NaN instead of throwing.
            if ((m_times == null) || (m_times.Length == 0) || (m_values == null) || (m_values.Length == 0))
            {
                return double.NaN;
            }

            lIdx = 0;
            uIdx = m_count - 1;
            // A single point is returned as a constant for any requested time.
            if ((uIdx == lIdx) || (m_count < 2))
            {
                return m_values[lIdx];
            }

            // binary search to bracket x value
            while ((uIdx - lIdx) > 1)
            {
                tIdx = (lIdx + uIdx) / 2;
                if (time > m_times[tIdx])
                {
                    lIdx = tIdx;
                }
                else
                {
                    uIdx = tIdx;
                }
            }

            // With uIdx starting at m_count - 1, l and u both stay within range for two or more
            // points, so these clamps only matter if the search bounds are changed.
            if (lIdx >= m_count)
            {
                lIdx = m_count - 1;
            }

            if (uIdx >= m_count)
            {
                uIdx = m_count - 1;
            }
            // linear interpolation
            val = m_values[lIdx] + (m_values[uIdx] - m_values[lIdx]) *
                                   (time - m_times[lIdx]) / (m_times[uIdx] - m_times[lIdx]);
            return val;
        } // Interpolate method

        /// <summary>
        /// Integrates time series between time1 and time2 (in days)
        /// </summary>
        /// <param name="time1"></param>
        /// <param name="time2"></param>
        /// <returns></returns>
        public double Integrate(double time1, double time2)
        {
            int i;
            double v, t = 0, dt;
            float v0 = float.NaN, v1;

            // Trapezoid rule over the samples whose time lies within [time1, time2]. The first
            // sample in the window only seeds v0, so nothing before the window is counted.
            for (i = 0; i < m_count; i++)
            {
                // A NaN sample breaks the sum across the two intervals next to it.
                if ((m_times[i] >= time1) && (m_times[i] <= time2))
                {
                    v1 = m_values[i];
                    if (!float.IsNaN(v0) && !float.IsNaN(v1))
                    {
                        // Days are converted to seconds so a per-second rate becomes an amount.
                        // For example, 1 and 3 m3/s over a 0.5 day step give 2 * 43200 = 86400 m3.
                        dt = (m_times[i] - m_times[i - 1]) * 86400; // seconds
                        v = 0.5d * (v0 + v1);
                        t += v * dt;
                    }
                    v0 = v1;
                }
            }
            return t;
        } // Integrate method

        /// <summary>
        /// Same as Integrate except for evaporation
        /// </summary>
        /// <param name="time1"></param>
        /// <param name="time2"></param>
        /// <returns></returns>
        public double IntegrateEvap(double time1, double time2)
        {
            int i;
            double v, t = 0, dt;
            float v0 = float.NaN, v1;

            for (i = 0; i < m_count; i++)
            {
                if ((m_times[i] >= time1) && (m_times[i] <= time2))
                {
                    if (!float.IsNaN(v0) && !float.IsNaN(m_values[i]))
                    {
                        // no need to take care of bottom cell for evaporation
                        dt = (m_times[i] - m_times[i - 1]);
                        v = 0.5d * (v0 + m_values[i]);
                        t += v * dt;
                    }
                    v0 = m_values[i];
                }
            }
            return t;
        }


        /// <summary>
        /// Converts TimeSeries object to a EFDCSeries object for chart.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="time1"></param>
        /// <param name="time2"></param>
        /// <param name="integrate">if true, integration will be performed. Applied to Flow only</param>
        /// <param name="factor">apply a factor in the unit conversion</param>
        /// <param name="chart"></param>
        public void CreateChartSeries(string title, double time1, double time2, double factor, bool integrate, 
                                      EFDCChart chart, DockStyle ydock)
        {
            int i;
            double dt, v;
            float v0 = float.NaN, v1;
            EFDCSeries srs;

            if (chart == null)
            {
                return;
            }

            srs = new EFDCSeries { Title = title };
            srs.XAxis = chart.BottomAxis;
            srs.XDockType = DockStyle.Bottom;

            if (ydock == DockStyle.Right)
            {
                srs.YAxis = chart.RightAxis;
                srs.YDockType = DockStyle.Right;
            }
            else
            {
                srs.YAxis = chart.LeftAxis;
                srs.YDockType = DockStyle.Left;
            }

            v = 0;
            // In integrate mode each point plots only the amount for the interval ending at that
            // point, not a running total. The first point in the window plots 0.
            for (i = 0; i < m_count; i++)
            {
                if ((m_times[i] >= time1) && (m_times[i] <= time2))
                {
                    if (integrate)
                    {
                        v1 = m_values[i];
                        if (!float.IsNaN(v0) && !float.IsNaN(v1))
                        {
                            // When i is 0, v0 is still NaN, so this branch is reached only with i
                            // > 0.
                            if (i > 0)
                            {
                                dt = (m_times[i] - m_times[i - 1]) * 86400; // seconds
                            }
                            else
                            {
                                dt = 0;
                            }
                            v = 0.5d * (v0 + v1) * dt * factor;
                        }
                        else
                        {
                            v = 0;
                        }
                        v0 = v1;
                    }
                    else
                    {
                        v = m_values[i] * factor;
                    }
                    srs.Add(m_times[i], v);
                }
            }
            chart.Add(srs);
        }

        /// <summary>
        /// Merges both time grids and sums (sign +1) or subtracts (sign -1) the two series
        /// interpolated onto the merged grid. Outside either series' span its values are
        /// extrapolated.
        /// </summary>
        public void Add(TimeSeries sr, int sign = +1)
        {
            JulianComparer jComparer = new JulianComparer();
            double x;
            int i, m;
            List<double> times;
            float[] values;

            // allow different-sized time series to add
            times = m_times.Union(sr.Times, jComparer).ToList();
            times.Sort();
            m = times.Count;
            values = new float[m];

            for (i = 0; i < m; i++)
            {
                x = Interpolate(times[i]);
                double y = sr.Interpolate(times[i]);
                values[i] = (float)(x + sign * y);
            }
            m_times = times.ToArray();
            m_values = values;
            m_count = m;
        }

        /// <summary>
        /// Computes difference between adjacent values. Used for volume -> flow
        /// </summary>
        public void Difference()
        {
            int i;

            // In place and forward: each slot takes the next value minus its own, so the last
            // value is left unchanged. For example, 5, 8, 12 becomes 3, 4, 12.
            for (i = 0; i < m_count - 1; i++)
            {
                m_values[i] = m_values[i + 1] - m_values[i];
            }
        }

        /// <summary>
        /// Computes cumulative sum of the values. Used for Flow->Volume
        /// </summary>
        public void Cumulate()
        {
            int i;
            float v, s;

            // Exclusive running sum that starts at 0. For example, 2, 3, 4 becomes 0, 2, 5, and
            // the last input is dropped.
            s = 0;
            for (i = 0; i < m_count; i++)
            {
                v = m_values[i];
                m_values[i] = s;
                s += v;
            }
        }

        /// <summary>
        /// Add volume to segment. Segment flow is negative
        /// </summary>
        /// <param name="sr">TimeSeries volume</param>
        /// <param name="factor"></param>
        public void AddVolume(TimeSeries sr, double factor)
        {
            int i, n;
            double q0, q1, dt;

            if (sr == null)
            {
                return;
            }

            // Slot i takes the trapezoid volume of sr over the step from i to i+1, scaled by
            // factor. The last slot gets nothing.
            n = m_count - 1;
            for (i = 0; i < n; i++)
            {
                q0 = sr.Interpolate(m_times[i]); // m3/s
                q1 = sr.Interpolate(m_times[i + 1]); // m3/s
                dt = (m_times[i + 1] - m_times[i]) * 86400; // integrate the hr flow to volume
                m_values[i] += (float)(factor * 0.5 * (q0 + q1) * dt);
            }
        }

        /// <summary>
        /// Interpolates this timeseries and generates another timeseries with the values interpolated at given times from this series
        /// </summary>
        /// <param name="times"></param>
        /// <returns></returns>
        public TimeSeries Interpolate(double[] times)
        {
            // The result has exactly the given times; values come from this series, extrapolated
            // outside its span.
            TimeSeries ts = new TimeSeries(times);
            int i;

            for (i = 0; i < ts.Count; i++)
            {
                ts.Values[i] = (float)Interpolate(times[i]);
            }
            return ts;
        }
    } // TimeSeries
} // EVRALIX.EE namespace
