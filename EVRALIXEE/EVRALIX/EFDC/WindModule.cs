using EVRALIX.EFDC.Parameter;
using EVRALIX.EFDC.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    ///     The wind component of the system. Computes raw wind (real-time varying wind speed)
    ///     WSER may contain multiple wind data series.
    /// </summary>
    public class WindModule
    {
        /// <summary>
        /// Owner model; cell count, grid and timing all come from it.
        /// </summary>
        private readonly Model m_model;
        public List<WindDataSeries> WSER;
        public float[] Sheltering; //wind sheltering for each cell (on cell)
        public EFDC_Weight WindMap;
        public double[] WindFunc;
        public bool isDataRead;

        /// <summary>
        ///     Wind Module Constructor
        /// </summary>
        public WindModule(Model model)
        {
            // Three coefficients of a wind function, filled with fixed defaults when the module is
            // built.
            WindFunc = new double[3];
            WindFunc[0] = 6.9005865459999995;
            WindFunc[1] = 0;
            WindFunc[2] = 0.3450293273;

            m_model = model;
            WSER = new List<WindDataSeries>();
            // Sheltering stays null if the grid has no cells yet; UpdateCellIndices resizes it
            // later with 1.0 as the fill value.
            InitWindSheltering();
        }

        public virtual void UpdateCellIndices()
        {
            // Sheltering follows the grid's cell layout, and new cells get full wind (1.0).
            m_model.Grid.UpdateCellArray(ref Sheltering, 1.0f);
            if (WindMap != null)
            {
                WindMap.UpdateCellIndices();
            }
        }

        /// <summary>
        ///     Initializes the wind shelter array to 1.0 for each column.
        /// </summary>
        public void InitWindSheltering()
        {
            if (m_model != null && m_model.Grid != null && m_model.Grid.LC > 0)
            {
                Sheltering = new float[m_model.Grid.LC];
                for (var i = 0; i < m_model.Grid.LC; i++)
                {
                    Sheltering[i] = 1.0f; //default 1.0 means full wind.
                }
            }
        }

        /// <summary>
        ///     Get wind speed for each cell.
        /// </summary>
        /// <param name="timeValue">Current time.</param>
        /// <param name="cellIdx">If provided, only return the values in the given cells. Otherwise, returned values will be in all cells.</param>
        /// <returns>Array of speeds. In m/s.</returns>
        public float[] GetSpeed(double timeValue, int[] cellIdx = null)
        {
            // Null, not an empty array, signals that no wind series are loaded.
            if (m_model == null || WSER.Count == 0)
            {
                return null;
            }

            var LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var velocity = new float[LC];
            // The array is already zeroed on creation; clearing again keeps it zero even if the
            // allocation is later replaced by a reused buffer.
            Array.Clear(velocity, 0, LC);

            // With one series no weights are read, so WindMap may still be null here; every cell
            // gets the same speed.
            if (WSER.Count == 1)
            {
                var f = WSER[0].GetSpeed(timeValue);
                for (var i = 0; i < LC; i++)
                {
                    velocity[i] = f;
                }

                return velocity;
            }

            var weightTotal = new float[LC];
            Array.Clear(weightTotal, 0, LC);

            // Series are numbered from 1 in WindMap.Weights, so series j is asked for as j + 1.
            for (var j = 0; j < WSER.Count; j++)
            {
                var u = WSER[j].GetSpeed(timeValue);
                var wt = WindMap.Weights(timeValue, j + 1);
                for (var i = 0; i < LC; i++)
                {
                    // Weights are indexed by grid cell, while the output is indexed by position in
                    // cellIdx when a subset is requested.
                    var gidx = cellIdx == null ? i : cellIdx[i];
                    velocity[i] += u * wt[gidx];
                    weightTotal[i] += wt[gidx];
                }
            }

            // Each cell ends as a weighted mean, e.g. speeds 4 and 8 with weights 1 and 3 give (4
            // + 24) / 4 = 7. A cell whose weights sum to zero gives NaN.
            for (var i = 0; i < LC; i++)
            {
                velocity[i] = velocity[i] / weightTotal[i];
            }

            return velocity;
        }

        /// <summary>
        ///     Gets wind speed for the x and y componentes.
        /// </summary>
        /// <param name="timeValue">Current time.</param>
        /// <param name="cellIdx">If provided, only return the values in the given cells. Otherwise, returned values will be in all cells.</param>
        /// <returns>Two arrays component speeds. Index 0 is X-component and index 1 in Y-component, in m/s.</returns>
        public float[][] GetComponents(double timeValue, int[] cellIdx = null)
        {
            if (m_model == null || WSER.Count == 0)
            {
                return null;
            }

            var components = new float[2][];
            var LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            components[0] = new float[LC];
            components[1] = new float[LC];

            try
            {
                // A single series is spread uniformly and needs no WindMap.
                if (WSER.Count == 1)
                {
                    var windData = WSER[0];
                    var values = windData.GetComponents(timeValue);
                    // A series that cannot give components stops the whole call, so callers see
                    // null rather than a partly filled result.
                    if (values == null)
                    {
                        MessageBox.Show(string.Format(Resources.Error_in_wind_data_file_for_0__The_value_returned_by_model_is_unrecognizable,
                            windData.Name), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }

                    for (var n = 0; n < 2; n++)
                    {
                        for (var i = 0; i < LC; i++)
                        {
                            components[n][i] = values[n];
                        }
                    }

                    return components;
                }

                var weightTotal = new float[LC];
                Array.Clear(weightTotal, 0, LC);

                // The x and y parts are weighted separately and then divided by the same weight
                // total, so direction comes from the blended vector, not from blended directions.
                for (var j = 0; j < WSER.Count; j++)
                {
                    var windData = WSER[j];
                    var values = windData.GetComponents(timeValue);
                    if (values == null)
                    {
                        MessageBox.Show(string.Format(Resources.Error_in_wind_data_file_for_0__The_value_returned_by_model_is_unrecognizable,
                            windData.Name), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }

                    var wt = WindMap.Weights(timeValue, j + 1);
                    for (var i = 0; i < LC; i++)
                    {
                        var gidx = cellIdx == null ? i : cellIdx[i];
                        for (var n = 0; n < 2; n++)
                        {
                            components[n][i] += values[n] * wt[gidx];
                        }

                        weightTotal[i] += wt[gidx];
                    }
                }

                for (var i = 0; i < LC; i++)
                {
                    for (var n = 0; n < 2; n++)
                    {
                        components[n][i] = components[n][i] / weightTotal[i];
                    }
                }

                return components;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Resources.Error_when_reading_wind_data_0, ex.Message), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        ///     Gets wind direction for each cell.
        /// </summary>
        /// <param name="timeValue">Current time.</param>
        /// <param name="cellIdx">If provided, only return the values in the given cells. Otherwise, returned values will be in all cells.</param>
        /// <returns>Values of each direction in degrees, clockwise from North (0 is North, 90 is East, 180 is South and 270 is West).</returns>
        public float[] GetDirection(double timeValue, int[] cellIdx = null)
        {
            // LC is computed before the null check so it matches the length of the arrays
            // GetComponents returns.
            var LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var uv = GetComponents(timeValue, cellIdx);
            if (uv == null)
            {
                return null;
            }

            // Despite the name this converts radians to degrees (180 / pi, about 57.3).
            var D2R = 180 / Math.PI;
            var ret = new float[LC];
            for (var i = 0; i < LC; i++)
            {
                // Atan2 gives the math angle counter-clockwise from east; 90 minus it turns that
                // into a compass bearing. For u = 0, v = 1 it gives 90 - 90 = 0.
                ret[i] = (float)(90 - Math.Atan2(uv[1][i], uv[0][i]) * D2R);
                // The loops bring the result into 0 to 360; exactly 360 is kept as is.
                while (ret[i] < 0)
                {
                    ret[i] += 360;
                }

                while (ret[i] > 360)
                {
                    ret[i] -= 360;
                }
            }

            return ret;
        }

        public void TMap_UpdateCells(Model model, int InverseDistacePowerMap)
        {
            WindMap.ComputeMap(model, model.WindModule.WSER);
        }

        /// <summary>
        ///     Reads wind data files
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="strPath">Full path to a wind module data directory</param>
        /// <param name="diag">diagnostic and message</param>
        /// <returns>Whether the new data was read</returns>
        public bool ReadFromFiles(Model model, string strPath, IODiagnostic diag)
        {
            try
            {
                //read wind data
                WindData.ReadFromFile(model, WSER, strPath, diag);
                // NWSER must be set before building WindMap and before the check for more than one
                // series below.
                model.NWSER = WSER.Count;

                WindMap = new EFDC_Weight(model.Grid, model.Timing, model.NWSER, WSER); //wind allow multiple wind data sereis and weight from wind_rec or Thiessen

                // A map file is read only when several series must be blended; with one series
                // the wind data alone counts as read when it holds a series.
                isDataRead = model.NWSER > 0;
                if (model.NWSER > 1)
                {
                    isDataRead = WindMap.ReadFromFile(model, model.NWSER, Path.Combine(strPath, Constants.WindMap), diag);

                    WindMap.ReadFromEFDC_EE(strPath, model, WSER, Constants.EE_WindPars);

                    //if read original windmap file as EEMS8.00, convert the WindMap and WindPars format to EEMSW
                    if (isDataRead && WindMap.Version == 80)
                    {
                        // Converts the map read from the older format into per-cell weights.
                        WindMap.ComputeMap(model, WSER); //comput map for each cell give WIND_RECPTS weight type.
                    }
                }

                return isDataRead;
            }
            catch (Exception e)
            {
                // Errors are written to the console and reported as false, not rethrown.
                Console.WriteLine(e.ToString());
            }

            return false;
        }

        /// <summary>
        ///     Writes all wind related files.
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="strPath">Full path to a wind module data directory</param>
        /// <param name="diag">diagnostic and message</param>
        /// <param name="fileFormat">EE file format</param>
        public void WriteToFiles(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                // The constant wind file is written only under the Changes_Only option.
                if (model.WriteOption == Constants.WriteOption.Changes_Only)
                {
                    WindData.WriteToFile(model, WSER, Path.Combine(strPath, Constants.WindConstant), diag, fileFormat);
                }

                if (WindMap != null && model.NWSER > 1)
                {
                    // The map file is needed only when more than one series exists.
                    WindMap.WriteToFiles(model, WSER, 2, strPath, Constants.WindMap, diag, fileFormat);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                // Unlike reading, write failures reach the caller after being logged.
                throw;
            }
        }
    }
}
