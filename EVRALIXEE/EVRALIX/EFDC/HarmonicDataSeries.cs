/*
 * Computes a tidal level curve as a sum of cosine and sine terms over a set of harmonic
 * constituents. Each Harmonics' Compute yields the coefficient pair for its constituent.
 * GenerateTimeSeries and ComputeRange compute these pairs once per call and pass them to GetValue
 * for every time. For this reason pcb and psb must follow the same constituent order as Tides.
 * Times are in Julian days and steps are in minutes.
 */
using System;
using System.Collections.Generic;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
    [Serializable]
    public class HarmonicDataSeries
    {
        #region Properties

        private int m_id;
        public int ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private string m_name;
        public string Name { 
            get { return m_name; }
            set { m_name = value; }
            }

        private double m_x;
        public double XCoord 
        { 
            get { return m_x; }
            set { m_x = value; }
        }

        private double m_y;
        public double YCoord 
        { 
            get { return m_y; }
            set { m_y = value; }
        }

        /// <summary>
        /// Index i here matches index i in the pcb and psb arrays handed to GetValue.
        /// </summary>
        public Harmonics[] Tides;

        #endregion Properties

        #region Constructors

        public HarmonicDataSeries(int id, List<Harmonics> tides)
        {
            this.ID = id;

            // Default name: for example, id 3 gives TideEl_3, which ToString also returns.
            this.Name = String.Format("TideEl_{0}", id);

            int len = tides.Count;
            this.Tides = new Harmonics[len];
            for (int i = 0; i < len; i++)
            {
                // Each entry is a new Harmonics built from only the source ID, so Tides has
                // exactly tides.Count elements.
                this.Tides[i] = new Harmonics(tides[i].ID);
            }
        }

        #endregion Constructors

        #region Value Functions

        /// <summary>
        /// Find the Value for a specified time based on the tidal harmonic information.
        /// </summary>
        /// <param name="time">Time (Julian)</param>
        /// <returns>The Value for Time.</returns>
        public double GetValue(double time, int npfort, double[] pcb, double[] psb, double tp = 0.0)
        {
            int len = this.Tides.Length;
            double arg;

            double rtn = 0;
            for (int i = 0; i < len; i++)
            {
                // Constituents with a zero period are skipped, which also keeps the phase from
                // dividing by zero.
                if (this.Tides[i].PERIOD == 0) continue;
                // Days are converted to seconds and reduced modulo the period before scaling to
                // radians. Example: time 0.5 days is 43200 s, and with a period of 43200 the
                // remainder is 0, so arg is 0 and the term adds just pcb[i].
                arg = 2.0 * Math.PI / this.Tides[i].PERIOD * ((time * 24.0 * 3600.0) % this.Tides[i].PERIOD);
                rtn += pcb[i] * Math.Cos(arg) + psb[i] * Math.Sin(arg);
            }
            return rtn;
        }

        /// <summary>
        /// Generate a timeseries for the file.
        /// </summary>
        /// <param name="times">output: times.</param>
        /// <param name="values">output: values.</param>
        public void GenerateTimeSeries(out double[] times, out float[,] values, double timeBegin, double timeEnd, double timeStep = 60, int npfort = 0, double tp = 0.0)
        {
            //get time step in days
            double tsfort = timeStep / 1440.0;
            // The step in minutes divided by 1440 gives days, and the count includes both ends.
            // Example: begin 0, end 1 and step 60 give tsfort 1/24 and len 25, so times run from 0
            // to 1 inclusive. The cast truncates, so an end that falls between steps is not
            // reached.
            int len = (int)((timeEnd - timeBegin) / tsfort) + 1;

            times = new double[len];
            for (int i = 0; i < len; i++)
            {
                times[i] = timeBegin + i * tsfort;
            }
            GenerateTimeSeries(times, out values, npfort, tp);
        }

        /// <summary>
        /// Generate a timeseries for the file.
        /// </summary>
        /// <param name="times">input: times.</param>
        /// <param name="values">output: values.</param>
        public void GenerateTimeSeries(double[] times, out float[,] values, int npfort = 0, double tp = 0.0)
        {
            int len = this.Tides.Length;
            double[] pcb = new double[len];
            double[] psb = new double[len];
            for (int i = 0; i < this.Tides.Length; i++)
            {
                // Coefficients are computed once per constituent here rather than inside GetValue
                // for every time.
                this.Tides[i].Compute(npfort, tp, out pcb[i], out psb[i]);
            }
            len = times.Length;
            // The result has a single column, with each value narrowed to float.
            values = new float[len, 1];
            for (int i = 0; i < len; i++)
            {
                values[i, 0] = (float)GetValue(times[i], npfort, pcb, psb, tp);
            }
        }

        /// <summary>
        /// Compute the Min and Max Value to set for the Resultplotter.
        /// </summary>
        /// <param name="timeStep">Timestep in minutes.</param>
        public void ComputeRange(out double minValue, out double maxValue, double timeBegin, double timeEnd, double timeStep = 60, int npfort = 0, double tp = 0.0)
        {
            double time;
            double value;

            int len = this.Tides.Length;
            double[] pcb = new double[len];
            double[] psb = new double[len];
            for (int i = 0; i < len; i++)
            {
                this.Tides[i].Compute(npfort, tp, out pcb[i], out psb[i]);
            }

            // Uses the same sampling as the first GenerateTimeSeries overload, but keeps only the
            // extremes instead of storing arrays.
            double tsfort = timeStep / 1440.0;   //timestep in days
            len = (int)((timeEnd - timeBegin) / tsfort) + 1;
            // Starting at the extremes lets the first value set both outputs. If len is zero or
            // less, the loop never runs and the outputs keep these starting values.
            minValue = Double.MaxValue;
            maxValue = Double.MinValue;
            for (int i = 0; i < len; i++)
            {
                time = timeBegin + i * tsfort;
                value = this.GetValue(time, npfort, pcb, psb, tp);
                if (minValue > value) minValue = value;
                if (maxValue < value) maxValue = value;
            }
        }

        #endregion Value Functions

        #region ToString Functions


        /// <summary>
        /// Override ToString
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        #endregion ToString Functions
    }
}
