/*
 * Exposes atmospheric quantities from the model's atmosphere module to the viewer, as plan-view
 * arrays and per-cell time series. The plan view asks the module for every cell's value of this
 * parameter's ID at one time. The time series walks the stored result times, using either one
 * selected data series or the module's per-cell values. Each subclass only sets labels, unit
 * pairs, valid ranges and view options for one quantity. Shading is the exception: it returns a
 * stored per-cell array that does not vary with time.
 */
using EVRALIX.EFDC.Properties;
using System;

namespace EVRALIX.EFDC.Parameter
{
    public class Atmospheric : Parameter
    {
        public Atmospheric(Model model, Parameters id) : base(model, id)
        {
            Name = Resources.Atmospheric;
            Desc = Resources.ParameterDescription_Atmospheric;
            Abbr = "";
            Group = Group.Atmospheric;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            m_3D = View3DType.SurfaceShade;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Time index, layer options and cellIdx are unused here; the module's array for the given
        /// time is wrapped as the single layer, so a null from the module yields a one-element
        /// array holding null.
        /// </summary>
        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            var values = m_model.AtmModule.GetComponents(ID, time);
            return new[] { values };
        }

        /// <summary>
        /// Fills values[cell][time][0], one layer deep, and may lower timeIdxEnd through the ref,
        /// so callers must read it back to know how many times are valid.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            var values = (float[][][])null;

            var times = m_model.Results.Times;
            // Clamps the end index to the stored times, e.g. 10 times and timeIdxEnd 15 gives 9,
            // so with timeIdxBegin 3 the count LT is 7.
            timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd; //make sure we don't go out of bounds
            var LT = timeIdxEnd - timeIdxBegin + 1;
            // Without a cell list one column is produced, holding a single series value rather
            // than per-cell values.
            var NC = cellIdx == null || cellIdx.Length < 1 ? 1 : cellIdx.Length;
            if (times == null)
            {
                return null;
            }
            var timeMax = times[timeIdxEnd];
            ArrayResize.Resize3D(ref values, NC, LT, 1);
            // ClassOption picks which atmospheric series to read; a negative or too-large value
            // falls back to series 0.
            int idx = lyrOpts.ClassOption < 0 || lyrOpts.ClassOption >= m_model.AtmModule.ASER.Count ? 0 : lyrOpts.ClassOption;

            if (m_diag != null)
            {
                m_diag.Reset(LT);
            }

            // Clears the shared escape flag first so a cancel left over from an earlier read does
            // not stop this one at once.
            Utilities.isEscape = false;
            for (int t = 0; t < LT; t++)
            {
                var timeIdx = timeIdxBegin + t;
                // On escape, LT and timeIdxEnd are cut back to the last time already filled; the
                // array keeps its allocated length, so only entries up to the new timeIdxEnd hold
                // data.
                if (Utilities.AskToESC(Resources.WaterTemperature) || Utilities.isEscape) //stop reading if ESC was pressed
                {
                    LT = t;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                var timeNow = times[timeIdx];

                if (cellIdx == null || cellIdx.Length == 0)
                {
                    values[0][t][0] = m_model.AtmModule.ASER[idx].GetComponents(ID, timeNow);
                }
                else
                {
                    var write = m_model.AtmModule.GetComponents(ID, timeNow, cellIdx);
                    // A null from the module discards every time already read and returns null for
                    // the whole request.
                    if (write == null)
                    {
                        return null;
                    }

                    for (int n = 0; n < NC; n++)
                    {
                        values[n][t][0] = write[n];
                    }
                }

                if (m_diag != null)
                {
                    // Reports progress as step t of LT, passing the current and final times.
                    m_diag.UpdateText(LT, t, timeNow, timeMax, true);
                }
            }

            return values;
        }
    }

    #region Specific Parameters

    public class AirPressure : Atmospheric
    {
        public AirPressure(Model model) : base(model, Parameters.AtmPressure)
        {
            Name = Resources.AtmosphericPressure;
            Desc = Resources.ParameterDescription_Atmospheric_Pressure;
            Abbr = Resources.AirPressureAbbr;
            Group = Group.Atmospheric;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            // Each parameter lists two units; the first is assumed to be the one the module's
            // values are in.
            m_units = new Units[] { new UnitPressureMillibar(), new UnitPressureMilliMercury() };
            m_ValidMin = 0f;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            var values = m_model.AtmModule.GetComponents(ID, time);
            return new[] { values };
        }
    }

    public class AirTemperature : Atmospheric
    {
        public AirTemperature(Model model) : base(model, Parameters.AtmTemp)
        {
            Name = Resources.AirTemperature;
            Desc = Resources.AtmosphericTemperatureGageEquivalent;
            Abbr = Resources.AirTemperatureAbbr;
            Group = Group.Atmospheric;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            m_units = new Units[] { new UnitTemperatureCelsius(), new UnitTemperatureFahrenheit() };
            // The lower bound is absolute zero in Celsius, so any physical temperature passes.
            m_ValidMin = -273.15f;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
    }

    public class RelativeHumidity : Atmospheric
    {
        public RelativeHumidity(Model model) : base(model, Parameters.AtmHumidity)
        {
            Name = Resources.RelativeHumidity;
            Desc = Resources.ParameterDescription_RelativeHumidity;
            Abbr = Resources.RelativeHumidityAbbr;
            Group = Group.Atmospheric;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            // Both unit slots are the same fraction, so switching units does not change the
            // values, which must stay within 0 to 1.
            m_units = new Units[] { new UnitFraction(), new UnitFraction() };
            m_ValidMin = 0f;
            m_ValidMax = 1f;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
    }

    public class Rainfall : Atmospheric
    {
        public Rainfall(Model model) : base(model, Parameters.AtmRainfall)
        {
            Name = Resources.Rainfall;
            Desc = Resources.ParameterDescription_Rainfall;
            Abbr = Resources.RainfallAbbr;
            Group = Group.Atmospheric;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            m_units = new Units[] { new UnitSpeedMillimeterPerDay(), new UnitSpeedInchPerDay() };
            m_ValidMin = 0f;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
    }

    public class Evaporation : Atmospheric
    {
        public Evaporation(Model model) : base(model, Parameters.AtmEvaporation)
        {
            Name = Resources.Evaporation;
            Desc = Resources.ParameterDescription_Evaporation;
            Abbr = Resources.EvaporationAbbr;
            Group = Group.Atmospheric;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            m_units = new Units[] { new UnitSpeedMilimeterPerSecond(), new UnitSpeedInchPerSecond() };
            m_ValidMin = 0f;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
    }

    public class SolarRadiation : Atmospheric
    {
        public SolarRadiation(Model model) : base(model, Parameters.AtmSolarRadiation)
        {
            Name = Resources.SolarRadiation;
            Desc = Resources.ParameterDescription_SolarRadiation;
            Abbr = Resources.SolarRadiationAbbr;
            Group = Group.Atmospheric;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            m_units = new Units[] { new UnitRadiationWattPerSqMetter(), new UnitRadiationWattPerSqMetter() };
            m_ValidMin = 0f;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
    }

    public class CloudCover : Atmospheric
    {
        public CloudCover(Model model) : base(model, Parameters.AtmCloudCover)
        {
            Name = Resources.CloudCover;
            Desc = Resources.ParameterDescription_CloudCover;
            Abbr = "";
            Group = Group.Atmospheric;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            m_units = new Units[] { new UnitFraction(), new UnitFraction() };
            m_ValidMin = 0f;
            m_ValidMax = 1f;
            ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }
    }

    /// <summary>
    /// Derives from Parameter, not Atmospheric, so it has no time-series view (ViewOpt omits
    /// VIEW_TS) and is the only type here marked editable.
    /// </summary>
    public class AtmosphericShading : Parameter
    {
        public AtmosphericShading(Model model) : base(model, Parameters.AtmShading)

        {
            Name = Resources.Shading;
            Desc = Resources.ParameterDescription_CloudCover;
            Abbr = "";
            Group = Group.Atmospheric;
            m_editable = true;
            m_NC = 1; // single column
            m_NK = 1; // single horizontal layer
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            ViewOpt = VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            // PShade is read as is: time, time index and cellIdx are ignored, and a null array is
            // passed on as null instead of being wrapped.
            var values = m_model.AtmModule.PShade;
            if (values == null)
            {
                return null;
            }
            return new[] { values };
        }
    }
    #endregion
}
