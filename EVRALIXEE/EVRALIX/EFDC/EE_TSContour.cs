/*
 * Builds a contour of one model parameter at one cell, plotted as time against elevation, and
 * draws it as coloured quadrilaterals. The constructor reads the parameter for each layer from the
 * cell's bottom active layer upward over the chosen time range. It also reads a per-time cell
 * value from wc_detail.out, which scales layer thicknesses into elevations, and stores one TSValue
 * per time step. It then sets the layer's ColorRamp limits to the value range found and turns each
 * pair of neighbouring time steps into one quad per layer in RetValues. Draw fills those quads
 * with ramp colours, and UpdateColorRamp puts the limits back to the range saved while reading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// This represents a Time-Series contour for a cell and layer
    /// </summary>
    public class EE_TSContour
    {
        /// <summary>
        /// One time step at the cell: Time comes from Results.Times, and Elevation and Values are
        /// indexed by layer from 0 to KC-1, with entries below layer KL-1 left at zero.
        /// </summary>
        public class TSValue
        {
            public double Time;
            public double[] Elevation;
            public float[] Values;

            public TSValue()
            {
            }
        }

        /// <summary>
        /// One quadrilateral of the contour. GetContours fills pts with (time, elevation) corners
        /// ordered lower-left, upper-left, upper-right, lower-right, and fills Values with the
        /// parameter at each corner. It fills only pts and Values, while Draw reads dPts, dMin and
        /// dMax.
        /// </summary>
        public class RetValue
        {
            public DataPoint pMin;
            public DataPoint pMax;
            public DataPoint[] pts;
            public PointF dMin;
            public PointF dMax;
            public PointF[] dPts;
            public double[] Values;

            public RetValue()
            {
                pMin = new DataPoint();
                pMax = new DataPoint();
                pts = new DataPoint[4];
                dPts = new PointF[4];
                Values = new double[4];
            }
        }

        #region Properties
        /// <summary>
        /// Quads in the order GetContours adds them: by time step, then by layer from the bottom
        /// active one upward.
        /// </summary>
        public List<RetValue> RetValues;
        private Cell m_cell;
        private List<TSValue> m_tsValues;
        /// <summary>
        /// Range of all parameter values read across time steps and layers; the constructor uses it
        /// as the ColorRamp limits.
        /// </summary>
        protected double m_zMin;
        protected double m_zMax;
        public double sMin, sMax;
        /// <summary>
        /// Range over the time steps of the first value ReadCellData returns for the cell.
        /// </summary>
        protected float m_elevMin;
        protected float m_elevMax;
        /// <summary>
        /// m_end is passed by reference to GetDataTS, so it can change while values are read.
        /// </summary>
        protected int m_start;
        protected int m_end;
        protected EFDC_Layer m_layer;
        protected Model m_model;
        protected ColorRamp m_colors;

        public double zMin { get { return m_zMin; } }
        public double zMax { get { return m_zMax; } }
        public float ElevMin { get { return m_elevMin; } }
        public float ElevMax { get { return m_elevMax; } }

        /// <summary>
        /// Returns the numeric format string used to provide the number of decimal places
        /// used in the legend value label.
        /// </summary>
        public string LabelFormat
        {
            get
            {
                // For example, LabelFixed true with LabelPrec 2 gives "F2", two decimal places;
                // with LabelFixed false an empty string is returned.
                if (!LabelFixed)
                    return "";
                else
                    return String.Format("F{0}", LabelPrec);
            }
        }

        public ColorRamp ColorRamp { get { return m_colors; } }
        public bool LabelFixed;
        public int LabelPrec;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new instance of this and associates it with the model and the parameter of interest.
        /// </summary>
        public EE_TSContour(int start, int end, Cell cell, EFDC_Layer layer, Model model)
        {
            RetValues = new List<RetValue>();
            m_tsValues = new List<TSValue>();
            LabelFixed = true;
            LabelPrec = 2;
            m_cell = cell;
            m_model = model;
            m_layer = layer;
            // A start of 0 or below becomes 1, so the earliest time read is Results.Times[1].
            m_start = start > 0 ? start : 1;
            m_end = end;
            m_colors = layer.ColorRamp;
            // GetValues must run first, because both the ramp limits and the quads come from the
            // m_tsValues and m_zMin/m_zMax it fills.
            GetValues();

            // With no time steps m_zMin and m_zMax stay at their MaxValue/MinValue seeds, so the
            // ramp and the quads are left alone.
            if (m_tsValues.Count > 0)
            {
                // The float casts round the limits to single precision, the same as
                // UpdateColorRamp, so both calls give equal limits.
                m_colors.SetLimits((double)(float)m_zMin, (double)(float)m_zMax);
                GetContours();
            }
        }
        #endregion

        private void SetPlan(double x, double y, double z, ref Point3D pt)
        {
            pt = new Point3D(x, y, z);
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        private void GetValues()
        {
            // For example, start 1 and end 10 give 10 time steps.
            int count = m_end - m_start + 1;
            int id;
            float[] x = new float[count];
            float[][] aX = null;
            // aX[l][t] holds layer l's value at time step t.
            ArrayResize.Resize2D(ref aX, m_model.Grid.KC, count);
            List<Cell> lstCells = new List<Cell>();
            lstCells.Add(m_cell);
            double[] times = m_model.GetTimes(m_layer.Parameter.ID, false);
            float[][][] aTData;
            string sLayerName = m_layer.Name;
            // GetDataTS takes the layer as a 1-based number, hence l + 1, and may return a smaller
            // m_end.
            for (int l = m_cell.KL - 1; l < m_model.Grid.KC; l++)
            {
                aTData = EFDC_Layers.GetDataTS(lstCells, m_model, m_layer.Parameter.ID, times, m_start, ref m_end, l + 1, null, m_layer, m_layer.ClassOption, m_layer.StationId, m_layer.BlockTimeId, m_layer.ToxicOption, 0, 0, 0, 0, null);
                if (aTData != null)
                {
                    // Copies only as many steps as were both returned and allocated.
                    int end = Math.Min(aTData[0].Length, count);
                    for (int t = 0; t < end; t++)
                        aX[l][t] = aTData[0][t][0];
                }
            }
            // Puts back the layer name read before the loop.
            m_layer.Name = sLayerName;
            // count shrinks if m_end came back smaller; for example, end 10 reduced to 8 with
            // start 1 gives 8 steps.
            count = Math.Min(count, m_end - m_start + 1);
            m_elevMin = float.MaxValue;
            m_elevMax = float.MinValue;
            m_zMin = double.MaxValue;
            m_zMax = double.MinValue;
            OutputWS p = m_model.Results.OutputWS;
            // The file is opened only if needed but is closed at the end either way.
            if (!p.IsOpened)
                p.Open(System.IO.Path.Combine(m_model.WorkPath, "wc_detail.out"), false);
            int[] iLOutIDs = new int[] { m_cell.ID - 1 };

            for (int t = 0; t < count; t++)
            {
                TSValue v = new TSValue();
                v.Time = m_model.Results.Times[m_start + t];
                v.Elevation = new double[m_model.Grid.KC];
                v.Values = new float[m_model.Grid.KC];
                id = t + m_start;
                x = p.ReadCellData(id, iLOutIDs);
                m_elevMin = Math.Min(m_elevMin, x[0]);
                m_elevMax = Math.Max(m_elevMax, x[0]);
                float y = 0;
                for (int l = m_cell.KL - 1; l < m_model.Grid.KC; l++)
                {
                    // Elevation is cumulative from zero: each layer adds its DZCK for this cell
                    // times x[0]. For example, factors 0.25 and 0.75 with x[0] = 4 give elevations
                    // 1 and then 4.
                    y += m_model.Grid.DZCK(m_cell.ID - 1, l, 1) * x[0];
                    v.Elevation[l] = y;
                    v.Values[l] = aX[l][t];
                    if (m_zMin > aX[l][t])
                        m_zMin = aX[l][t];
                    if (m_zMax < aX[l][t])
                        m_zMax = aX[l][t];
                }
                m_tsValues.Add(v);
            }
            // sMin and sMax keep the read range so UpdateColorRamp can restore it after m_zMin and
            // m_zMax are overwritten, as SetColorRamp does.
            sMin = m_zMin;
            sMax = m_zMax;
            if (p.IsOpened)
                p.Close();
        }

        private void SetColorRamp()
        {
            // Recomputes the range from stored values over time steps 0 through Count-2, so the
            // last step's values are not included.
            m_zMin = double.MaxValue;
            m_zMax = double.MinValue;
            for (int t = 0; t < m_tsValues.Count - 1; t++)
            {
                for (int l = m_cell.KL - 1; l < m_cell.Grid.KC; l++)
                {
                    if (m_zMin > m_tsValues[t].Values[l])
                        m_zMin = m_tsValues[t].Values[l];
                    if (m_zMax < m_tsValues[t].Values[l])
                        m_zMax = m_tsValues[t].Values[l];
                }
            }
        }

        /// <summary>
        /// Vertically interpolates a value from two values and elevations.
        /// </summary>
        /// <param name="value1">The first value</param>
        /// <param name="value2">The second value</param>
        /// <param name="Elev1">The first elevation</param>
        /// <param name="Elev2">The second elevation</param>
        /// <param name="Elev3">Where the value needs to be interpolated for</param>
        private double VInterpolateValue(double value1, double value2, double Elev1, double Elev2, double Elev3)
        {
            // Straight-line interpolation in elevation. For example, values 10 and 20 at
            // elevations 0 and 2 give 15 at elevation 1, and Elev3 equal to Elev1 returns value1
            // exactly.
            double retValue = value1;
            try
            {
                // Equal elevations would divide by zero. In that case value1 is returned unless
                // Elev3 lies above Elev2, which gives value2.
                if (Elev2 - Elev1 != 0)
                    retValue = (value1 * (Elev3 - Elev2) + value2 * (Elev1 - Elev3)) / (Elev1 - Elev2);
                else if (Elev3 <= Elev1)
                    retValue = value1;
                else if (Elev3 > Elev2)
                    retValue = value2;
            }
            catch { }
            return retValue;
        }

        private void IsobarContourValues(DataPoint[] p, ref DataPoint prealZ1, ref DataPoint prealZ2)
        {
            // Midpoints of the left edge (corners 0 and 3) and of the right edge (corners 1 and
            // 2).
            DataPoint pt1 = new DataPoint((p[0].X + p[3].X) / 2.0, (p[0].Y + p[3].Y) / 2.0, (p[0].Z + p[3].Z) / 2.0);
            DataPoint pt2 = new DataPoint((p[1].X + p[2].X) / 2.0, (p[1].Y + p[2].Y) / 2.0, (p[1].Z + p[2].Z) / 2.0);
            // Finds X and Y where the line between the midpoints reaches Z equal to m_zMin and
            // m_zMax; the Y results are narrowed to float.
            prealZ1.X = VInterpolateValue(pt1.X, pt2.X, pt1.Z, pt2.Z, m_zMin);
            prealZ1.Y = (float)(VInterpolateValue(pt1.Y, pt2.Y, pt1.Z, pt2.Z, m_zMin));
            prealZ2.X = VInterpolateValue(pt1.X, pt2.X, pt1.Z, pt2.Z, m_zMax);
            prealZ2.Y = (float)(VInterpolateValue(pt1.Y, pt2.Y, pt1.Z, pt2.Z, m_zMax));
        }

        /// <summary>
        /// Gets the contours.
        /// </summary>
        private void GetContours()
        {
            // With a single time step the loop below also adds nothing, since each quad needs a
            // pair of steps.
            if (m_tsValues.Count == 0)
                return;

            DataPoint[] p = new DataPoint[4];
            for (int t = 0; t < m_tsValues.Count - 1; t++)
            {
                // A single layer gives one quad from elevation 0 to Elevation[0]. Its left corners
                // take the value at step t and its right corners the value at step t + 1.
                if (m_cell.Grid.KC == 1)
                {
                    p[0] = new DataPoint(m_tsValues[t].Time, 0, m_tsValues[t].Values[0]);
                    p[1] = new DataPoint(m_tsValues[t].Time, m_tsValues[t].Elevation[0], m_tsValues[t].Values[0]);
                    p[2] = new DataPoint(m_tsValues[t + 1].Time, m_tsValues[t + 1].Elevation[0], m_tsValues[t + 1].Values[0]);
                    p[3] = new DataPoint(m_tsValues[t + 1].Time, 0, m_tsValues[t + 1].Values[0]);
                    RetValue rvalue = new RetValue();
                    for (int i = 0; i < 4; i++)
                    {
                        rvalue.pts[i] = new DataPoint();
                        rvalue.pts[i].X = p[i].X;
                        rvalue.pts[i].Y = p[i].Y;
                        rvalue.Values[i] = p[i].Z;
                    }
                    RetValues.Add(rvalue);
                }
                else
                {
                    for (int l = m_cell.KL - 1; l < m_cell.Grid.KC; l++)
                    {
                        // The bottom active layer's quad starts at elevation zero. Its lower-right
                        // corner takes a value interpolated at elevation zero between this layer
                        // and the one above, or this layer's own value when it is the top one.
                        if (l == m_cell.KL - 1)
                        {
                            double interp = l + 1 < m_tsValues[t].Values.Length ? VInterpolateValue(m_tsValues[t].Values[l], m_tsValues[t].Values[l + 1], m_tsValues[t].Elevation[l], m_tsValues[t].Elevation[l + 1], 0) : m_tsValues[t].Values[l];
                            p[0] = new DataPoint(m_tsValues[t].Time, 0, m_tsValues[t].Values[l]);
                            p[1] = new DataPoint(m_tsValues[t].Time, m_tsValues[t].Elevation[l], m_tsValues[t].Values[l]);
                            p[2] = new DataPoint(m_tsValues[t + 1].Time, m_tsValues[t + 1].Elevation[l], m_tsValues[t + 1].Values[l]);
                            interp = l + 1 < m_tsValues[t + 1].Values.Length ? VInterpolateValue(m_tsValues[t + 1].Values[l], m_tsValues[t + 1].Values[l + 1], m_tsValues[t + 1].Elevation[l], m_tsValues[t + 1].Elevation[l + 1], 0) : m_tsValues[t + 1].Values[l];
                            p[3] = new DataPoint(m_tsValues[t + 1].Time, 0, interp);
                        }
                        else
                        {
                            // Layers above the bottom one span Elevation[l-1] to Elevation[l]. The
                            // lower corners take layer l-1's values and the upper corners layer
                            // l's values.
                            p[0] = new DataPoint(m_tsValues[t].Time, m_tsValues[t].Elevation[l - 1], m_tsValues[t].Values[l - 1]);
                            p[1] = new DataPoint(m_tsValues[t].Time, m_tsValues[t].Elevation[l], m_tsValues[t].Values[l]);
                            p[2] = new DataPoint(m_tsValues[t + 1].Time, m_tsValues[t + 1].Elevation[l], m_tsValues[t + 1].Values[l]);
                            p[3] = new DataPoint(m_tsValues[t + 1].Time, m_tsValues[t + 1].Elevation[l - 1], m_tsValues[t + 1].Values[l - 1]);
                        }
                        RetValue rvalue = new RetValue();
                        // Copies the corners, moving each point's Z into Values.
                        for (int i = 0; i < 4; i++)
                        {
                            rvalue.pts[i] = new DataPoint();
                            rvalue.pts[i].X = p[i].X;
                            rvalue.pts[i].Y = p[i].Y;
                            rvalue.Values[i] = p[i].Z;
                        }
                        RetValues.Add(rvalue);
                    }
                }
            }
        }

        /// <summary>
        ///  Updates the color ramp limits using the saved min and max default values.
        /// </summary>
        public void UpdateColorRamp()
        {
            // Restores the limits read at construction, rounded through float as in the
            // constructor.
            m_colors.SetLimits((double)(float)this.sMin, (double)(float)this.sMax);
        }

        public void Draw(Graphics g)
        {
            // Both colours are replaced before any quad is drawn.
            Pen p = new Pen(Color.Black, 2);
            SolidBrush b = new SolidBrush(Color.Blue);
            for (int i = 0; i < RetValues.Count; i++)
            {
                // Quads whose dMin equals dMax are not drawn.
                if (RetValues[i].dMin != RetValues[i].dMax)
                {
                    // The previous brush is disposed before a new one replaces it, so only one
                    // brush is held at a time.
                    b.Dispose();
                    // Colour comes from the mean of the four corner values; for example, 1, 2, 3
                    // and 4 give 2.5.
                    b = new SolidBrush(m_colors.Interpolate((float)RetValues[i].Values.Average(), false));
                    g.FillPolygon(b, RetValues[i].dPts, System.Drawing.Drawing2D.FillMode.Winding);
                    p.Color = b.Color;
                    // The outline uses the fill colour with the 2-pixel pen.
                    g.DrawPolygon(p, RetValues[i].dPts);
                }
            }
            b.Dispose();
            p.Dispose();
        }
    }
}
