/*
 * Holds one drawable data layer: its display and editing settings, which a PropertyGrid can show,
 * plus the OpenGL resources used to draw its geometry. In 3D, geometry in m_vertices, m_indices,
 * m_normals, m_texcoords and m_colors is uploaded by LoadVBO into the m_vbo slots, with the index
 * count kept in m_vbo[0]. Draw3D then picks buffer objects, client-side vertex arrays or immediate
 * mode (cached in a display list) according to the viewer's VersionGL. ReDraw and several setters
 * clear the cached GL state so the next draw rebuilds it. Menu handlers forward user actions to
 * events and to the LayerManager, and settings persist through INI sections and a binary undo/redo
 * record. The editing, selection and file methods here return null or do nothing, so derived
 * layers must override them to get any behaviour.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
 
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
    public class Layer : IDisposable
    {
        #region members
        /// <summary>
        /// Shared counter behind automatic IDs: only the parameterless constructor advances it, so
        /// the first such layer gets 1, the next 2, and so on; layers built with Layer(int id)
        /// leave it unchanged.
        /// </summary>
        private static int s_id;
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Elapsed time in days since BaseDate, as set by SetTime and Update3D; SetTime redraws
        /// only when this value changes.
        /// </summary>
        public double Time = 0;
        /// <summary>
        /// Index of the current time step, passed through Update3D; both constructors start it at
        /// -1.
        /// </summary>
        public int TimeIdx = -1;
        public DateTime BaseDate; // (Time = 0.0).
        public string UnitsLabel { get; set; }   // m3/sec, m, ..
        protected string m_fileName = "";
        protected LayerType m_type;
        protected Viewer m_viewer;    //  View (View, View3D).
        /// <summary>
        /// Layer content as untyped objects; Count reads this list directly, so it must not be set
        /// to null while Count is in use.
        /// </summary>
        protected List<object> m_objects;
        protected object m_parent;
        protected UnitSystem m_unit;
        protected CoordTrans m_coordtran;
        protected Bounds m_bounds;
        protected LayerManager m_manager;
        protected ContextMenu m_menu;
        protected SymbolObject m_marker;
        protected Pen m_line;
        protected ColorRamp m_colorramp;
        protected ColorBar m_colorbar;
        protected ShadingStyle m_shading;
        protected Material m_material;
        protected LayerType[] m_formats;
        protected float m_size;
        protected bool m_smooth=false;
        protected bool m_active=false;
        protected bool m_visible=true;
        protected bool m_editable = false;
        protected bool m_selectable = false;
        protected bool m_selected=false;
        protected bool m_showline = true;
        protected bool m_labeled = false;
        protected bool m_marked=false;
        protected bool m_legend=true;
        /// <summary>
        /// Display list name, where -1 means none compiled; DrawImmediate rebuilds the geometry
        /// whenever it is negative, and ClearDisplayList resets it to -1.
        /// </summary>
        protected int m_gl_id = -1;       //  OpenGL DisplayList ID.
        /// <summary>
        /// ReDraw and ReDraw_forLabel reset this to -1 together with the geometry list.
        /// </summary>
        protected int m_gl_label = -1;   //  OpenGL DisplayList ID for Label
        protected string m_label_format = "0.000";
        protected LabelList m_label_list = new LabelList();
        protected bool m_showunit=true;
        protected bool m_isView3D=false;
        protected FrontFaceDirection m_frontface = FrontFaceDirection.Ccw;
        protected PolygonMode m_frontmode = PolygonMode.Fill;
        protected PolygonMode m_backmode  = PolygonMode.Fill;
        protected bool m_cullface= false;
        protected bool m_wireframe = false;
        protected bool m_usenormals = true;
        protected int m_shader = 0;
        /// <summary>
        /// Vertex array object names; only slot 0 is read here, and ClearVBO deletes it.
        /// </summary>
        protected int[] m_vao = new int[6];
        /// <summary>
        /// Slot 0 holds the index count used by every draw path, not a buffer name. Slots 1 to 5
        /// hold buffer names for vertices, indices, normals, texture coordinates and colours, and
        /// zero in any slot means nothing is loaded.
        /// </summary>
        protected int[] m_vbo = new int[6]; // VBO . 0 : count. 
        protected Vector3[] m_vertices = null;
        protected Vector3[] m_normals = null;
        protected Vector4[] m_colors = null;
        protected Vector2[] m_texcoords = null;
        protected int[] m_indices = null;
        /// <summary>
        /// Texture name, bound in Draw3D only when it is positive and texture coordinates exist.
        /// </summary>
        protected int m_texId = -1;   //  Texture ID.
        public bool IsReDrawn;
        public bool isSelectedNode;
        public bool IsUserChanged;
        public SelectedObject SelectedObject;
        private bool m_bDisposed;
        #endregion
        #region difinition of properties. be used by PropertyGrid
        /// <summary>
        /// unit system.
        /// Property Grid.
        /// </summary>
        [Category("General")]
        [DisplayName("Unit")]
        [DescriptionAttribute("Constant | Feet | Inc")]
        public bool ShowUnit
        {
            // The flag is only stored here and is not read elsewhere in this class.
            get { return m_showunit; }
            set
            {
                m_showunit = value;
            }
        }

        [Category("General")]
        [DisplayName("Label Formet")]
        [DescriptionAttribute("0.00 or 0.000 or 0.0000")]
        public string LabelFormat
        {
            get { return m_label_format; }
            set
            {
                m_label_format = value;

            }
        }
        /// <summary>
        /// The label collection can be replaced as a whole; both constructors start it as an empty
        /// LabelList.
        /// </summary>
        public LabelList Labels
        {
            get { return m_label_list; }
            set { m_label_list = value; }
        }
        /// <summary>
        /// Property Grid.
        /// </summary>
        [Category("General")]
        [DisplayName("File")]
        [DescriptionAttribute("Data Source File full path")]
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }
        /// <summary>
        /// Property Grid.
        /// </summary>
        [Category("General")]
        [DisplayName("Layer Type")]
        [DescriptionAttribute("Layer type")]
        public LayerType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public Viewer Viewer
        {
            get { return m_viewer; }
            set { m_viewer = value; }
        }
        public LayerManager Manager
        {
            get { return m_manager; }
            set { m_manager = value; }
        }
        public object Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }
        /// <summary>
        /// (vertices, points, lines, polygons .)
        /// </summary>
        public List<object> Objects
        {
            get { return m_objects; }
            set { m_objects = value; }
        }
        [Category("General")]
        [DisplayName("Count")]
        [DescriptionAttribute("Number of Objects")]
        [ReadOnly(true)]
        public int Count
        {
            // Reads m_objects.Count directly, so it throws if Objects has been set to null.
            get { return m_objects.Count; }
        }
        [Category("General")]
        [DisplayName("Bounds")]
        [DescriptionAttribute("CoordOfMin | CoordOfMax")]
        [ReadOnly(true)]
        public Bounds Bounds
        {
            get { return m_bounds; }
            set { m_bounds = value; }
        }
        public CoordTrans CoordTrans
        {
            get { return m_coordtran; }
            set { m_coordtran = value; }
        }
        public Material Material
        {
            get { return m_material; }
            set { m_material = value; }
        }
        public ContextMenu Menu
        {
            get { return m_menu; }
            set { m_menu = value; }
        }
        public SymbolObject Symbol
        {
            get { return m_marker; }
            set { m_marker = value; }
        }
        public Pen LineStyle
        {
            get { return m_line; }
            // Changing the pen calls ReDraw right away, so cached 2D display lists are dropped or
            // the 3D data is refreshed.
            set
            {
                m_line = value;
                ReDraw();
            }
        }
        public ColorRamp ColorRamp
        {
            get { return m_colorramp; }
            // The new ramp is copied onto an existing colour bar, so the legend and the layer use
            // the same colours; without a colour bar only the field changes.
            set
            {
                m_colorramp = value;
                if (m_colorbar != null)
                {
                    m_colorbar.ColorRamp = m_colorramp;
                }
            }
        }
        public ShadingStyle ShadingStyle
        {
            get { return m_shading; }
            set { m_shading = value; }
        }
        public ColorBar ColorBar
        {
            get { return m_colorbar; }
            set { m_colorbar = value; }
        }
        public float Size
        {
            get { return m_size; }
            set { m_size = value; }
        }
        /// <summary>
        /// Property Grid.
        /// </summary>
        [Category("Render")]
        [DisplayName("3D View")]
        [DescriptionAttribute("3D Rendering")]
        public bool IsView3D
        {
            get { return m_isView3D; }
            set { m_isView3D = value; }
        }
        [Category("Render3D")]
        [DisplayName("FrontFace Mode")]
        [DescriptionAttribute("Rendering mode of the front face")]
        public PolygonMode FrontMode
        {
            get { return m_frontmode; }
            set
            {
                m_frontmode = value;
            }
        }
        [Category("Render3D")]
        [DisplayName("BackFace Mode")]
        [DescriptionAttribute("Rendering mode of the back face")]
        public PolygonMode BackMode
        {
            get { return m_backmode; }
            set
            {
                m_backmode = value;
            }
        }
        /// <summary>
        /// CullFace mode
        /// </summary>
        [Category("Render3D")]
        [DisplayName("Cull Face")]
        [DescriptionAttribute("Cull of the face")]
        public bool CullFace
        {
            get { return m_cullface; }
            set { m_cullface = value; }
        }

        [Category("Render3D")]
        [DisplayName("Wire Frame")]
        [DescriptionAttribute("Make wire frame")]
        public bool WireFrame
        {
            get { return m_wireframe; }
            set { m_wireframe = value; }
        }
        [DisplayName("Smooth")]
        [DescriptionAttribute("Smooth Polygon")]
        public bool IsSmooth
        {
            get { return m_smooth; }
            set { m_smooth = value; }
        }
        public bool IsActive
        {
            get { return m_active; }
            set { m_active = value; }
        }

        /// <summary>
        /// Property Grid.
        /// </summary>
        [Category("General")]
        [DisplayName("Visible")]
        [DescriptionAttribute("Layer enable/disable")]
        public bool IsVisible
        {
            get { return m_visible; }
            // Hiding the layer also hides its colour bar, but showing it does not show the colour
            // bar again. OnToggleVisibility is raised on every set, even when the value is
            // unchanged, with null event args.
            set
            {
                m_visible = value;
                if (!m_visible && m_colorbar != null) m_colorbar.Visible = m_visible;
                if (OnToggleVisibility != null) OnToggleVisibility(this, null);
            }
        }
        [DisplayName("Editable?")]
        [DescriptionAttribute("Layer data can be modified")]
        public bool IsEditable
        {
            get { return m_editable; }
            // Every assignment raises OnEditableChanged with null args, whether or not the value
            // actually changed.
            set
            {
                m_editable = value;
                if (OnEditableChanged != null) OnEditableChanged(this, null);
            }
        }
        [DisplayName("Selectable?")]
        [DescriptionAttribute("Layer data can be selected for display, remove and editing")]
        public bool IsSelectable
        {
            get { return m_selectable; }
            set { m_selectable = value; }
        }
        public bool IsSelected
        {
            get { return m_selected; }
            set { m_selected = value; }
        }
        [DisplayName("Labeled?")]
        [DescriptionAttribute("Display the name of objects on the screen")]
        public bool IsLabeled
        {
            get { return m_labeled; }
            set { m_labeled = value; }
        }
        [DisplayName("Marked?")]
        [DescriptionAttribute("Display the point symbol on the screen")]
        public bool IsMarked
        {
            get { return m_marked; }
            set { m_marked = value; }
        }
        [DisplayName("Legend?")]
        [DescriptionAttribute("Display color-legend of the layer")]
        public bool IsLegendOn
        {
            get { return m_legend; }
            set { m_legend = value; }
        }
        #endregion
        #region events for LayerManager
        public event EventHandler<EventArgs> OnExtractTSData;

        public event EventHandler<EventArgs> OnViewExtent;

        public event EventHandler<EventArgs> OnReloadAllLayerData;

        public event EventHandler<EventArgs> OnModifyData;

        public event EventHandler<EventArgs> OnToggleVisibility;

        public event EventHandler<EventArgs> OnEditableChanged;

        public event EventHandler<EventArgs> PropertiesChanged;

        public event EventHandler<EventArgs> LayerRemoved;

        /// <summary>
        /// Raised with a mouse position; only the Layer(int id) constructor attaches
        /// OnShowContextMenu to it.
        /// </summary>
        public event MouseEventHandler ShowContextMenu;
        #endregion
        /// <summary>
        /// Sets the same defaults as Layer(int id), then takes the next automatic ID from s_id.
        /// This constructor does not hook ShowContextMenu to OnShowContextMenu.
        /// </summary>
        public Layer()
        {
            TimeIdx = -1;
            m_fileName = "";
            m_objects = new List<object>();
            m_coordtran = new CoordTrans();
            m_bounds = new Bounds();
            m_menu = new ContextMenu();
            m_marker = new SymbolObject();
            // Default line style is a one-pixel black pen, which the INI writers save and
            // ReadIniFile replaces.
            m_line = new Pen(Color.Black, 1);
            m_colorramp = new ColorRamp();
            m_shading = ShadingStyle.NodeGradient;
            m_material = new Material();
            // Starts with no supported formats; the array is not filled anywhere in this class.
            m_formats = new LayerType[0];
            m_visible = true;
            m_showline = true;
            m_legend = true;
            m_gl_id = -1;
            m_gl_label = -1;
            m_label_format = "0.000";
            m_label_list = new LabelList();
            m_showunit = true;
            // 3D 
            m_frontface = FrontFaceDirection.Ccw;
            m_frontmode = PolygonMode.Fill;
            m_backmode  = PolygonMode.Fill;
            m_usenormals = true;
            m_vao = new int[6];
            m_vbo = new int[6];
            m_texId = -1;

            ID = ++s_id;
        }
        /// <summary>
        /// Uses the caller's ID, for example one restored from a project file, and does not advance
        /// s_id. Later automatic IDs may therefore collide with it, which matters because Equals
        /// and GetHashCode compare IDs only.
        /// </summary>
        public Layer(int id)
        {
            ID = id;
            TimeIdx = -1;
            m_fileName = "";
            m_objects = new List<object>();
            m_coordtran = new CoordTrans();
            m_bounds = new Bounds();
            m_menu = new ContextMenu();
            m_marker = new SymbolObject();
            m_line = new Pen(Color.Black, 1);
            m_colorramp = new ColorRamp();
            m_shading = ShadingStyle.NodeGradient;
            m_material = new Material();
            m_formats = new LayerType[0];
            m_visible = true;
            m_showline = true;
            m_legend = true;
            m_gl_id = -1;
            m_gl_label = -1;
            m_label_format = "0.000";
            m_label_list = new LabelList();
            m_showunit = true;

            // 3D 
            m_frontface = FrontFaceDirection.Ccw;
            m_frontmode = PolygonMode.Fill;
            m_backmode = PolygonMode.Fill;
            m_usenormals = true;
            m_vao = new int[6];
            m_vbo = new int[6];
            m_texId = -1;

            // ID keeps the value passed in.
            ID = id;

            // Makes raising ShowContextMenu open m_menu at the mouse position; a layer built with
            // the parameterless constructor has no such handler.
            ShowContextMenu += new MouseEventHandler(OnShowContextMenu);
        }
        /// <summary>
        ///  unit system.
        /// </summary>
        /// <param name="unit_system"></param>
        public virtual void ChangeUnitSystem(UnitSystem unit_system, bool change = true)
        {
            // Returns early when the unit is unchanged, so m_unit is written only on a real
            // change; the change flag is not read here.
            if (m_unit == unit_system) return;
            m_unit = unit_system;
        }

        /// <param name="coordtran"></param>
        public void SetUTMZones(CoordTrans coordtran)
        {
            // A null source leaves the current zones untouched.
            if (coordtran == null) return;

            // Only the primary and secondary zones are copied into the existing transform, so its
            // other settings are kept; a transform is created first if there is none.
            if (m_coordtran == null) m_coordtran = new CoordTrans();
            m_coordtran.PrimaryZone = coordtran.PrimaryZone;
            m_coordtran.SecondaryZone = coordtran.SecondaryZone;
        }
        /// <param name="time"></param>
        public virtual void SetTime(DateTime time)
        {
            // Converts the time to fractional days since BaseDate. For example, a time 36 hours
            // after BaseDate gives 1.5, and a time before BaseDate gives a negative value.
            double t = (time.Subtract(this.BaseDate)).TotalDays;
            // Skips ReDraw when the computed day value equals the current Time, so repeated calls
            // with the same time cost nothing.
            if (Time != t)
            {
                Time = t;
                ReDraw();
            }
        }
        #region methods
        /// <param name="strFileName"></param>
        public virtual void LoadFromFile(string strFileName, object options=null)
        {
        }
        /// <param name="strFileName"></param>
        public virtual void WriteToFile(string strFileName)
        {
        }
        /// <param name="strFileName"></param>
        /// <param name="strSection"></param>
        public virtual void WriteSection(string strFileName, string strSection)
        {
        }
        /// <param name="strFileName"></param>
        /// <param name="strSection"></param>
        public virtual void ReadSection(string strFileName, string strSection)
        {
        }
        #endregion
        #region display list: OpenGL API
        public void BeginDisplayList()
        {
            // Allocates a new list name on every call, so callers clear the old list first;
            // DrawImmediate only calls this while m_gl_id is negative.
            m_gl_id = GL.GenLists(1);
            try
            {
                // In Compile mode the GL calls that follow are recorded rather than executed,
                // which is why DrawImmediate calls CallDisplayList after EndDisplayList to show
                // the geometry. Exceptions here are swallowed, leaving m_gl_id set.
                GL.NewList(m_gl_id, ListMode.Compile);
            }
            catch
            {
            }
        }
        public void EndDisplayList()
        {
            // Closes the list only when a name was allocated; it must pair with BeginDisplayList,
            // since GL.EndList outside a list is a GL error.
            if (m_gl_id > -1) GL.EndList();
        }
        public void CallDisplayList()
        {
            // A negative ID means no list exists, so nothing is drawn.
            if (m_gl_id >= 0)
            {
                try
                {
                    GL.CallList(m_gl_id);
                }
                catch
                {
                    // A failed call discards the list and resets the ID to -1, so the next
                    // DrawImmediate compiles it again.
                    ClearDisplayList();
                }
            }
        }
        public void ClearDisplayList()
        {
            // Frees the GL list when the name is positive; the ID is set back to -1 in every case,
            // and that is the signal DrawImmediate uses to rebuild.
            if (m_gl_id > 0) GL.DeleteLists(m_gl_id, 1);
            m_gl_id = -1;
        }
        #endregion
        #region extended methods
        /// <param name="viewer"></param>
        public virtual void Draw(Viewer viewer)
        {
            // The base implementation draws nothing and only marks the layer as drawn; derived
            // layers override it to render.
            IsReDrawn = true;
            
        }
        public virtual void DrawLegend(Graphics grf, Rectangle rect)
        {
        }
        public virtual void ReDraw()
        {
            // In 3D the layer's data is rebuilt for the current Time and TimeIdx. In 2D the
            // geometry and label lists are only dropped, so the next draw builds them again.
            if (m_isView3D)
            {
                Update3D(m_viewer, Time, TimeIdx);
            }
            else
            {
                ClearDisplayList();
                m_gl_label = -1;
            }
        }
        public void ReDraw_forLabel()
        {
            // Drops both the geometry list and the label list ID whatever IsView3D says, so a
            // label-only change forces a full rebuild on the next draw.
            ClearDisplayList();
            m_gl_label = -1;
        }
        /// <summary>
        /// The base version only records the viewer and the time state. Draw3D and DrawVBO call it
        /// when m_vbo holds no count or vertex buffer, and if it fills nothing the draw is skipped.
        /// </summary>
        public virtual void Update3D(Viewer viewer, double time, int timeIdx, object data=null)
        {
            m_viewer = viewer;
            Time = time;
            TimeIdx = timeIdx;
        }
        public virtual void ClearVBO()
        {
            // Starts at slot 1 because slot 0 holds the index count, not a GL buffer name; only
            // non-zero names are deleted.
            for (int i = 1; i < m_vbo.Length; i++)
            {
                if (m_vbo[i] > 0) GL.DeleteBuffers(1, ref m_vbo[i]);
            }
            // Zeroing every slot, the count included, makes Draw3D treat the layer as unloaded and
            // call Update3D again.
            Array.Clear(m_vbo, 0, m_vbo.Length);
            if (m_vao[0] > 0)
            {
                GL.DeleteVertexArrays(1, ref m_vao[0]);
                m_vao[0] = 0;
            }
        }
        /// <summary>
        /// m_indices -> vbo[2]
        /// m_vertices -> vbo[1]
        /// m_normals -> vbo[3]
        /// m_texcoords -> vbo[4]
        /// m_colors -> vbo[5]
        /// vbo[0]= size of array
        /// </summary>
        public virtual void LoadVBO()
        {
            // Buffers are created only when VersionGL is at least 1500. m_vertices is uploaded
            // unconditionally, so it must be non-null on that path, while the other arrays are
            // optional.
            if (m_viewer.VersionGL >= 1500)
            {
                if (m_colors != null) m_vbo[5] = Object3D.SetArrayBuffer(m_colors, Vector4.SizeInBytes, "StaticDraw");
                if (m_texcoords != null) m_vbo[4] = Object3D.SetArrayBuffer(m_texcoords, Vector2.SizeInBytes, "StaticDraw");
                if (m_normals != null) m_vbo[3] = Object3D.SetArrayBuffer(m_normals, Vector3.SizeInBytes, "StaticDraw");
                m_vbo[1] = Object3D.SetArrayBuffer(m_vertices, Vector3.SizeInBytes, "StaticDraw");
                if (m_indices != null) m_vbo[2] = Object3D.SetElementArrayBuffer(m_indices, "StaticDraw");
            }
            // The index count is recorded on every version, because DrawVertexArrays and Draw3D's
            // guard read m_vbo[0] even when no buffers were made. Without indices the count stays
            // at its old value, zero after ClearVBO.
            if (m_indices != null) m_vbo[0] = m_indices.Length;
        }
        /// <summary>
        /// Rendering model in 3D space.
        /// </summary>
        public virtual void Draw3D(View3D viewer, bool selectionMode = false)
        {
            // Hidden layers draw nothing, and no data is loaded for them either.
            if (!m_visible) return;

            // When no count, or no vertex buffer on the buffer path, has been loaded, Update3D is
            // given one chance to fill them; the second check drops the draw if they are still
            // empty.
            if (m_vbo[0] == 0 || (viewer.VersionGL >= 1500 && m_vbo[1] == 0)) Update3D(viewer, Time,TimeIdx);
            if (m_vbo[0] == 0 || (viewer.VersionGL >= 1500 && m_vbo[1] == 0)) return;

            // An index buffer is required for normal drawing on the buffer path, but selection
            // mode may go on without one.
            if (viewer.VersionGL >= 1500 && m_vbo[2] == 0 && !selectionMode) return;

            PrimitiveType type = PrimitiveType.Triangles;

            // Saves the client vertex-array state so that the arrays enabled by the draw helpers
            // are reset by PopClientAttrib at the end.
            GL.PushClientAttrib(ClientAttribMask.ClientVertexArrayBit);
            #region applying polygon mode...

            // Wireframe overrides both face modes and skips culling and the front-face setting
            // entirely.
            if (m_wireframe)
            {
                GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            }
            else
            {
                GL.PolygonMode(MaterialFace.Front, m_frontmode);
                GL.PolygonMode(MaterialFace.Back, m_backmode);

                if (m_cullface) GL.Enable(EnableCap.CullFace);
                GL.FrontFace(m_frontface);
            }

            #endregion
            // The material is applied only when global lighting is on and the material asks to be
            // used.
            if (Light.LightOn && m_material != null && m_material.UseMaterial)
                m_material.Setup();
            // Blending is switched on for alpha colours and is left enabled after the draw.
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

            // Texturing needs Texture2D already enabled by the caller, a positive texture ID and
            // non-empty texture coordinates. For example, with m_texId 0 the layer falls back to
            // per-vertex colours.
            bool texturing = GL.IsEnabled(EnableCap.Texture2D);
            texturing &= m_texId > 0 && m_texcoords != null && m_texcoords.Length > 0;
            if (texturing)
            {
                GL.Enable(EnableCap.Texture2D);
                GL.BindTexture(TextureTarget.Texture2D, m_texId);
            }

            // Picks the path by VersionGL: buffers at 1500 or above, client arrays at 1100 or
            // above, otherwise immediate mode cached in a display list.
            if (viewer.VersionGL >= 1500) DrawVBO(viewer, type, texturing, selectionMode); // PACKED_VERSION 001500
            else if (viewer.VersionGL >= 1100) DrawVertexArrays(viewer, type, texturing, selectionMode);
            else DrawImmediate(viewer, type, texturing, selectionMode);

            // Unbinds the texture and undoes culling only where this method set them, so later
            // layers start from the same state.
            if (texturing) GL.BindTexture(TextureTarget.Texture2D, 0);
            if (!m_wireframe && m_cullface) GL.Disable(EnableCap.CullFace);
            GL.PopClientAttrib();
        }
        public virtual void DrawVBO(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            // Repeats Draw3D's load check, since this method can be called on its own.
            if (m_vbo[0] == 0 || m_vbo[1] == 0) Update3D(viewer, Time,TimeIdx);
            if (m_vbo[0] == 0 || m_vbo[1] == 0) return;

            if (m_vbo[2] == 0 && !selectionMode) return;

            // Selection mode sends positions only, with no normals, colours or texture
            // coordinates.
            if (!selectionMode)
            {
                // Normals are enabled whenever their buffer exists, whether or not lighting is on,
                // unlike DrawVertexArrays.
                if (m_vbo[3] != 0)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[3]);
                    GL.NormalPointer(NormalPointerType.Float, Vector3.SizeInBytes, IntPtr.Zero);
                    GL.EnableClientState(ArrayCap.NormalArray);
                }
                // Texture coordinates and colours are used one or the other: when texturing, the
                // colour buffer is not bound even if it exists.
                if (m_vbo[4] != 0 & texturing)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[4]);
                    GL.TexCoordPointer(2, TexCoordPointerType.Float, Vector2.SizeInBytes, IntPtr.Zero);
                    GL.EnableClientState(ArrayCap.TextureCoordArray);
                }
                else if (m_vbo[5] != 0)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[5]);
                    GL.ColorPointer(4, ColorPointerType.Float, Vector4.SizeInBytes, IntPtr.Zero);
                    GL.EnableClientState(ArrayCap.ColorArray);
                }
            }

            // Each buffer is read from offset zero with the element's own size as stride, so the
            // arrays must be tightly packed. The vertex buffer is bound last before the index
            // buffer.
            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[1]);
            GL.VertexPointer(3, VertexPointerType.Float, Vector3.SizeInBytes, IntPtr.Zero);
            GL.EnableClientState(ArrayCap.VertexArray);

            GL.BindBuffer(BufferTarget.ElementArrayBuffer, m_vbo[2]);
            // Draws m_vbo[0] indices as unsigned ints from the bound index buffer. With Triangles,
            // a count of 6 gives two triangles.
            GL.DrawElements(type, m_vbo[0], DrawElementsType.UnsignedInt, IntPtr.Zero);
        }
        public virtual void DrawVertexArrays(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            // Client-side arrays need both vertices and indices in memory; m_vbo[0] must already
            // hold the index count from LoadVBO, or nothing is drawn.
            if (m_vertices == null) return;
            if (m_indices == null) return;

            if (!selectionMode)
            {
                // As on the buffer path, texture coordinates take the place of per-vertex colours.
                if (texturing)
                {
                    GL.Enable(EnableCap.Texture2D);
                    GL.BindTexture(TextureTarget.Texture2D, m_texId);
                    GL.EnableClientState(ArrayCap.TextureCoordArray);
                    GL.TexCoordPointer(2, TexCoordPointerType.Float, 0, m_texcoords);
                }
                else if (m_colors != null)
                {
                    GL.EnableClientState(ArrayCap.ColorArray);
                    GL.ColorPointer(4, ColorPointerType.Float, 0, m_colors);
                }
                // Normals are passed only when lighting is enabled.
                if (GL.IsEnabled(EnableCap.Lighting) && m_normals != null)
                {
                    GL.EnableClientState(ArrayCap.NormalArray);
                    GL.NormalPointer(NormalPointerType.Float, 0, m_normals);
                }
            }

            GL.EnableClientState(ArrayCap.VertexArray);
            GL.VertexPointer(3, VertexPointerType.Float, 0, m_vertices);

            // Indices come straight from the managed array, and the count is m_vbo[0], not
            // m_indices.Length, so the two must agree.
            GL.DrawElements(type, m_vbo[0], DrawElementsType.UnsignedInt, m_indices);
            GL.DisableClientState(ArrayCap.VertexArray);

            if (!selectionMode)
            {
                // Disables only the states that may have been enabled above, so the next draw
                // starts clean; Draw3D's PopClientAttrib restores them as well.
                if (m_colors != null) GL.DisableClientState(ArrayCap.ColorArray);
                if (m_normals != null) GL.DisableClientState(ArrayCap.NormalArray);
                if (texturing) GL.DisableClientState(ArrayCap.TextureCoordArray);
            }
        }
        public virtual void DrawImmediate(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            if (m_vertices == null) return;
            if (m_indices == null) return;

            // Geometry is sent once and cached; later calls only replay the list until
            // ClearDisplayList resets m_gl_id.
            if (m_gl_id < 0)
            {
                int n = m_indices.Length;

                // While the viewer animates, no list is compiled, so m_gl_id stays -1 and the
                // geometry is sent again on every frame.
                if (!viewer.IsAnimate) BeginDisplayList();

                if (texturing)
                {
                    GL.Enable(EnableCap.Texture2D);
                    GL.BindTexture(TextureTarget.Texture2D, m_texId);
                }

                GL.Begin(type);
                // Walks the index array in order, so indices {0,1,2,2,1,3} with Triangles emit two
                // triangles that share the edge between vertices 1 and 2.
                for (int i = 0; i < n; i++)
                {
                    int j = m_indices[i];
                    // Texture coordinates, colour and normal are set before GL.Vertex3, since a
                    // vertex takes the attributes current when it is issued.
                    if (texturing && m_texcoords != null) GL.TexCoord2(m_texcoords[j]);
                    else if (m_colors != null) GL.Color4(m_colors[j]);

                    if (m_normals != null) GL.Normal3(m_normals[j]);
                    GL.Vertex3(m_vertices[j]);
                }
                GL.End();

                if (texturing) GL.Disable(EnableCap.Texture2D);
                if (!viewer.IsAnimate) EndDisplayList();
            }
            // Replays the list just compiled, or does nothing when none exists, as happens during
            // animation.
            CallDisplayList();
        }
        #region static members
        /// <summary>
        /// Scales each 0–255 channel to 0–1. For example, R 255, G 128, B 0, A 255 gives (1, about
        /// 0.502, 0, 1).
        /// </summary>
        public static Vector4 Color2Vector4(Color color)
        {
            const float f = 1.0f / 255.0f;
            return new Vector4(color.R * f, color.G * f, color.B * f, color.A * f);
        }
        #endregion
        public virtual object AddPoint(Point3D pt, float tol, int flag = 0)
        { return null; }
        public virtual object InsertPoint(Point3D pt, float tol, int flag = 0)
        { return null; }
        public virtual object DeleteNodeAt(Point3D pt, float tol)
        { return null; }
        /// <summary>
        /// pt  Node(Vertex, Point, Line ).
        /// </summary>
        public virtual object FindPointAt(Point3D pt, float tol)
        { return null; }
        public virtual object AddLine(object line)
        { return null; }
        public virtual void SplitAt(object line, Point3D pt)
        {
        }
        public virtual object SplitAt(Point3D pt, float tol, bool addPoint = true)
        { return null; }
        /// <param name="pt"></param>
        /// <param name="tol"></param>
        /// <returns></returns>
        public virtual object JoinAt(Point3D pt, float tol)
        { return null; }
        //To reload ts-data when unit system changes.
        public void ReloadAllLayerData(System.Object sender, System.EventArgs e)
        { if (OnReloadAllLayerData != null) OnReloadAllLayerData(sender, e); }
        public virtual object GetNodeAt(Point3D point, float tolerance)
        { return null; }
        public virtual object GetObjectAt(Point3D point, float tolerance)
        { return null; }
        public virtual void ClearSelection()
        { }
        #region selecting methods...
        /// <param name="selection"></param>
        /// <param name="pt"></param>
        public virtual void SelectByPoint(List<object> selection, Point3D pt)
        { }
        /// <param name="selection"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        public virtual void SelectByLine(List<object> selection, Point3D pt1, Point3D pt2)
        { }
        /// <param name="selection"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        public virtual void SelectByRectangle(List<object> selection, Point3D pt1, Point3D pt2)
        { }
        /// <param name="selection"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        public virtual void SelectByCirle(List<object> selection, Point3D pt1, Point3D pt2)
        { }
        /// <param name="selection"></param>
        /// <param name="polygon"></param>
        public virtual void SelectByPolygon(List<object> selection, Point3D[] polygon)
        { }
        /// <param name="selection"></param>
        /// <param name="polyline"></param>
        public virtual void SelectByPolyline(List<object> selection, Point3D[] polyline)
        { }
        #endregion

        /// <param name="viewer"></param>
        /// <param name="r_m"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual object GetObjectAt(Viewer viewer, Ray3D r_m, float tolerance)
        { return null; }
        /// <summary>
        /// Returns the layer's existing menu; derived layers can override this to fill it, for
        /// example through AddMenuItem.
        /// </summary>
        public virtual ContextMenu InitContexMenu()
        {
            return m_menu;
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ModifyDataClick(object sender, EventArgs e)
        {
            // Forwards the click only when a handler is attached; the log code is written only in
            // that case.
            if (OnModifyData != null)
            {
                OnModifyData(sender, e);
                TrackLogs.InsertCode(19003, "");
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ExtractTSDataClick(object sender, EventArgs e)
        {
            if (OnExtractTSData != null)
            {
                OnExtractTSData(sender, e);
            }
        }
        /// <param name="text"></param>
        /// <param name="onClick"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public MenuItem AddMenuItem(string text, EventHandler onClick = null, object tag = null)
        {
            MenuItem mi;
            // Items without a handler are still added, and the returned item lets callers attach
            // sub-items or a handler later.
            if (onClick != null) mi = new MenuItem(text, onClick);
            else mi = new MenuItem(text);
            if (tag != null) mi.Tag = tag;
            m_menu.MenuItems.Add(mi);
            return mi;
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnShowContextMenu(object sender, MouseEventArgs e)
        {
            // The sender must be a Control, because the menu opens at e.Location relative to it;
            // any other sender makes the cast throw.
            if (m_menu == null) return;
            m_menu.Show((Control)sender, e.Location);
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnPropertiesChanged(object sender, EventArgs e)
        {
            if (PropertiesChanged != null) PropertiesChanged(sender, e);
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ChangePropertiesClick(object sender, EventArgs e)
        {
            // Opens the options dialog modally; the layer is redrawn and PropertiesChanged raised
            // only when the user confirms with OK.
            frmLayerOptions layerForm = new frmLayerOptions(this);
            layerForm.StartPosition = FormStartPosition.CenterParent;
            if (layerForm.ShowDialog() != DialogResult.OK) return;
            ReDraw();
            OnPropertiesChanged(sender, e);
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void AddLayerClick(object sender, EventArgs e)
        {
            if (m_manager != null) m_manager.AddLayerClick(sender, e);
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void RemoveLayerClick(object sender, EventArgs e)
        {
            // Without a manager the click does nothing. Otherwise the layer is removed first, then
            // LayerRemoved is raised and the log code written.
            if (m_manager != null)
            {
                m_manager.Remove(this);
                if (LayerRemoved != null) LayerRemoved(sender, e);
                TrackLogs.InsertCode(19013, "");
            }
        }
        public void NoRemove()
        {
            LayerRemoved -= new EventHandler<EventArgs>(RemoveLayerClick);
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ViewExtentClick(object sender, EventArgs e)
        {
            if (OnViewExtent != null)
            {
                // Handlers receive the layer's Bounds as the sender, not the clicked item, so that
                // is where they read the extent from.
                OnViewExtent(m_bounds, e);
                TrackLogs.InsertCode(20004, "");
            }
        }
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void ShowHideAllLayers(object sender, EventArgs e)
        {
            // The menu text serves as the toggle state: "Hide All Layers" hides every layer and
            // relabels the item "Show All Layers", and any other text shows them all.
            MenuItem mi = (MenuItem)sender;
            bool visible = false;

            if (mi.Text == "Hide All Layers")
            {
                visible = false;
                mi.Text = "Show All Layers";
            }
            else
            {
                visible = true;
                mi.Text = "Hide All Layers";
            }

            // Each assignment goes through the IsVisible setter, so every layer raises
            // OnToggleVisibility and hidden layers hide their colour bars. m_manager must be set.
            foreach (Layer layer in m_manager.Layers) layer.IsVisible = visible;
        }

        //Undo-redo functions
        /// <param name="recno"></param>
        /// <param name="writer"></param>
        public virtual void WriteUndoRedo(int recno, BinaryWriter writer)
        {
            // The write order is the record format; ReadUndoRedo reads the same fields in the same
            // order, so any added field must go at the same point in both. Name and the file name
            // must be non-null, since BinaryWriter.Write(string) throws on null.
            writer.Write(recno);
            writer.Write(ID);
            writer.Write(Name);
            writer.Write((int)m_shading);
            writer.Write((int)m_type);
            writer.Write(m_active);
            writer.Write(m_editable);
            writer.Write(m_labeled);
            writer.Write(m_legend);
            writer.Write(m_marked);
            writer.Write(m_showline);
            writer.Write(m_selectable);
            writer.Write(m_smooth);
            writer.Write(m_visible);
            writer.Write(m_fileName);
            writer.Write(m_size);
            writer.Write(m_label_format);
        }
        /// <param name="recno"></param>
        /// <param name="reader"></param>
        public virtual void ReadUndoRedo(int recno, BinaryReader reader)
        {
            // The stored record number is read into the local parameter, which keeps the stream
            // position in step with WriteUndoRedo.
            recno = reader.ReadInt32();
            ID = reader.ReadInt32();
            Name = reader.ReadString();
            m_shading = (ShadingStyle)reader.ReadInt32();
            m_type = (LayerType)reader.ReadInt32();
            m_active = reader.ReadBoolean();
            m_editable = reader.ReadBoolean();
            m_labeled = reader.ReadBoolean();
            m_legend = reader.ReadBoolean();
            m_marked = reader.ReadBoolean();
            m_showline = reader.ReadBoolean();
            m_selectable = reader.ReadBoolean();
            m_smooth = reader.ReadBoolean();
            m_visible = reader.ReadBoolean();
            m_fileName = reader.ReadString();
            m_size = reader.ReadSingle();
            m_label_format = reader.ReadString();
        }
        public virtual string GetInfo()
        {
            return string.Empty;
        }


        #endregion
        #region overriding Object methods
        public override bool Equals(object obj)
        {
            // Layers are equal when their IDs match, whatever their other settings or runtime
            // type.
            if (obj == null || !(obj is Layer)) return false;
            return (this.ID.Equals((obj as Layer).ID));
        }
        public override int GetHashCode()
        {
            // Hashes the ID so that the hash stays consistent with Equals; a layer's ID should not
            // change while it sits in a hash-based collection.
            return ID.GetHashCode();
        }
        public override string ToString()
        {
            // Returns the display name, which is null until Name is set.
            return Name;
        }
        #endregion



        // methods & variables for Read & Write implimentation
        #region ini methods
        protected virtual void Dispose(bool disposing)
        {
            // Only records that disposal happened, so repeated calls are harmless; GL lists and
            // buffers are not released here.
            if (!m_bDisposed)
            {
                m_bDisposed = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public virtual void WriteIniFile(StreamWriter fo, string Section)
        {
            // Writes a bracketed section header followed by key = value lines, with booleans
            // formatted as True or False. The key names must match those ReadIniFile looks up,
            // including label_formet.
            fo.WriteLine("[{0}]", Section);
            fo.WriteLine("ID = {0}", ID);
            fo.WriteLine("Name = {0}", Name);
            fo.WriteLine("Shading_Style = {0}", (int)m_shading);
            fo.WriteLine("Type = {0}", (int)m_type);
            fo.WriteLine("Active = {0}", m_active);
            fo.WriteLine("Editable = {0}", m_editable);
            fo.WriteLine("Labeled = {0}", m_labeled);
            fo.WriteLine("Legend = {0}", m_legend);
            fo.WriteLine("Marked = {0}", m_marked);
            fo.WriteLine("ShowLine = {0}", m_showline);
            fo.WriteLine("Selectable = {0}", m_selectable);
            fo.WriteLine("Selected = {0}", m_selected);
            fo.WriteLine("Smooth = {0}", m_smooth);
            fo.WriteLine("Visible = {0}", m_visible);
            fo.WriteLine("FileName = {0}", m_fileName);
            fo.WriteLine("Size = {0}", m_size);
            fo.WriteLine("label_formet = {0}", m_label_format);
            m_colorramp.WriteIniFile(fo, "ColorRamp");
            IniWriter.WritePen(fo, "LineStyle", m_line);
            IniWriter.WriteSymbol(fo, "Symbol", m_marker);
            // The colour bar section is written only when a colour bar exists.
            if (m_colorbar != null) IniWriter.WriteControl(fo, "ColorBar", m_colorbar);
        }
        public virtual void WriteIniFile(IniFile fi, string Section)
        {
            // Writes the same keys as the StreamWriter overload through the IniFile helper. The
            // ColorBar key is written even when m_colorbar is null.
            fi.WriteInteger(Section, "ID", ID);
            fi.WriteString(Section, "Name", Name);
            fi.WriteString(Section, "FileName", m_fileName);
            fi.WriteInteger(Section, "Type", (int)m_type);
            fi.WriteInteger(Section, "Shading_Style", (int)m_shading);
            fi.WriteBoolean(Section, "Active", m_active);
            fi.WriteBoolean(Section, "Editable", m_editable);
            fi.WriteBoolean(Section, "Labeled", m_labeled);
            fi.WriteBoolean(Section, "Legend", m_legend);
            fi.WriteBoolean(Section, "Marked", m_marked);
            fi.WriteBoolean(Section, "ShowLine", m_showline);
            fi.WriteBoolean(Section, "Selectable", m_selectable);
            fi.WriteBoolean(Section, "Selected", m_selected);
            fi.WriteBoolean(Section, "Smooth", m_smooth);
            fi.WriteBoolean(Section, "Visible", m_visible);
            fi.WriteString(Section, "FileName", m_fileName);
            fi.WriteFloat(Section, "Size", m_size);
            fi.WriteString(Section, "label_formet", m_label_format);
            m_colorramp.WriteIniFile(fi, Section, "ColorRamp");
            fi.WritePen(Section, "LineStyle", m_line);
            fi.WriteSymbol(Section, "Symbol", m_marker);
            fi.WriteControl(Section, "ColorBar", m_colorbar);
        }
        //For LoadressonPrj
        public void GetIniLayerName(IniFile fi, string Section)
        {
            // Reads only the name, leaving every other setting as it is.
            Name = fi.ReadString(Section, "Name", "");
        }
        public virtual void ReadIniFile(IniFile fi, string Section)
        {
            // Each missing key falls back to the default shown. Visible defaults to false, so a
            // section without that key loads hidden, and Size defaults to 3.
            ID = fi.ReadInteger(Section, "ID", 0);
            Name = fi.ReadString(Section, "Name", "");
            m_shading = (ShadingStyle)fi.ReadInteger(Section, "Shading_Style", 0);
            m_type = (LayerType)fi.ReadInteger(Section, "Type", 0);
            m_active = fi.ReadBoolean(Section, "Active", false); //<-- To recover layer's selected status when it opened again
            m_editable = fi.ReadBoolean(Section, "Editable", false);
            m_labeled = fi.ReadBoolean(Section, "Labeled", false);
            m_legend = fi.ReadBoolean(Section, "Legend", false);
            m_marked = fi.ReadBoolean(Section, "Marked", false);
            m_showline = fi.ReadBoolean(Section, "ShowLine", false);
            m_selectable = fi.ReadBoolean(Section, "Selectable", false);
            m_smooth = fi.ReadBoolean(Section, "Smooth", false);
            // The ID read above replaces the current one without advancing s_id.
            m_visible = fi.ReadBoolean(Section, "Visible", false);
            m_fileName = fi.ReadString(Section, "FileName", "");
            m_size = (float)fi.ReadFloat(Section, "Size", 3);
            m_label_format = fi.ReadString(Section, "label_formet", "0.000");
            m_colorramp.ReadIniFile(fi, Section, "ColorRamp");
            // The pen is replaced by whatever ReadPen returns, with null as the default when none
            // is stored.
            m_line = fi.ReadPen(Section, "LineStyle", null);
            m_marker = fi.ReadSymbol(Section, "Symbol");
            // Colour bar settings are applied only to a colour bar that already exists; none is
            // created here.
            if (m_colorbar != null) fi.ReadControl(m_colorbar, Section, "ColorBar", true, true);
        }
        #endregion
    }
}
