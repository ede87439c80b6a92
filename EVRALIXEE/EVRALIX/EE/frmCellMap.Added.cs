using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmCellMap
    {
        /// <summary>
        /// The cell map editor of the active model (frmMain's cell map tool): the state the view
        /// works on is built before the designer's controls; the model comes from the manager.
        /// The GL set-up waits for the draw box's Load (frmCellMap_Load checks it).
        /// </summary>
        public frmCellMap(Form parent, ModelManager manager)
        {
            m_bounds = new Bounds();
            m_viewer = new View2D();
            m_prev = new EVRALIX.Point3D(0.0, 0.0, 0.0);
            m_last = new EVRALIX.Point3D(0.0, 0.0, 0.0);
            m_current = new EVRALIX.Point3D(0.0, 0.0, 0.0);
            m_poly = new Polyline3D();
            m_menu = new ContextMenu();
            m_selection = new Selection();
            m_gridline = new Pen(Color.Gray);
            InitializeComponent();
            m_layers = new EFDCLayerManager(m_viewer);
            if (parent != null && parent.IsMdiContainer)
                MdiParent = parent;
            Manager = manager;
            if (m_model != null)
                m_selection.Model = m_model;
        }
    }
}
