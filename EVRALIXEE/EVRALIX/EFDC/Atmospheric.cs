using System;
using System.Text;
using System.IO;

namespace EVRALIX.EFDC
{
    #region Atmospheric Data Series
    /// <summary>
    /// Atmospheric time series can be used with the following properties:
    /// ATMP
    /// ATMT
    /// ATMH
    /// ATMR
    /// ATME
    /// ATMI
    /// ATMU
    /// 
    /// For water temperature option No 4, the only atmosphere data series applied will be
    /// ATMT and ATMH  .
    /// </summary>
    [Serializable]
    public class AtmosphericDataSeries : EFDC_DataSeries
    {
        #region Class Variables
        /// <summary>
        /// Holds whether the atmosphere time dependent data consist of relative humidity ( 0 ) or dew point temperature ( 1 - Default ) , N/U
        /// </summary>
        protected int m_IRELH = 1;

        /// <summary>
        /// Conversion factor to convert rainfall rates from input units to EFDC units.
        /// </summary>
        public double RAINCVT = 1.1574e-5;

        /// <summary>
        /// Conversion factor to convert evaporation rates from input units to EFDC units.
        /// </summary>
        public double EVAPCVT = 1.1574e-5;

        /// <summary>
        /// Solar radiation reduction factor. It allows the user to test model 
        /// sensitivity to varying SOLR inputs. Valid input range: [ 0.0 , 1.0 ].  Default = 1.0
        /// </summary>
        public double SOLRCVT = 1.0;

        /// <summary>
        /// Cloud cover reduction factor. It allows the user to test model 
        /// sensitivity to varying CLOUD inputs. Valid input range: [ 0.0 , 1.0 ].  Default = 1.0
        /// </summary>
        public double CLDCVT = 1.0;

        /// <summary>
        /// If IEvap is negative, then there is only one Open Water Evapoartion dataseries defined that is used
        /// for all of the active horizontal grid points.  If IEvap is 0 or position, then the number gives the
        /// index location of this data series which controls the Open Water Evaporation in the model grid.
        /// </summary>
        public int IEvap;
        #endregion

        #region Class Methods
        /// <summary>
        /// Method that clones the information held in this object into the passed in object.
        /// </summary>
        public void CloneAtmosphericDataSeries(AtmosphericDataSeries serIn)
        {
            // IEvap is not copied, so a clone keeps its own value.
            base.CloneSeries(serIn);
            this.m_IRELH = serIn.m_IRELH;
            this.RAINCVT = serIn.RAINCVT;
            this.EVAPCVT = serIn.EVAPCVT;
            this.SOLRCVT = serIn.SOLRCVT;
            this.CLDCVT = serIn.CLDCVT;
        }

        /// <summary>
        /// IRELH variablie method to hold whether the atmosphere time dependent data consist of relative humidity ( 0 ) or dew point temperature ( 1 - Default ) , N/U
        /// </summary>
        public int IRELH
        {
            get { return this.m_IRELH; }
            set
            {
                // Changing the flag only relabels the columns. It does not convert the stored
                // values; that conversion is ComputeHumidityInformation.
                this.m_IRELH = value; string str = this.m_IRELH == 0 ? "Relative Humidity" : "Dewpoint Temperature";
                if (this.m_IRELH == 0)
                {
                    // The three arrays are indexed in parallel and must keep seven entries to
                    // match ColCnt.
                    this.Columns = new string[] { "Barometric Pressure", "Air Temp (C)", str, "Rainfall (in/hr)", "Evaporation (in/hr)", "Solar Raditaion (w/m2)", "Cloud Cover (%)" };
                    this.Units = new string[] { "inches mercury", "Ta - C", "RH - %", "in/hr", "in/hr", "w/m2", "Cloud  %" };
                    this.Formats = new string[] { "########.#", "#####0.00", "#####0.0", "########.##", "########.##", "######0.00#", "#####0.00" };
                    return;
                }
                this.Columns = new string[] { "Barometric Pressure", "Air Temp (C)", str, "Rainfall (in/hr)", "Evaporation (in/hr)", "Solar (w/m2)", "Cloud Cover (%)" };
                this.Units = new string[] { "inches mercury", "Ta - C", "Td - C", "in/hr", "in/hr", "w/m2", "Cloud  %" };
                this.Formats = new string[] { "########.#", "#####0.00", "#####00.0", "########.##", "########.##", "######0.00#", "#####0.00" };
            }
        }

        /// <summary>
        /// AtmosphericDataSeries constructor that takes the index of this series.
        /// </summary>
        /// <param name="idx"></param>
        public AtmosphericDataSeries(int idx) : base(idx)
        {
            // Columns are set from m_IRELH's field default of 1, so a new series starts with dew
            // point labels.
            this.ID = idx; this.Type = DataSeriesType.Atmospheric;
            base.ColCnt = 7;
            string str = this.m_IRELH == 0 ? "Relative Humidity" : "Dewpoint Temperature";
            if (this.m_IRELH == 0)
            {
                this.Columns = new string[] { "Barometric Pressure", "Air Temp (C)", str, "Rainfall (in/hr)", "Evaporation (in/hr)", "Solar Raditaion (w/m2)", "Cloud Cover (%)" };
                this.Units = new string[] { "inches mercury", "Ta - C", "RH - %", "in/hr", "in/hr", "w/m2", "Cloud  %" };
                this.Formats = new string[] { "########.#", "#####0.00", "#####0.0", "########.##", "########.##", "######0.00#", "#####0.00" };
            }
            else
            {
                this.Columns = new string[] { "Barometric Pressure", "Air Temp (C)", str, "Rainfall (in/hr)", "Evaporation (in/hr)", "Solar (w/m2)", "Cloud Cover (%)" };
                this.Units = new string[] { "inches mercury", "Ta - C", "Td - C", "in/hr", "in/hr", "w/m2", "Cloud  %" };
                this.Formats = new string[] { "########.#", "#####0.00", "#####00.0", "########.##", "########.##", "######0.00#", "#####0.00" };
            }
            //Empty the array that holds the Miscellaneous Data
            this.MiscData = new float[13];
        }

        /// <summary>
        /// Convenience method to pull out pressure, air temp. and relative humidity given a time value
        /// </summary>
        /// <param name="parId"></param>
        /// <param name="timeValue"></param>
        /// <returns></returns>
        public float GetComponents(Parameters parId, double timeValue)
        {
            int nIdx = 0;

            // Column order: 0 pressure, 1 air temp, 2 humidity or dew point, 3 rain, 4 evap, 5
            // solar, 6 cloud. Any other parameter gives NaN.
            switch (parId)
            { 
                case Parameters.AtmPressure:
                    nIdx = 0;
                    break;
                case Parameters.AtmTemp:
                    nIdx = 1;
                    break;
                case Parameters.AtmHumidity:
                    nIdx = 2;
                    break;
                case Parameters.AtmRainfall:
                    nIdx = 3;
                    break;
                case Parameters.AtmEvaporation:
                    nIdx = 4;
                    break;
                case Parameters.AtmSolarRadiation:
                    nIdx = 5;
                    break;
                case Parameters.AtmCloudCover:
                    nIdx = 6;
                    break;
                default:
                    return float.NaN;
            }
            // Finds the first pair of samples whose times enclose timeValue and interpolates
            // linearly. A time before the first sample, after the last, or a series with fewer
            // than two rows returns NaN. Two equal neighbouring times make frac 0/0 = NaN.
            for (int r = 0; r < this.m_RowCnt - 1; r++)
            {
                if (timeValue >= this.Times[r] && timeValue <= this.Times[r + 1])
                {
                    // Example: times 0 and 2, values 10 and 20, timeValue 0.5 gives frac 0.25 and
                    // a result of 12.5.
                    double frac = (timeValue - Times[r]) / (Times[r + 1] - Times[r]);
                    return (float)(this.Values[r, nIdx] + (Values[r + 1, nIdx] - Values[r, nIdx]) * frac);
                }
            }
            return float.NaN;
        }

        /// <summary>
        /// This overwrites column 2 in place, so running it twice would treat a humidity already
        /// computed as a dew point. Pressure and air temperature must already be in columns 0 and
        /// 1.
        /// </summary>
        private void ComputeHumidityInformation()
        {
            for ( int r = 0; r < this.m_RowCnt; r++ )
            {
                this.Values[r, 2] = ComputeHumidity(this.Values[r, 0], this.Values[r, 1], this.Values[r, 2]);
            }
        }

        /// <summary>
        /// Utility method to compute Relative Humidity based on Pressure, Temp ( C ) and Dewpoint Temp. ( in C ) -> Derived from EFDC Code
        /// Code from EFDC_Water_Quality_Code and InputBlock14
        /// </summary>
        /// <param name="pressure"></param>
        /// <param name="airtemp"></param>
        /// <param name="dewpt"></param>
        /// <returns></returns>
        private float ComputeHumidity(float pressure, float airtemp, float dewpt)
        {
            // Saturation vapour pressure at air temperature, from
            // 10^((0.7859+0.03477T)/(1+0.00412T)). At T=0 this gives 10^0.7859, about 6.11.
            float fnsvp_ta = (float)Math.Pow(10, (0.7859f + 0.03477f * airtemp) / (1 + 0.00412f * airtemp));
            float cd = 0.00066f * (1 + 0.00115f * dewpt);
            // Vapour pressure at the dew point, less a pressure correction, divided by saturation
            // at air temperature. The result is floored at 0.01 so it never reaches zero or goes
            // negative. When dewpt equals airtemp the correction is zero and the ratio is 1.
            return Math.Max(((float)Math.Pow(10, (0.7859f + 0.03477f * dewpt) / (1 + 0.00412f * dewpt)) - cd * pressure * (airtemp - dewpt)) / fnsvp_ta, 0.01f);
        }

        /// <summary>
        /// Method to return the column headers that are used to draw the tooltips that are placed on a time series spreadsheet.
        /// </summary>
        /// <returns></returns>
        public override string ColumnHeaders(Model model)
        {
            if (this.IRELH == 0)
                return "Time\tP\tTa\tRH\tRain\tEvap\tSolar\tCloud";
            else
                return "Time\tP\tTa\tTd\tRain\tEvap\tSolar\tCloud";
        }

        /// <summary>
        /// Write series out to an EV_C file.
        /// </summary>
        public void WriteToFile(StreamWriter fo, Model model)
        {
            AtmosphericModule am = model.AtmModule;
            string Jul_Form = this.JulianTimeFormat();

            //Check the conversion factors to ensure that they are setup appropriately
            if (this.TimeScale < Constants.EPSILON9)
                this.TimeScale = 86400;
            if (RAINCVT < Constants.EPSILON9)
                RAINCVT = 1.1574074074074073e-5;
            if (EVAPCVT < Constants.EPSILON9)
                EVAPCVT = 1.1574074074074073e-5;
            if (SOLRCVT < Constants.EPSILON9)
                SOLRCVT = 1;
            if (CLDCVT < Constants.EPSILON9)
                CLDCVT = 1;

            //Write out the section
            fo.WriteLine("{0}                   NUMBER OF DATA POINTS", this.m_RowCnt);
            fo.WriteLine("{0,7}                          TIMESCALE", this.TimeScale);
            fo.WriteLine("{0,7}                          TIMEDAY_ADJ", this.TimeOffset);
            fo.WriteLine("{0,7}                   REL_HUM OR DEW POINT (0,1)", this.IRELH);
            fo.WriteLine("{0,7}          RAINCVT      (CONVERT RAIN INPUTS TO M/S)", this.RAINCVT);
            fo.WriteLine("{0,7}          EVAPCVT      (CONVERT EVAP INPUTS TO M/S)", this.EVAPCVT);
            fo.WriteLine("{0,7}          SOLRCVT      (FACTOR TO SCALE SOLAR RADIATION INPUTS)", this.SOLRCVT);
            fo.WriteLine("{0,7}          CLDCVT       (FACTOR TO SCALE CLOUD INPUTS)", this.CLDCVT);
            fo.WriteLine("C {0}", Name);
            // The extra heat-exchange parameters are written only for the GVC model, between the
            // header and the data rows.
            if (model.IsEFDC_GVC)
            {
                fo.WriteLine("{0,7}          IASWRAD      (0-1 FOR NO-YES)", am.IASWRAD);
                fo.WriteLine("{0,7}          REVC0        (BASE EVAP C.FOR 1 m/sec WIND)", am.REVC0);
                fo.WriteLine("{0,7}          RCHC0        (BASE RVER/CHAN ROUGH. COEF.)", am.RCHC0);
                fo.WriteLine("{0,7}          SWRATNF      (FRAC REFL,SW,BORD LANDS)", am.SWRATNF);
                fo.WriteLine("{0,7}          SWRATNS      (FRAC REFL,SW,WTR SRF)", am.SWRATNS);
                fo.WriteLine("{0,7}          FSWRATF      (FRAC SW SUB. LIGHT)", am.FSWRATF);
                // The absolute value is written, so a negative TEMTHKO held in the module still
                // goes out positive.
                fo.WriteLine("{0,7}          TEMTHKO      (M, THICK,ACT,WTR TEMP)", Math.Abs (am.TEMTHKO) );
                fo.WriteLine("{0,7}          TEMBO        (T, NEW, BED BOUND)", am.TEMBO);
                fo.WriteLine("{0,7}          HTBED1       (KCAL/M2/C/D,NEW,M)", am.HTBED1);
                // HTBED2 is scaled by 2.393e-7 on output, so the stored value and the written one
                // are in different units.
                fo.WriteLine("{0,7}          HTBED2       (CAL/CM3/C,ACT,BED)", am.HTBED2 * 2.3930000e-7f );
            }
            #region Write out the Meat of the Time Series
            // Each row is the time in the Julian format, then every column in its own format
            // string, so Formats must have at least ColCnt entries.
            for (int r = 0; r < this.RowCnt; r++)
            {
                fo.Write(Jul_Form, this.Times[r]);
                for (int c = 0; c < this.ColCnt; c++)
                    fo.Write("     {0:" + this.Formats[c] + "}", this.Values[r, c]);
                fo.WriteLine();
            }
            #endregion
        }
        #endregion
    }
    #endregion


    #region Wind Data Series
    [Serializable]
    public class WindDataSeries : EFDC_DataSeries
    {
        #region Class Variables
        /// <summary>
        /// Scaling factor for wind velocity, N/U
        /// </summary>
        public double WINDSCT = 1.0;

        /// <summary>
        /// If ISWDINT is zero, the wind data are read in 
        /// as U and V wind components ( m/s ). If ISWDINT is 
        /// one, the wind data are read in as wind speed (m/s)) 
        /// and wind direction / I in degrees from North. If ISWDINT = 2
        /// then the data are read in as wind speed ( m/s ) and blowing
        /// towards direction ( in degrees form North ).
        /// </summary>
        private int m_ISWDINT = 0;

        /// <summary>
        /// EFDC_GVC - WIND_HEIGHT.
        /// </summary>
        public double WIND_HEIGHT = 10;

        /// <summary>
        /// Day in which Ice Starts
        /// </summary>
        public double ICE_START;

        /// <summary>
        /// Day in which Ice Ends.
        /// </summary>
        public double ICE_END;

        /// <summary>
        /// Designator for whether these time series are EFDC GVC or not.
        /// </summary>
        public bool IsEFDC_GVC = false;
        #endregion

        public WindDataSeries(int idx) : base(idx)
        {
            this.WINDSCT = 1.0;
            this.WIND_HEIGHT = 10;
            this.ID = idx; this.Type = DataSeriesType.Wind; 
            // Two columns: speed and direction, or u and v, depending on ISWDINT.
            base.ColCnt = 2; 
            this.Columns = new string[] { "Wind Speed (m/s)", "Wind Direction (°)" };
            this.Units = new string[] { "m/s", "Deg" };
            this.Formats = new string[] { "#####0.00", "#####0.00" };
            // The field is set to 0 directly, bypassing the setter, so the speed/direction labels
            // remain even though mode 0 means u/v.
            this.m_ISWDINT = 0;
            this.MiscData = new float[1];
        }

        /// <summary>
        /// Method to clone the contents of this object into the passed in object.
        /// </summary>
        /// <param name="serIn"></param>
        public void CloneWindDataSeries(WindDataSeries serIn)
        {
            // IsEFDC_GVC is not copied, so a clone keeps its own file layout.
            base.CloneSeries(serIn);
            this.WINDSCT = serIn.WINDSCT;
            this.m_ISWDINT = serIn.m_ISWDINT;
            this.WIND_HEIGHT = serIn.WIND_HEIGHT;
            this.ICE_START = serIn.ICE_START;
            this.ICE_END = serIn.ICE_END;
        }

        /// <summary>
        /// This method updates the column headers for the Wind Speed / Direction Time Series, and 
        /// will do so ONLY if the value for ISWDINT has previously been changed.
        /// </summary>
        public int ISWDINT
        {
            get { return this.m_ISWDINT; }
            set
            {
                // Setting the same value returns early, so the labels stay as the constructor left
                // them. A value other than 0, 1 or 2 is stored without changing the labels.
                if (this.m_ISWDINT == value)
                    return;
                this.m_ISWDINT = value;
                switch (this.m_ISWDINT)
                {
                    case 0:
                        this.Columns = new string[] { "Wind Velocity U (m/s)", "Wind Velocity V (m/s)" };
                        this.Units = new string[] { "wind u", "wind v" };
                        return;
                    case 1:
                        this.Columns = new string[] { "Wind Speed (m/s)", "Wind Direction (Deg)" };
                        this.Units = new string[] { "m/s", "Deg" };
                        return;
                    case 2:
                        this.Columns = new string[] { "Wind Speed (m/s)", "Wind Direction (Deg)" };
                        this.Units = new string[] { "m/s", "Deg" };
                        return;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Get the speed component at the given time based on the Wind data interpretation
        /// if data not found, return float.NaN
        /// </summary>
        /// <param name="timeValue"></param>
        /// <returns></returns>
        public float GetSpeed(double timeValue)
        {
            for (int r = 0; r < this.m_RowCnt - 1; r++)
            {
                if (timeValue >= this.Times[r] && timeValue <= this.Times[r + 1])
                {
                    double frac = (timeValue - Times[r]) / (Times[r + 1] - Times[r]);
                    switch (this.m_ISWDINT)
                    {
                        // In modes 0 and 1 the first column is returned as the speed, interpolated
                        // linearly between the two samples.
                        case 0:
                        case 1:
                            return (float)(this.Values[r, 0] + (Values[r + 1, 0] - Values[r, 0]) * frac);
                        // In mode 2 the columns are u and v, so speed is the length of the
                        // interpolated vector. Example: u=3, v=4 gives 5.
                        case 2:
                            double val;
                            double newVal = 0;
                            for (int c = 0; c < 2; c++)
                            {
                                val = this.Values[r, c] + (Values[r + 1, c] - Values[r, c]) * frac;
                                newVal += val * val;
                            }
                            return  (float)Math.Sqrt(newVal);
                    }
                }
            }
            return float.NaN;
        }

        /// <summary>
        /// Get the Direction Component at the given time, if data not found, return float.NaN
        /// </summary>
        /// <param name="timeValue"></param>
        /// <returns></returns>
        public float GetDirection(double timeValue)
        {
            double deg2Rad = Constants.DEGREES_TO_RADIANS;
            float nDir;
            for (int r = 0; r < this.m_RowCnt - 1; r++)
            {
                if (timeValue >= this.Times[r] && timeValue <= this.Times[r + 1])
                {
                    double frac = (timeValue - Times[r]) / (Times[r + 1] - Times[r]);
                    double val1 = 0;
                    double val2 = 0;
                    switch ( m_ISWDINT )
                    { 
                        // Here both modes turn the stored angle into components the same way, with
                        // no 180° flip, so for ISWDINT 1 the reported direction is the stored
                        // angle rather than one turned around.
                        case 0:
                        case 1:
                            // compute wind_speed value at current time
                            double wind_u = Values[r, 0] * Math.Cos(deg2Rad * (90 - Values[r, 1])); // u-component in direction east
                            double wind_v = Values[r, 0] * Math.Sin(deg2Rad * (90 - Values[r, 1])); // v-component in direction north

                            // compute wind_speed value after current time
                            double wind_u_1 = Values[r + 1, 0] * Math.Cos(deg2Rad * (90 - Values[r+1, 1])); // u-component in direction east
                            double wind_v_1 = Values[r + 1, 0] * Math.Sin(deg2Rad * (90 - Values[r+1, 1])); // v-component in direction north

                            // compute interpolated wind_velocity from the two values at the two neighboring times.
                            val1 = wind_u + (wind_u_1 - wind_u) * frac;
                            val2 = wind_v + (wind_v_1 - wind_v) * frac;
                            break;
                        case 2:
                            val1 = Values[r, 0] + (Values[r + 1, 0] - Values[r, 0]) * frac;
                            val2 = Values[r, 1] + (Values[r + 1, 1] - Values[r, 1]) * frac;
                            break;
                        // An unknown mode leaves val1 and val2 at zero, and Atan2(0,0) is 0, so
                        // the result is 90.
                        default:
                            break;
                    }
                    // Direction is measured clockwise from north: atan2 gives the math angle from
                    // east, so 90 minus it converts. Example: u=0, v=5 gives atan2=90°, so the
                    // direction is 0; u=5, v=0 gives 90.
                    nDir = (float)(90.0 - Math.Atan2(val2, val1) * 180 / Math.PI);
                    // Atan2 lies in [-180, 180], so 90 minus it lies in [-90, 270]. One pass of
                    // either loop is enough, and 360 itself is left unchanged.
                    while (nDir < 0)
                        nDir += 360;
                    while (nDir > 360)
                        nDir -= 360;
                    return nDir;
                }
            }
            return float.NaN;
        }

        /// <summary>
        /// Get U and V components
        /// </summary>
        /// <param name="timeValue"></param>
        /// <returns></returns>
        public float[] GetComponents(double timeValue)
        {
            double deg2Rad = Constants.DEGREES_TO_RADIANS;
            try
            {
                for (int r = 0; r < this.m_RowCnt - 1; r++)
                {
                    if (timeValue >= this.Times[r] && timeValue <= this.Times[r + 1])
                    {
                        double frac = (timeValue - Times[r]) / (Times[r + 1] - Times[r]);
                        float U = 0f;
                        float V = 0f;
                        // An ISWDINT value other than 0, 1 or 2 leaves U and V at zero instead of
                        // returning null.
                        switch (this.m_ISWDINT)
                        {
                            // Speed and direction are split into u and v at both samples before
                            // blending. Interpolating the raw angles would take the long way
                            // across 0/360, so 350° and 10° would blend through 180°.
                            case 0:
                            case 1:
                                double angle = Values[r, 1];
                                double angle_1 = Values[r + 1, 1];
                                // With ISWDINT 1 the direction is the one the wind blows from, so
                                // 180 is subtracted to get the direction it blows toward. Example:
                                // 90° (from the east) becomes -90°, which gives u = -speed, v = 0.
                                if (this.m_ISWDINT == 1)
                                {
                                    angle -= 180;
                                    angle_1 -= 180;
                                }
                                // Turns a compass bearing (clockwise from north) into a math angle
                                // (counter-clockwise from east). Example: a bearing of 0° becomes
                                // 90°, so cos gives u=0 and sin gives v=speed.
                                angle = deg2Rad * (90 - angle);
                                angle_1 = deg2Rad * (90 - angle_1);
                                double wind_u = Values[r, 0] * Math.Cos(angle); // u-component in direction east
                                double wind_v = Values[r, 0] * Math.Sin(angle); // v-component in direction north

                                // compute wind_speed value after current time
                                double wind_u_1 = Values[r + 1, 0] * Math.Cos(angle_1); // u-component in direction east
                                double wind_v_1 = Values[r + 1, 0] * Math.Sin(angle_1); // v-component in direction north

                                // compute interpolated wind_velocity from the two values at the two neighboring times.
                                U = (float)(wind_u + (wind_u_1 - wind_u) * frac);
                                V = (float)(wind_v + (wind_v_1 - wind_v) * frac);
                                break;
                            // In this mode the two columns are read as u and v and are
                            // interpolated directly.
                            case 2:
                                U = (float)(Values[r, 0] + (Values[r + 1, 0] - Values[r, 0]) * frac);
                                V = (float)(Values[r, 1] + (Values[r + 1, 1] - Values[r, 1]) * frac);
                                break;
                        }
                        return new float[] { U, V };
                    }
                }

            }
            catch (Exception ex)
            {
                string str = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Interpolate the contents of the time series at the given time.
        /// </summary>
        /// <param name="time"></param>
        /// <param name="clsId"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override double[] Interpolate(double time, int clsId, Model mode = null)
        {
            // A null from GetComponents, meaning out of range or an error, is passed on as null.
            float[] values = GetComponents(time);
            if (values == null)
                return null;
            return new double[] { values[0], values[1] };
        }

        /// <summary>
        /// Method to return the column headers that are used to draw the tooltips that are placed on a time series spreadsheet.
        /// </summary>
        /// <returns></returns>
        public override string ColumnHeaders(Model model)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Time");
            sb.Append("\tWindSp");
            sb.Append("\tWindDir");
            return sb.ToString();
        }

        /// <summary>
        /// Write this data series out to a file in the correct format.
        /// </summary>
        public override void WriteToFile(StreamWriter fo)
        {
            // As in the atmospheric writer, a zero or negative scale is reset before it is
            // written.
            if (this.TimeScale < Constants.EPSILON9)
                this.TimeScale = 86400;
            if (this.WINDSCT < Constants.EPSILON9)
                this.WINDSCT = 1;
            string Jul_Form = this.JulianTimeFormat();
            // The GVC layout leaves out the point count, the time offset and the wind height.
            if (this.IsEFDC_GVC)
                fo.WriteLine("{0,7}          TIMESCALE", this.TimeScale);
            else
            {
                fo.WriteLine("{0,7}          NUMBER OF DATA POINTS", this.m_RowCnt);
                fo.WriteLine("{0,7}          TIMESCALE", this.TimeScale);
                fo.WriteLine("{0,7}          TIMEDAY_ADJ", this.TimeOffset);
            }
            fo.WriteLine("{0,7}          WINDSCT      SCALING FACTOR.", this.WINDSCT);
            fo.WriteLine("{0,6}             ISWDINT      INPUT FLOW DIRECTION (0-1)", this.ISWDINT);
            if (!this.IsEFDC_GVC)
                fo.WriteLine("{0,7}          WIND_HEIGHT  Wind Height Above surface",this.WIND_HEIGHT) ;
            fo.WriteLine("C {0}", this.Name);
            for (int r = 0; r < this.RowCnt; r++)
            {
                fo.Write(Jul_Form, this.Times[r]);
                for (int c = 0; c < this.ColCnt; c++)
                    fo.Write("     {0:" + this.Formats[c] + "}", this.Values[r, c]);
                fo.WriteLine();
            }
        }
    }
    #endregion
}
