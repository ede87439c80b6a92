/*
 * Produces a per-cell field for one output snapshot by reading a parameter from the model's
 * water-column output and multiplying each wet cell's value by a water density. The density is
 * built from salinity, temperature and sediment. The constructor opens the output owned by the
 * model's results, and GetBedShear reopens it if needed. GetBedShear reads salinity and
 * temperature, aggregates them vertically into shared per-cell arrays, and Density then reads
 * those arrays cell by cell. Failures return null, and time or parameter problems also leave a
 * reason in ErrorMessage; Close releases the output.
 */
using System.Linq;

namespace EVRALIX.EFDC
{
    public class BedShear
    {

        protected Model     m_model;
        protected OutputWC  m_output;

        /// <summary>
        /// Per-cell aggregated values read by Density; GetBedShear refills the salinity and
        /// temperature arrays when the model has those processes on, so they reflect the most
        /// recently read snapshot.
        /// </summary>
        protected float[] m_Salt;
        protected float[] m_Temp;
        protected float[] m_SedWC;
        protected string ErrorMessage;

        /// <summary>
        /// Opens the output at construction; GetBedShear may close it and reopen it later, so the
        /// same OutputWC object is reused across calls.
        /// </summary>
        public BedShear(Model model)
        {

            ErrorMessage = "";
            m_model = model;
            OutputWC output = model.Results.OutputWC;
            output.Open(false);
            m_output = output;

        }

        /// <summary>
        /// Close cell-center output file
        /// </summary>
        public void Close()
        {
            if (m_output != null) m_output.Close();
        }

        /// <summary>
        /// Computes the density of water
        /// from the aggregated salinity, temperature and sediment concentration of a cell;
        /// </summary>
        /// <param name="l">Cell index</param>
        float Density(int l)
        {
            // The defaults describe a cell with no data: zero sediment, 20 degrees, zero salinity
            // and fresh water. Each is replaced only when the output carries that quantity, and a
            // NaN temperature or sediment becomes 0 rather than the default.
            float sediment      = 0;
            float temperature   = 20;
            float salinity      = 0;
            bool isFreshWater   = true;
            if (m_output.HasSalinity)
            {
                if (!float.IsNaN(m_Salt[l])) salinity = m_Salt[l];
                // Fresh-water mode is dropped once salinity exceeds 2, and the value is then
                // scaled by 1000 before the density call; for example 35 gives isFreshWater false
                // and a salinity argument of 35000.
                if (salinity > 2) isFreshWater = false;
                salinity = salinity * 1000;

            }
            if (m_output.HasTemperature)
            {
                temperature = float.IsNaN(m_Temp[l]) ? 0 : m_Temp[l];
            }
            if (m_output.HasSediment)
            {
                sediment = float.IsNaN(m_SedWC[l]) ? 0 : m_SedWC[l];
            }
            return WaterScience.WaterDensity(temperature, salinity, sediment, isFreshWater);
        }



        /// <summary>
        /// Returns one value per cell, covering every grid cell or only those in cellIdx. It
        /// returns null when the parameter is unknown or inactive, the index or time value is off,
        /// sediment is off, or the read fails.
        /// </summary>
        public float[] GetBedShear(Parameters parId, int timeIdx, double timeValue, int lyrIdx, float[] depth, float[] botelev, object level, int[] cellIdx = null)
        {
            lyrIdx = 1;

            if (!m_output.IsOpened) m_output.Open(false);
            int nsize = m_output.SnapShots;
            if (!m_output.Items.ContainsKey(parId))
            {
                return null;
            }
            OutputItem outputItem = m_output.Items[parId];
            if (m_output.IsOpened && outputItem != null && outputItem.Active && timeIdx >= 0 && timeIdx < nsize)
            {
                float[] ret     = null;
                // The index alone is not enough: the stored time of that snapshot must also agree
                // with timeValue, otherwise the call fails with a message.
                if (!m_output.TimeIsCorrect(timeIdx, timeValue))
                {
                    ErrorMessage = string.Format("Invalid time value: {0}", timeValue);
                    return null;
                }

                if (m_model.IsSalinityOn)
                {
                    float[][][] all = m_output.ReadData(Parameters.Salinity, timeIdx, cellIdx);
                    m_Salt = VerticalAggregation.AggregationWC(m_model, lyrIdx, all[0], depth, botelev, level, null);
                }
                if (m_model.IsTemperatureOn)
                {
                    float[][][] all= m_output.ReadData(Parameters.Temperature, timeIdx, cellIdx);
                    m_Temp = VerticalAggregation.AggregationWC(m_model, lyrIdx, all[0], depth, botelev, level, null);
                }

                // Salinity and temperature are read before this check, so the shared arrays are
                // refreshed even when the result is null.
                if (!m_model.IsSedimentOn) return null;
                float[][][] dat = m_output.ReadData(outputItem.ID, timeIdx, cellIdx);
                if (dat == null)
                {
                    // A failed read closes the output; a later call opens it again.
                    m_output.Close();
                    return null;
                }
                int nc      = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
                ret         = new float[nc];
                for (int i        = 0; i < nc; i++)
                {
                    // Cells with depth at or below the model's HOFF get NaN; others get the read
                    // value times Density, e.g. a value of 0.002 in a cell of density 1000 yields
                    // 2.
                    if (depth[i] <= m_model.HOFF)
                        ret[i] = float.NaN;
                    else
                    {
                        float wa        = Density(i);
                        ret[i]          = dat[0][i][0]*wa;
                    }

                }

                // After a whole-grid read the output is closed; a subset read leaves it open for
                // further calls.
                if (cellIdx == null) m_output.Close();
                return ret;

            }

            // Reached only when the main condition failed; the message tells a bad index apart
            // from an unsaved parameter, and other causes leave ErrorMessage unchanged.
            if (timeIdx < 0 || timeIdx >= nsize)
            {
                ErrorMessage = string.Format("Invalid time index: {0} for range ({1}:{2})", timeIdx, 0, nsize - 1);
            }
            else if (outputItem == null || !outputItem.Active)
            {
                ErrorMessage = string.Format("Parameter '{0}' was not saved on EFDC level", parId);

            }

            return null;
        }



    }
}
