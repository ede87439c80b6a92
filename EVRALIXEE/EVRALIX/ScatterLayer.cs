using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
      public partial class ScatterLayer : Layer
    {

        #region Members
        /// <summary>
        /// z-Scale factor used for 3d viewers.
        /// </summary>
        protected float m_zfactor;

        /// <summary>
        /// z-Origin elevation for 3d viewer.
        /// </summary>
        protected float m_datum;

        /// <summary>
        /// Private bitmap that holds rendered opengl texture image for use in both 2d and 3d viewers.
        /// </summary>
        protected Bitmap m_bitmap;

        /// <summary>
        /// Name of field for labels, as in shape files.
        /// </summary>
        protected string m_field;

        /// <summary>
        /// Font for labels.
        /// </summary>
        protected Font m_font;

        /// <summary>
        /// Unit size for font to determine best fitting range.
        /// </summary>
        protected SizeF m_textsize;

        /// <summary>
        /// Persisted through the INI "Texture" key.
        /// </summary>
        protected int m_texture;
        
        /// <summary>
        /// Exposed as Elevation and saved as the JSON "Datum". This is separate from m_datum, the
        /// 3D z origin.
        /// </summary>
        protected float m_label_height;
        protected Color m_point_color;
        public TextLabel LableText;
        public SymbolObject Symbol;
        public bool isTextAngle = false;
        #endregion

        #region Object Properties

        /// <summary>
        /// Gets or sets the value of the z-factor scale.
        /// </summary>
        public float Factor
        {
            get { return m_zfactor; }
            set { m_zfactor = value; }
        }

        /// <summary>
        /// Gets or sets the value of the elevation datum.
        /// </summary>
        public float Datum
        {
            get { return m_datum; }
            set { m_datum = value; }
        }

        public Color ColorPoint {
            get { return m_point_color; }
            set { m_point_color = value; }
        }
        public float Elevation
        {
            get { return m_label_height; }
            set { m_label_height = value; }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ScatterLayer class.
        /// </summary>
        /// <param name="viewer"></param>
        /// <param name="id"></param>
        public ScatterLayer(Viewer viewer, int id, bool isView3D = false) : base(id)
        {
            IDisposableExtensions.SafeDispose(m_bitmap);
            // A factor of 1 draws 3D heights unscaled.
            m_zfactor = 1.0f;
            m_field = "Z_val";
            m_font = new Font(StringConstants.FontName, 18);
            m_label_height = 200;
            m_point_color = Color.Black;
            LableText = new TextLabel();
            Symbol = new SymbolObject();
            ID = id;
            m_viewer = viewer;
            m_type = LayerType.ScatterData;
            m_isView3D = isView3D;
            m_size = 3;
            Symbol.Size = 3;
            LableText.Symbol.Size = 3;
            LableText.Symbol.Style = SymbolStyle.Square;
            // Called with no points yet, so the limits start inverted, as UpdateBounds describes.
            UpdateBounds();
            // Built after m_isView3D is set, since the menu depends on it.
            InitContexMenu();
        }
        #endregion
        #region Methods
        public void UpdateBounds()
        {
            // Sentinels leave X and Y limits at MaxValue..MinValue, which is inverted, when there
            // are no points.
            double xmin = double.MaxValue;
            double ymin = double.MaxValue;
            double zmin = double.MaxValue;
            double xmax = double.MinValue;
            double ymax = double.MinValue;
            double zmax = double.MinValue;
            foreach (Point3D point in m_objects)
            {
                xmin = Math.Min(xmin, point.X);
                xmax = Math.Max(xmax, point.X);
                ymin = Math.Min(ymin, point.Y);
                ymax = Math.Max(ymax, point.Y);
                zmin = Math.Min(zmin, point.Z);
                zmax = Math.Max(zmax, point.Z);
            }

            Bounds.SetLimX(xmin, xmax);
            Bounds.SetLimY(ymin, ymax);
            // Only an auto ramp is re-limited. It keeps its old limits when there are no points,
            // because the sentinels are still in place.
            if (m_colorramp.IsAuto)
            {
                if (zmin != double.MaxValue && zmax != double.MinValue)
                {
                    m_colorramp.SetLimits(zmin, zmax);
                }
            }
        }

        #endregion
    }
}
