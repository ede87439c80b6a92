/*
 * Builds a habitat map on the model grid for the current time step and draws it with a colour
 * ramp. The layer copies its parameter, time and display settings from an existing EFDC layer.
 * Choosing "define data" opens an options dialog; if it closes with OK, GetData fills m_data by
 * one of three methods picked by Opt, and the layer is redrawn. Method 1 checks depth and
 * water-level limits over a time window, method 2 applies a criteria file, and method 3 multiplies
 * habitat suitability curves. The results are 1 or a product of suitabilities for habitat cells
 * and NaN for the rest; NaN cells show in the missing colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Holds the habitat thresholds and the path of the input file used by the three data methods.
    /// Dur2 starts at 0, so only the Dur1 window is used unless Dur2 is set.
    /// </summary>
    public class WCCriticalType
    {
        public float LevelMin;
        public float LevelMax;

        /// <summary>
        /// Both durations are divided by 24 before being subtracted from m_Time, so they are hours
        /// when the times are in days.
        /// </summary>
        public float Dur1;
        public float Dur2;
        public float DepthMin;
        public float DepthMax;

        public DateTime dStart;
        public DateTime dEnd;

        /// <summary>
        /// Holds a file path, not a line. Method 1 reads it as a transect polyline file, method 2
        /// as a criteria file and method 3 as a habitat curve file. Each method checks that the
        /// file exists first.
        /// </summary>
        public string TideLine;

        public WCCriticalType()
        {
            LevelMin = 20.0f;
            LevelMax = 40.0f;

            Dur1 = 72.0f;
            DepthMin = 1.0f;
            DepthMax = 50.0f;
        }
    }

    public class HabitatLayer : EE_Surface, IDisposable
    {
        public int Opt;

        public WCCriticalType Critical;

        //-----------------------------------------------------------------------------
        public HabitatLayer(int id, EFDC_Layer layer) : base(id)
        {
            Opt = 1;

            Critical = new WCCriticalType();
            InitContexMenu();

            // Parameter must be set before m_Time is read below, because GetTimes is keyed by
            // Parameter.ID.
            Parameter = layer.Parameter;

            Time = layer.Time;
            TimeIdx = layer.TimeIdx;

            LayerOption = layer.LayerOption;

            Level = layer.Level;

            ClassOption = layer.ClassOption;
            StationId = layer.StationId;
            BlockTimeId = layer.BlockTimeId;
            ToxicOption = layer.ToxicOption;
            WQOption = layer.WQOption;
            DOCutoff = layer.DOCutoff;
            TimeOption = layer.TimeOption;
            TimeLen = layer.TimeLen;

            Manager = layer.Manager;

            Name = layer.Name;

            // others
            m_interp = false;
            // LightGray is used for NaN and no-data cells, so cells the data methods reject show
            // up gray.
            ColorRamp.MissingColor = Color.LightGray;
            NoData = Color.LightGray;
            m_model = layer.Model;
            m_Time = m_model.GetTimes(Parameter.ID, false);

            Bounds.SetLimX(m_model.Grid.Xmin, m_model.Grid.Xmax);
            Bounds.SetLimY(m_model.Grid.Ymin, m_model.Grid.Ymax);
        }

        //-----------------------------------------------------------------------------
        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem(Language.GetMsg("DEFINE_DATA"), new EventHandler(ModifyDataClick)));

            // The view-extent item is added only for 2D views.
            if (m_isView3D == false)
                m_menu.MenuItems.Add(new MenuItem(Language.GetMsg("VIEW_EXTENT"), new EventHandler(ViewExtentClick)));

            m_menu.MenuItems.Add(new MenuItem(Language.GetMsg("_REMOVE"), new EventHandler(RemoveLayerClick)));

            return m_menu;
        }

        public override void ModifyDataClick(object sender, EventArgs e)
        {
            if (ShowOptions())
            {
                GetData();

                ReDraw();
            }
        }

        //-----------------------------------------------------------------------------
        public bool ShowOptions()
        {
            frmHabitatOptions f = new frmHabitatOptions(this);
            Utilities.SetControlCenter(Manager.Parent, f);

            return (f.ShowDialog(Manager.Parent) == DialogResult.OK);
        }

        //-----------------------------------------------------------------------------
        public void GetData()
        {
            // Without time steps there is nothing to index. An Opt outside 1 to 3 also leaves
            // m_data as it was.
            if (m_Time == null)
                return;

            if (Opt == 1)
                GetData01();
            else if (Opt == 2)
                GetData02();
            else if (Opt == 3)
                GetData03();
        }

        //-----------------------------------------------------------------------------
        public void GetData03()
        {
            // Method 3 reads habitat curves from the file; if they do not match the model, the
            // layer is marked not ready and the user is warned.
            if (!File.Exists(Critical.TideLine))
                return;

            if (!m_model.HabitatModule.ReadHabitatSFile(Critical.TideLine))
            {
                MessageBox.Show(Constants.CriteriaDoNotMatch, Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_ready = false;
                return;
            }

            // The first entry with iParam -3 limits which cells are used by bottom elevation. With
            // no such entry the limits span the whole double range, so every cell passes.
            double vMin = double.MinValue, vMax = double.MaxValue;
            for (int i = 0; i < m_model.HabitatModule.nHab; i++)
            {
                if (m_model.HabitatModule.HabHSC[i].iParam == -3)
                {
                    // The limits become the lowest and highest elevation of the curve's points.
                    vMin = double.MaxValue; vMax = double.MinValue;
                    // For example, curve points with X values 1.5, 3.0 and 4.2 give vMin 1.5 and
                    // vMax 4.2, so a cell whose bed is at 5.0 becomes NaN.
                    for (int j = 0; j < m_model.HabitatModule.HabHSC[i].HSC.Data.Count; j++)
                    {
                        vMin = Math.Min(m_model.HabitatModule.HabHSC[i].HSC.Data[j].X, vMin);
                        vMax = Math.Max(m_model.HabitatModule.HabHSC[i].HSC.Data[j].X, vMax);
                    }
                    break;
                }
            }

            int nCells = Model.Grid.LC;
            float[] bEl = Model.Results.GetBottomElevation(m_Time[TimeIdx], TimeIdx, null);
            float[] wd = Model.Results.GetWaterDepth(m_Time[TimeIdx], TimeIdx, null);
            double[] dwd = null, hsc = null;
            float[] fhab = null;
            int nnn = 0;
            float[][] h;
            dwd = new double[nCells];

            m_data = new float[nCells]; // final HSC

            // Returns one row of per-cell suitability for each habitat entry; all cells 0 to LC-1
            // are requested.
            h = m_model.HabitatModule.HSC_Series(m_Time[TimeIdx], TimeIdx, wd, ref hsc, ref fhab, ref dwd, ref nnn, Enumerable.Range(0, nCells).ToArray());
            for (int i = 0; i < nCells; i++)
            {
                if (bEl[i] >= vMin && bEl[i] <= vMax)
                {
                    // Suitabilities are multiplied across all entries; for example, 0.5 and 0.8
                    // give 0.4. A product of zero or less becomes NaN, so one unsuitable factor
                    // removes the cell.
                    float fMulti = 1.0f;
                    for (int j = 0; j < m_model.HabitatModule.nHab; j++)
                        fMulti *= h[j][i];

                    m_data[i] = (fMulti > 0 ? fMulti : float.NaN);
                }
                else
                    m_data[i] = float.NaN;
            }

            m_ready = true;

            // The two-colour ramp spans the product values from low to high.
            ColorRamp = new ColorRamp();
            ColorRamp.SetColors(new int[] { 0xffffff, 0x006400 });
        }

        //-----------------------------------------------------------------------------
        public void GetData02()
        {
            if (!File.Exists(Critical.TideLine))
                return;

            if (!m_model.HabitatModule.ReadCriteriaFile(Critical.TideLine))
            {
                MessageBox.Show(Constants.CriteriaDoNotMatch, Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_ready = false;
                return;
            }

            double vMin = double.MinValue, vMax = double.MaxValue;
            for (int i = 0; i < m_model.HabitatModule.nHab; i++)
            {
                // Here the elevation limits come straight from the criteria entry's vMin and vMax
                // rather than from curve points.
                if (m_model.HabitatModule.HabitatCriteria[i].iParam == -3)
                {
                    vMin = m_model.HabitatModule.HabitatCriteria[i].vMin;
                    vMax = m_model.HabitatModule.HabitatCriteria[i].vMax;
                    break;
                }
            }

            int nCells = Model.Grid.LC;
            float[] bEl = Model.Results.GetBottomElevation(m_Time[TimeIdx], TimeIdx, null);
            float[] wd = Model.Results.GetWaterDepth(m_Time[TimeIdx], TimeIdx, null);
            double[] dwd = null, hsc = null;
            float[] fhab = null;

            int nnn = 0;
            dwd = new double[nCells];

            fhab = new float[nCells];
            m_data = new float[nCells]; // final HSC

            // hsc comes back filled with a per-cell score; only whether it is positive is used
            // below.
            m_model.HabitatModule.HabitatCriteria_Series(m_Time[TimeIdx], TimeIdx, wd, ref hsc, ref dwd, ref nnn, ref fhab, Enumerable.Range(0, nCells).ToArray());

            for (int i = 0; i < nCells; i++)
            {
                if (bEl[i] >= vMin && bEl[i] <= vMax)
                    m_data[i] = (hsc[i] > 0 ? 1.0f : float.NaN);
                else
                    m_data[i] = float.NaN;
            }

            m_ready = true;

            ColorRamp = new ColorRamp();
            ColorRamp.SingleColor = Color.DarkGreen;
            ColorRamp.Type = ColorFillStyle.Single;
        }

        /// <summary>
        /// Output times of the layer's parameter, filled in the constructor and indexed by TimeIdx
        /// and by the window indices in GetData01.
        /// </summary>
        protected double[] m_Time;

        //-----------------------------------------------------------------------------
        public void GetData01()
        {
            int iC = Model.Grid.LC;

            float duration = 0;
            bool bCont = false;
            int i1 = 0, k1 = 0;
            int j1 = 0, k = 0;


            float[] fWD = Model.Results.GetWaterDepth(m_Time[TimeIdx], TimeIdx, null);
            int nnn = 0;
            float[][] m_WaterDepth = null;
            float[][] m_WaterSurface = null;
            int ii = 0;
            // Two passes: the first uses Dur2, the second Dur1, and a pass whose duration is zero
            // or less is skipped. Each pass reallocates m_data, so when both run the Dur1 result
            // is the one kept.
            for (ii = 0; ii < 2; ii++)
            {
                bCont = false;
                duration = (ii == 0 ? Critical.Dur2 : Critical.Dur1);
                if (duration <= 0)
                    continue;

                // Steps i1 back from k1 until its time lies at least duration/24 before
                // m_Time[k1]. Reaching the first step clamps i1 to 0 and sets bCont.
                i1 = k1;
                while (m_Time[k1] - duration / 24 < m_Time[i1])
                {
                    i1--;
                    if (i1 < 1)
                    {
                        i1 = 0;
                        bCont = true;
                        break;
                    }
                }

                j1 = i1;
                // Depth and surface are reloaded only when this window has more steps than the
                // arrays already loaded (nnn).
                if (k1 - j1 + 1 > nnn)
                {
                    LoadWaterDepthAndSurface(j1, k1, bCont, ref nnn, ref m_WaterDepth, ref m_WaterSurface);

                }

                if (File.Exists(Critical.TideLine))
                {
                    List<int> ids = GetTransectCellIds(Critical.TideLine);
                    bCont = false;

                    for (i1 = j1; i1 < k1 + 1; i1++)
                    {
                        // Only steps within one time unit of the window start are checked against
                        // the transect.
                        if (m_Time[i1] > m_Time[j1] + 1)
                            break;

                        for (k = 0; k < ids.Count; k++)
                        {
                            int i2 = ids[k];

                            if (m_WaterDepth[i1 - j1][i2] < Critical.DepthMin)
                                break;
                        }

                        if (k > ids.Count)
                        {
                            bCont = true;
                            break;
                        }
                    }
                }
                else
                    bCont = true;


                m_data = new float[iC]; // final HSC
                for (int ic = 0; ic < iC; ic++)
                {
                    i1 = -1;
                    // Cells drier than Model.HOFF skip the depth and level tests.
                    if (fWD[ic] >= Model.HOFF)
                    {
                        for (i1 = j1; i1 < k1; i1++)
                        {
                            if (m_WaterDepth[i1 - j1][ic] < Critical.DepthMin || m_WaterDepth[i1 - j1][ic] > Critical.DepthMax)
                                break;
                        }

                        if (i1 > k1)
                        {
                            for (i1 = j1; i1 < k1; i1++)
                            {
                                if (m_WaterSurface[i1 - j1][ic] < Critical.LevelMin || m_WaterDepth[i1 - j1][ic] > Critical.LevelMax)
                                    break;
                            }
                        }
                    }

                    if (i1 > k1)
                        m_data[ic] = 1.0f;
                    else if (Critical.Dur2 == 0)
                        m_data[ic] = float.NaN;
                }
            }

            m_ready = true;

            ColorRamp = new ColorRamp();
            ColorRamp.SetColors(new int[] { 0xffffff, 0x006400});
        }

        //-----------------------------------------------------------------------------
        private List<int> GetTransectCellIds(string FileName)
        {
            if (!File.Exists(FileName))
                return null;

            OverlayLayer poly = new OverlayLayer(0, false);
            poly.ReadFromFile(FileName, true);

            List<int> ids = new List<int>();

            foreach (object o in poly.Objects)
            {
                if (o is Polyline3D)
                {
                    Transect t = new Transect(m_model, o as Polyline3D);
                    foreach (TransectSegment ts in t.Segments)
                        ids.Add(ts.CellId);
                }
            }

            if (ids.Count == 0)
                return null;

            return ids;
        }

        //-----------------------------------------------------------------------------
        private void LoadWaterDepthAndSurface(int i1, int k1, bool bCont, ref int nnn, ref float[][] WD, ref float[][] WS)
        {
            int iC = Model.Grid.LC;
            nnn = k1 - i1 + 1;

            ArrayResize.Resize2D(ref WD, nnn, iC);
            ArrayResize.Resize2D(ref WS, nnn, iC);

            LayerOptions layeropts = new LayerOptions(this);

            for (int i = i1; i < k1 + 1; i++)
            {
                // For a window clamped at the first step, the surface is set just below LevelMin,
                // so the level test fails, and no results are read.
                if (bCont == true)
                {
                    for (int j = 0; j < iC; j++)
                    {
                        WS[i - i1][j] = Critical.LevelMin - 1.0f;
                    }
                    continue;
                }


                WD[i - i1] = Model.Results.GetWaterDepth(m_Time[i], i, null);
                // The water surface is the first array of the parameter's plan-view values at that
                // step.
                float[][] v = Parameter.GetPlanViewValues(m_Time[i], i, layeropts);

                WS[i - i1] = v[0];
            }
        }

    }
}
