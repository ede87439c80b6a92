/*
 * Serves per-cell atmospheric weights for one station from the model's atmospheric map, whose
 * Times array holds one [start, end] column per time block and whose Weights call returns a
 * per-cell array for a block and station. The plan view uses the block fixed by BlockTimeIdex, or
 * finds the block whose inclusive range holds the requested time. The time series repeats that
 * search at every output step and copies the weights of the requested cells. With fewer than two
 * atmospheric series, every cell gets weight 1. BuildLayer2DH copies the station and block ids
 * onto the layer and names it unless the user renamed it.
 */
using System;
using System.Linq;

namespace EVRALIX.EFDC.Parameter
{
    public class AtmosphericWeight : Parameter
    {
        /// <summary>
        /// Station index passed to Weights; when nonzero, StationId - 1 also indexes the ASER list
        /// for the layer name.
        /// </summary>
        public int StationId;
        /// <summary>
        /// -1 means search the block by time; any other value is used directly as the block index.
        /// </summary>
        public int BlockTimeIdex;
        public AtmosphericWeight(Model model) : base(model, Parameters.AtmWeight)
        {
            BlockTimeIdex = -1;
            this.Name = ResourcesText.GetStringEx("EFDC_PARAMETER_ATMOSPHERIC_WEIGHT_NAME");
            this.Desc = ResourcesText.GetStringEx("EFDC_PARAMETER_ATMOSPHERIC_WEIGHT_DESC");
            this.Abbr = "";
            this.Group = Group.Atmospheric;

            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            this.ViewOpt = VIEW_TS | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            float[][] value = new float[1][];
            // With a single series there is nothing to weight, so the row is filled with 1 for the
            // grid's LC cells.
            if (m_model.NASER < 2)
            {
                value[0] = ArrayResize.Assign<float>(m_model.Grid.LC, 1f);
            }
            else
            {
                if (BlockTimeIdex == -1)
                {
                    double[,] times = m_model.AtmModule.AtmMap.Times;
                    // Times must have exactly two rows (start and end) and at least one block;
                    // anything else gives no values.
                    if (times == null || times.GetLength(0) != 2 || times.GetLength(1) < 1)
                    {
                        return null;
                    }

                    int N = times.GetLength(1);
                    // The first block whose inclusive range holds the time wins: with blocks
                    // [0,10] and [10,20], time 10 picks block 0.
                    for (int i = 0; i < N; i++)
                    {
                        if ((time >= times[0, i]) && (time <= times[1, i]))
                        {
                            value[0] = m_model.AtmModule.AtmMap.Weights(i, StationId);
                            break;
                        }
                    }
                }
                else
                {
                    value[0] = m_model.AtmModule.AtmMap.Weights(BlockTimeIdex, StationId);
                }
                // A time outside every block leaves the row null, and so does a null result from
                // Weights.
                if (value[0] == null)
                {
                    return null;
                }
            }

            return value;
        }

        /// <summary>
        /// Fills a [cell][step][1] array. The loop stops early on cancel, a bad Times array, or a
        /// step no block covers, and then sets timeIdxEnd to the last filled step; later rows stay
        /// as allocated.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] value = null;
            int L = cellIdx.Length;
            int timeIdx;
            float[] data = null;
            double time;
            double t1 = m_model.Timing.TEND;
            // Remembers whether the output was already open, so only an output opened here is
            // closed again at the end.
            bool isInputOpened = m_out == null ? false : m_out.IsOpened;
            if (m_out != null && !isInputOpened)
            {
                // open
                m_out.Open(false);
            }

            // Clamps the end to the last stored time: a requested end of 50 with 31 stored times
            // becomes 30, so K = 30 - timeIdxBegin + 1.
            timeIdxEnd = m_out == null || m_out.Times == null ? timeIdxEnd : Math.Min(timeIdxEnd, m_out.Times.Length - 1);
            int K = timeIdxEnd - timeIdxBegin + 1;
            ArrayResize.Resize3D<float>(ref value, L, K, 1);

            if (m_diag != null)
            {
                m_diag.Reset(K);
            }

            Utilities.isEscape = false;
            for (int k = 0; k < K; k++)
            {
                timeIdx = timeIdxBegin + k;
                if (Utilities.AskToESC("Do you want to cancel loading the time series?") || Utilities.isEscape)
                {
                    K = k;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                // Without an output file every step falls back to the model's begin time.
                time = m_out == null ? m_model.Timing.TBEGIN : m_out.Times[timeIdx];
                data = null;
                // The block search is the same as in GetPlanViewValues but uses each step's own
                // time and never uses BlockTimeIdex.
                double[,] times = m_model.AtmModule.AtmMap.Times;
                if (times == null || times.GetLength(0) != 2 || times.GetLength(1) < 1)
                {
                    K = k;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }

                int N = times.GetLength(1);
                for (int i = 0; i < N; i++)
                {
                    if ((time >= times[0, i]) && (time <= times[1, i]))
                    {
                        data = m_model.AtmModule.AtmMap.Weights(i, StationId);
                        break;
                    }
                }
                // data is cleared at each step, so this stop triggers when no block holds this
                // step's time.
                if (data == null)
                {
                    K = k;
                    timeIdxEnd = timeIdx - 1;
                    break;
                }
                for (int i = 0; i < L; i++)
                {
                    // Assumes Weights returns values indexed by cell, as cellIdx is.
                    value[i][k][0] = data[cellIdx[i]];
                }

                if (m_diag != null)
                {
                    // Reports progress for step k of K against the model end time.
                    m_diag.UpdateText(K, k, time, t1, true);
                }
            }

            if (m_out != null && !isInputOpened)
            {
                // close
                m_out.Close();
            }

            return value;
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            // The station and block ids come from the layer options, not from this instance's
            // fields.
            if(layer is EFDC_Layer _layer)
            {
                _layer.StationId = lyrOpts.StationId;
                _layer.BlockTimeId = lyrOpts.BlockTimeId;
                if (!_layer.IsUserChanged)
                {
                    // Station 0 is labelled with the wind-speed text; station n uses the name of
                    // ASER entry n - 1.
                    string st = this.StationId == 0 ? ResourcesText.GetStringEx("common_wind_speed") : m_model.AtmModule.ASER[StationId - 1].Name;
                    string name = ResourcesText.GetStringEx("EFDC_PARAMETER_ATMOSPHERIC_UNIFORM_NAME") + st;
                    // Only a block whose start and end differ gets its time range added; a
                    // single-instant block keeps the plain name.
                    if(m_model.AtmModule.AtmMap.Times[0, lyrOpts.BlockTimeId] != m_model.AtmModule.AtmMap.Times[1, lyrOpts.BlockTimeId])
                    {
                        name += String.Format(ResourcesText.GetStringEx("EFDC_PARAMETER_ATMOSPHERIC_STEP_NAME"),
                                m_model.AtmModule.AtmMap.Times[0, lyrOpts.BlockTimeId],
                                m_model.AtmModule.AtmMap.Times[1, lyrOpts.BlockTimeId]);
                    }
                    _layer.Name = name;
                }
            }
        }

    }
}
