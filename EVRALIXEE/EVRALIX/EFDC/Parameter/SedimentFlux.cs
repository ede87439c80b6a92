/*
 * SedimentFlux sets the group, flux units, 3D bottom-gradient view and view options shared by the
 * sediment flux parameters. Its plan view takes the row from WQModule.SD.GetFlux by the
 * parameter's ID. For SF_SOD it also scales each cell by a temperature factor when temperature is
 * modelled. Subclasses only set labels, and the mud, sand and percent classes switch to
 * dimensionless units.
 */
using System;

namespace EVRALIX.EFDC.Parameter
{
    public class SedimentFlux : Parameter
    {
        public SedimentFlux(Model model, Parameters parId)
            : base(model, parId)
        {
            Group = Group.SedimentFlux;
            m_NC = 1;
            m_NK = 1;
            m_out = null;
            m_units = new Units[] { new UnitFluxGramPerSqMeterPerDay(), new UnitFluxGramPerSqMeterPerDay() };
            m_3D = View3DType.BottomGradient;
            ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        /// <summary>
        /// Placeholder constructor: it uses Parameters.None, marks the parameter inactive and turns
        /// off every view.
        /// </summary>
        public SedimentFlux(Model model)
            : this(model, Parameters.None)
        {
            Active = false;
            ViewOpt = 0;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            int lc = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][] pv = ArrayResize.New<float>(1, lc);
            // Any exception in the flux lookup or the correction is caught, and pv is returned as
            // it stood at that point.
            try
            {
                // The row is replaced by the array GetFlux returns, so its length is decided by
                // GetFlux, not by lc.
                pv[0] = m_model.WQModule.SD.GetFlux(ID, time, cellIdx);

                if (this.ID == Parameters.SF_SOD)
                {
                    float[][][] tempVal = null;
                    // Without temperature the SOD flux is returned unscaled.
                    if (m_model.IsTemperatureOn)
                    {
                        // pointer to Temperature value array.
                        Temperature T = (Temperature)m_model.GetParameter(Parameters.Temperature);
                        tempVal = T.GetValues(time, timeIdx, cellIdx);
                        for (int i = 0; i < lc; i++)
                        {
                            int cellId = cellIdx == null ? i : cellIdx[i];
                            // Grid.Cell takes a 1-based id, hence the +1.
                            Cell c = m_model.Grid.Cell(cellId + 1);
                            // The factor is WQC47[6,0,0] raised to (T - 20), where T is the
                            // temperature at index KL-1. For example, 1.08 at 25 degrees gives
                            // 1.08^5 ≈ 1.469, and at 20 degrees the factor is 1.
                            pv[0][i] *= (float)System.Math.Pow(m_model.WQModule.SD.WQC47[6, 0, 0], tempVal[0][i][c.KL - 1] - 20);
                        }
                    }
                }
            }
            catch
            { }
            return pv;
        }
    }

    public class SF_Mud : SedimentFlux
    {
        public SF_Mud(Model model)
            : base(model, Parameters.SF_Mud)
        {
            Name = "SF_Mud";
            Desc = "Sediment Flux Mud";
            Abbr = "sfmud";
            // Overrides the base flux units with dimensionless ones.
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
        }
    }

    public class SF_Sand : SedimentFlux
    {
        public SF_Sand(Model model)
            : base(model, Parameters.SF_Sand)
        {
            Name = "SF_Sand";
            Desc = "Sediment Flux Sand";
            Abbr = "sfsnd";
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
        }
    }

    public class SF_PercentMud : SedimentFlux
    {
        public SF_PercentMud(Model model)
            : base(model, Parameters.SF_PercentMud)
        {
            Name = "SF_PercentMud";
            Desc = "Sediment Flux Percentage Mud";
            Abbr = "sfpmud";
            m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
        }
    }

    public class SF_SOD : SedimentFlux
    {
        public SF_SOD(Model model)
            : base(model, Parameters.SF_SOD)
        {
            Name = "SF_SOD";
            Desc = "Sediment Flux Oxygen Demand";
            Abbr = "sfsod";
        }
    }

    public class SF_COD : SedimentFlux
    {
        public SF_COD(Model model)
            : base(model, Parameters.SF_COD)
        {
            Name = "SF_COD";
            Desc = "Sediment Flux Carbon Oxygen Demand";
            Abbr = "sfcod";
        }
    }
}
