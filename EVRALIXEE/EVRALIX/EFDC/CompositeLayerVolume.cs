/*
 * Combines two volume layers into one whose cell count and row length are no larger than either
 * input. AssignData_Volume copies the model, group, parameter and units from the base, then uses
 * AssignMap to check that the two layers have matching row counts and row lengths. For the
 * Subtrahend kind it writes secondary minus base into m_data, sets the colour range and updates
 * the 3D view. With no secondary layer, the base data is copied as it is.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    public class CompositeLayerVolume : EE_Volume, IDisposable
    {
        protected EE_Volume m_base;
        protected EE_Volume m_second;
        protected bool m_samegrid;
        protected string m_basePath;
        protected string m_secondPath;
        protected ComposeType m_kind;
        protected int[][] m_index;

        public EE_Volume BaseLayer
        {
            get { return m_base; }
            set { m_base = value; }
        }

        public EE_Volume SecondaryLayer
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
        /// Passes its arguments to EE_Volume and defaults to paired cells and the Subtrahend kind.
        /// </summary>
        public CompositeLayerVolume(View3D viewer, int id, Model model, Parameter.Parameter par, double time, float[][] values, float[] depth, float[] bottom)
            : base(viewer, id, model, par, time, values, depth, bottom)
        {
            m_samegrid = true;
            m_basePath = "";
            m_secondPath = "";

            m_kind = ComposeType.Subtrahend;
            m_type = LayerType.CompositeSurface;
        }

        public void AssignData_Volume()
        {
            AssignData_Volume(BaseLayer, SecondaryLayer);
        }

        public void AssignData_Volume(EE_Volume primary, EE_Volume secondary)
        {
            m_base = primary;
            m_second = secondary;
            m_model = m_base.Model;
            m_group = m_base.Group;
            m_par = m_base.Parameter;
            m_units = m_base.Units;

            // AssignMap reads the secondary layer's data, so it runs only when a secondary layer
            // is set.
            if (m_second != null && !AssignMap())
            {
                // A mismatch stops here, leaving m_data, m_min and m_max as they were.
                MessageBox.Show("The grid sizes of two layers don't match each other.");
                return;
            }

            m_min = float.MaxValue;
            m_max = float.MinValue;

            // Set up the composite.
            int p = primary.Data.Length;
            if (m_second == null)
            {
                // copy to this object, sized as the base
                ArrayResize.Resize2D(ref this.m_data, p, p > 0 ? primary.Data[0].Length : 0);
                for (int m = 0; m < p; m++)
                {
                    for (int n = 0; n < primary.Data[m].Length; n++)
                    {
                        this.m_data[m][n] = primary.Data[m][n];
                    }
                }
                // The plain copy returns before SetAutoColorRange, Update3D and the display-list
                // reset run.
                return;
            }

            int j1 = primary.Data[0].Length;
            int s = secondary.Data.Length;
            // Both dimensions shrink to the smaller layer; for example, base 200 cells of 10
            // values and secondary 180 cells of 12 give 180 by 10.
            p = Math.Min(p, s);

            int s1 = secondary.Data[0].Length;
            j1 = Math.Min(j1, s1);

            ArrayResize.Resize2D(ref this.m_data, p, j1);

            if (m_kind == ComposeType.Subtrahend)
            {
                for (int i = 0; i < p; i++)
                {
                    for (int j = 0; j < j1; j++)
                    {
                        // Example: secondary 2.5 and base 1.0 store 1.5, and min and max track
                        // every stored value.
                        this.m_data[i][j] = m_second.Data[i][j] - primary.Data[i][j];
                        if (m_min > this.m_data[i][j]) m_min = this.m_data[i][j];
                        if (m_max < this.m_data[i][j]) m_max = this.m_data[i][j];
                    }
                }
            }

            // The colour range and m_ready are set before Update3D, so Update3D runs with the
            // finished m_data.
            SetAutoColorRange();
            m_ready = true;
            this.Update3D(m_viewer, this.Time, this.TimeIdx);
            base.ClearDisplayList();
        }

        /// <summary>
        /// Returns true only when m_samegrid is true, the row counts match and every row has the
        /// same length in both layers. A row-count mismatch also clears m_samegrid, and because the
        /// loop stops while it is false, later calls keep returning false until SameGrid is set
        /// true again. Example: rows of 5, 5 and 4 on both sides pass, while 3 rows against 2 fail.
        /// </summary>
        private bool AssignMap()
        {
            int n = m_base.Data.Length;
            m_index = new int[n][];
            if (m_second.Data == null || m_base.Data == null)
            {
                return false;
            }

            bool sameRows = true;
            if (m_base.Data.Length != m_second.Data.Length)
            {
                m_samegrid = false;
            }
            for (int i = 0; i < m_base.Data.Length; i++)
            {
                if (!m_samegrid) break;
                if (m_base.Data[i].Length != m_second.Data[i].Length)
                {
                    sameRows = false;
                    break;
                }
            }
            if (m_samegrid && sameRows) return true;
            return false;
        }
        
    }
}
