/*
 * Shows drifter particles from the model's LPTModule as a map layer over the grid, coloured by a
 * ramp. The constructor copies the module's drifter groups and positions, numbering the drifters
 * from 1. The BindingDrifters overloads copy each time step's positions into slot 1 of a drifter,
 * or into slots 1 and up for several lists, while slot 0 keeps the initial position. During
 * binding the CalMinDatMax helpers, AssigneColorMaxMin and SetAutoColorRange work out the colour
 * range. 2D drawing compiles display lists for the background domain and for the drifters. 3D
 * drawing builds a point buffer and an indexed line buffer for tracks in UpdateVBO.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using EVRALIX;

using OpenTK;
using OpenTK.Graphics.OpenGL;

using Point3D = EVRALIX.Point3D;
using Viewer = EVRALIX.Viewer;
using View3D = EVRALIX.View3D;

namespace EVRALIX.EFDC
{
    /// Class for representing a Layer that can contain grid cells,
    /// and drifter objects
    public class LPTLayer : EFDC_Layer,IDisposable
    {
        /// <summary>Slots of the particle and track buffer arrays, as Layer.m_vbo orders them.</summary>
        protected enum buffer { indexcount, vertices, indices, normals, uvs, colors }

        #region "Variables"

        /// <summary>
        /// Colour range of the layer. Auto-ranging passes first set these to float.MaxValue and
        /// float.MinValue so the first value found replaces both. SetAutoColorRange turns a bound
        /// still at its sentinel into NaN.
        /// </summary>
        protected float m_min;
        protected float m_max;
        /// <summary>
        /// Colour range of the drifters inside the stored view extent. SetViewColorRange fills it
        /// and passes it to the ramp only when at least one drifter lies inside.
        /// </summary>
        protected float m_minView;
        protected float m_maxView;
        /// <summary>
        /// Gates both SetViewColorRange and AutoScaleView; while false, neither changes the ramp.
        /// </summary>
        protected bool m_autoScaleView;
        /// <summary>
        /// False only while IsInterpolated recomputes m_values from m_data, and true again once
        /// that is done.
        /// </summary>
        protected bool m_ready;
        protected bool m_interp;
        /// <summary>
        /// Private copy made by the Data setter; IsInterpolated hands it to the grid to get corner
        /// values.
        /// </summary>
        protected float[] m_data;
        protected Form m_parent;
        protected float[][] m_values;
        /// <summary>
        /// Display list name of the compiled background domain. A value of zero or below makes
        /// Draw_BGDomain compile a new list, and ReSetDisplayList puts it back to -1.
        /// </summary>
        protected int m_glBG_id;

        /// The drifter Group List
        private List<EEDrifterGroup> m_drifterGroup;

        /// <summary>
        /// KC caps every layer number computed from a drifter's height, and a drifter's cell number
        /// must not exceed LC for it to be drawn. Both are copied from the grid once, in the
        /// constructor.
        /// </summary>
        private int KC;
        private int LC;

        /// View extent used for auto scaling
        private double[] eVec;

        /// Optimizes drawing options in Drawing 
        public bool ShowExit;

        /// Optimizes drawing options in Drawing 
        public bool ShowIP;

        /// Should use track
        public bool UseSymbTrack;

        /// No symbol style
        public bool NoSymStyle;

        /// use time to release
        public bool UseTimeRelease;

        /// Symbol scale
        public float Scale;

        /// Use GL Control
        public OpenTK.GLControl glcontrol1;

        /// Default pen style
        public Pen Style;

        /// Drifters containing all drifters
        public List<DrifterPosition> Drifters;

        /// Bottom elevations for sigma layers
        public float[][] BotElv;

        /// depths for sigma layers
        public float[][] Depth;

        /// Back ground color
        public Color BGColor;

        /// HasDomain outline
        public bool IsDomain_Outline;
        /// Domain outline pen
        public Pen DomainOutLine;

        /// Particle Count
        public int ParticleCount;

        /// use tolerance
        public bool UseTolerance;

        /// Tolerance width
        public float ToleraceWid;

        /// isbind initial value
        public bool IsBindIC;

        /// Use extract line to tolerace bounding
        public List<Point3D> ExtractLine;

        /// Use to clip not in extract points
        public bool IsClipRange;

        /// Vertices for higher end cards - used with glDrawArrays/Elements
        protected Vector3[] m_verticesTrack;
        /// Vertex colors for higher end cards - used with glDrawArrays
        protected Vector4[] m_colorsTrack;
        /// Vertex indices - used for drawing triangles with higher end cards
        protected int[] m_indicesTrack;

        /// Vertex Array of vertex/normal GL objects for higher end cards
        protected int[] m_vaoTrack;
        /// Array of buffers for higher end cards
        protected int[] m_vboTrack;

        /// Vertex shader source
        private string vs;
        /// Fragment shader source
        private string fs;

        #endregion

        #region "Properties"

        /// The drifter Group List
        public List<EEDrifterGroup> DrifterGroup
        {
            get { return m_drifterGroup; }
            set { m_drifterGroup = value; }
        }

        /// Gets the minimum value.
        public float MinVal
        {
            get { return m_min; }
        }

        /// Gets the maximum value.
        public float MaxVal
        {
            get { return m_max; }
        }

        /// Gets or sets whether the color range follows the view extent.
        public bool IsAutoScaleView
        {
            get { return m_autoScaleView; }
            set { m_autoScaleView = value; }
        }

        /// Gets or sets the layer data.
        public float[] Data
        {
            get { return m_data; }
            // A null value is ignored and the previous array kept. Otherwise the values are copied
            // one by one, so later writes to the caller's array do not reach the layer.
            set
            {
                if (value != null)
                {
                    m_data = new float[value.Length];
                    for (int i = 0; i < m_data.Length; i++)
                        m_data[i] = value[i];
                }
            }
        }

        /// Sums the drifter volumes for each cell.
        public float[] VolumeData()
        {
            // For each 0-based cell index l, adds the volume of every drifter slot whose 1-based
            // cell number equals l+1, skipping slot 0 and slots with zero X or Y. Example: a
            // drifter with L[1]=5 and Volume[1]=2 adds 2 to volumes[4].
            int nCells = m_model.Grid.LC;
            float[] volumes = new float[nCells];
            try
            {
                for (int l = 0; l < nCells; l++)
                {
                    foreach (DrifterPosition d in Drifters)
                    {
                        for (int i = 1; i < d.L.Length; i++)
                        {
                            if (Utilities.IsBetween(d.L[i], 0, nCells) && d.X[i] != 0 && d.Y[i] != 0 && l == d.L[i] - 1)
                                volumes[l] += d.Volume[i];
                            // With TimeOption 0 only slot 1 of each drifter is counted; otherwise
                            // every slot from 1 to the end is counted.
                            if (TimeOption == 0) break;
                        }
                    }
                }
                return volumes;
            }
            catch
            {
                // Any exception returns null rather than partial totals, so callers need a null
                // check.
                return null;
            }
        }

        /// Gets or sets the minimum.
        public float Min
        {
            get { return m_min; }
            // Each setter calls ReDraw. The binding methods and SetAutoColorRange write m_min and
            // m_max directly and so do not trigger it.
            set { m_min = value; ReDraw(); }
        }

        /// Gets or sets the maximum.
        public float Max
        {
            get { return m_max; }
            set { m_max = value; ReDraw(); }
        }

        /// Gets or sets the minimum of the view.
        public float MinView
        {
            get { return m_minView; }
            set { m_minView = value; ReDraw(); }
        }

        /// Gets or sets the maximum of the view.
        public float MaxView
        {
            get { return m_maxView; }
            set { m_maxView = value; ReDraw(); }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EVRALIX.EFDC.LPTLayer"/> class.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="model">Model.</param>
        public LPTLayer(int id, Model model) : base(id)
        {
            // -1 means no background display list has been compiled yet.
            m_glBG_id = -1;

            // Starts as four zeros, a box from (0,0) to (0,0), until SetViewColorRange stores a
            // real extent.
            eVec = new double[4];
            #region "Old Initialization"

            NoSymStyle = true;
            Scale = 1.0f;

            Style = new Pen(Color.Green, 1.5f);

            BGColor = Color.LightYellow;
            IsDomain_Outline = true;
            DomainOutLine = new Pen(Color.Gray, 1f);

            // Six slots each, one per member of the buffer enum, and always indexed by
            // (int)buffer.
            m_vaoTrack = new int[6];
            m_vboTrack = new int[6];

            #region "Shaders"

            // The vertex shader multiplies in_position by the transform uniform and passes
            // in_color on. LoadVBO binds these two attribute names to locations 0 and 1, and
            // DrawVBO sets transform on every draw.
            vs = @"#version 150

in vec3 in_position;
in vec4 in_color;

out vec4 color;

uniform mat4 transform;

void main(void)
{
    gl_Position = transform * vec4(in_position, 1.0);
    color = in_color;
}";
            // The fragment shader writes the interpolated vertex colour unchanged, so the
            // per-vertex alpha built in UpdateVBO reaches the blending that Draw3D enables.
            fs = @"#version 150

in vec4 color;

void main(void)
{
    gl_FragColor = color;
}";
            #endregion

            #endregion

            // InitContexMenu reads m_isView3D, so whether the 2D-only extent item appears depends
            // on that flag's value at this point.
            InitContexMenu();

            m_type = LayerType.LPT;
            ID = id;
            FixedLayer = true;
            LayerOption = 0;
            DOCutoff = 0f;
            IsLegendOn = true;
            m_model = model;

            // The layer and cell counts are cached here and read by the drawing and colour code.
            KC = m_model.Grid.KC;
            LC = m_model.Grid.LC;

            // The layer keeps its own group objects in the module's order. Later code matches
            // groups by this list position, or by group number minus one.
            DrifterGroup = new List<EEDrifterGroup>();
            int gi = 0;
            foreach (EEDrifterGroup dgroup in model.LPTModule.DrifterGroup)
            {
                EEDrifterGroup eedgroup = new EEDrifterGroup(this.Model, gi);
                eedgroup.Get(dgroup);
                DrifterGroup.Add(eedgroup);
                gi++;
            }
            // Drifters are copied in module order and given IDs 1, 2, 3 and so on. BindingDrifters
            // relies on this to find a drifter at index ID-1.
            Drifters = new List<DrifterPosition>();
            int id0 = 0;
            foreach (DrifterPosition d in model.LPTModule.Drifters)
            {
                id0++;
                DrifterPosition p = new DrifterPosition(this.Model, 2);
                p.Get(d);
                p.ID = id0;
                Drifters.Add(p);
            }

            if (m_model != null)
            {
                // The layer bounds start as the grid's full X and Y extent.
                Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            }

            // Collects the points and drifters emitted during 2D drawing; DrawDrifters replaces
            // the list each time it compiles.
            Objects = new List<Object>();
        }



        /// Updates the setting.
        /// @param lyr The layer.
        public override void UpdateSetting(object lyr)
        {
            // Copies display options from another LPTLayer. Any other layer type only reaches
            // base.UpdateSetting.
            if (lyr is LPTLayer)
            {
                LPTLayer dm = (LPTLayer)lyr;
                m_min = dm.Min;
                m_max = dm.Max;
                ShowExit = dm.ShowExit;
                ShowIP = dm.ShowIP;
                UseSymbTrack = dm.UseSymbTrack;
                NoSymStyle = dm.NoSymStyle;
                m_interp = dm.m_interp;
                TimeOption = dm.TimeOption;
                UseTimeRelease = dm.UseTimeRelease;

                ToleraceWid = dm.ToleraceWid;
                UseTolerance = dm.UseTolerance;

                IsDomain_Outline = dm.IsDomain_Outline;
                BGColor = dm.BGColor;

                // With no LPT module the method returns here, so the groups are not copied and
                // base.UpdateSetting is not called.
                if (m_model.LPTModule == null) return;
                int gi = 0;
                // Groups are matched by position, so dm must hold at least as many groups as this
                // layer.
                foreach (EEDrifterGroup eedgroup in DrifterGroup)
                {
                    eedgroup.Get(dm.DrifterGroup[gi]);
                    gi++;
                }
            }
            base.UpdateSetting(lyr);
        }

        /// Sets the automatic color range.
        public void SetAutoColorRange()
        {
            // Turns sentinels left by an auto pass that found no data into NaN. Example:
            // BindingDrifters with no valid drifter leaves m_min at float.MaxValue, which becomes
            // NaN before it reaches the ramp.
            if (m_min == float.MaxValue) m_min = float.NaN;
            if (m_max == float.MinValue) m_max = float.NaN;
            // An automatic ramp takes the layer's range. A fixed ramp instead overwrites the layer
            // range with its own limits.
            if (m_colorramp.IsAuto)
            {
                m_colorramp.SetLimits(m_min, m_max);
            }
            else
            {
                m_max = m_colorramp.MaxValue;
                m_min = m_colorramp.MinValue;
            }
            // The over and under colours are set to the ramp colours at the two range ends.
            m_colorramp.OverColor = m_colorramp.Interpolate(m_max, false);
            m_colorramp.UnderColor = m_colorramp.Interpolate(m_min, false);
        }

        /// Automatics the scale view.
        public void AutoScaleView()
        {
            // Re-applies the last extent stored by SetViewColorRange; does nothing while auto
            // scaling is off.
            if (m_autoScaleView && eVec != null)
                SetViewColorRange(eVec[0], eVec[1], eVec[2], eVec[3]);
        }

        /// Clips the range if not in drifters.
        public void ClipRange()
        {
            // Runs SetDrifterValue on each drifter with cell index -1, which makes it derive the
            // index from the drifter's cell. With TimeOption 0 only branch 0 is checked; otherwise
            // one branch per slot of L.
            if (IsClipRange)
            {
                foreach (DrifterPosition d in Drifters)
                {
                    if (TimeOption == 0)
                        SetDrifterValue(d, -1, 0);
                    else
                    {
                        for (int i = 0; i < d.L.Length; i++)
                        {
                            SetDrifterValue(d, -1, i);
                        }
                    }
                }
            }
        }

        /// Sets the color range from the drifters inside the view extent.
        public void SetViewColorRange(double x1, double y1, double x2, double y2)
        {
            // The extent is stored even when auto scaling is off, so AutoScaleView can apply it
            // once auto scaling is switched on.
            eVec = new double[] { x1, y1, x2, y2 };
            if (!m_autoScaleView) return;
            double x, y;
            int count = 0;
            // Sentinels, so that the first drifter inside the box sets both view bounds.
            m_minView = float.MaxValue;
            m_maxView = float.MinValue;
            for (int i = 0; i < Drifters.Count; i++)
            {
                // Only slot 1, the current position, decides whether a drifter lies inside the
                // box.
                x = Drifters[i].X[1];
                y = Drifters[i].Y[1];
                if (x >= x1 && x <= x2 && y >= y1 && y <= y2)
                {
                    // c=0 makes the helper read slot 1 and row 0 of BotElv and Depth. b=-1 makes
                    // it take the cell index from the drifter's cell.
                    CalMinDatMaxDrifterView(Drifters[i], -1, 0);
                    count++;
                }
            }
            // The ramp is updated and the display list cleared only when something lies inside.
            // Otherwise the view range falls back to the layer range and the ramp keeps its
            // limits.
            if (count > 0)
            {
                m_colorramp.SetLimits(m_minView, m_maxView);
                ClearDisplayList();
                return;
            }
            m_minView = m_min;
            m_maxView = m_max;
        }


        #region "ContextMenu strip routines and properties"

        /// @brief Occurs when the Change Properties menu item is clicked.
        public override void ChangePropertiesClick(object sender, System.EventArgs e)
        {
            if (m_parent != null) m_parent.Cursor = Cursors.WaitCursor;

            // The LPT count parameter opens the LPT options dialog; any other parameter opens the
            // surface options dialog.
            if (Parameter.ID == Parameters.LPT_Count)
            {
                frmLPTOptions frm = new frmLPTOptions(this, false, false);
                Utilities.SetControlCenter(m_manager.Parent,frm);
                frm.ShowDialog(m_manager.Parent);
            }
            else
            {
                frmSurfaceOptions frm = new frmSurfaceOptions();
                Utilities.SetControlCenter(m_manager.Parent,frm);
                frm.ShowDialog(m_manager.Parent);
            }

            // After the dialog the layer is marked for redraw and the cached background list is
            // dropped, so a new BGColor or outline setting is recompiled.
            ReDraw();
            ReSetDisplayList();

            // The 3D buffers or the 2D colour range are rebuilt before AutoScaleView and
            // ClipRange, which read the result.
            if (m_isView3D)
                UpdateVBO((View3D)m_viewer);
            else
                Update2DH();

            AutoScaleView();
            ClipRange();
            m_manager.RefreshData(null);
            OnPropertiesChanged(sender, e);


            if (m_parent != null) m_parent.Cursor = Cursors.Default;
        }

        /// Occurs when the export data click is clicked.
        public void ExportDataClick(object sender, System.EventArgs e)
        {
            try
            {
                // With no drifter list the user gets an error and nothing is written.
                if (Drifters == null)
                {
                    MessageBox.Show("Drifter data is null.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Title = "Export EFDC Particle Initial Conditions";
                dialog.Filter = "Particle Initial Conditions Files *.nc, (EVRALIXViewer 2.2 or newer)(*.nc)|*.nc|(XMS)(*.opt)|*.opt";
                dialog.FilterIndex = 1;
                dialog.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (dialog.ShowDialog(this.m_manager.Parent) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dialog.FileName));
                    int count = 0;

                    string fName = dialog.FileName;
                    // A file name without an extension gets ".opt" appended.
                    if (Path.GetExtension(fName) == "")
                        fName += ".opt";
                    try
                    {
                        // The inner catch reports write errors through CommonLib. The count
                        // message below still prints afterwards, counting the lines written before
                        // the failure.
                        using (StreamWriter sw = new StreamWriter(fName.ToString()))
                        {
                            // Three fixed header lines are written as they stand, before one line
                            // per drifter.
                            sw.WriteLine("OPT,D_L,NOP,NUMCELLS,DAYSTART,DAYEND,UNUSED,UNUSED,UNUSED,UNUSED,UNUSED,UNUSED,UNUSED,UNUSED,UNUSED,UNUSED,UNUSED,UNUSED,DAYINC");
                            sw.WriteLine("    OPN = NPZ_RP        -NPZ     CR-02156           UP       5006  UNKNOWN              0         1         4         7        11        49        57         0        -1         0         1         0    0.0001");
                            sw.WriteLine("LINE = D_L,NUM,X0,Y0,Z0,DAYS,DAYE,DAYINC,GRP,NC,NP,CC,ID");
                            Cell nCell = null;
                            for (int i = 0; i < Drifters.Count; i++)
                            {
                                // Reports progress on the console every 5000 drifters.
                                if (i % 5000 == 0)
                                    Console.WriteLine("#Done: " + i);

                                // Drifters with a zero X or Y in slot 1 have no current position;
                                // they are skipped and not counted.
                                if (Drifters[i].X[1] == 0 || Drifters[i].Y[1] == 0)
                                    continue;

                                // The cell is looked up from the position. A failed lookup writes
                                // cell 0; a found cell writes its ID plus one.
                                bool isInd = m_model.LPTModule.GetEFDCIndex(Drifters[i].X[1], Drifters[i].Y[1], out nCell);
                                int cellIdx = 0;
                                if (isInd)
                                    cellIdx = nCell.ID + 1;
                                else
                                    cellIdx = 0;
                                count++;
                                // Placeholders 0 to 6 take X, Y and Z from slot 1, then the start
                                // day, end day, group and cell number; the literal values between
                                // them are fixed columns. Example: a drifter at (100.5, 200.25,
                                // -3) in group 2, found in the cell with ID 41, gives
                                // LINE=100.5,200.25,-3,start,end,0,1,0,2,0,42,0,.
                                sw.WriteLine("LINE={0},{1},{2},{3},{4},0,1,0,{5},0,{6},0,",
                                      Drifters[i].X[1],
                                      Drifters[i].Y[1],
                                      Drifters[i].Z[1],
                                      Drifters[i].DayStart,
                                      Drifters[i].DayEnd,
                                      Drifters[i].Group,
                                      cellIdx
                                );
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonLib.ShowReadWriteFileError(fName, ex, true);
                    }
                    Console.WriteLine("#Drifters Written: " + count + " to " + Path.GetFullPath(fName));
                }
            }
            catch (Exception ex)
            {
                // The outer catch shows any other error, such as one from the dialog or a folder
                // setting, in a message box.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (m_parent != null) m_parent.Cursor = Cursors.Default;
        }

        /// Gets or sets a value indicating whether this instance is interpolated.
        /// @value
        /// <c>true</c> if this instance is interpolated; otherwise, <c>false</c>.
        public bool IsInterpolated
        {
            get { return m_interp; }
            set
            {
                // Acts only when the value changes. Switching on computes corner values from
                // m_data through the grid. Switching off leaves m_values as it was, but the
                // display list is cleared in both cases.
                if (m_interp != value)
                {
                    m_interp = value;
                    if (m_interp)
                    {
                        m_ready = false;
                        m_values = m_model.Grid.GetCornerValues(m_data);
                        m_ready = true;
                    }

                    ClearDisplayList();
                }
            }
        }

        /// Resets the context menu using the currection collections
        /// @sa Layer.ResetContexMenu
        public override ContextMenu InitContexMenu()
        {
            // Builds a new menu each time and replaces m_menu, so changes to m_isView3D take
            // effect on the next call.
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("LPT Properties", new System.EventHandler(ChangePropertiesClick)));

            if (!m_isView3D)
                m_menu.MenuItems.Add(new MenuItem("View Layer Data Extent", new EventHandler(ViewExtentClick)));

            m_menu.MenuItems.Add(new MenuItem("Export Drifter Data", new EventHandler(ExportDataClick)));

            m_menu.MenuItems.Add(new MenuItem("Modify Layer Data", new EventHandler(ModifyDataClick)));
            m_menu.MenuItems.Add(new MenuItem("Remove Layer", new EventHandler(RemoveLayerClick)));

            return m_menu;
        }


        /// Bindings the drifters.
        /// @param ldrifters The ldrifters.
        /// @param cellIdx The cell index.
        public void BindingDrifters(List<DrifterPosition> ldrifters, int[] cellIdx = null)
        {
            // Copies one snapshot of drifter positions into slot 1 of the matching layer drifters,
            // sets their current and exit flags, and recomputes the colour range. A non-null
            // cellIdx keeps only drifters in the listed cells and suppresses the ReDraw at the
            // end.
            int index = -1;
            int numEmpty = 0;
            bool isValid = false;
            ParticleCount = 0;
            if (ldrifters == null) return;
            // Without exit display, or at the first time index, every flag is cleared. At time
            // index 0, slot 1 is also zeroed so no position from an earlier step remains.
            if (!ShowExit || TimeIdx == 0)
            {
                foreach (DrifterPosition d in Drifters)
                {
                    d.isCurPos = false;
                    if (TimeIdx == 0)
                    {
                        d.L[1] = 0; d.X[1] = 0; d.Y[1] = 0; d.Z[1] = 0; d.Volume[1] = 0;
                    }
                    d.isExitPos = false;
                }
            }
            else if (ShowExit)
            {
                // With exit display, every drifter starts out flagged as exited until this
                // snapshot shows it present. Drifters last bound at a later time index, or outside
                // the DrifterBeg to DrifterEnd window, are not flagged.
                foreach (DrifterPosition d in Drifters)
                {
                    d.isExitPos = true; d.isCurPos = false;
                    if (d.TimeIdx > TimeIdx)
                        d.isExitPos = false;
                    if (d.DayStart > m_model.LPTModule.DrifterEnd || d.DayEnd < m_model.LPTModule.DrifterBeg)
                        d.isExitPos = false;
                }
            }
            // One scratch drifter is reused for every entry: each source entry is loaded with GetT
            // and then read from slot 0.
            DrifterPosition dt0 = new DrifterPosition(m_model, 1);
            // Under an automatic ramp the range is reset to sentinels so the loop can widen it.
            if (m_colorramp.IsAuto) { m_min = float.MaxValue; m_max = float.MinValue; }
            for (int i = 0; i < ldrifters.Count; i++)
            {
                // IDs are 1-based, matching the numbering made in the constructor; IDs outside the
                // list are skipped.
                int ind = ldrifters[i].ID - 1;
                if (ind < 0 || ind >= Drifters.Count)
                    continue;
                dt0.GetT(ldrifters[i], 0);
                if (cellIdx == null)
                {
                    // Without a cell filter a drifter is valid when X and Y are both nonzero, and
                    // index becomes its 0-based cell.
                    isValid = ind >= 0 && ind < Drifters.Count && dt0.X[0] != 0 && dt0.Y[0] != 0;
                    index = dt0.L[0] - 1;
                }
                else
                {
                    // With a filter, ValidDrifter sets index to the drifter's position within
                    // cellIdx rather than to a cell index.
                    isValid = ValidDrifter(dt0, 0, cellIdx, out index);
                    isValid = isValid && ind >= 0 && ind < Drifters.Count && dt0.X[0] != 0 && dt0.Y[0] != 0;
                }

                // Clip mode replaces validity with the ramp-range test. A drifter that fails has
                // its cell and position zeroed in the scratch copy.
                if (IsClipRange)
                {
                    isValid = SetDrifterValue(dt0, index, 0);
                    if (!isValid)
                    {
                        dt0.L[0] = 0;
                        dt0.X[0] = 0;
                        dt0.Y[0] = 0;
                    }
                }

                if (isValid)
                {
                    // A valid entry is counted, copied into slot 1 and marked as current at this
                    // time index.
                    ParticleCount++;
                    Drifters[ind].isCurPos = true;
                    Drifters[ind].TimeIdx = TimeIdx;
                    Drifters[ind].L[1] = dt0.L[0];
                    Drifters[ind].X[1] = dt0.X[0];
                    Drifters[ind].Y[1] = dt0.Y[0];
                    Drifters[ind].Z[1] = dt0.Z[0];
                    Drifters[ind].Volume[1] = dt0.Volume[0];
                    // Group colouring (option 5) skips the range accumulation. CalMinDatMaxDrifter
                    // only acts for options 1 and 2.
                    if (LayerOption != 5 && m_colorramp.IsAuto)
                        CalMinDatMaxDrifter(Drifters[ind], index);

                    // A cell number of 1 or more means the drifter is still in the grid: it is not
                    // an exit, and it is hidden when outside the release window. Cell 0 marks it
                    // as exited unless it is outside that window.
                    if (Drifters[ind].L[1] >= 1)
                    {
                        Drifters[ind].isExitPos = false;
                        if (Drifters[ind].DayStart > m_model.LPTModule.DrifterEnd || Drifters[ind].DayEnd < m_model.LPTModule.DrifterBeg)
                            Drifters[ind].isCurPos = false;
                    }
                    else
                    {
                        numEmpty++;
                        Drifters[ind].isExitPos = true;
                        if (Drifters[ind].DayStart > m_model.LPTModule.DrifterEnd || Drifters[ind].DayEnd < m_model.LPTModule.DrifterBeg)
                        {
                            numEmpty--;
                            Drifters[ind].isExitPos = false;
                        }
                    }
                }
            }
            // AssigneColorMaxMin replaces the accumulated range for options 3, 4 and 5, and
            // SetAutoColorRange then reconciles the result with the ramp.
            if (m_colorramp.IsAuto) AssigneColorMaxMin();
            SetAutoColorRange();
            if (IsAutoScaleView) AutoScaleView();
            if (cellIdx == null) ReDraw();
        }

        /// Assignes the color maximum minimum.
        private void AssigneColorMaxMin()
        {
            // Option 3 spans layers 1 to KC, for example 1 to 10 when KC is 10. Option 5 spans
            // group numbers 1 to the group count.
            if (LayerOption == 3)
            {
                m_min = 1;
                m_max = KC;
            }
            else if (LayerOption == 5)
            {
                m_min = 1;
                m_max = DrifterGroup.Count;
            }
            else if (LayerOption == 4)
            {
                // Option 4 spans the release window or the elapsed time. Example: DrifterBeg 2 and
                // DrifterEnd 7 give 2 to 7 with UseTimeRelease, else 0 to 5. Options 1 and 2 keep
                // the accumulated range.
                if (UseTimeRelease)
                {
                    m_min = (float)m_model.LPTModule.DrifterBeg;
                    m_max = (float)m_model.LPTModule.DrifterEnd;
                }
                else
                {
                    m_min = 0;
                    m_max = (float)m_model.LPTModule.DrifterEnd - (float)m_model.LPTModule.DrifterBeg;
                }
            }
        }

        /// Checks whether the drifter value lies within the color ramp range.
        /// @param a The drifter position
        /// @param b cell index
        /// @param c branch index
        private bool SetDrifterValue(DrifterPosition a, int b, int c = 0)
        {
            // Tests whether the value of slot 0 of a drifter, under the current LayerOption, falls
            // within the ramp's limits. b is the cell index and -1 derives it from the cell; c
            // picks the BotElv and Depth row. Any exception, or an option with no branch, returns
            // false.
            bool isIndex = false;
            float fv = 0;
            try
            {
                if (LayerOption == 3)
                {
                    int iv = 1;
                    // Option 3 turns the drifter's height into a layer number and tests that
                    // number against the ramp.
                    Cell cell = m_model.Grid.Cell(a.L[0]);
                    if (cell != null)
                    {
                        if (b < 0) b = cell.ID - 1;
                        float dp = 0f;
                        float botelv = 0;
                        // At time index 0 the cell's own depth and bottom elevation are used;
                        // later, row c of the arrays. When row c is missing, dp stays 0 and the
                        // layer becomes KC.
                        if (TimeIdx == 0)
                        {
                            dp = cell.Depth; botelv = cell.BELV;
                        }
                        else if (c < BotElv.Length && BotElv[c] != null && Depth[c] != null)
                        {
                            dp = Depth[c][b]; botelv = BotElv[c][b];
                        }
                        // A column no deeper than 0.001 puts the drifter in the top layer KC.
                        if (dp <= 0.001)
                            iv = KC;
                        else
                        {
                            // kf is the fraction of the column between the bottom and Z. The loop
                            // adds DZCK layer fractions from layer KL-1 until their sum reaches
                            // kf, and iv++ makes the result 1-based. Example: KC 3, KL 1, each
                            // DZCK 1/3, dp 2, Z 1 above the bottom: kf 0.5, the sum passes 0.5 at
                            // iv 1, result 2.
                            float kf = (float)(a.Z[0] - botelv); kf /= dp;
                            float fs = 0f;
                            iv = cell.KL - 1;
                            for (; iv < KC; iv++)
                            {
                                fs += m_model.Grid.DZCK(cell.ID, iv, 1);
                                if (kf <= fs) break;
                            }
                            // A kf above the summed fractions ends the loop at KC, and iv++ would
                            // give KC+1, so it is capped at KC.
                            iv++;
                            if (iv > KC) iv = KC;
                        }
                    }
                    // When no cell is found, iv stays at 1.
                    isIndex = Utilities.IsBetween(iv, m_colorramp.MinValue, m_colorramp.MaxValue);
                }
                else if (LayerOption == 1)
                {
                    Cell cell = m_model.Grid.Cell(a.L[0]);
                    if (cell != null)
                    {
                        // Option 1 uses the cell's bottom elevation at the first time index and
                        // the drifter's Z later. fv stays 0 when row c of BotElv is missing.
                        if (TimeIdx == 0)
                            fv = cell.BELV;
                        else if (c < BotElv.Length && BotElv[c] != null)
                            fv = a.Z[0];
                        isIndex = Utilities.IsBetween(fv, m_colorramp.MinValue, m_colorramp.MaxValue);
                    }
                }
                else if (LayerOption == 2)
                {
                    Cell cell = m_model.Grid.Cell(a.L[0]);
                    if (cell != null)
                    {
                        // Option 2 uses bottom elevation plus depth minus Z. Example: BELV -10,
                        // Depth 10, Z -3 gives 3. Branch 0 uses the cell's own values; later
                        // branches use row c.
                        if (c == 0)
                            fv = cell.BELV + cell.Depth - a.Z[0];
                        else if (c < BotElv.Length && BotElv[c] != null && Depth[c] != null)
                            fv = BotElv[c][b] + Depth[c][b] - a.Z[0];

                        isIndex = Utilities.IsBetween(fv, m_colorramp.MinValue, m_colorramp.MaxValue);
                    }
                }
                else if (LayerOption == 5)
                {
                    // Group numbers are 1-based; gi is the 0-based list index, while the ramp
                    // test uses the group number.
                    int gi = a.Group - 1;
                    // Only a group number that maps to an existing module group is tested; any
                    // other leaves the result false.
                    if (Utilities.IsBetween(gi, 0, m_model.LPTModule.DrifterGroup.Count)
                        && m_model.LPTModule.DrifterGroup[gi] != null)
                        isIndex = Utilities.IsBetween(a.Group, m_colorramp.MinValue, m_colorramp.MaxValue);
                }
                else if (LayerOption == 4)
                {
                    // Option 4 tests either the release day or the time elapsed since release.
                    // Example: Times[TimeIdx] 5.5 and DayStart 2 give 3.5.
                    if (UseTimeRelease)
                        isIndex = Utilities.IsBetween(a.DayStart, m_colorramp.MinValue, m_colorramp.MaxValue);
                    else
                    {
                        if (m_model.LPTModule.Times != null)
                            isIndex = Utilities.IsBetween(m_model.LPTModule.Times[TimeIdx] - a.DayStart, m_colorramp.MinValue, m_colorramp.MaxValue);
                    }
                }
            }
            catch (Exception)
            {
            }
            return isIndex;
        }



        /// Cals the minimum dat maximum drifter.
        /// @param a The drifter.
        /// @param b cell index
        /// @param c branch index
        private void CalMinDatMaxDrifter(DrifterPosition a, int b, int c = 0)
        {
            // Widens m_min and m_max with slot c+1 of a drifter, the slot that holds branch c.
            // Option 1 uses Z, option 2 uses bottom plus depth minus Z, and the other options
            // change nothing.
            if (LayerOption == 1)
            {
                m_min = Math.Min(m_min, a.Z[c + 1]);
                m_max = Math.Max(m_max, a.Z[c + 1]);
            }
            else if (LayerOption == 2)
            {
                Cell cell = m_model.Grid.Cell(a.L[c + 1]);
                // A drifter whose cell number finds no cell, or whose row c is missing, leaves the
                // range unchanged.
                if (cell == null) return;
                if (b == -1) b = cell.ID - 1;
                if (BotElv[c] == null || b > BotElv[c].Length) return;
                if (cell != null && BotElv[c] != null && Depth[c] != null)
                {
                    m_min = Math.Min(m_min, BotElv[c][b] + Depth[c][b] - a.Z[c + 1]);
                    // In depth mode the layer minimum is never allowed below zero.
                    if (m_min < 0) m_min = 0;
                    m_max = Math.Max(m_max, BotElv[c][b] + Depth[c][b] - a.Z[c + 1]);
                }
            }
        }

        /// Cals the minimum dat maximum drifter view.
        /// @param a The drifter.
        /// @param b cell index
        /// @param c branch index
        private void CalMinDatMaxDrifterView(DrifterPosition a, int b, int c = 0)
        {
            // Like CalMinDatMaxDrifter but writes the view bounds. It also handles options 3, 4
            // and 5, because a view range must cover them too.
            if (LayerOption == 1)
            {
                m_minView = Math.Min(m_minView, a.Z[c + 1]);
                m_maxView = Math.Max(m_maxView, a.Z[c + 1]);
            }
            else if (LayerOption == 2)
            {
                Cell cell = m_model.Grid.Cell(a.L[c + 1]);
                if (cell == null) return;
                if (b == -1) b = cell.ID - 1;
                if (b > BotElv[c].Length) return;
                if (cell != null && BotElv[c] != null && Depth[c] != null)
                {
                    m_minView = Math.Min(m_minView, BotElv[c][b] + Depth[c][b] - a.Z[c + 1]);
                    // In depth mode the view minimum is never allowed below zero.
                    if (m_minView < 0) m_minView = 0;
                    m_maxView = Math.Max(m_maxView, BotElv[c][b] + Depth[c][b] - a.Z[c + 1]);
                }
            }
            else if (LayerOption == 3)
            {
                // Computes the same layer number as SetDrifterValue, but always from row c of the
                // arrays, with no separate case for time zero. A missing row leaves dp at 0 and
                // gives KC.
                int iv = 1;
                Cell cell = m_model.Grid.Cell(a.L[c + 1]);
                if (cell != null)
                {
                    if (b == -1) b = cell.ID - 1;
                    float dp = 0f;
                    float botelv = 0;
                    if (c < BotElv.Length && BotElv[c] != null && Depth[c] != null)
                    {
                        dp = Depth[c][b];
                        botelv = BotElv[c][b];
                    }
                    if (dp <= 0.001)
                        iv = KC;
                    else
                    {
                        float kf = (float)(a.Z[c + 1] - botelv); kf /= dp;
                        float fs = 0f;
                        iv = cell.KL - 1;
                        for (; iv < KC; iv++)
                        {
                            fs += m_model.Grid.DZCK(cell.ID, iv, 1);
                            if (kf <= fs) break;
                        }
                        iv++;
                        if (iv > KC) iv = KC;
                    }
                }
                // When no cell is found iv stays 1, so the view range is widened to include layer
                // 1.
                m_minView = Math.Min(m_minView, iv);
                m_maxView = Math.Max(m_maxView, iv);
            }
            else if (LayerOption == 5)
            {
                // Option 5 widens the view range by the drifter's group number.
                m_minView = Math.Min(m_minView, a.Group);
                m_maxView = Math.Max(m_maxView, a.Group);
            }
            else if (LayerOption == 4)
            {
                if (UseTimeRelease)
                {
                    m_minView = (float)Math.Min(m_minView, a.DayStart);
                    m_maxView = (float)Math.Max(m_maxView, a.DayStart);
                }
                else
                {
                    if (m_model.LPTModule.Times != null)
                    {
                        // Option 4 without release time widens by the elapsed time at the current
                        // time index.
                        m_minView = (float)Math.Min(m_minView, m_model.LPTModule.Times[TimeIdx] - a.DayStart);
                        m_maxView = (float)Math.Max(m_maxView, m_model.LPTModule.Times[TimeIdx] - a.DayStart);
                    }
                }
            }
        }

        /// Cals the minimum dat maximum drifter2 d.
        /// @param a drifter struct
        private void CalMinDatMaxDrifter2DIC(DrifterPosition a)
        {
            // Widens m_min and m_max from slot 0, the initial position, using the cell's own
            // bottom and depth; used where no time-varying rows apply.
            int tmIdx = 0;
            if (LayerOption == 1)
            {
                m_min = Math.Min(m_min, a.Z[tmIdx]);
                m_max = Math.Max(m_max, a.Z[tmIdx]);
            }
            else if (LayerOption == 2)
            {
                int ind = a.L[tmIdx];
                Cell cell = m_model.Grid.Cell(ind);
                if (cell != null)
                {
                    m_min = Math.Min(m_min, cell.BELV + cell.Depth - a.Z[tmIdx]);
                    m_max = Math.Max(m_max, cell.BELV + cell.Depth - a.Z[tmIdx]);
                }
            }
        }

        /// Resizes the position arrays of a drifter.
        /// @param a The drifter.
        /// @param b The new length.
        private void ResizeP(DrifterPosition a, int b)
        {
            // All five per-slot arrays are resized to the same length, so any slot index valid in
            // one is valid in all of them.
            ArrayResize.Resize1D(ref a.L, b);
            ArrayResize.Resize1D(ref a.X, b);
            ArrayResize.Resize1D(ref a.Y, b);
            ArrayResize.Resize1D(ref a.Z, b);
            ArrayResize.Resize1D(ref a.Volume, b);
        }

        /// Bindings the drifters.
        /// @param ldrifters The ldrifters.
        /// @param cellIdx The cell index.
        public void BindingDrifters(List<DrifterPosition>[] ldrifters, int[] cellIdx = null)
        {
            // Each list is one branch: list ci fills slot ci+1, and slot 0 keeps the initial
            // position. Example: three lists give nc 4 and slots 1 to 3.
            int index = -1;
            bool isValid = false;
            if (ldrifters == null) return;
            int nc = ldrifters.Length + 1;
            if (!ShowExit || TimeIdx == 0)
            {
                foreach (DrifterPosition d in Drifters)
                {
                    d.isCurPos = false;
                    d.isExitPos = false;
                    if (TimeIdx == 0)
                    {
                        // At time index 0 only the initial and one current slot are kept. The
                        // loop below clears every slot of the resized arrays.
                        ResizeP(d, 2);
                    }
                    else
                    {
                        // At later time indexes each drifter gets one slot per list plus the
                        // initial one.
                        ResizeP(d, nc);
                    }
                    // Every slot from 1 on is cleared; slot 0, the initial position, is kept.
                    for (int i = 1; i < d.L.Length; i++)
                    {
                        d.L[i] = 0; d.X[i] = 0; d.Y[i] = 0; d.Z[i] = 0; d.Volume[i] = 0;
                    }

                }
            }
            else if (ShowExit)
            {
                foreach (DrifterPosition d in Drifters)
                {
                    d.isExitPos = true; d.isCurPos = false;
                    if (d.TimeIdx > TimeIdx)
                        d.isExitPos = false;
                    if (d.DayStart > m_model.LPTModule.DrifterEnd || d.DayEnd < m_model.LPTModule.DrifterBeg)
                        d.isExitPos = false;
                }
            }
            try
            {
                DrifterPosition dt0 = new DrifterPosition(m_model, 1);
                // Under an automatic ramp the range is reset to sentinels before the branch loops
                // widen it.
                if (m_colorramp.IsAuto) { m_min = float.MaxValue; m_max = float.MinValue; }
                for (int ci = 0; ci < nc - 1; ci++)
                {
                    if (ldrifters[ci] == null) continue; // add this code to skip when read the drifters
                    for (int i = 0; i < ldrifters[ci].Count; i++)
                    {
                        int ind = ldrifters[ci][i].ID - 1;
                        if (ind < 0 || ind >= Drifters.Count)
                            continue;
                        dt0.GetT(ldrifters[ci][i], 0);

                        // Without a filter, validity needs nonzero X and Y, and index is the
                        // 0-based cell. With a filter, index is the position within cellIdx.
                        if (cellIdx == null)
                        {
                            isValid = ind >= 0 && ind < Drifters.Count && dt0.X[0] != 0 && dt0.Y[0] != 0;
                            index = dt0.L[0] - 1;
                        }
                        else
                        {
                            isValid = ValidDrifter(dt0, 0, cellIdx, out index);
                            isValid = isValid && dt0.X[0] != 0 && dt0.Y[0] != 0;
                        }
                        if (IsClipRange)
                        {
                            // Clip mode tests against the row of branch ci and replaces the
                            // earlier validity.
                            isValid = SetDrifterValue(dt0, index, ci);
                        }
                        if (isValid)
                        {
                            // Drifters skipped by the resize above, as in exit display, get their
                            // slot count fixed on their first valid entry.
                            if (Drifters[ind].L.Length != nc)
                                ResizeP(Drifters[ind], nc);
                            // Being present in any branch clears the exit flag; the cell test
                            // below may set it again for this slot.
                            if (ShowExit)
                                Drifters[ind].isExitPos = false;
                            Drifters[ind].isCurPos = true;
                            Drifters[ind].TimeIdx = TimeIdx;
                            Drifters[ind].L[ci + 1] = dt0.L[0];
                            Drifters[ind].X[ci + 1] = dt0.X[0];
                            Drifters[ind].Y[ci + 1] = dt0.Y[0];
                            Drifters[ind].Z[ci + 1] = dt0.Z[0];
                            Drifters[ind].Volume[ci + 1] = dt0.Volume[0];
                            // Unlike the single-list overload, group colouring is not excluded
                            // here, though CalMinDatMaxDrifter only acts for options 1 and 2.
                            if (m_colorramp.IsAuto)
                                CalMinDatMaxDrifter(Drifters[ind], index, ci);
                            if (Drifters[ind].L[ci + 1] >= 1)
                            {
                                Drifters[ind].isExitPos = false;
                                if (Drifters[ind].DayStart > m_model.LPTModule.DrifterEnd || Drifters[ind].DayEnd < m_model.LPTModule.DrifterBeg)
                                    Drifters[ind].isCurPos = false;
                            }
                            else
                            {
                                Drifters[ind].isExitPos = true;
                                if (Drifters[ind].DayStart > m_model.LPTModule.DrifterEnd || Drifters[ind].DayEnd < m_model.LPTModule.DrifterBeg)
                                    Drifters[ind].isExitPos = false;
                            }
                        }
                    }
                }
                // Range finishing happens inside the try, so an exception partway through skips
                // it.
                if (m_colorramp.IsAuto) { AssigneColorMaxMin(); }
                SetAutoColorRange();
                if (IsAutoScaleView) AutoScaleView();
            }
            catch (Exception)
            {
            }
            // The redraw runs even after a swallowed exception, as long as no cell filter was
            // given.
            if (cellIdx == null) ReDraw();
        }

        /// Bindings the drifters Initial Condition.
        public void BindingDriftersIC(int[] cellIdx = null)
        {
            // After one run, IsBindIC makes later calls return at once.
            if (IsBindIC) return;
            if (m_colorramp.IsAuto)
            {
                m_min = float.MaxValue; m_max = float.MinValue;
                foreach (DrifterPosition d in Drifters)
                {
                    // Only under an automatic ramp: each drifter is cut to two slots, slot 1 is
                    // cleared, and the range is taken from the initial slot 0.
                    ResizeP(d, 2);
                    d.L[1] = 0; d.X[1] = 0; d.Y[1] = 0; d.Z[1] = 0; d.Volume[1] = 0;
                    CalMinDatMaxDrifter2DIC(d);
                }
                AssigneColorMaxMin();
            }
            // SetAutoColorRange runs in both ramp modes, so a fixed ramp still writes its limits
            // back into the layer.
            SetAutoColorRange();
            if (cellIdx == null) ReDraw();
            IsBindIC = true;
        }

        /// Valids the drifter.
        /// @param drifter The drifter.
        /// @param t index of Time.
        /// @param cellIdx The cell index.
        /// @param li index
        public bool ValidDrifter(DrifterPosition drifter, int t, int[] cellIdx, out int li)
        {
            // li stays -1 when nothing matches, including when cellIdx is empty.
            li = -1;
            for (int i = 0; i < cellIdx.Length; i++)
            {
                Cell cell = m_model.Grid.Cells[cellIdx[i]];
                // In tolerance mode a drifter counts when its X and Y at slot t are each within
                // ToleraceWid of the same extract-line point, a square of side twice the width.
                // Example: width 5 around (100,50) accepts (103,46).
                if (UseTolerance && ToleraceWid > 0 && ExtractLine != null)
                {
                    for (int j = 0; j < ExtractLine.Count; j++)
                    {
                        if (Utilities.IsBetween(drifter.X[t], ExtractLine[j].X - ToleraceWid, ExtractLine[j].X + ToleraceWid) &&
                            Utilities.IsBetween(drifter.Y[t], ExtractLine[j].Y - ToleraceWid, ExtractLine[j].Y + ToleraceWid))
                        {
                            li = i;
                            return true;
                        }
                    }
                }
                else if (drifter.L[t] - 1 == cellIdx[i])
                {
                    // Otherwise the 1-based cell number at slot t is compared with the 0-based
                    // cell indexes; li is the matching position in cellIdx.
                    li = i;
                    return true;
                }
            }
            return false;
        }

        /// Check the drifters where within the bounding of V lines.
        /// void 
        /// @param t index of time variable.
        public void CheckDrifters2DV(int t, int[] cellIdx)
        {
            int index = -1;
            // The time index becomes a slot: 0 for the initial position, and 1 for any later time.
            t = t > 0 ? 1 : 0;
            foreach (DrifterPosition drifter in Drifters)
            {
                if (ValidDrifter(drifter, t, cellIdx, out index))
                    drifter.is2DV = true;
                else
                    drifter.is2DV = false;
            }
        }

        /// Resets the display list.
        private void ReSetDisplayList()
        {
            // Only a compiled list is deleted. Resetting to -1 makes the next Draw_BGDomain
            // compile again.
            if (m_glBG_id > 0) GL.DeleteLists(m_glBG_id, 1);
            m_glBG_id = -1;
        }
        #endregion

        /// Update2s the d h.
        public void Update2DH()
        {
            // Recomputes the colour range from the stored drifters without binding new data,
            // starting from the sentinels.
            m_min = float.MaxValue;
            m_max = float.MinValue;
            int tm = 0;
            // Fixed ranges for options 3, 4 and 5 are set first. Options 1 and 2 then widen from
            // the sentinels. For option 0 the sentinels stay and become NaN in SetAutoColorRange.
            AssigneColorMaxMin();
            if (LayerOption == 1 || LayerOption == 2)
            {
                foreach (DrifterPosition d in Drifters)
                {
                    if (TimeIdx == 0 || ShowIP)
                    {
                        tm = 0;
                        // Slot 0 counts at the first time index, or when initial positions are
                        // shown, if its cell number is 1 to LC and X and Y truncate to nonzero
                        // integers.
                        if (d.L[tm] > 0 && d.L[tm] <= LC && (int)d.X[tm] != 0 && (int)d.Y[tm] != 0)
                            CalMinDatMaxDrifter2DIC(d);
                    }
                    if (TimeIdx > 0)
                    {
                        tm = 0;
                        // Slot tm+1 is read with BotElv and Depth row tm. Example: four slots give
                        // slots 1 to 3 with rows 0 to 2.
                        for (; tm < d.X.Length - 1; tm++)
                        {
                            if (d.L[tm + 1] > 0 && d.L[tm + 1] <= LC && (int)d.X[tm + 1] != 0 && (int)d.Y[tm + 1] != 0)
                                CalMinDatMaxDrifter(d, -1, tm);
                        }
                    }
                }
            }

            SetAutoColorRange();
        }

        /// Has a styled symbol selected
        /// @value
        /// <c>true</c> if a drifter group uses a styled symbol; otherwise, <c>false</c>.
        private bool HasSymbolStyle()
        {
            bool isHasNSymb = false;
            // True when a group draws a styled initial symbol with ShowIP on, or a styled, visible
            // current symbol after the first time index. False when the module reports no symbol
            // style or no group qualifies.
            if (m_model.LPTModule.NoSymbolStyle()) return false;

            for (int i = 0; i < DrifterGroup.Count; i++)
            {
                EEDrifterGroup dg = DrifterGroup[i];
                if (ShowIP && !dg.SymbolIC.NoStyle) return true;
                if (TimeIdx > 0 && dg.ShowSymbol && !dg.Symbol.NoStyle) return true;
            }
            return isHasNSymb;
        }

        /// Draws in 2D
        public override void Draw(Viewer viewer)
        {
            // Returns at once while IsReDrawn is set; the flag is set below after a full draw.
            if (IsReDrawn) return;

            if (m_parent != null)
                m_parent.Cursor = Cursors.WaitCursor;

            // The background is drawn first so the drifters appear over it.
            Draw_BGDomain(viewer);

            // Drifters are drawn only for the LPT count parameter; other parameters show the
            // background alone.
            if (Parameter.ID == Parameters.LPT_Count)
                DrawDrifters(viewer);

            IsReDrawn = true;
            // Restores width 1 and turns off stippling left on by the outline and track styles.
            GL.LineWidth(1);
            GL.Disable(EnableCap.LineStipple);

            if (m_parent != null)
                m_parent.Cursor = Cursors.Default;
        }

        /// Draw back ground domain.
        public void Draw_BGDomain(Viewer viewer)
        {
            if (!m_visible) return;
            // While animating, cells and outline are drawn directly on every call with no display
            // list. Otherwise they are compiled into m_glBG_id once and replayed.
            if (viewer.IsAnimate)
            {
                int gc = 0;
                foreach (Cell cell in m_model.Grid.Cells)
                {
                    if (cell.IsActive)
                        cell.Draw(viewer, BGColor, cell.BELV, 0);
                    gc++;
                }
                if (IsDomain_Outline)
                {
                    List<Polyline3D> domain = null;
                    // domain is always null here, so the outline is fetched from the grid on each
                    // pass.
                    if (m_model != null && domain == null)
                        domain = m_model.Grid.Outline(null);
                    EVRALIX.Viewer.SetLineStyle(DomainOutLine);
                    foreach (Polyline3D polyline in domain)
                    {
                        polyline.Style = DomainOutLine;
                        viewer.DrawOutline(DomainOutLine, polyline);
                    }
                }
            }
            else
            {
                // A new list is compiled only when none exists; ReSetDisplayList forces this after
                // a settings change.
                if (m_glBG_id <= 0)
                {
                    int gc = 0;
                    if (!viewer.IsAnimate)
                    {
                        m_glBG_id = GL.GenLists(1);
                        GL.NewList(m_glBG_id, ListMode.Compile);
                    }
                    foreach (Cell cell in m_model.Grid.Cells)
                    {
                        if (cell.IsActive)
                            cell.Draw(viewer, BGColor, cell.BELV, 0);
                        gc++;
                    }
                    if (IsDomain_Outline)
                    {
                        List<Polyline3D> domain = null;
                        if (m_model != null && domain == null)
                            domain = m_model.Grid.Outline(null);
                        EVRALIX.Viewer.SetLineStyle(DomainOutLine);
                        foreach (Polyline3D polyline in domain)
                        {
                            polyline.Style = DomainOutLine;
                            viewer.DrawOutline(DomainOutLine,polyline);
                        }
                    }
                    if (!viewer.IsAnimate)
                        GL.EndList();
                }
                // Replays the compiled background.
                if (m_glBG_id >= 0)
                {
                    try
                    {
                        GL.CallList(m_glBG_id);
                    }
                    catch
                    {
                        // If replaying fails, the list is dropped so the next call compiles it
                        // again.
                        ReSetDisplayList();
                    }
                }
            }
        }

        /// Draws the drifters.
        public void DrawDrifters(Viewer viewer)
        {
            if (!m_visible) return;
            // When any group uses a styled symbol, ReDraw is called on every draw.
            if (HasSymbolStyle()) ReDraw();
            // The drifter list is compiled only when m_gl_id is zero or below; otherwise the
            // cached list is replayed below.
            if (m_gl_id <= 0)
            {
                SymbolObject symb = new SymbolObject();
                SymbolObject symbIC = new SymbolObject();

                symb.SymbolTexture();

                List<DrifterPosition> tmpDrifters = null;
                EEDrifterGroup dgroup = new EEDrifterGroup(Model, 0);

                Objects = new List<object>();
                if (!viewer.IsAnimate)
                    BeginDisplayList();
                ParticleCount = 0;
                // Alpha blending lets the faded track colours mix with what is beneath them.
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                if (ShowIP)
                {
                    // Group numbers are 1-based. Initial symbols take their settings from the
                    // scratch dgroup filled by Get, while the track loop below uses the layer's
                    // own group objects.
                    for (int g = 1; g <= DrifterGroup.Count; g++)
                    {
                        tmpDrifters = (from s in Drifters where s.Group == g select s).ToList<DrifterPosition>();
                        dgroup.Get(DrifterGroup[g - 1]);
                        symbIC = dgroup.SymbolIC;
                        // Pixel-sized symbols are scaled by the world distance of Size pixels,
                        // divided by Size, divided by 3; other symbols use scale 1. Example: Size
                        // 6 and a distance of 30 give 30/6/3 = 1.67.
                        symbIC.Scale = symbIC.IsPixels ? (float)viewer.Distance(symbIC.Size) / symbIC.Size / 3 : 1;
                        DrawDriftersSymbolsIC(viewer, dgroup, tmpDrifters, symbIC);
                    }
                }
                for (int g = 1; g <= DrifterGroup.Count; g++)
                {
                    tmpDrifters = (from s in Drifters where s.Group == g select s).ToList<DrifterPosition>();
                    dgroup = DrifterGroup[g - 1];
                    // A group's track is shown unless its pen has width 0, a custom dash style or
                    // a transparent colour.
                    if (dgroup.DrifterTrace.Width == 0 || dgroup.DrifterTrace.DashStyle == System.Drawing.Drawing2D.DashStyle.Custom || dgroup.DrifterTrace.Color == Color.Transparent)
                        dgroup.ShowTrack = false;
                    else
                        dgroup.ShowTrack = true;
                    symb = dgroup.Symbol;
                    // For option 4 the colour range is reset for each group before drawing it, so
                    // each group's colours spread over its own days. Example: DayStart 3 and
                    // DayEnd 8 give 3 to 8, or 0 to 5 without release time.
                    if (LayerOption == 4)
                    {
                        if (UseTimeRelease)
                        {
                            m_min = (float)dgroup.DayStart;
                            m_max = (float)dgroup.DayEnd;
                        }
                        else
                        {
                            m_min = 0;
                            m_max = (float)dgroup.DayEnd - (float)dgroup.DayStart;
                        }
                        if (m_min == float.MaxValue) m_min = float.NaN;
                        if (m_max == float.MinValue) m_max = float.NaN;
                        SetAutoColorRange();
                    }
                    // Tracks are drawn before symbols so the symbols lie on top.
                    DrawDriftersTracks(viewer, dgroup, tmpDrifters);
                    DrawDriftersSymbols(viewer, dgroup, tmpDrifters, symb);
                }
                GL.Disable(EnableCap.Blend);
                if (!viewer.IsAnimate)
                    EndDisplayList();
            }
            // Replays the drifter list, whether compiled just now or earlier.
            CallDisplayList();
        }

        /// Draws the drifters initial symbol.
        public void DrawDriftersSymbolsIC(Viewer viewer, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters, SymbolObject symbIC)
        {
            // Recolours the initial symbol first. A size of zero or less returns before GL.Begin,
            // so no unmatched GL.End follows.
            UpdateDriftSymbIC(symbIC, TimeIdx, dgroup);
            if (symbIC.Size <= 0) return;
            // Plain symbols are sent as one smoothed point batch in the fill colour; styled
            // symbols are drawn one by one through DrawOpenGL.
            if (NoSymStyle)
            {
                GL.Color4(symbIC.FillColor);
                GL.Enable(EnableCap.PointSmooth);
                GL.PointSize(symbIC.Size);
                GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Points);
            }
            double xt, yt, zt;
            foreach (DrifterPosition d in tmpDrifters)
            {
                // Slot 0 is the initial position.
                Get2DSymbolPoint(viewer, symbIC, d, 0, out xt, out yt, out zt);
                Vector3 pt = new Vector3((float)xt, (float)yt, (float)zt);
                if (NoSymStyle)
                {
                    GL.Vertex3(pt);
                }
                else
                {
                    symbIC.DrawOpenGL(viewer, pt);
                }
                // The Vector3 is recorded here, while DrawDriftersSymbols records the drifter
                // itself.
                Objects.Add(pt);
            }
            // Set to this group's size, replacing any earlier count.
            ParticleCount = tmpDrifters.Count;
            if (NoSymStyle)
                GL.End();
        }

        /// Draws the drifters symbol.
        public void DrawDriftersSymbols(Viewer viewer, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters, SymbolObject symb)
        {
            int nLength;
            int uigv = 0;
            // Nothing is drawn at the first time index; the initial positions come from
            // DrawDriftersSymbolsIC.
            if (TimeIdx > 0)
            {
                if (symb.Size <= 0) return;
                double xt, yt, zt;
                // Exit symbols are drawn first, then current ones, each pass in its own point
                // batch.
                if (ShowExit)
                {
                    symb = dgroup.SymbolExit;
                    if (NoSymStyle)
                    {
                        Scale = symb.IsPixels ? (float)viewer.Distance(symb.Size) / symb.Size / 3 : 1;
                        symb.Scale = Scale;
                        GL.Color4(symb.FillColor);
                        GL.Enable(EnableCap.PointSmooth);
                        GL.PointSize(symb.Size);
                        GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Points);
                    }
                    foreach (DrifterPosition d in tmpDrifters)
                    {
                        nLength = d.X.Length;
                        // With TimeOption 0 slot 1 is used; otherwise the last slot. Example: four
                        // slots give slot 3.
                        uigv = TimeOption == 0 ? 1 : nLength - 1;
                        // An exit point has a cell number below 1, a nonzero position and the exit
                        // flag set.
                        if (d.L[uigv] < 1 && d.X[uigv] != 0 && d.Y[uigv] != 0 && d.isExitPos)
                        {
                            // Get2DSymbolPoint returns before recolouring exit points when
                            // ShowExit is on, so the exit symbol's own fill is used.
                            Get2DSymbolPoint(viewer, symb, d, uigv, out xt, out yt, out zt);
                            if (dgroup.ShowSymbol)
                            {
                                Vector3 pt = new Vector3((float)xt, (float)yt, (float)zt);
                                if (NoSymStyle)
                                {
                                    GL.Vertex3(pt);
                                }
                                else
                                {
                                    symb.DrawOpenGL(viewer, pt);
                                }
                                Objects.Add(d);
                                ParticleCount++;
                            }
                        }
                    }
                    if (NoSymStyle)
                        GL.End();
                }
                // The current symbol replaces the exit one for the second pass.
                symb = dgroup.Symbol;
                if (NoSymStyle)
                {
                    Scale = symb.IsPixels ? (float)viewer.Distance(symb.Size) / symb.Size / 3 : 1;
                    symb.Scale = Scale;
                    GL.Color4(symb.FillColor);
                    GL.Enable(EnableCap.PointSmooth);
                    GL.PointSize(symb.Size);
                    GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Points);
                }
                foreach (DrifterPosition d in tmpDrifters)
                {
                    nLength = d.X.Length;
                    uigv = TimeOption == 0 ? 1 : nLength - 1;
                    // A current point has a cell number from 1 to LC, a nonzero position and the
                    // current flag set.
                    if ((d.L[uigv] > 0 && d.L[uigv] <= LC && d.X[uigv] != 0 && d.Y[uigv] != 0 && d.isCurPos))
                    {
                        Get2DSymbolPoint(viewer, symb, d, uigv, out xt, out yt, out zt);
                        if (dgroup.ShowSymbol)
                        {
                            Vector3 pt = new Vector3((float)xt, (float)yt, (float)zt);
                            if (NoSymStyle)
                            {
                                GL.Vertex3(pt);
                            }
                            else
                            {
                                symb.DrawOpenGL(viewer, pt);
                            }
                            Objects.Add(d);
                            ParticleCount++;
                        }
                    }
                }
                if (NoSymStyle)
                    GL.End();
            }

        }

        /// Sets the OpenGL line style from a pen.
        /// @param a The pen.
        private void SetLineStyle(Pen a)
        {
            // Sends the pen's width and colour to GL and picks a stipple pattern from its dash
            // style.
            GL.LineWidth(a.Width);
            GL.Color4(a.Color);
            GL.Enable(EnableCap.LineStipple);

            if (a.DashStyle == System.Drawing.Drawing2D.DashStyle.Dot)
                GL.LineStipple(1, 0x0101);  /*  dotted  */
            else if (a.DashStyle == System.Drawing.Drawing2D.DashStyle.Dash)
                GL.LineStipple(1, 0x00FF);  /*  dashed  */
            else if (a.DashStyle == System.Drawing.Drawing2D.DashStyle.DashDot)
                GL.LineStipple(1, 0x0F0F);  /*  dash/dot  */
            else if (a.DashStyle == System.Drawing.Drawing2D.DashStyle.DashDotDot)
                GL.LineStipple(1, 0x1C47);  /*  dash/dot/dot */
            else if (a.DashStyle == System.Drawing.Drawing2D.DashStyle.Custom)
                GL.Disable(EnableCap.LineStipple);
        }

        /// Draws the drifters tracks as lines.
        /// @param viewer The viewer.
        /// @param dgroup The drifter group.
        /// @param tmpDrifters The drifters group
        private void DrawDriftersTracks2(Viewer viewer, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters)
        {
            // Draws each drifter's track as line segments between successive slots, fading in
            // toward the later slots. Only used when TimeOption is not 0.
            int nLength;
            int iv;
            double pk, LK, xk;
            Color clr;
            SymbolObject symb = dgroup.Symbol;
            // Lighting is turned off so the line colours show as set.
            GL.Disable(EnableCap.Light0);
            GL.Disable(EnableCap.Lighting);
            EVRALIX.Viewer.SetLineStyle(dgroup.DrifterTrace);
            foreach (DrifterPosition d in tmpDrifters)
            {

                nLength = d.X.Length;
                clr = symb.FillColor;
                if (TimeOption != 0)
                {
                    iv = nLength - 1;
                    // Evaluates as (A and B) or current. A drifter is drawn when flagged current,
                    // or when exit display is on and it is flagged as exited with a nonzero last
                    // position and a cell number no greater than LC.
                    if ((d.L[iv] > 0 || ShowExit) && (d.L[iv] <= LC && d.X[iv] != 0 && d.Y[iv] != 0 && ShowExit && d.isExitPos) || d.isCurPos)
                    {
                        // Each kept slot iv sends two vertices, iv and iv+1.
                        GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.LineStrip);
                        iv = 1;
                        for (; iv < nLength - 1; iv++)
                        {
                            if (d.X[iv] != 0 && d.Y[iv - 1] != 0 && d.X[iv + 1] != 0 && d.Y[iv + 1] != 0)
                            {
                                if (d.isExitPos && ShowExit)
                                    symb = dgroup.SymbolExit;
                                else symb = dgroup.Symbol;
                                // Called here for the colour it gives symb; the vertices come from
                                // viewer.Vertex below.
                                Get2DSymbolPoint(viewer, symb, d, iv, out pk, out LK, out xk);
                                // Alpha is iv*255/nLength/2 in integer arithmetic and grows along
                                // the track. Example: nLength 11 and iv 5 give 1275/11 = 115, then
                                // 57.
                                if (LayerOption == 0)
                                    clr = Color.FromArgb(iv * 255 / nLength / 2, dgroup.DrifterTrace.Color);
                                else
                                    clr = Color.FromArgb(iv * 255 / nLength / 2, symb.FillColor);
                                // Writes into the group's trace pen. Color.FromArgb only replaces
                                // the alpha, so the RGB taken from the pen on the next pass is
                                // unchanged.
                                dgroup.DrifterTrace.Color = clr;
                                GL.Color4(clr);
                                viewer.Vertex(new Point3D(d.X[iv], d.Y[iv], d.Z[iv]));
                                viewer.Vertex(new Point3D(d.X[iv + 1], d.Y[iv + 1], d.Z[iv + 1]));
                            }
                        }
                        GL.End();
                        GL.Disable(EnableCap.LineStipple);
                    }
                }
            }
        }

        /// Draws the drifters tracks using symbols .
        /// @param viewer The viewer.
        /// @param dgroup The drifter group.
        /// @param tmpDrifters The drifters group
        private void DrawDriftTracksWSymbols(Viewer viewer, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters)
        {
            // Draws track slots as symbols or points rather than lines: exit drifters with the
            // exit symbol, then drifters with a current position with the normal symbol, each
            // faded along the track.
            int nLength;
            int iv;
            double pk = 0, LK = 0, xk = 0;
            Color clr;
            SymbolObject symb = dgroup.Symbol;
            if (ShowExit)
            {
                symb = dgroup.SymbolExit;
                if (NoSymStyle)
                {
                    // Pixel-sized symbols get the same scale formula as in DrawDrifters.
                    Scale = symb.IsPixels ? (float)viewer.Distance(symb.Size) / symb.Size / 3 : 1;
                    symb.Scale = Scale;
                    GL.Color4(symb.FillColor);
                    GL.Enable(EnableCap.PointSmooth);
                    GL.PointSize(symb.Size);
                    GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Points);
                }
                foreach (DrifterPosition d in tmpDrifters)
                {
                    nLength = d.X.Length;
                    clr = symb.FillColor;
                    if (TimeOption != 0)
                    {
                        iv = nLength - 1;
                        // Exit pass: the last slot must be nonzero with a cell number no greater
                        // than LC, and the drifter flagged as exited.
                        if (d.L[iv] <= LC && d.X[iv] != 0 && d.Y[iv] != 0 && d.isExitPos)
                        {
                            iv = 1;
                            for (; iv < d.X.Length - 1; iv++)
                            {
                                if (d.X[iv] != 0 && d.Y[iv - 1] != 0 && d.X[iv + 1] != 0 && d.Y[iv + 1] != 0)
                                {
                                    viewer.Transform(d.X[iv], d.Y[iv], d.Z[iv], out pk, out LK, out xk);
                                    if (LayerOption == 0)
                                        clr = Color.FromArgb(iv * 255 / nLength / 2, dgroup.DrifterTrace.Color);
                                    else
                                        clr = Color.FromArgb(iv * 255 / nLength / 2, symb.FillColor);
                                    // Pen is a reference type, so t is the group's own trace pen
                                    // and its colour changes with every slot.
                                    Pen t = dgroup.DrifterTrace;
                                    t.Color = clr;
                                    if (NoSymStyle)
                                    {
                                        GL.Color4(clr);
                                        // Plain points are placed at the raw X and Y of the slot.
                                        GL.Vertex2(d.X[iv], d.Y[iv]);
                                    }
                                    else
                                    {
                                        // Styled symbols take the faded colour as their fill, and
                                        // as their outline when they have no separate outline.
                                        symb.FillColor = t.Color;
                                        if (!symb.IsOutline)
                                            symb.Outline.Color = symb.FillColor;
                                        Vector3 pt = new Vector3((float)d.X[iv], (float)d.Y[iv], 0);
                                        symb.DrawOpenGL(viewer, pt);
                                        Objects.Add(pt);
                                    }

                                    ParticleCount++;

                                }
                            }
                        }
                    }
                }
                if (NoSymStyle)
                    GL.End();
            }
            // The second pass uses the group's normal symbol.
            symb = dgroup.Symbol;
            if (NoSymStyle)
            {
                Scale = symb.IsPixels ? (float)viewer.Distance(symb.Size) / symb.Size / 3 : 1;
                symb.Scale = Scale;
                GL.Color4(symb.FillColor);
                GL.Enable(EnableCap.PointSmooth);
                GL.PointSize(symb.Size);
                GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Points);
            }
            foreach (DrifterPosition d in tmpDrifters)
            {
                nLength = d.X.Length;
                clr = symb.FillColor;
                if (TimeOption != 0)
                {
                    iv = nLength - 1;
                    // A drifter qualifies when its last slot lies in cells 1 to LC with a nonzero
                    // position, or when it is flagged current.
                    if ((d.L[iv] > 0 && d.L[iv] <= LC && d.X[iv] != 0 && d.Y[iv] != 0) || d.isCurPos)
                    {
                        iv = 1;
                        for (; iv < d.X.Length - 1; iv++)
                        {
                            if (d.X[iv] != 0 && d.Y[iv - 1] != 0 && d.X[iv + 1] != 0 && d.Y[iv + 1] != 0)
                            {
                                symb = dgroup.Symbol;
                                Get2DSymbolPoint(viewer, symb, d, iv, out pk, out LK, out xk);
                                if (LayerOption == 0)
                                    clr = Color.FromArgb(iv * 255 / nLength / 2, dgroup.DrifterTrace.Color);
                                else
                                    clr = Color.FromArgb(iv * 255 / nLength / 2, symb.FillColor);
                                Pen t = dgroup.DrifterTrace;
                                t.Color = clr;
                                if (NoSymStyle)
                                {
                                    GL.Color4(clr);
                                    GL.Vertex2(d.X[iv], d.Y[iv]);
                                }
                                else
                                {
                                    symb.FillColor = t.Color;
                                    if (!symb.IsOutline)
                                        symb.Outline.Color = symb.FillColor;
                                    Vector3 pt = new Vector3((float)d.X[iv], (float)d.Y[iv], 0);
                                    symb.DrawOpenGL(viewer, pt);
                                    Objects.Add(pt);
                                }

                                ParticleCount++;

                            }
                        }

                    }
                }

            }
            if (NoSymStyle)
                GL.End();

        }

        /// draws drifter track
        public void DrawDriftersTracks(Viewer viewer, EEDrifterGroup dgroup, List<DrifterPosition> tmpDrifters)
        {
            // Tracks are drawn only after the first time index. UseSymbTrack takes priority over
            // line tracks.
            if (TimeIdx > 0 && UseSymbTrack)
                DrawDriftTracksWSymbols(viewer, dgroup, tmpDrifters);
            else if (TimeIdx > 0 && dgroup.ShowTrack)
                DrawDriftersTracks2(viewer, dgroup, tmpDrifters);
        }

        /// Get the 2d point with Symbol
        private void Get2DSymbolPoint(Viewer viewer, SymbolObject symb, DrifterPosition d, int tm, out double xk, out double yk, out double zk)
        {
            // Transforms slot tm through the viewer into the out values and recolours symb from
            // that slot's value under LayerOption. Options 0 and 5 keep the symbol's fill.
            int iv;
            float val = 0;
            xk = d.X[tm]; yk = d.Y[tm];
            zk = d.Z[tm];
            viewer.Transform(d.X[tm], d.Y[tm], d.Z[tm], out xk, out yk, out zk);
            // Exit points under exit display are returned after the transform but before any
            // recolouring.
            if (d.isExitPos && ShowExit)
                return;
            Color clr = symb.FillColor;
            if (LayerOption == 1)
            {
                Cell cell = m_model.Grid.Cell(d.L[tm]);
                if (cell != null)
                {
                    // Slot tm corresponds to row tm-1 of BotElv and Depth, the same pairing as
                    // slot c+1 with row c elsewhere.
                    if (tm == 0)
                        val = cell.BELV;
                    else if (tm - 1 < BotElv.Length && BotElv[tm - 1] != null)
                        val = d.Z[tm];
                    clr = m_colorramp.Interpolate(val, false);
                    // The ramp's opacity replaces the alpha of the interpolated colour.
                    symb.FillColor = Color.FromArgb(m_colorramp.Opacity, clr);
                }
            }
            else if (LayerOption == 2)
            {
                Cell cell = m_model.Grid.Cell(d.L[tm]);
                if (cell != null)
                {
                    if (tm == 0)
                        val = cell.BELV + cell.Depth - d.Z[tm];
                    else if (tm - 1 < BotElv.Length && BotElv[tm - 1] != null && Depth[tm - 1] != null)
                        val = BotElv[tm - 1][cell.ID - 1] + Depth[tm - 1][cell.ID - 1] - d.Z[tm];
                    clr = m_colorramp.Interpolate(val, false);
                    symb.FillColor = Color.FromArgb(m_colorramp.Opacity, clr);
                }
            }
            else if (LayerOption == 3)
            {
                // Computes the layer number as in SetDrifterValue; when no cell is found, layer 1
                // is coloured.
                iv = 1;
                Cell cell = m_model.Grid.Cell(d.L[tm]);
                if (cell != null)
                {
                    float dp = 0f;
                    float botelv = 0;
                    if (tm == 0)
                    {
                        dp = cell.Depth;
                        botelv = cell.BELV;
                    }
                    else if (tm - 1 < BotElv.Length && BotElv[tm - 1] != null && Depth[tm - 1] != null)
                    {
                        dp = Depth[tm - 1][cell.ID - 1];
                        botelv = BotElv[tm - 1][cell.ID - 1];
                    }

                    if (dp <= 0.001)
                        iv = KC;
                    else
                    {
                        float kf = (float)(d.Z[tm] - botelv);
                        kf /= dp;
                        float fs = 0f;
                        iv = cell.KL - 1;
                        for (; iv < KC; iv++)
                        {
                            fs += m_model.Grid.DZCK(cell.ID, iv, 1);
                            if (kf <= fs) break;
                        }
                        iv++;
                        if (iv > KC) iv = KC;

                    }
                }
                clr = m_colorramp.Interpolate(iv, false);
                symb.FillColor = Color.FromArgb(m_colorramp.Opacity, clr);
            }
            else if (LayerOption == 4)
            {
                if (UseTimeRelease)
                {
                    clr = m_colorramp.Interpolate((float)d.DayStart, false);
                }
                else
                {
                    if (m_model.LPTModule.Times != null)
                    {
                        clr = m_colorramp.Interpolate((float)m_model.LPTModule.Times[TimeIdx] - (float)d.DayStart, false);
                    }
                }
                symb.FillColor = Color.FromArgb(m_colorramp.Opacity, clr);
            }


            // Symbols without their own outline get an outline in the fill colour.
            if (!symb.IsOutline)
                symb.Outline.Color = symb.FillColor;

            // Plain point batches take the colour from the current GL colour, so it is set here.
            if (NoSymStyle)
                GL.Color4(symb.FillColor);
        }

        /// <summary>
        /// Only option 4 recolours the initial symbol, from the group's start day or the time since
        /// it; t is not read. The outline follows the fill unless the symbol has its own.
        /// </summary>
        private void UpdateDriftSymbIC(SymbolObject symb, int t, EEDrifterGroup dgroup)
        {
            if (LayerOption == 4)
            {
                if (UseTimeRelease)
                    symb.FillColor = m_colorramp.Interpolate((float)dgroup.DayStart, false);
                else
                {
                    if (m_model.LPTModule.Times != null)
                        symb.FillColor = m_colorramp.Interpolate((float)m_model.LPTModule.Times[TimeIdx] - (float)dgroup.DayStart, false);
                }
            }
            if (!symb.IsOutline)
                symb.Outline.Color = symb.FillColor;
        }

        /// Gets the 3D color.
        /// @param viewer The viewer.
        /// @param symb The symbol.
        /// @param d The drifter position.
        /// @param tm the time index.
        private Color Get3DColor(View3D viewer, SymbolObject symb, DrifterPosition d, int tm)
        {
            // Returns the fill colour for slot tm of a drifter under LayerOption and stores it in
            // symb, following the same value rules as Get2DSymbolPoint.
            int iv;
            float fv = 0f;
            // Exit points under exit display get Transparent; UpdateVBO then replaces it with the
            // exit symbol colour.
            if (d.isExitPos && ShowExit) return Color.Transparent;

            Color clr = symb.FillColor;
            if (LayerOption == 1)
            {
                Cell cell = m_model.Grid.Cell(d.L[tm]);
                if (cell != null)
                {
                    if (tm == 0)
                        fv = cell.BELV;
                    else if (tm - 1 < BotElv.Length && BotElv[tm - 1] != null)
                        fv = d.Z[tm];
                    clr = m_colorramp.Interpolate(fv, false);
                    symb.FillColor = Color.FromArgb(m_colorramp.Opacity, clr);
                    if (!symb.IsOutline)
                        symb.Outline.Color = symb.FillColor;
                }
            }
            else if (LayerOption == 2)
            {
                Cell cell = m_model.Grid.Cell(d.L[tm]);
                if (cell != null)
                {
                    if (tm == 0)
                        fv = cell.BELV + cell.Depth - d.Z[tm];
                    else if (tm - 1 < BotElv.Length && BotElv[tm - 1] != null && Depth[tm - 1] != null)
                        fv = BotElv[tm - 1][cell.ID - 1] + Depth[tm - 1][cell.ID - 1] - d.Z[tm];

                    clr = m_colorramp.Interpolate(fv, false);
                    symb.FillColor = Color.FromArgb(m_colorramp.Opacity, clr);
                    if (!symb.IsOutline)
                        symb.Outline.Color = symb.FillColor;
                }
            }
            else if (LayerOption == 3)
            {
                iv = 1;
                Cell cell = m_model.Grid.Cell(d.L[tm]);
                if (cell != null)
                {
                    float dp = 0f;
                    float botelv = 0;
                    if (tm == 0)
                    {
                        dp = cell.Depth;
                        botelv = cell.BELV;
                    }
                    else if (tm - 1 < BotElv.Length && BotElv[tm - 1] != null && Depth[tm - 1] != null)
                    {
                        dp = Depth[tm - 1][cell.ID - 1];
                        botelv = BotElv[tm - 1][cell.ID - 1];
                    }
                    if (dp <= 0.001)
                        iv = KC;
                    else
                    {
                        float kf = (float)(d.Z[tm] - botelv);
                        kf /= dp;
                        float fs = 0f;
                        iv = cell.KL - 1;
                        for (; iv < KC; iv++)
                        {
                            fs += m_model.Grid.DZCK(cell.ID, iv, 1);
                            if (kf <= fs) break;
                        }
                        iv++;
                        if (iv > KC) iv = KC;
                    }
                }
                clr = m_colorramp.Interpolate(iv, false);
                symb.FillColor = Color.FromArgb(m_colorramp.Opacity, clr);
                if (!symb.IsOutline)
                    symb.Outline.Color = symb.FillColor;
            }
            else if (LayerOption == 4)
            {
                if (UseTimeRelease)
                {
                    clr = m_colorramp.Interpolate((float)d.DayStart, false);
                }
                else
                {
                    if (m_model.LPTModule.Times != null)
                    {
                        clr = m_colorramp.Interpolate((float)m_model.LPTModule.Times[TimeIdx] - (float)d.DayStart, false);
                    }
                }
                // The ramp opacity is applied here too, but for option 4 the outline is not
                // updated.
                symb.FillColor = Color.FromArgb(m_colorramp.Opacity, clr);
            }

            return symb.FillColor;

        }

        /// Updates the d3.
        /// @param time time
        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
        {
            // Stores the viewer and time, then rebuilds all 3D buffers for the new time index.
            m_viewer = viewer;
            Time = time;
            TimeIdx = timeIdx;
            UpdateVBO((View3D)m_viewer);
        }

        /// Updates the VBO.
        public void UpdateVBO(View3D viewer, bool useNormals = false)
        {
            m_viewer = viewer;
            // Multiplying a 0 to 255 channel by this gives the 0 to 1 floats the shader expects.
            float scol8 = 1.0f / 255.0f;
            ParticleCount = 0;
            float alpha = 1;
            List<Vector3> verticesL = new List<Vector3>();
            List<Vector4> colorsL = new List<Vector4>();
            List<Vector3> verticesLT = new List<Vector3>();
            List<Vector4> colorsLT = new List<Vector4>();

            List<int> indicesLT = new List<int>();
            int count = -1;

            int stm;
            int nLength = 0;
            // Group numbers must be 1 to the group count; number g maps to DrifterGroup[g-1].
            for (int g = 0; g < Drifters.Count; g++)
            {
                DrifterPosition d = Drifters[g];
                int gi = d.Group;
                EEDrifterGroup dgroup = DrifterGroup[gi - 1];
                nLength = d.L.Length;
                // The head position is slot 1 with TimeOption 0, otherwise the last slot.
                stm = TimeOption == 0 ? 1 : nLength - 1;
                // The head is kept on the same rule as in DrawDriftersTracks2: a current drifter,
                // or an exited one under exit display, with a nonzero position and a cell number
                // no greater than LC.
                bool isValid = (d.L[stm] > 0 || ShowExit) && d.L[stm] <= LC && d.X[stm] != 0 && d.Y[stm] != 0 && (ShowExit && d.isExitPos || d.isCurPos);
                if (isValid)
                {
                    Vector3 v3 = viewer.Transform((float)d.X[stm], (float)d.Y[stm], d.Z[stm]);
                    Color c4 = Get3DColor(viewer, dgroup.Symbol, d, stm);

                    verticesL.Add(v3);
                    if (d.isExitPos && ShowExit) c4 = dgroup.SymbolExit.FillColor;

                    float r255 = c4.R * scol8;
                    float g255 = c4.G * scol8;
                    float b255 = c4.B * scol8;
                    // Head points are fully opaque.
                    colorsL.Add(new Vector4(r255, g255, b255, 1));
                    ParticleCount++;
                    // Symbol tracks add each valid slot from 1 on as an extra point, so
                    // ParticleCount grows beyond the number of drifters.
                    if (UseSymbTrack)
                    {
                        for (int i = 1; i < nLength; i++)
                        {
                            if (d.L[i] > 0 && d.L[i] <= LC && d.X[i] != 0 && d.Y[i] != 0)
                            {
                                v3 = viewer.Transform((float)d.X[i], (float)d.Y[i], d.Z[i]);
                                c4 = Get3DColor(viewer, dgroup.Symbol, d, i);
                                if (d.isExitPos && ShowExit) c4 = dgroup.SymbolExit.FillColor;
                                verticesL.Add(v3);
                                // Computed in floats. Example: nLength 5 and i 2 give 510/5/100 =
                                // 1.02, halved to 0.51 below.
                                alpha = i * 255.0f / nLength / 100;
                                if (LayerOption == 0) c4 = dgroup.DrifterTrace.Color;
                                r255 = c4.R * scol8;
                                g255 = c4.G * scol8;
                                b255 = c4.B * scol8;
                                colorsL.Add(new Vector4(r255, g255, b255, alpha / 2));
                                ParticleCount++;
                            }
                        }
                    }
                    // Line tracks collect their vertices in a separate list, indexed below.
                    if (TimeOption != 0 && !UseSymbTrack)
                    {
                        for (int i = 1; i < nLength; i++)
                        {

                            if (d.L[i] > 0 && d.L[i] <= LC && d.X[i] != 0 && d.Y[i] != 0 && dgroup.DrifterTrace.Width > 0)
                            {
                                v3 = viewer.Transform((float)d.X[i], (float)d.Y[i], d.Z[i]);
                                c4 = Get3DColor(viewer, dgroup.Symbol, d, i);
                                verticesLT.Add(v3);
                                // count starts at -1, so it always holds the index of the vertex
                                // just added: 0 for the first.
                                count++;
                                // Example: nLength 5 and i 2 give 510/5/200 = 0.51.
                                alpha = i * 255.0f / nLength / 200;
                                if (LayerOption == 0) c4 = dgroup.DrifterTrace.Color;
                                if (d.isExitPos && ShowExit) c4 = dgroup.SymbolExit.FillColor;
                                r255 = c4.R * scol8;
                                g255 = c4.G * scol8;
                                b255 = c4.B * scol8;
                                colorsLT.Add(new Vector4(r255, g255, b255, alpha));
                                // Each point joins to the next slot's vertex when that slot is
                                // also added.
                                if (i < nLength - 1 && d.L[i + 1] > 0 && d.L[i + 1] <= LC && d.X[i + 1] != 0 && d.Y[i + 1] != 0)
                                {
                                    indicesLT.Add(count);
                                    indicesLT.Add(count + 1);
                                }

                            }
                        }
                    }
                }
            }

            // The old GPU buffers are freed before the arrays are replaced.
            ClearVBO();

            m_vertices = verticesL.ToArray();
            m_colors = colorsL.ToArray();

            // Track arrays exist only for line tracks; otherwise they are null, so LoadVBOTrack
            // creates no track buffers.
            if (TimeOption != 0 && !UseSymbTrack)
            {
                m_verticesTrack = verticesLT.ToArray();
                m_colorsTrack = colorsLT.ToArray();
                m_indicesTrack = indicesLT.ToArray();
            }
            else
            {
                m_verticesTrack = null;
                m_colorsTrack = null;
                m_indicesTrack = null;
            }

            LoadVBO();
            ClearDisplayList();
        }

        /// Draw in 3D
        /// @param viewer The View3D
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            if (!m_visible) return;
            // Every 3D point is drawn 10 pixels wide with smoothing.
            GL.PointSize(10);
            GL.Enable(EnableCap.PointSmooth);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            // The draw path is chosen by VersionGL: buffers and shader at 1500 or more, client
            // arrays at 1100 or more, immediate mode below that.
            if (viewer.VersionGL >= 1500)
                DrawVBO(viewer, OpenTK.Graphics.OpenGL.PrimitiveType.Points, false, selectionMode);
            else if (viewer.VersionGL >= 1100)
                DrawVertexArrays(viewer, OpenTK.Graphics.OpenGL.PrimitiveType.Points, false, selectionMode);
            else
                DrawImmediate(viewer, OpenTK.Graphics.OpenGL.PrimitiveType.Points, false, selectionMode);

            GL.Disable(EnableCap.PointSmooth);
            GL.Disable(EnableCap.Blend);
        }

        /// Clear vbo
        public override void ClearVBO()
        {
            // Frees the point buffers and the track buffers together.
            base.ClearVBO();
            ClearVBOTrack();
        }

        /// Clears the VBO track.
        public virtual void ClearVBOTrack()
        {
            // Slot 0 holds the index count, not a buffer name, so deletion starts at slot 1.
            for (int i = 1; i < m_vboTrack.Length; i++)
            {
                if (m_vboTrack[i] > 0) GL.DeleteBuffers(1, ref m_vboTrack[i]);
            }
            Array.Clear(m_vboTrack, 0, m_vboTrack.Length);
            // The track vertex array name lives in slot 0 of m_vaoTrack.
            if (m_vaoTrack[0] > 0) GL.DeleteVertexArrays(1, ref m_vaoTrack[0]);
            m_vaoTrack[0] = 0;
        }

        /// Loads the VBOT rack.
        public virtual void LoadVBOTrack()
        {
            // GPU buffers are created only at VersionGL 1500 or more; the lower paths draw
            // straight from the arrays.
            if (m_viewer.VersionGL >= 1500)
            {
                if (m_colorsTrack != null)
                    m_vboTrack[(int)buffer.colors] = Object3D.SetArrayBuffer(m_colorsTrack, Vector4.SizeInBytes);
                if (m_verticesTrack != null)
                    m_vboTrack[(int)buffer.vertices] = Object3D.SetArrayBuffer(m_verticesTrack, Vector3.SizeInBytes);

                if (m_indicesTrack != null)
                    m_vboTrack[(int)buffer.indices] = Object3D.SetElementArrayBuffer(m_indicesTrack);
            }
            // The index count is stored even when no buffers were made.
            if (m_indicesTrack != null)
                m_vboTrack[(int)buffer.indexcount] = m_indicesTrack.Length;
        }

        /// Loads the VBO.
        public override void LoadVBO()
        {
            if (m_viewer.VersionGL >= 1500)
            {
                // The vertices and colors slots of m_vao hold attribute locations 0 and 1 rather
                // than object names. Slot 0, the indexcount slot, later receives the vertex array
                // name.
                m_vao[(int)buffer.vertices] = 0;
                m_vao[(int)buffer.colors] = 1;
                Dictionary<int, string> attribs = new Dictionary<int, string>();
                attribs.Add(m_vao[(int)buffer.vertices], "in_position");
                attribs.Add(m_vao[(int)buffer.colors], "in_color");
                // load the shader programs
                m_shader = Shader.CreateProgram(vs, fs, "", attribs);
                // The shader program is recreated on each call, before the buffers are filled.
                GL.GenBuffers(1, out m_vbo[(int)buffer.vertices]);
                GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[(int)buffer.vertices]);
                GL.BufferData<Vector3>(BufferTarget.ArrayBuffer,
                    (IntPtr)(m_vertices.Length * Vector3.SizeInBytes), m_vertices, BufferUsageHint.StaticDraw);

                GL.GenBuffers(1, out m_vbo[(int)buffer.colors]);
                GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[(int)buffer.colors]);
                GL.BufferData<Vector4>(BufferTarget.ArrayBuffer, (IntPtr)(m_colors.Length * Vector4.SizeInBytes), m_colors, BufferUsageHint.StaticDraw);

                // The vertex array records the two attribute pointers set while it is bound.
                GL.GenVertexArrays(1, out m_vao[0]);
                GL.BindVertexArray(m_vao[0]);

                GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[(int)buffer.vertices]);
                GL.VertexAttribPointer(m_vao[(int)buffer.vertices], 3, VertexAttribPointerType.Float, true, 0, 0); // position 

                GL.BindBuffer(BufferTarget.ArrayBuffer, m_vbo[(int)buffer.colors]);
                GL.VertexAttribPointer(m_vao[(int)buffer.colors], 4, VertexAttribPointerType.Float, true, 0, 0); // color  



            }
            // The point count is kept in the indexcount slot.
            m_vbo[(int)buffer.indexcount] = ParticleCount;
            LoadVBOTrack();
        }

        /// Draws the VBO.
        public override void DrawVBO(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            GL.Enable(EnableCap.PointSprite);
            GL.UseProgram(m_shader);

            Matrix4 projection = Matrix4.Identity;
            GL.GetFloat(GetPName.ProjectionMatrix, out projection);
            Matrix4 modelview = Matrix4.Identity;
            GL.GetFloat(GetPName.ModelviewMatrix, out modelview);
            // In OpenTK's row-vector convention, modelview times projection gives the combined
            // transform of the fixed pipeline; it is passed untransposed.
            Matrix4 transform = Matrix4.Identity * modelview * projection;
            GL.UniformMatrix4(GL.GetUniformLocation(m_shader, "transform"), false, ref transform);

            GL.EnableVertexAttribArray(m_vao[(int)buffer.vertices]);
            GL.EnableVertexAttribArray(m_vao[(int)buffer.colors]);

            GL.BindVertexArray(m_vao[0]);
            // Draws ParticleCount points, the head points plus any symbol-track points.
            GL.DrawArrays(type, 0, ParticleCount);


            GL.DisableVertexAttribArray(m_vao[(int)buffer.colors]);
            GL.DisableVertexAttribArray(m_vao[(int)buffer.vertices]);
            GL.UseProgram(0);

            GL.Disable(EnableCap.PointSprite);
            // Track lines are drawn after the points, through the fixed-function client-state
            // path.
            DrawVBOTrack(viewer, PrimitiveType.Lines, false, selectionMode);
        }

        /// Draws the vbo track.
        public virtual void DrawVBOTrack(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            // When the track count or vertex buffer is zero, Update3D rebuilds every buffer, not
            // only the track ones, and the draw is abandoned if they are still empty.
            if (m_vboTrack[(int)buffer.indexcount] == 0 || m_vboTrack[(int)buffer.vertices] == 0)
                Update3D(viewer, Time, TimeIdx);
            if (m_vboTrack[(int)buffer.indexcount] == 0 || m_vboTrack[(int)buffer.vertices] == 0) return;
            if (m_vboTrack[(int)buffer.indices] == 0 && !selectionMode) return;
            // The line style comes from the layer's Style pen.
            EVRALIX.Viewer.SetLineStyle(Style);
            if (!selectionMode)
            {
                // Normals and texture coordinates are bound only when their slots hold buffers;
                // otherwise the colour buffer is used.
                if (m_vboTrack[(int)buffer.normals] != 0)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, m_vboTrack[(int)buffer.normals]);
                    GL.NormalPointer(NormalPointerType.Float, Vector3.SizeInBytes, IntPtr.Zero);
                    GL.EnableClientState(ArrayCap.NormalArray);
                }
                if (m_vboTrack[(int)buffer.uvs] != 0 & texturing)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, m_vboTrack[(int)buffer.uvs]);
                    GL.TexCoordPointer(2, TexCoordPointerType.Float, 8, IntPtr.Zero);
                    GL.EnableClientState(ArrayCap.TextureCoordArray);
                }
                else if (m_vboTrack[(int)buffer.colors] != 0)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, m_vboTrack[(int)buffer.colors]);
                    GL.ColorPointer(4, ColorPointerType.Float, Vector4.SizeInBytes, IntPtr.Zero);
                    GL.EnableClientState(ArrayCap.ColorArray);
                }
            }
            GL.BindBuffer(BufferTarget.ArrayBuffer, m_vboTrack[(int)buffer.vertices]);
            GL.VertexPointer(3, VertexPointerType.Float, Vector3.SizeInBytes, IntPtr.Zero);
            GL.EnableClientState(ArrayCap.VertexArray);

            // Index pairs from UpdateVBO draw one line segment each.
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, m_vboTrack[(int)buffer.indices]);
            GL.DrawElements(type, m_vboTrack[(int)buffer.indexcount], DrawElementsType.UnsignedInt, IntPtr.Zero);

        }

        /// Draws the vertex arrays.
        public override void DrawVertexArrays(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            // Combines the shader with client-state arrays read from the managed arrays on every
            // call.
            GL.UseProgram(m_shader);

            Matrix4 projection = Matrix4.Identity;
            GL.GetFloat(GetPName.ProjectionMatrix, out projection);
            Matrix4 modelview = Matrix4.Identity;
            GL.GetFloat(GetPName.ModelviewMatrix, out modelview);
            Matrix4 transform = Matrix4.Identity * modelview * projection;
            GL.UniformMatrix4(GL.GetUniformLocation(m_shader, "transform"), false, ref transform);

            GL.EnableVertexAttribArray(0);
            GL.EnableVertexAttribArray(1);

            GL.EnableClientState(ArrayCap.ColorArray);
            // Head and symbol-track points are drawn first, with one colour per vertex.
            GL.ColorPointer<Vector4>(4, ColorPointerType.Float, 0, m_colors);
            GL.EnableClientState(ArrayCap.VertexArray);
            GL.VertexPointer<Vector3>(3, VertexPointerType.Float, 0, m_vertices);
            GL.DrawArrays(type, 0, ParticleCount);
            if (m_indicesTrack != null && m_indicesTrack.Length != 0)
            {
                GL.ColorPointer<Vector4>(4, ColorPointerType.Float, 0, m_colorsTrack);
                GL.EnableClientState(ArrayCap.VertexArray);
                GL.VertexPointer<Vector3>(3, VertexPointerType.Float, 0, m_verticesTrack);
                // This draws the track segments through the index array.
                GL.DrawElements(PrimitiveType.Lines, m_indicesTrack.Length, DrawElementsType.UnsignedInt, m_indicesTrack);
            }

            GL.DisableClientState(ArrayCap.VertexArray);
            if (m_colors != null)
                GL.DisableClientState(ArrayCap.ColorArray);

            GL.DisableVertexAttribArray(1);
            GL.DisableVertexAttribArray(0);
            GL.UseProgram(0);
        }

        /// Draws the immediate.
        public override void DrawImmediate(View3D viewer, PrimitiveType type, bool texturing, bool selectionMode = false)
        {
            // Uses the layer display list: compiled when m_gl_id is below zero, then replayed.
            if (m_vertices == null) return;
            if (m_gl_id < 0)
            {
                // This local LC is the point count and hides the LC field inside this method.
                int LC = m_vertices.Length;
                if (!viewer.IsAnimate)
                    BeginDisplayList();
                if (LC > 0)
                {
                    GL.Begin(type);
                    for (int i = 0; i < LC; i++)
                    {
                        if (m_colors != null)
                            GL.Color4(m_colors[i]);
                        GL.Vertex3(m_vertices[i]);
                    }
                    GL.End();
                    // Track segments are replayed from the index pairs. Indexes beyond the colour
                    // or vertex arrays are skipped.
                    if (m_indicesTrack != null && m_indicesTrack.Length != 0)
                    {
                        GL.Begin(PrimitiveType.Lines);
                        for (int i = 0; i < m_indicesTrack.Length; i++)
                        {
                            if (m_colorsTrack != null && m_indicesTrack[i] < m_colorsTrack.Length)
                                GL.Color4(m_colorsTrack[m_indicesTrack[i]]);
                            if (m_verticesTrack != null && m_indicesTrack[i] < m_verticesTrack.Length)
                                GL.Vertex3(m_verticesTrack[m_indicesTrack[i]]);
                        }
                        GL.End();
                    }
                }
                if (!viewer.IsAnimate)
                    EndDisplayList();
            }
            CallDisplayList();
        }

        /// Write to file.
        /// @param fo stream writer.
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            // Writes the base settings, then this layer's keys, then each group under a 1-based
            // name line followed by its own data.
            base.WriteIniFile(fo, Section);
            fo.WriteLine("Min={0}", m_min.ToString());
            fo.WriteLine("Max={0}", m_max.ToString());
            fo.WriteLine("ShowExit={0}", ShowExit.ToString());
            fo.WriteLine("ShowIP={0}", ShowIP.ToString());
            fo.WriteLine("UseSymbTrack={0}", UseSymbTrack.ToString());
            fo.WriteLine("NoSymStyle={0}", NoSymStyle.ToString());
            fo.WriteLine("TimeOption={0}", TimeOption.ToString());
            fo.WriteLine("UseTimeRelease={0}", UseTimeRelease.ToString());
            fo.WriteLine("ToleraceWid={0}", ToleraceWid.ToString());
            fo.WriteLine("UseTolerance={0}", UseTolerance.ToString());
            fo.WriteLine("LayerOption={0}", LayerOption.ToString());
            fo.WriteLine("UseTimeRelease={0}", UseTimeRelease.ToString());
            fo.WriteLine("IsDomain_Outline={0}", IsDomain_Outline.ToString());
            IniFile.WriteColor(fo, "BGColor", BGColor);

            // Group names run lpt_1, lpt_2 and so on, in list order, matching ReadIniFile.
            int gi = 0;
            foreach (EEDrifterGroup dgroup in DrifterGroup)
            {
                gi++;
                string Gn = string.Format("Group=lpt_{0}", gi);
                fo.WriteLine(Gn);
                dgroup.WriteEEFile(fo);
            }
        }

        /// Write To file
        public override void WriteIniFile(IniFile fi, string Section)
        {
            // Min, Max and the interpolation flag are written before the base settings.
            fi.WriteFloat(Section, "Min", m_min);
            fi.WriteFloat(Section, "Max", m_max);
            fi.WriteBoolean(Section, "Interpolated", m_interp);
            base.WriteIniFile(fi, Section);
        }

        /// Read LPT xml Project File
        /// @param fi ini file
        public override void ReadIniFile(IniFile fi, string Section)
        {
            // Each key falls back to its default when absent. BGColor defaults to LightYellow, the
            // constructor's value.
            m_min = (float)fi.ReadFloat(Section, "Min", 0);
            m_max = (float)fi.ReadFloat(Section, "Max", 0);
            ShowExit = fi.ReadBoolean(Section, "ShowExit", false);
            ShowIP = fi.ReadBoolean(Section, "ShowIP", false);
            UseSymbTrack = fi.ReadBoolean(Section, "UseSymbTrack", false);
            NoSymStyle = fi.ReadBoolean(Section, "NoSymStyle", false);
            m_interp = fi.ReadBoolean(Section, "Interpolated", false);
            TimeOption = fi.ReadInteger(Section, "TimeOption", 0);
            UseTimeRelease = fi.ReadBoolean(Section, "UseTimeRelease", false);
            // The width is read as a float, so a fractional saved width is restored.
            ToleraceWid = (float)fi.ReadFloat(Section, "ToleraceWid", 0);
            UseTolerance = fi.ReadBoolean(Section, "UseTolerance", false);
            // A missing outline key keeps the current value.
            IsDomain_Outline = fi.ReadBoolean(Section, "IsDomain_Outline", IsDomain_Outline);
            BGColor = fi.ReadColor(Section, "BGColor", Color.LightYellow);
            // With no LPT module the method returns here, so the groups, the base settings,
            // LayerOption and the redraw are all skipped.
            if (m_model.LPTModule == null) return;
            int gi = 0;
            // Groups are read by position under lpt_1, lpt_2 and so on, the names the writer uses.
            foreach (EEDrifterGroup dgroup in DrifterGroup)
            {
                gi++;
                dgroup.ReadIniFile(fi, string.Format("Group=lpt_{0}", gi), true);
            }
            base.ReadIniFile(fi, Section);
            // Read after the base call, so any LayerOption the base reading sets is overwritten
            // here.
            LayerOption = fi.ReadInteger(Section, "LayerOption", 0);
            ReDraw();
        }
    }
}
