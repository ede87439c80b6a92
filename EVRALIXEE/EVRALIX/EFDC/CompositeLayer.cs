/*
 * Combines two scalar surface layers cell by cell into one displayable surface, using an
 * arithmetic kind chosen from ComposeType. AssignData takes the base and secondary surfaces and
 * copies the model, group, parameter and units from the base. It then builds or reuses a map from
 * base cells to secondary cells and fills m_data, the colour limits, the corner values and the
 * contour. AssignMap pairs cells by index when both grids are declared the same and are equal in
 * size; otherwise it finds which secondary point lies inside each base cell. AssignData2D and
 * AssignData3D apply the same kinds to plain jagged arrays by matching indices and return a new
 * array rather than filling m_data. The ini methods write and read back the work paths of the two
 * models.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    public class CompositeLayer : EE_Surface, IDisposable
    {
        /// <summary>
        /// The surface whose cells set the layout of the result; m_model is taken from it, and
        /// AssignMap walks that model's grid cells by the same index as this surface's data.
        /// </summary>
        protected EE_Surface m_base;
        /// <summary>
        /// Surface combined with the base; its points are located inside base cells when the grids
        /// differ, and it may be null.
        /// </summary>
        protected EE_Surface m_second;
        /// <summary>
        /// When true and both data arrays have the same length, cells are paired by index and no
        /// spatial search is done.
        /// </summary>
        protected bool m_samegrid;
        /// <summary>
        /// Work paths read back from the BP and SP keys of the ini section; both stay empty strings
        /// until ReadIniFile runs.
        /// </summary>
        protected string m_basePath;
        protected string m_secondPath;
        /// <summary>
        /// Selects the arithmetic applied to each cell; the names give the base's role, so Minuend
        /// gives base minus secondary and Subtrahend gives secondary minus base.
        /// </summary>
        protected ComposeType m_kind;
        /// <summary>
        /// Maps each base cell to a secondary cell index, with -1 where no secondary cell matches.
        /// It is built on the first AssignData call with a secondary layer, and reused while the
        /// two data sizes and the same-grid setting stay as they were when it was built.
        /// </summary>
        protected int[] m_index;
        /// <summary>
        /// Secondary data length and m_samegrid value recorded when m_index was last built,
        /// compared by AssignData to decide whether the map is out of date.
        /// </summary>
        private int m_mapSecondCount;
        private bool m_mapSameGrid;

        public EE_Surface BaseLayer
        {
            get { return m_base; }
            set { m_base = value; }
        }

        public EE_Surface SecondaryLayer
        {
            get { return m_second; }
            set { m_second = value; }
        }

        public ComposeType Kind
        {
            get { return m_kind; }
            set { m_kind = value; }
        }

        public string BasePath
        {
            get { return m_basePath; }
        }

        public string SecondPath
        {
            get { return m_secondPath; }
        }

        public bool SameGrid
        {
            get { return m_samegrid; }
            set { m_samegrid = value; }
        }

        /// <summary>
        /// Defaults to pairing cells by index, the Subtrahend kind and the .NET numeric format
        /// string F2, which shows two decimal places.
        /// </summary>
        public CompositeLayer(int id) : base(id)
        {
            m_samegrid = true;
            m_basePath = "";
            m_secondPath = "";

            m_kind = ComposeType.Subtrahend;
            m_type = LayerType.CompositeSurface;
            this.Format = "F2";
        }

        /// <summary>
        /// Copies another layer's settings. For a CompositeLayer, that layer's base and secondary
        /// settings go into two new EE_Surface objects with ids 0 and 1, so this layer holds its
        /// own surface objects rather than references to the other layer's. Any other EFDC_Layer
        /// goes straight to the base class, and other objects are ignored.
        /// </summary>
        public override void UpdateSetting(object layer)
        {
            if (layer is CompositeLayer)
            {
                EE_Surface bl = new EE_Surface(0);
                EE_Surface bs = new EE_Surface(1);
                bl.UpdateSetting(((CompositeLayer)layer).BaseLayer);
                bs.UpdateSetting(((CompositeLayer)layer).SecondaryLayer);
                base.UpdateSetting((CompositeLayer)layer);
                
                this.BaseLayer = bl;
                this.SameGrid = (((CompositeLayer)layer).SameGrid);
                this.Kind = (((CompositeLayer)layer).Kind);
                this.SecondaryLayer = bs;

                // Set after base.UpdateSetting so this layer reports CompositeSurface whatever
                // type the copied settings carried.
                this.Type = LayerType.CompositeSurface;
            }
            else if (layer is EFDC_Layer)
            {
                base.UpdateSetting((EFDC_Layer)layer);
            }
        }

        /// <summary>
        /// Builds m_index with one entry per base cell. Base cells are read from m_model.Grid.Cells
        /// by the same index as the base data, so m_model must already be the base surface's model;
        /// AssignData sets it before calling here.
        /// </summary>
        void AssignMap()
        {
            int n = m_base.Data.Length;
            m_index = new int[n];
            if (m_second.Data == null || m_base.Data == null)
            { 
                return;  
            }
            m_mapSecondCount = m_second.Data.Length;
            m_mapSameGrid = m_samegrid;

            // Example: 500 base values and 500 secondary values with SameGrid true give m_index[i]
            // = i, while 500 against 480 falls through to the spatial search even with SameGrid
            // true.
            if (this.m_samegrid && m_base.Data.Length == m_second.Data.Length)
            {
                for (int i = 0; i < n; i++)
                {
                    m_index[i] = i;
                }    
                return;           
            }

            // Each base cell gets its own parallel iteration, and iterations write disjoint slots
            // of m_index. The secondary points are scanned in order, and the first whose X and Y
            // fall inside the cell is kept; a cell with no such point stays -1. The work grows
            // with the base count times the secondary count.
            System.Threading.Tasks.Parallel.For(0, n, (a) =>
            {
                m_index[a] = -1;
                Cell c = m_model.Grid.Cells[a];
                for (int i = 0; i < m_second.Data.Length; i++)
                {
                    Point3D p = m_second.Point3D(i);
                    if (c.Contains(p.X, p.Y, false))
                    {
                        m_index[a] = i;
                        break;
                    }
                }
            });

        }

        /// <summary>
        /// Combines the two surfaces into m_data, then updates the colour limits, corner values and
        /// contour. With no secondary layer, the base data is shown unchanged.
        /// </summary>
        public void AssignData(EE_Surface primary, EE_Surface secondary)
        {
            // The arguments replace BaseLayer and SecondaryLayer, so a later call to the
            // parameterless AssignData repeats this same combination.
            m_base = primary;
            m_second = secondary;
			
            // Model, group, parameter and units come from the base, so AssignMap and the contour
            // both use the base model's grid.
            m_model = m_base.Model;
            m_group = m_base.Group;
            m_par = m_base.Parameter;
            m_units = m_base.Units;

            if (m_second == null)
            {
                base.Update2DH(primary.Data);
                return;
            }

            // The map is rebuilt when either data size or the same-grid setting has changed.
            if (m_index == null || m_index.Length != m_base.Data.Length
                || m_mapSecondCount != m_second.Data.Length || m_mapSameGrid != m_samegrid)
            {
                AssignMap();
            }

            // Set up the composite.
            m_min = float.MaxValue;
            m_max = float.MinValue;
            int a;
            // Every base cell is computed, paired through m_index. When the secondary array is
            // longer, the extra slots keep their default value of 0 and do not count toward min
            // or max.
            int basemin = primary.Data.Length;
            int basemax = Math.Max(primary.Data.Length, secondary.Data.Length);
            m_data = new float[basemax];

            // Worked example with base 3 and secondary 4: Addition 7, Minuend -1, Subtrahend 1,
            // Multiplication 12, Dividend 0.75, Divisor about 1.33, Hypot 5. A kind with no case
            // here leaves m_data all zeros.
            switch (m_kind)
            {
                case ComposeType.Addition:
                    for (int i = 0; i < basemin; i++)
                    {
                        a = m_index[i];
                        // Unmatched base cells become NaN, and the continue skips the min and max
                        // updates for them.
                        if (a < 0)
                        {  m_data[i] = float.NaN; continue; }
                        m_data[i] = primary.Data[i] + m_second.Data[a];
                        if (m_min > m_data[i]) m_min = m_data[i];
                        if (m_max < m_data[i]) m_max = m_data[i];
                    }
                    break;
                case ComposeType.Minuend:
                    for (int i = 0; i < basemin; i++)
                    {
                        a = m_index[i];
                        if (a < 0)
                        { m_data[i] = float.NaN; continue; }
                        m_data[i] = primary.Data[i] - m_second.Data[a];
                        if (m_min > m_data[i]) m_min = m_data[i];
                        if (m_max < m_data[i]) m_max = m_data[i];
                    }
                    break;
                case ComposeType.Subtrahend:
                    for (int i = 0; i < basemin; i++)
                    {
                        a = m_index[i];
                        if (a < 0)
                        { m_data[i] = float.NaN; continue; }
                        m_data[i] = m_second.Data[a] - primary.Data[i];
                        if (m_min > m_data[i]) m_min = m_data[i];
                        if (m_max < m_data[i]) m_max = m_data[i];
                    }
                    break;
                case ComposeType.Multiplication:
                    for (int i = 0; i < basemin; i++)
                    {
                        a = m_index[i];
                        if (a < 0)
                        { m_data[i] = float.NaN; continue; }
                        m_data[i] = primary.Data[i] * m_second.Data[a];
                        if (m_min > m_data[i]) m_min = m_data[i];
                        if (m_max < m_data[i]) m_max = m_data[i];
                    }
                    break;
                case ComposeType.Dividend:
                    for (int i = 0; i < basemin; i++)
                    {
                        a = m_index[i];
                        if (a < 0)
                        { m_data[i] = float.NaN; continue; }
                        // Under float rules, a zero secondary value gives plus or minus infinity,
                        // or NaN for 0/0. An infinity does reach m_min or m_max, but a NaN does
                        // not.
                        m_data[i] = primary.Data[i] / m_second.Data[a];
                        if (m_min > m_data[i]) m_min = m_data[i];
                        if (m_max < m_data[i]) m_max = m_data[i];
                    }
                    break;
                case ComposeType.Divisor:
                    for (int i = 0; i < basemin; i++)
                    {
                        a = m_index[i];
                        if (a < 0)
                        { m_data[i] = float.NaN; continue; }
                        // The same float rule applies here, with the base value as the divisor.
                        m_data[i] = m_second.Data[a] / primary.Data[i];
                        if (m_min > m_data[i]) m_min = m_data[i];
                        if (m_max < m_data[i]) m_max = m_data[i];
                    }
                    break;
                case ComposeType.Hypot:
                    for (int i = 0; i < basemin; i++)
                    {
                        a = m_index[i];
                        if (a < 0)
                        { m_data[i] = float.NaN; continue; }
                        m_data[i] = (float)Math.Sqrt(m_second.Data[a] * m_second.Data[a] + primary.Data[i] * primary.Data[i]);
                        if (m_min > m_data[i]) m_min = m_data[i];
                        if (m_max < m_data[i]) m_max = m_data[i];
                    }
                    break;
            }
            // Corner values are computed only when interpolating. When this is off,
            // ChangePropertiesClick computes them itself before it builds a contour.
            if (m_interp)
            {
                m_values = m_model.Grid.GetCornerValues(m_data);
            }
            // Only an automatic colour ramp follows the new range; a fixed ramp keeps its limits.
            if (m_colorramp.IsAuto)
            {
                m_colorramp.SetLimits(m_min, m_max);
            }

            m_ready = true;
            // Cleared only after m_data and the limits are final, so no display list built from
            // the earlier data is kept.
            base.ClearDisplayList();

            // A contour is created only when contours are shown and none exists yet; an existing
            // contour is left as it is.
            if (m_showContour && m_contour == null)
            {
                m_contour = new EE_Contour(m_model, m_colorramp, this.TimeIdx, m_data, m_values, this.Parameter.ID);
            }
        }

        /// <summary>
        /// Shows the surface options dialog centred on the manager's parent. On OK it recomputes
        /// from BaseLayer and SecondaryLayer, logs the change, updates the colour bar and contour,
        /// rescales the view and notifies listeners. Cancelling changes nothing here.
        /// </summary>
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            frmSurfaceOptions dlg = new frmSurfaceOptions(this);
            Utilities.SetControlCenter(this.Manager.Parent, dlg);

            if (dlg.ShowDialog(m_manager.Parent) == DialogResult.OK)
            {
                // Recomputed first so the colour ramp, contour and view handled below all see the
                // new data.
                AssignData();

                TrackLogs.InsertCode(20001, "");

                if (m_colorbar != null)
                {
                    m_colorbar.ColorRamp = m_colorramp;
                }

                // When a secondary layer is set, AssignData already creates a missing contour.
                // This branch covers any case where no contour exists after that call, and it also
                // copies IsReverse from the ramp.
                if (m_showContour && m_contour == null)
                {
                    // AssignData fills m_values only when m_interp is true, so here it is computed
                    // before the contour needs it.
                    if (!m_interp)
                    {
                        m_values = m_model.Grid.GetCornerValues(m_data);
                    }
                    m_contour = new EE_Contour(m_model, m_colorramp, this.TimeIdx, m_data, m_values, this.Parameter.ID);
                    m_contour.IsReverse = m_colorramp.IsReverse;
                }

                AutoScaleView();
                m_manager.RefreshData(null);
                OnPropertiesChanged(sender, e);
            }
        }

        /// <summary>
        /// Combines two 3D jagged arrays element by element with the current kind, pairing equal
        /// indices without using m_index. It returns null if either array is null or if primary is
        /// empty. Each dimension is read from the first element at that level only.
        /// </summary>
        public float[][][] AssignData3D(float[][][] primary, float[][][] secondary)
        {
            m_min = float.MaxValue;
            m_max = float.MinValue;
            if (secondary == null || primary == null)
            {
                return null;
            }

            float[][][] value = null;
            // Set up the composite.
            if (primary == null || primary.Length < 1)
            {
                return null;
            }

            int p1 = primary.Length;
            int i1 = primary[0].Length;
            int i2 = primary[0][0].Length;

            int s1 = secondary.Length;
            int s2 = secondary[0].Length;
            int s3 = secondary[0][0].Length;

            // Each dimension is the smaller of the two; for example, primary 10x5x3 with secondary
            // 8x5x4 gives an 8x5x3 result.
            p1 = Math.Min(p1, s1);
            i1 = Math.Min(i1, s2);
            i2 = Math.Min(i2, s3);

            ArrayResize.Resize3D(ref value, p1, i1, i2);

            switch (m_kind)
            {
                case ComposeType.Addition:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < i1; j++)
                        {
                            for (int n = 0; n < i2; n++)
                            {
                                value[i][j][n] = primary[i][j][n] + secondary[i][j][n];
                            }
                        }
                    }
                    break;
                case ComposeType.Minuend:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < i1; j++)
                        {
                            for (int n = 0; n < i2; n++)
                            {
                                value[i][j][n] = primary[i][j][n] - secondary[i][j][n];
                            }
                        }
                    }
                    break;
                case ComposeType.Subtrahend:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < i1; j++)
                        {
                            for (int n = 0; n < i2; n++)
                            {
                                value[i][j][n] = secondary[i][j][n] - primary[i][j][n];
                            }
                        }
                    }
                    break;
                case ComposeType.Multiplication:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < i1; j++)
                        {
                            for (int n = 0; n < i2; n++)
                            {
                                value[i][j][n] = primary[i][j][n] * secondary[i][j][n];
                            }
                        }
                    }
                    break;
                case ComposeType.Dividend:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < i1; j++)
                        {
                            for (int n = 0; n < i2; n++)
                            {
                                value[i][j][n] = primary[i][j][n] / secondary[i][j][n];
                            }
                        }
                    }
                    break;
                case ComposeType.Divisor:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < i1; j++)
                        {
                            for (int n = 0; n < i2; n++)
                            {
                                value[i][j][n] = secondary[i][j][n] / primary[i][j][n];
                            }
                        }
                    }
                    break;
                case ComposeType.Hypot:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < i1; j++)
                        {
                            for (int n = 0; n < i2; n++)
                            {
                                value[i][j][n] = (float)Math.Sqrt(secondary[i][j][n] * secondary[i][j][n]
                                    + primary[i][j][n] * primary[i][j][n]);
                            }
                        }
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Works like AssignData3D in two dimensions: the same kinds, pairing by equal indices, and
        /// a null result when either array is null or empty.
        /// </summary>
        public float[][] AssignData2D(float[][] primary, float[][] secondary)
        {
            m_min = float.MaxValue;
            m_max = float.MinValue;
            float[][] value = null;
            // Set up the composite.
            if (primary == null || primary.Length < 1)
            {
                return null;
            }

            if (secondary == null || secondary.Length < 1)
            {
                return null;
            }

            int p1 = primary.Length;
            int p3 = primary[0].Length;

            int s1 = secondary.Length;
            int s3 = secondary[0].Length;

            p1 = Math.Min(p1, s1);
            p3 = Math.Min(p3, s3);

            // The result keeps every primary row but only the smaller column count. For example,
            // primary 6x4 with secondary 5x5 gives 6 rows of 4; rows 0 to 4 are computed and row 5
            // is left as Resize2D made it.
            ArrayResize.Resize2D(ref value, primary.Length, p3);

            switch (m_kind)
            {
                case ComposeType.Addition:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < p3; j++)
                        {
                            value[i][j] = primary[i][j] + secondary[i][j];
                        }
                    }
                    break;
                case ComposeType.Minuend:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < p3; j++)
                        {
                            value[i][j] = primary[i][j] - secondary[i][j];
                        }
                    }
                    break;
                case ComposeType.Subtrahend:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < p3; j++)
                        {
                            value[i][j] = secondary[i][j] - primary[i][j];
                        }
                    }
                    break;
                case ComposeType.Multiplication:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < p3; j++)
                        {
                            value[i][j] = primary[i][j] * secondary[i][j];
                        }
                    }
                    break;
                case ComposeType.Dividend:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < p3; j++)
                        {
                            value[i][j] = primary[i][j] / secondary[i][j];
                        }
                    }
                    break;
                case ComposeType.Divisor:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < p3; j++)
                        {
                            value[i][j] = secondary[i][j] / primary[i][j];
                        }
                    }
                    break;
                case ComposeType.Hypot:
                    for (int i = 0; i < p1; i++)
                    {
                        for (int j = 0; j < p3; j++)
                        {
                            value[i][j] = (float)Math.Sqrt(secondary[i][j] * secondary[i][j] 
                                + primary[i][j] * primary[i][j]);
                        }
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Recomputes from whatever BaseLayer and SecondaryLayer currently hold.
        /// </summary>
        public void AssignData()
        {
            AssignData(BaseLayer, SecondaryLayer);
        }

        /// <summary>
        /// Write the data to the provided stream. 
        /// </summary>
        /// <param name="fo">TextWrite file</param>
        /// <param name="Section">Section name for ini file is this object is used as a method in a model.</param>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            // Base settings are written first, and BP and SP follow only when both layers are set.
            // WriteLine adds its own line break after the embedded one, so each entry is followed
            // by an empty line.
            base.WriteIniFile(fo, Section);

            if (m_base != null && m_second != null)
            {
                fo.WriteLine("BP={0}\r\n", m_base.Model.WorkPath);
                fo.WriteLine("SP={0}\r\n", m_second.Model.WorkPath);
            }
        }

        /// <summary>
        /// Method to read section(Section) from ini file.
        /// </summary>
        /// <param name="fi">IniFile</param>
        /// <param name="Section">Section name for ini file is this object is used as a method in a model.</param>
        public override void ReadIniFile(IniFile fi, string Section)
        {
            // Only the two paths are read here, and a missing key gives an empty string; BaseLayer
            // and SecondaryLayer are not set by this method.
            m_basePath = fi.ReadString(Section, "BP", "");
            m_secondPath = fi.ReadString(Section, "SP", "");

            base.ReadIniFile(fi, Section);
        }
    }
        
}
