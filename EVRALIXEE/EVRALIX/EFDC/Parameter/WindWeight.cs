/*
 * Maps how much one wind station weighs in each cell, either for a fixed time block or for the
 * block that contains the requested time. StationId and BlockTimeIdex are set from outside before
 * building. GetPlanViewValues reads the weights from the wind module's WindMap, and BuildLayer2DH
 * copies both fields onto the layer and names the layer after the station and block.
 */
using System.Windows.Forms;

namespace EVRALIX.EFDC.Parameter
{
    public class WindWeight : Parameter
    {
        public int StationId;
        /// <summary>
        /// A value of -1 means no fixed block, so the block is looked up from the time instead.
        /// </summary>
        public int BlockTimeIdex = -1;

        public WindWeight(Model model) : base(model, Parameters.WindWeight)
        {
            Utilities.InitializeComponent();

            Name  = "Weights of Wind Stations";
            Desc  = "Weights of Wind Stations (by time period)";
            Abbr  = "";
            Group = Group.Wind;

            m_NC        = 1;
            m_NK        = 1;
            m_units     = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            m_3D        = View3DType.SurfaceGradient;
            ViewOpt     = VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
        }

        public override float[][] GetPlanViewValues(double time,
                                                    int timeIdx,
                                                    LayerOptions lyrOpts, int[] cellIdx = null)
        {
            //
            float[] wtValues = null;
            // With fewer than two series every cell gets weight 1, whatever StationId says.
            if (m_model.NWSER < 2)
                wtValues = ArrayResize.Assign(m_model.Grid.LC, (float)1);
            else
            {
                if (BlockTimeIdex == -1)
                {
                    double[,] times = m_model.WindModule.WindMap.Times;
                    // Times must have 2 rows and at least one block: row 0 holds block starts and
                    // row 1 holds block ends.
                    if (times == null || times.GetLength(0) != 2 || times.GetLength(1) < 1)
                        return null;

                    int nt = times.GetLength(1);
                    for (int i = 0; i < nt; i++)
                    {
                        // The loop does not stop at a match, so when blocks share a bound the last
                        // one wins. For example, time 10 with blocks [0,10] and [10,20] uses block
                        // 1. If nothing matches, wtValues stays null.
                        if (time >= times[0, i] && time <= times[1, i])
                        {
                            wtValues =  m_model.WindModule.WindMap.Weights(i, StationId);
                        }
                    }
                }
                else
                    wtValues = m_model.WindModule.WindMap.Weights(BlockTimeIdex, StationId);

                if (wtValues == null)
                    return null;
            }

            return new float[][] { wtValues };
        }

        public override void BuildLayer2DH(ref EFDC_Layer layer,
                                            double time,
                                            int timeIdx,
                                            LayerOptions lyrOpts)
        {
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);

            if (layer != null)
            {
                layer.StationId   = StationId;
                layer.BlockTimeId = BlockTimeIdex;
                if (!layer.IsUserChanged)
                {
                    // StationId 0 names the weighted average. Other ids are 1-based, so id 2 takes
                    // the name of WSER[1].
                    string name = StationId == 0 ? "Weighted Average" : m_model.WindModule.WSER[StationId - 1].Name;
                    string lyrName = "EFDC " + name;

                    // The period is appended only for a fixed block whose start and end differ,
                    // giving for example " (0 - 30)".
                    if (BlockTimeIdex >= 0 && m_model.WindModule.WindMap.Times[0, BlockTimeIdex] !=  m_model.WindModule.WindMap.Times[1, BlockTimeIdex])
                        lyrName = lyrName + string.Format(" ({0} - {1})", m_model.WindModule.WindMap.Times[0, BlockTimeIdex], m_model.WindModule.WindMap.Times[1, BlockTimeIdex]);

                    layer.Name = lyrName;
                }
            }
        }
    }
}
