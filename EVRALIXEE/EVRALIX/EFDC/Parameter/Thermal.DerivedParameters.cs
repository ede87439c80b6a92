/*
 * Computes per-cell derived thermal and light quantities for display, one value per cell, for all
 * LC grid cells or for the cells listed in the optional cellIdx. Each class sets its display
 * metadata in its constructor and then overrides GetValues, which returns a [1][n][1] array, or
 * GetPlanViewValues, which returns a [1][n] array. Values come from the atmospheric module's
 * arrays, from saved output, or from light routines in WaterQuality. Those light routines are fed
 * water depth plus suspended-sediment and water-quality results read in the same call. Cells out
 * of range are returned as NaN, and the surface-layer builders change the default color ramp only
 * while the user has not edited the layer.
 */
using System;
using System.Drawing;

namespace EVRALIX.EFDC.Parameter
{
    public class SecchiDepth : Thermal
    {
        public SecchiDepth(Model model) : base(model, Parameters.SecchiDepth)
        {
            Name = "Secchi Depth";
            Desc = "Secchi Depth";
            Abbr = "";
            m_NK = 1;

            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_out = null;
            m_ValidMin = 0;

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
            m_3D = View3DType.SurfaceGradient;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int l;
            float[] values;
            float[][][] values_wq = null;
            float[][] values_2d = null;
            int[] wq_idx = null;
            // n is the number of outputs. Index ll walks the result arrays, while l is the grid
            // cell index, which equals ll when cellIdx is null.
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

            // Water depth is read with the caller's timeIdx before GetTimeIdx resolves it, and a
            // null read aborts the whole plan view.
            values = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            if (values == null) return null;

            timeIdx = GetTimeIdx(time, timeIdx);

            // The sediment and water-quality inputs stay null when their module is off, and
            // GetSecchiDepth receives them that way. Only the first component of the TSS values is
            // passed.
            if (m_model.IsSedimentOn)
            {
                SuspendedSediment tss = (SuspendedSediment)m_model.GetParameter(Parameters.TSS);
                values_2d = tss.GetValues(time, timeIdx, cellIdx)[0];
            }

            if (m_model.IsWaterQualityOn)
            {
                WaterQuality wqpc = (WaterQuality)m_model.GetParameter(Parameters.WaterQuality);
                values_wq = wqpc.GetValues(time, timeIdx, cellIdx);
                wq_idx = wqpc.IndexWQSaved(timeIdx);
            }

            float[][] results = ArrayResize.New<float>(1, n);

            for (int ll = 0; ll < n; ll++)
            {
                l = cellIdx == null ? ll : cellIdx[ll];
                Cell C = m_model.Grid.Cells[l];

                // Cells at or below the dry depth HOFF give NaN. Other cells pass both l and ll
                // along with their depth values[ll].
                results[0][ll] = values ==null || values[ll] <= m_model.HOFF
                    ? float.NaN 
                    : (float)EVRALIX.EFDC.WaterQuality.GetSecchiDepth(m_model, l, ll, timeIdx, values_2d, values_wq, wq_idx, values[ll], false);
            }

            return results;
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // The base builds the layer first, and only then is the ramp reversed. This happens
            // only for surface layers the user has not changed, so the user's own ramp settings
            // survive a rebuild.
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

            if (layer is EE_Surface && !layer.IsUserChanged)
            {
                layer.ColorRamp.IsReverse = true;
            }
        }
    }

    /// <summary>
    /// Thermal bed thickness per cell, taken from the atmospheric module's TBedThk array. The same
    /// array is read at every time index.
    /// </summary>
    public class ThermalThickness : Thermal
    {
        public ThermalThickness(Model model) : base(model, Parameters.Thermal_Thick)
        {
            Name = "Thermal Thickness";
            Desc = "Thermal Thickness";
            Abbr = "";

            m_editable = true;
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            m_out = null;
            m_ValidMin = 0;
            m_3D = View3DType.SurfaceGradient;
            m_NK = 1;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // Without TBedThk, callers get null instead of an array.
            if (m_model.AtmModule.TBedThk == null) return null;

            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            timeIdx = GetTimeIdx(time, timeIdx);
            float[][][] results = ArrayResize.New<float>(1, n, 1);

            // At the first time index every requested cell gets its thickness with no depth read,
            // so dry cells are not masked. Later indices read depth and give NaN for cells at or
            // below HOFF.
            if (timeIdx == 0)
            {
                for (int l = 0; l < n; l++)
                {
                    // TBedThk is indexed by grid cell, taken from cellIdx when a subset is given.
                    results[0][l][0] = m_model.AtmModule.TBedThk[cellIdx == null ? l : cellIdx[l]];
                }
            }
            else
            {
                float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
                if (depth == null) return null;

                for (int l = 0; l < n; l++)
                {
                    results[0][l][0] = depth[l] <= m_model.HOFF ? float.NaN : m_model.AtmModule.TBedThk[cellIdx == null ? l : cellIdx[l]];
                }
            }
            return results;
        }
    }

    /// <summary>
    /// Percent of surface light left at the model's IrradianceDepth in each cell, from a
    /// DZC-weighted mean light extinction over the layers that depth reaches.
    /// </summary>
    public class IrradiatedWater : Thermal
    {
        public IrradiatedWater(Model model) : base(model, Parameters.IrradWater)
        {
            Name = "Irradiated Water";
            Desc = "Irradiated Water";
            Abbr = "";
            m_units = new Units[] { new UnitPercent(), new UnitPercent() };
            m_out = null;
            m_ValidMin = 0;
            m_ValidMax = 100;

            m_3D = View3DType.SurfaceGradient;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int l;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            if (depth == null) return null;

            timeIdx = GetTimeIdx(time, timeIdx);
            float[][][] values_wq = null;
            float[][] values_2d = null;
            int[] wq_idx = null;

            if (m_model.IsSedimentOn)
            {
                SuspendedSediment tss = (SuspendedSediment)m_model.GetParameter(Parameters.TSS);
                values_2d = tss.GetValues(time, timeIdx, cellIdx)[0];
            }

            if (m_model.IsWaterQualityOn)
            {
                WaterQuality wqpc = (WaterQuality)m_model.GetParameter(Parameters.WaterQuality);
                values_wq = wqpc.GetValues(time, timeIdx, cellIdx);
                wq_idx = wqpc.IndexWQSaved(timeIdx);
            }

            float[] results = new float[n];

            for (int ll = 0; ll < n; ll++)
            {
                l = cellIdx == null ? ll : cellIdx[ll];

                // Cells shallower than IrradianceDepth are NaN, while a cell exactly that deep is
                // computed.
                if (depth[ll] < m_model.IrradianceDepth)
                {
                    results[ll] = float.NaN;
                }
                else
                {
                    float dz;
                    float zInc = 0;
                    float sum = 0;
                    float avg = 0;

                    // Walks from the surface layer KC-1 down to layer KL-1. Each layer adds depth
                    // times DZC to zInc, and its extinction coefficient is weighted by DZC. The
                    // walk stops after the first layer whose bottom reaches IrradianceDepth, so a
                    // layer straddling that depth counts whole.
                    for (int k = m_model.Grid.KC - 1; k >= m_model.Grid.Cells[l].KL - 1; k--)
                    {
                        dz = m_model.Grid.DZC[k];
                        zInc += depth[ll] * dz;
                        avg += (float)EVRALIX.EFDC.WaterQuality.GetLightExtinction(m_model, l, ll, k, timeIdx, values_2d, values_wq, wq_idx) * dz;
                        sum += dz;

                        if (zInc >= m_model.IrradianceDepth)
                            break;
                    }

                    avg /= sum;
                    // Dividing by the summed DZC gives the mean coefficient, which is then applied
                    // as exponential attenuation over IrradianceDepth. For example, with
                    // IrradianceDepth 1, depth 4, four layers of DZC 0.25 and a top-layer
                    // coefficient of 0.5, zInc reaches 1 after one layer and avg is 0.5. The
                    // result is exp(-0.5)*100 ≈ 60.65.
                    results[ll] = (float)Math.Exp(-m_model.IrradianceDepth * avg) * 100;
                }
            }

            return new float[][] { results };
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

            if (layer is EE_Surface && !layer.IsUserChanged)
            {
                // The untouched surface layer is renamed with the current IrradianceDepth. Ramp
                // and legend are reversed, and values under the ramp's range draw light gray.
                layer.Name = "Percent Light at " + m_model.IrradianceDepth + "m";
                ColorRamp r = layer.ColorRamp;
                r.IsReverse = true;
                r.IsReverseLegend = true;
                r.UnderColor = Color.LightGray;
            }
        }
    }

    public class IrradiatedBed : Thermal
    {
        public IrradiatedBed(Model model) : base(model, Parameters.IrradBed)
        {
            Name = "Irradiated Bed";
            Desc = "Fraction of bottom sunlight reaching bottom";
            Abbr = "";
            m_NK = 1;
            m_units = new Units[] { new UnitPercent(), new UnitPercent() };
            m_out = null;
            m_ValidMin = 0;
            m_ValidMax = 100;
            m_3D = View3DType.BottomGradient;

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int l;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx);
            if (depth == null) return null;

            timeIdx = GetTimeIdx(time, timeIdx);
            float[][][] values_wq = null;
            float[][] values_2d = null;
            int[] wq_idx = null;

            if (m_model.IsSedimentOn)
            {
                SuspendedSediment tss = (SuspendedSediment)m_model.GetParameter(Parameters.TSS);
                values_2d = tss.GetValues(time, timeIdx, cellIdx)[0];
            }

            if (m_model.IsWaterQualityOn)
            {
                WaterQuality wqpc = (WaterQuality)m_model.GetParameter(Parameters.WaterQuality);
                values_wq = wqpc.GetValues(time, timeIdx, cellIdx);
                wq_idx = wqpc.IndexWQSaved(timeIdx);
            }

            float[] results = new float[n];

            for (int ll = 0; ll < n; ll++)
            {
                l = cellIdx == null ? ll : cellIdx[ll];

                // This test is the reverse of IrradiatedWater's: only cells no deeper than
                // IrradianceDepth get a value, so a cell exactly that deep gets one in both
                // parameters.
                if (depth[ll] > m_model.IrradianceDepth)
                {
                    results[ll] = float.NaN;
                }
                else
                {
                    // One extinction coefficient, requested with -1 as the layer argument, is
                    // applied over the full water depth. For example, depth 0.8 and coefficient
                    // 0.5 give exp(-0.4)*100 ≈ 67.03. A cell with depth near zero gives close to
                    // 100, not NaN.
                    double val = EVRALIX.EFDC.WaterQuality.GetLightExtinction(m_model, l, ll, -1, timeIdx, values_2d, values_wq, wq_idx);
                    results[ll] = (float)Math.Exp(-depth[ll] * val) * 100;
                }
            }

            return new float[][] { results };
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

            if (layer is EE_Surface && !layer.IsUserChanged)
            {
                layer.Name = "Irradiated Bed (IBED Flag)";
                ColorRamp r = layer.ColorRamp;
                r.IsReverse = true;
                r.IsReverseLegend = true;
                r.UnderColor = Color.LightGray;
            }
        }
    }

    public class BedTemperature : Thermal
    {
        public BedTemperature(Model model) : base(model, Parameters.BedHeat)
        {
            Name = "Bed Temperature";
            Desc = "Bed Temperature";
            Abbr = "Tb";
            m_NK = 1;
            m_units = new Units[] { new UnitTemperatureCelsius(), new UnitTemperatureFahrenheit() };
            m_out = model.Results.OutputWC;
            m_3D = View3DType.BottomGradient;

            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] values = null;
            timeIdx = GetTimeIdx(time, timeIdx);

            // Saved output is read only after the first time index.
            if (timeIdx > 0)
            {
                values = m_out.ReadData(ID, timeIdx, cellIdx);
            }

            // && binds tighter than ||. The stored bed temperature is therefore used when the read
            // fails, at time index 0 or less, when temperature is on with NASER positive and TEMBO
            // negative, or whenever NASER is not positive.
            if (values == null || timeIdx <= 0
                || m_model.IsTemperatureOn && m_model.NASER > 0 && m_model.AtmModule.TEMBO < 0
                || !(m_model.NASER > 0))
            {
                // The fallback covers the requested cells, or all LC cells when no subset is given.
                int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
                // values may be null here after a skipped read. Resize3D gives it the [1][n][1]
                // shape, which is then filled from the first row of TBed by grid cell index.
                ArrayResize.Resize3D(ref values, 1, n, 1);

                for (int l = 0; l < n; l++)
                {
                    values[0][l][0] = m_model.AtmModule.TBed[0][cellIdx == null ? l : cellIdx[l]];
                }
            }
            return values;
        }
    }

    public class EvaporativeCoef : Thermal
    {
        public EvaporativeCoef(Model model) : base(model, Parameters.REVC)
        {
            Name = "Evaporative Coefficient";
            Desc = "Evaporative Coefficient";
            Abbr = "REVC";
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_NK = 1;
            m_out = model.Results.OutputWC;
            m_3D = View3DType.SurfaceGradient;

            this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // time and timeIdx are ignored, so every call returns the current REVC value for each
            // cell, or null when the array is absent.
            if (m_model.AtmModule.REVC == null) return null;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] results = ArrayResize.New<float>(1, n, 1);

            for (int l = 0; l < n; l++)
            {
                // Indexed by grid cell, taken from cellIdx when a subset is given.
                results[0][l][0] = m_model.AtmModule.REVC[cellIdx == null ? l : cellIdx[l]];
            }
            return results;
        }
    }

    public class ConvectiveCoef : Thermal
    {
        public ConvectiveCoef(Model model) : base(model, Parameters.RCHC)
        {
            Name = "Convective Coefficient";
            Desc = "Convective Coefficient";
            Abbr = "RCHC";
            m_NK = 1;

            m_out = null;
            m_3D = View3DType.SurfaceGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            // As with REVC, values come straight from RCHC with no time lookup and no dry-cell
            // masking.
            if (m_model.AtmModule.RCHC == null) return null;
            int n = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] results = ArrayResize.New<float>(1, n, 1);

            for (int l = 0; l < n; l++)
            {
                results[0][l][0] = m_model.AtmModule.RCHC[cellIdx == null ? l : cellIdx[l]];
            }
            return results;
        }
    }
}
