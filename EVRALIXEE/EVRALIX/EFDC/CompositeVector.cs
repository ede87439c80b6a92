/*
 * Combines two 2D vector layers cell by cell into one vector layer, using the same ComposeType
 * kinds as the scalar composite. AssignData copies the model, group, parameter and units from the
 * base vector layer and builds or reuses m_index to pair each base cell with a secondary cell. It
 * then writes three combined components per cell into ex, tracking a single minimum and maximum
 * across all components. AssignMap pairs cells by index when the grids are declared the same and
 * equal in size; otherwise it locates secondary points inside base grid cells. With no secondary
 * layer, the base values go to Update2DH instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    public class CompositeVector : EE_Vector2D, IDisposable
    {
        protected EE_Vector2D m_base;
        protected EE_Vector2D m_second;
        /// <summary>
        /// When true and both value arrays have the same length, cells are paired by index and no
        /// spatial search is done.
        /// </summary>
        protected bool m_samegrid;
        protected string m_basePath;
        protected string m_secondPath;
        /// <summary>
        /// Arithmetic applied to each component; Minuend is base minus secondary, and Subtrahend is
        /// secondary minus base.
        /// </summary>
        protected ComposeType m_kind;
        /// <summary>
        /// Maps each base cell to a secondary cell index, with -1 where none matches. It is built
        /// once and reused while the field sizes and the same-grid setting stay the same.
        /// </summary>
        protected int[] m_index;
        /// <summary>
        /// Secondary value count and m_samegrid value recorded when m_index was last built,
        /// compared by AssignData to detect an out-of-date map.
        /// </summary>
        private int m_mapSecondCount;
        private bool m_mapSameGrid;

        public EE_Vector2D BaseLayer
        {
            get { return m_base; }
            set { m_base = value; }
        }

        public EE_Vector2D SecondaryLayer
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
        /// Defaults to index pairing and the Subtrahend kind.
        /// </summary>
        public CompositeVector(int id) : base(id)
        {
            m_samegrid = true;
            m_basePath = "";
            m_secondPath = "";

            m_kind = ComposeType.Subtrahend;
            m_type = LayerType.CompositeSurface;
        }

        /// <summary>
        /// For a CompositeVector, the other layer's base and secondary settings go into two new
        /// EE_Vector2D objects with ids 0 and 1, followed by the composite settings; Type then
        /// becomes CompositeVelocity. Any other EFDC_Layer goes to the base class, and other
        /// objects are ignored.
        /// </summary>
        public override void UpdateSetting(object layer)
        {
            if (layer is CompositeVector)
            {
                EE_Vector2D bl = new EE_Vector2D(0);
                EE_Vector2D bs = new EE_Vector2D(1);
                bl.UpdateSetting(((CompositeVector)layer).BaseLayer);
                bs.UpdateSetting(((CompositeVector)layer).SecondaryLayer);
                base.UpdateSetting((CompositeVector)layer);

                this.BaseLayer = bl;
                this.SameGrid = (((CompositeVector)layer).SameGrid);
                this.Kind = (((CompositeVector)layer).Kind);
                this.SecondaryLayer = bs;

                this.Type = LayerType.CompositeVelocity;
            }
            else if (layer is EFDC_Layer)
            {
                base.UpdateSetting((EFDC_Layer)layer);
            }
        }

        /// <summary>
        /// Builds one m_index entry per base cell. Base cells are read from m_model.Grid.Cells by
        /// the same index as the base values, which is why AssignData sets m_model from the base
        /// before calling here.
        /// </summary>
        void AssignMap()
        {
            int n = m_base.Values.Length;
            m_index = new int[n];
            m_mapSecondCount = m_second.Values.Length;
            m_mapSameGrid = m_samegrid;

            // Example: 300 base cells and 300 secondary cells with SameGrid true give m_index[i] =
            // i; any size difference, or SameGrid false, uses the search below.
            if (m_samegrid && m_base.Values.Length == m_second.Values.Length)
            {
                for (int i = 0; i < n; i++)
                {
                    m_index[i] = i;
                }
                return;
            }

            // Iterations write disjoint slots of m_index. For each base cell the secondary points
            // are scanned in order, and the first whose X and Y lie inside the cell is kept; a
            // cell with no such point stays -1.
            System.Threading.Tasks.Parallel.For(0, n, (a) =>
            {
                m_index[a] = -1;
                Cell c = m_model.Grid.Cells[a];
                for (int i = 0; i < m_second.Values.Length; i++)
                {
                    Point3D p = m_second.Point3D(i, 0);
                    if (c.Contains(p.X, p.Y, false))
                    {
                        m_index[a] = i;
                        break;
                    }
                }
            });
        }

        public void AssignData(EE_Vector2D primary, EE_Vector2D secondary)
        {
            // The arguments replace BaseLayer and SecondaryLayer, so a later call to the
            // parameterless AssignData repeats this same combination.
            m_base = primary;
            m_second = secondary;

            m_model = m_base.Model;
            m_group = m_base.Group;
            m_par = m_base.Parameter;
            m_units = m_base.Units;

            if (m_second == null)
            {
                Update2DH(primary.Values);
                return;
            }

            // The map is rebuilt when either field changes size or the same-grid setting changes.
            if (m_index == null || m_index.Length != m_base.Values.Length
                || m_mapSecondCount != m_second.Values.Length || m_mapSameGrid != m_samegrid)
            {
                AssignMap();
            }

            // Set up the composite.
            m_min = float.MaxValue;
            m_max = float.MinValue;
            int i;
            int a;

            // Gives each base cell one row of three components. Every Values row must hold at
            // least three entries, because components 0 to 2 are read.
            this.ex = new float[primary.Values.Length][];
            // Each kind works one component at a time, including Hypot, which is therefore not a
            // vector length. Example with base (3, 0, 1) and secondary (4, 2, 1): Addition gives
            // (7, 2, 2), Subtrahend (1, 2, 0) and Hypot (5, 2, 1.414). A kind with no case leaves
            // every ex row null.
            switch (m_kind)
            {
                case ComposeType.Addition:
                    for (i = 0; i < primary.Values.Length; i++)
                    {
                        a = m_index[i];
                        ex[i] = new float[3];
                        for (int c = 0; c < 3; c++)
                        {
                            // An unmatched cell gets NaN in all three components and has no effect
                            // on min or max.
                            if (a < 0)
                            { this.ex[i][c] = float.NaN; continue; }
                            this.ex[i][c] = primary.Values[i][c] + m_second.Values[a][c];
                            if (m_min > this.ex[i][c]) m_min = this.ex[i][c];
                            if (m_max < this.ex[i][c]) m_max = this.ex[i][c];
                        }
                    }
                    break;
                case ComposeType.Minuend:
                    for (i = 0; i < primary.Values.Length; i++)
                    {
                        a = m_index[i];
                        ex[i] = new float[3];
                        for (int c = 0; c < 3; c++)
                        {
                            if (a < 0)
                            { this.ex[i][c] = float.NaN; continue; }
                            this.ex[i][c] = primary.Values[i][c] - m_second.Values[a][c];
                            if (m_min > this.ex[i][c]) m_min = this.ex[i][c];
                            if (m_max < this.ex[i][c]) m_max = this.ex[i][c];
                        }
                    }
                    break;
                case ComposeType.Subtrahend:
                    for (i = 0; i < primary.Values.Length; i++)
                    {
                        a = m_index[i];
                        ex[i] = new float[3];
                        for (int c = 0; c < 3; c++)
                        {
                            if (a < 0)
                            { this.ex[i][c] = float.NaN; continue; }
                            this.ex[i][c] = m_second.Values[a][c] - primary.Values[i][c];
                            if (m_min > this.ex[i][c]) m_min = this.ex[i][c];
                            if (m_max < this.ex[i][c]) m_max = this.ex[i][c];
                        }
                    }
                    break;
                case ComposeType.Multiplication:
                    for (i = 0; i < primary.Values.Length; i++)
                    {
                        a = m_index[i];
                        ex[i] = new float[3];
                        for (int c = 0; c < 3; c++)
                        {
                            if (a < 0)
                            { this.ex[i][c] = float.NaN; continue; }
                            this.ex[i][c] = primary.Values[i][c] * m_second.Values[a][c];
                            if (m_min > this.ex[i][c]) m_min = this.ex[i][c];
                            if (m_max < this.ex[i][c]) m_max = this.ex[i][c];
                        }
                    }
                    break;
                case ComposeType.Dividend:
                    for (i = 0; i < primary.Values.Length; i++)
                    {
                        a = m_index[i];
                        ex[i] = new float[3];
                        for (int c = 0; c < 3; c++)
                        {
                            if (a < 0)
                            { this.ex[i][c] = float.NaN; continue; }
                            // Under float rules, a zero secondary component gives plus or minus
                            // infinity, or NaN for 0/0.
                            this.ex[i][c] = primary.Values[i][c] / m_second.Values[a][c];
                            if (m_min > this.ex[i][c]) m_min = this.ex[i][c];
                            if (m_max < this.ex[i][c]) m_max = this.ex[i][c];
                        }
                    }
                    break;
                case ComposeType.Divisor:
                    for (i = 0; i < primary.Values.Length; i++)
                    {
                        a = m_index[i];
                        ex[i] = new float[3];
                        for (int c = 0; c < 3; c++)
                        {
                            if (a < 0)
                            { this.ex[i][c] = float.NaN; continue; }
                            this.ex[i][c] = m_second.Values[a][c] / primary.Values[i][c];
                            if (m_min > this.ex[i][c]) m_min = this.ex[i][c];
                            if (m_max < this.ex[i][c]) m_max = this.ex[i][c];
                        }
                    }
                    break;
                case ComposeType.Hypot:
                    for (i = 0; i < primary.Values.Length; i++)
                    {
                        a = m_index[i];
                        ex[i] = new float[3];
                        for (int c = 0; c < 3; c++)
                        {
                            if (a < 0)
                            { this.ex[i][c] = float.NaN; continue; }
                            this.ex[i][c] = (float)Math.Sqrt(m_second.Values[a][c] * m_second.Values[a][c]
                                + primary.Values[i][c] * primary.Values[i][c]);
                            if (m_min > this.ex[i][c]) m_min = this.ex[i][c];
                            if (m_max < this.ex[i][c]) m_max = this.ex[i][c];
                        }
                    }
                    break;
            }
            
            // Only an automatic colour ramp takes the new range. Unlike the surface composite, no
            // corner values or contour are computed here.
            if (m_colorramp.IsAuto)
            {
                m_colorramp.SetLimits(m_min, m_max);
            }

            m_ready = true;
            base.ClearDisplayList();
        }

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
            // Each entry is followed by an empty line, since WriteLine adds its own line break.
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
            // Only the paths are restored, defaulting to empty strings; BaseLayer and
            // SecondaryLayer are left unchanged.
            m_basePath = fi.ReadString(Section, "BP", "");
            m_secondPath = fi.ReadString(Section, "SP", "");

            base.ReadIniFile(fi, Section);
        }
    }
}
