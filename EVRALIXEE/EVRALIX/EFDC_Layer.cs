/*
 * Wraps an EFDC model and one of its parameters as a map layer. It holds the display settings
 * (time, class, layer, station, index window, clip values and line pen), writes them to INI
 * sections and reads them back, and draws its polylines with OpenGL. Picking and selection are
 * passed to the model grid, and the grid cells can be exported to a shapefile or KML. The model
 * and parameter are shared references set by the constructors, UpdateSetting or ReadIniFile, and
 * ReadIniFile needs the model assigned first because it looks the parameter up there. Cell editing
 * takes two steps: Properties binds a picked cell to a data grid, and PropertiesUpdate later
 * writes the grid back into that cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System.Linq;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace EVRALIX
{
    public class EFDC_Layer : Layer   // data layer class for EFDC model output
    {
        protected int glCellMap;

        /// <summary>
        /// Binds a picked cell to a property grid and writes edits back; every constructor creates
        /// it, so Properties and PropertiesUpdate can use it without a null check.
        /// </summary>
        protected EFDC.EE_EditCell m_EditCell;
        /// <summary>
        /// Cell last bound by Properties; PropertiesUpdate writes edits into this cell, so it stays
        /// null until Properties has accepted a Cell.
        /// </summary>
        protected EFDC.Cell m_cell;

        // ini settings

        protected int m_blanking;      // blanking method for missing data

        /// <summary>
        /// Zero-based column and row bounds behind I1, I2, J1 and J2; those properties add one on
        /// read and subtract one on write.
        /// </summary>
        protected int m_i1, m_i2;
        protected int m_j1, m_j2;
        /// <summary>
        /// Layer index bounds; unlike the column and row pairs, they are stored exactly as the K
        /// properties receive them.
        /// </summary>
        protected int m_k1, m_k2;

        public int StationId;                       // index of the station id [0..Grid_Nstation-1]
        /// <summary>
        /// Saved and restored with the other options under the BlockTimeID key.
        /// </summary>
        public int BlockTimeId;
        public int ToxicOption;                     // page 1 , 2, ...
        public int ClassOption;                     // index of the dye class

        public bool UseIce;                         // include the ice in the surface layer

        public int LayerOption;     // 0:top  1:next top  ... bottom
        public int WQOption;

        /// <summary>
        /// The stream overload of WriteIniFile writes this float, and ReadIniFile reads it back
        /// with ReadInteger.
        /// </summary>
        public float DOCutoff;

        public bool FixedLayer;
        /// <summary>
        /// ReadIniFile always stores the boxed result of ReadFloat here, while both writers persist
        /// Level.ToString() or an empty string when it is null.
        /// </summary>
        public object Level;            // Compare layer can have multiple levels per layer      

        public TimeArray TimeArray;

        public double[] Times;
        public bool FixedTime;
        public string Format;

        public float[] PosX;            // drifter map x and y coordinates
        public float[] PosY;
        public float TimeLen;               // duration for time average parameters - day, dye, ...
        public int TimeOption;
        public string LayerUnits;

        /// <summary>
        /// Model whose grid serves picking, selection and export; the grid methods here return null
        /// or do nothing while it is null.
        /// </summary>
        protected EFDC.Model m_model;

        protected EFDC.Model m_modelcompare;

        protected EFDC.Group m_group;
        /// <summary>
        /// Parameter shown by the layer; ReadIniFile and UpdateSetting replace it with the instance
        /// returned by the model's GetParameter.
        /// </summary>
        protected EFDC.Parameter.Parameter m_par;
        protected Units m_units;
        /// <summary>
        /// Fill used for NaN values in KML exports; it starts fully transparent, and ReadIniFile
        /// resets it to the color ramp's missing color.
        /// </summary>
        protected Color m_nodata;

        /// <summary>
        /// Persisted by both WriteIniFile overloads and restored with a default of 0.
        /// </summary>
        public float LowerClipValue;
        public float UpperClipValue;

        public EFDC.Model Model { get => m_model; set => m_model = value; }

        public EFDC.Parameter.Parameter Parameter { get => m_par; set => m_par = value; }

        public EFDC.Group Group { get => m_group; set => m_group = value; }

        public Units Units { get => m_units; set => m_units = value; }

        public Color NoData { get => m_nodata; set => m_nodata = value; }

        public View3DType Type3D;

        // The i2, j2, and k2 values are ALWAYS one greater than the max indexes

        public int Blanking { get => m_blanking; set => m_blanking = value; }

        /// <summary>
        /// One-based column bound: setting I1 = 1 stores m_i1 = 0, and reading it back adds the one
        /// again.
        /// </summary>
        public int I1 { get => m_i1 + 1; set => m_i1 = value - 1; }

        /// <summary>
        /// One-based upper column bound with the same shift as I1; ReadIniFile passes int.MaxValue
        /// as the default, which the setter stores as int.MaxValue - 1.
        /// </summary>
        public int I2
        {
            get => m_i2 + 1;
            set => m_i2 = value - 1;
        }

        /// <summary>
        /// Row bounds use the same one-based shift as the column bounds.
        /// </summary>
        public int J1 { get => m_j1 + 1; set => m_j1 = value - 1; }

        public int J2
        {
            get => m_j2 + 1;
            set => m_j2 = value - 1;
        }

        public int K1 { get => m_k1; set => m_k1 = value; }

        public int K2
        {
            get => m_k2;
            set => m_k2 = value;
        }


        /// <summary>
        /// Pen for the layer's polylines; setting it pushes the same Pen object to every Polyline3D
        /// already in Objects, and polylines added later only pick it up when Draw reassigns the
        /// style.
        /// </summary>
        public Pen LineStyle
        {
            get { return m_line; }
            set
            {
                m_line = value;

                foreach (var obj in Objects)
                {
                    if (obj is Polyline3D)
                    {
                        (obj as Polyline3D).Style = m_line;
                    }
                }
            }
        }

        /// <summary>
        /// Raised through OnDataLoading and OnDataSaving; both helpers do nothing when no handler
        /// is attached.
        /// </summary>
        public event System.EventHandler<EFDCDataEventArgs> DataLoading;
        public event System.EventHandler<EFDCDataEventArgs> DataSaving;

        /// <summary>
        /// Bare layer with no model or parameter: upper index bounds start at int.MaxValue so no
        /// window applies, values format with one decimal, and missing data is transparent.
        /// </summary>
        public EFDC_Layer(int id)
            : base(id)
        {
            m_EditCell = new EE_EditCell();

            m_i2 = int.MaxValue;
            m_j2 = int.MaxValue;
            m_k2 = int.MaxValue;

            Format = "n1";
            LayerUnits = "";
            m_nodata = Color.FromArgb(0, Color.Transparent);

            // The context menu is built here, so whether it has the map-extent item depends on
            // m_isView3D as it stands when the constructor runs.
            InitContexMenu();
            m_type = LayerType.EFDC;
        }

        /// <summary>
        /// Same defaults as the bare constructor plus the model; when a model is given, the layer
        /// bounds come from the grid extents, and a null model leaves them unset.
        /// </summary>
        public EFDC_Layer(int id, EFDC.Model model)
            : base(id)
        {
            m_EditCell = new EE_EditCell();

            m_i2 = int.MaxValue;
            m_j2 = int.MaxValue;
            m_k2 = int.MaxValue;

            Format = "n1";
            LayerUnits = "";

            m_nodata = Color.FromArgb(0, Color.Transparent);

            InitContexMenu();
            m_type = LayerType.EFDC;

            m_model = model;
            if (m_model != null)
            {
                Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            }
        }

        /// <summary>
        /// Also takes the parameter and its group; par is dereferenced for its Group, so it must
        /// not be null even though model may be.
        /// </summary>
        public EFDC_Layer(int id, EFDC.Model model, EFDC.Parameter.Parameter par) : base(id)
        {
            m_EditCell = new EE_EditCell();

            m_i2 = int.MaxValue;
            m_j2 = int.MaxValue;
            m_k2 = int.MaxValue;

            Format = "n1";
            LayerUnits = "";

            m_nodata = Color.FromArgb(0, Color.Transparent);

            InitContexMenu();
            m_type = LayerType.EFDC;

            m_model = model;
            m_par = par;
            m_group = par.Group;

            if (m_model != null)
            {
                Bounds.SetLimX(model.Grid.Xmin, model.Grid.Xmax);
                Bounds.SetLimY(model.Grid.Ymin, model.Grid.Ymax);
            }
        }

        /// <summary>
        /// Chains to the parameter constructor and then overrides the layer name.
        /// </summary>
        public EFDC_Layer(int id, EFDC.Model model, EFDC.Parameter.Parameter par, string name) : this(id, model, par)
        {
            Name = name;
        }

        /// <summary>
        /// Hook for derived layers to refresh data for the current parameter; this class does
        /// nothing here.
        /// </summary>
        public virtual void UpdateParameterData()
        {
        }

        public void OnDataSaving(object sender, EFDCDataEventArgs e)
        {
            if (DataSaving != null)
            {
                DataSaving(sender, e);
            }
        }

        public void OnDataLoading(object sender, EFDCDataEventArgs e)
        {
            if (DataLoading != null)
            {
                DataLoading(sender, e);
            }
        }

        /// <summary>
        /// Copies display settings from another EFDC layer and ignores any other object. The
        /// parameter is looked up by ID in the source layer's model; when the source lacks a
        /// parameter or a model, the current m_par stays, although the model and group are still
        /// overwritten.
        /// </summary>
        public virtual void UpdateSetting(object lyr)
        {
            if (lyr is EFDC_Layer)
            {
                EFDC_Layer o = (EFDC_Layer)lyr;
                if (o.Parameter != null && o.Model != null)
                {
                    m_par = o.Model.GetParameter(o.Parameter.ID);
                }

                m_model = o.Model;
                m_group = o.Group;

                Time = o.Time;
                TimeIdx = o.TimeIdx;
                FixedLayer = o.FixedLayer;
                Level = o.Level;

                Format = o.Format;
                ClassOption = o.ClassOption;
                LayerOption = o.LayerOption;
                DOCutoff = o.DOCutoff;
                WQOption = o.WQOption;
                StationId = o.StationId;
                BlockTimeId = o.BlockTimeId;

                ToxicOption = o.ToxicOption;
                TimeLen = o.TimeLen;
                TimeOption = o.TimeOption;

                // Takes the source pen object itself rather than a copy, and bypasses the
                // LineStyle setter, so existing polylines keep their old style until the next
                // Draw.
                m_line = o.LineStyle;
                m_visible = o.IsVisible;
                m_type = o.Type;
                m_legend = o.IsLegendOn;
                Name = o.Name;
            }
        }

        public override void WriteIniFile(System.IO.StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);

            if (m_par == null)
            {
                return;
            }

            // The parameter enum is stored as its integer value, which ReadIniFile casts back.
            fo.WriteLine("ParID={0}", (int)m_par.ID);
            // Run and folder keys are written only when a model is attached.
            if (m_model != null)
            {
                fo.WriteLine("RunID={0}", m_model.RunID);
                fo.WriteLine("ModelName={0}", m_model.originalFolder);
            }

            fo.WriteLine("FixedTime={0}", FixedTime.ToString());
            fo.WriteLine("Time={0}", Time.ToString());
            fo.WriteLine("TimeIdx={0}", TimeIdx.ToString());
            fo.WriteLine("FixedLayer={0}", FixedLayer.ToString());
            fo.WriteLine("Level={0}", Level != null ? Level.ToString() : "");
            fo.WriteLine("TDigits={0}", Format);

            fo.WriteLine("Class_Option={0}", ClassOption.ToString());

            fo.WriteLine("Layer_Option={0}", LayerOption.ToString());
            fo.WriteLine("Station_ID={0}", StationId.ToString());
            fo.WriteLine("BlockTimeID={0}",BlockTimeId.ToString());
            fo.WriteLine("Toxic_Option={0}", ToxicOption.ToString());
            fo.WriteLine("WQOption={0}", WQOption.ToString());
            fo.WriteLine("DOCutoff={0}", DOCutoff.ToString());
            fo.WriteLine("TimeLen={0}", TimeLen.ToString());
            fo.WriteLine("TimeOption={0}", TimeOption.ToString());
            fo.WriteLine("Layer_Units={0}", LayerUnits);

            // An opacity of 255 is written when no color ramp exists.
            fo.WriteLine("ColorOpacity={0}", (ColorRamp != null ? ColorRamp.Opacity : 255));

            //New layout settings
            fo.WriteLine("Blanking={0}", m_blanking);
            fo.WriteLine("I1={0}", I1);
            fo.WriteLine("I2={0}", I2);

            fo.WriteLine("J1={0}", J1);
            fo.WriteLine("J2={0}", J2);

            fo.WriteLine("K1={0}", K1);
            fo.WriteLine("K2={0}", K2);

            fo.WriteLine("LowerClipValue={0}", LowerClipValue);
            fo.WriteLine("UpperClipValue={0}", UpperClipValue);

            // The pen is written through IniWriter under LineStyle, the key ReadIniFile passes to
            // ReadPen.
            IniWriter.WritePen(fo, "LineStyle", m_line);
        }

        /// <summary>
        /// IniFile variant: after the base keys it writes the time, level, format, class, layer,
        /// station, block-time and toxic options, opacity, the one-based window, the clip values
        /// and the pen.
        /// </summary>
        public override void WriteIniFile(IniFile fi, string Section)
        {
            base.WriteIniFile(fi, Section);

            fi.WriteBoolean(Section, "FixedTime", FixedTime);
            fi.WriteFloat(Section, "Time", Time);
            fi.WriteInteger(Section, "TimeIdx", TimeIdx);
            fi.WriteBoolean(Section, "FixedLayer", FixedLayer);
            fi.WriteString(Section, "Level", Level != null ? Level.ToString() : "");
            fi.WriteString(Section, "TDigits", Format);

            fi.WriteInteger(Section, "Class_Option", ClassOption);

            fi.WriteInteger(Section, "Layer_Option", LayerOption);
            fi.WriteInteger(Section, "Station_ID", StationId);
            fi.WriteInteger(Section, "BlockTimeID", BlockTimeId);
            fi.WriteInteger(Section, "Toxic_Option", ToxicOption);

            fi.WriteInteger(Section, "ColorOpacity", (ColorRamp != null ? ColorRamp.Opacity : 255));

            //New layout settings
            fi.WriteInteger(Section, "Blanking", m_blanking);
            fi.WriteInteger(Section, "I1", I1);
            fi.WriteInteger(Section, "I2", I2);

            fi.WriteInteger(Section, "J1", J1);
            fi.WriteInteger(Section, "J2", J2);

            fi.WriteInteger(Section, "K1", K1);
            fi.WriteInteger(Section, "K2", K2);

            fi.WriteFloat(Section, "LowerClipValue", LowerClipValue);
            fi.WriteFloat(Section, "UpperClipValue", UpperClipValue);

            fi.WritePen(Section, "LineStyle", m_line);

        }

        /// <summary>
        /// Restores the layer from a section, with m_model already set, since the parameter is
        /// looked up in it. A missing or None ParID, or an ID the model returns null for, returns
        /// before any other key is read, including the base ones.
        /// </summary>
        public override void ReadIniFile(IniFile fi, string Section)
        {
            Parameters parid = (Parameters)fi.ReadInteger(Section, "ParID", (int)Parameters.None);

            if (parid == EFDC.Parameters.None)
            {
                return;
            }

            m_par = m_model.GetParameter(parid);
            if (m_par == null)
            {
                return;
            }
            m_group = m_par.Group;

            // The RunID key feeds the layer ID, keeping the current ID when the key is absent.
            ID = fi.ReadInteger(Section, "RunID", ID);

            FixedTime = fi.ReadBoolean(Section, "FixedTime", false);
            FixedLayer = fi.ReadBoolean(Section, "FixedLayer", false);
            Level = fi.ReadFloat(Section, "Level", 0.0);
            Format = fi.ReadString(Section, "TDigits", "");
            IsUserChanged = true;

            ClassOption = fi.ReadInteger(Section, "Class_Option", 0);
            // Classes are clamped except for EFDCArrays, Ship_Track and PropWashMesh: with
            // m_par.Classes = 3, a stored 5 resets to 0 while 3 is kept, because the test is
            // strictly greater.
            if (m_par.ID != Parameters.EFDCArrays && m_par.ID != Parameters.Ship_Track && m_par.ID != Parameters.PropWashMesh)
            {
                if (ClassOption > m_par.Classes)
                {
                    ClassOption = 0;
                }
            }

            LayerOption = fi.ReadInteger(Section, "Layer_Option", 0);
            // Same clamp for layers: a value above m_par.Layers falls back to 0, the top layer.
            if (LayerOption > m_par.Layers)
            {
                LayerOption = 0;
            }
            StationId = fi.ReadInteger(Section, "Station_ID", 0);
            BlockTimeId = fi.ReadInteger(Section, "BlockTimeID", 0);

            ToxicOption = fi.ReadInteger(Section, "Toxic_Option", 0);
            WQOption = fi.ReadInteger(Section, "WQOption", 0);
            DOCutoff = fi.ReadInteger(Section, "DOCutoff", 0);
            TimeLen = (float)fi.ReadFloat(Section, "TimeLen", 0d);

            TimeOption = fi.ReadInteger(Section, "TimeOption", 0);
            LayerUnits = fi.ReadString(Section, "Layer_Units", "");

            // Opacity is applied only when a ramp already exists, and the integer is truncated to
            // a byte, so a stored 300 becomes 44.
            if (ColorRamp != null)
            {
                ColorRamp.Opacity = (byte)(fi.ReadInteger(Section, "ColorOpacity", 255));
            }

            m_blanking = fi.ReadInteger(Section, "Blanking", 0);

            // Assigned through the properties, so a file value of 1 becomes m_i1 = 0; absent upper
            // bounds default to int.MaxValue and are stored one lower.
            I1 = fi.ReadInteger(Section, "I1", 0);
            I2 = fi.ReadInteger(Section, "I2", int.MaxValue);

            J1 = fi.ReadInteger(Section, "J1", 0);
            J2 = fi.ReadInteger(Section, "J2", int.MaxValue);

            K1 = fi.ReadInteger(Section, "K1", 0);
            K2 = fi.ReadInteger(Section, "K2", int.MaxValue);

            LowerClipValue = (float)fi.ReadFloat(Section, "LowerClipValue", 0.0);
            UpperClipValue = (float)fi.ReadFloat(Section, "UpperClipValue", 0.0);

            // Gives null when the section has no LineStyle key.
            m_line = fi.ReadPen(Section, "LineStyle", null);

            // The base section is read last, after the layer keys, and NoData then copies the
            // ramp's missing color, so ColorRamp is expected to be set by this point.
            base.ReadIniFile(fi, Section);
            NoData = ColorRamp.MissingColor;
        }

        /// <summary>
        /// Draws the layer's polylines with the layer pen; hidden layers and layers flagged
        /// IsReDrawn are skipped, and the flag is cleared after a full pass.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible)
            {
                return;
            }

            if (IsReDrawn)
            {
                return;
            }

            GL.Color3(m_line.Color);

            // OpenGL rejects a line width of zero or less, so a zero-width pen keeps the current
            // width.
            if (m_line.Width > 0)
            {
                GL.LineWidth(m_line.Width);
            }

            foreach (var obj in Objects)
            {
                if (obj is Polyline3D)
                {
                    Polyline3D p = (Polyline3D)obj;
                    // Each polyline gets the current pen before drawing, so a pen assigned to
                    // m_line directly, as UpdateSetting and ReadIniFile do, still reaches it.
                    p.Style = m_line;

                    p.Draw(null);
                }
            }

            // Leaves the GL point size at 6.01 for later draws, while point smoothing ends up
            // switched off.
            GL.Enable(EnableCap.PointSmooth);
            GL.PointSize(6.01f);
            GL.Disable(EnableCap.PointSmooth);

            IsReDrawn = false;
        }

        /// <summary>
        /// Node lookup is left to the grid; null without a model.
        /// </summary>
        public override Object GetNodeAt(Point3D point, float tolerance)
        {
            if (m_model != null)
            {
                return m_model.Grid.GetNodeAtPoint(point, tolerance);
            }

            return null;
        }

        /// <summary>
        /// Grid cells take priority over polyline vertices; after them, the first vertex within
        /// tolerance, in Objects order, is returned.
        /// </summary>
        public override Object GetObjectAt(Point3D point, float tolerance)
        {
            Object obj = GetGridCellAtPoint(point, tolerance);
            if (obj != null)
            {
                return obj;
            }

            foreach (var obj1 in Objects)
            {
                if (obj1 is Polyline3D)
                {
                    foreach (var pt in (obj1 as Polyline3D).Points)
                    {
                        if (pt.IsCloseTo(point, tolerance))
                        {
                            return pt;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Picks a drifter marker in viewer coordinates before falling back to a grid cell. With
        /// TimeOption 0, each drifter is tested at position index 1, otherwise at its last
        /// position, so drifters need at least two positions.
        /// </summary>
        public Object GetObjectDrifterPositionAt(Viewer viewer, Point3D point, float tolerance)
        {
            double x = 0, y = 0, z = 0;

            // index of drifter position
            int tidx = 1;
            
            // drifter position
            foreach (var obj in Objects)
            {
                if (obj is DrifterPosition)
                {
                    DrifterPosition pos = (DrifterPosition)obj;

                    tidx = TimeOption == 0 ? 1 : pos.X.Length - 1;

                    // Drifter positions are moved into viewer space through viewer.Transform
                    // before the distance test against point.
                    viewer.Transform(pos.X[tidx], pos.Y[tidx], pos.Z[tidx], out x, out y, out z);
                    if (new Point3D(x, y, z).IsCloseTo(point, tolerance))
                    {
                        return pos;
                    }
                }
            }

            // grid cell
            Object obj2 = GetGridCellAtPoint(point, tolerance);
            if (obj2 != null)
            {
                return obj2;
            }

            return null;
        }

        /// <summary>
        /// Virtual, so derived layers can supply their own cell lookup; GetObjectAt and
        /// GetObjectDrifterPositionAt both go through it.
        /// </summary>
        public virtual Object GetGridCellAtPoint(Point3D point, float tolerance)
        {
            if (m_model != null)
            {
                return m_model.Grid.GetGridCellAtPoint(point, tolerance);
            }

            return null;
        }

        /// <summary>
        /// Clears the grid's selection; nothing happens without a model.
        /// </summary>
        public override void ClearSelection()
        {
            if (m_model != null)
            {
                m_model.Grid.ClearSelection();
            }
        }


        /// <summary>
        /// Each selection method appends the grid's matches to the caller's list and does nothing
        /// while no model is attached.
        /// </summary>
        public override void SelectByPoint(List<Object> selection, Point3D pt)
        {
            if (m_model == null)
            {
                return;
            }

            m_model.Grid.SelectByPoint(selection, pt);           
        }

        public override void SelectByLine(List<Object> selection, Point3D pt1, Point3D pt2)
        {
            if (m_model == null)
            {
                return;
            }

            m_model.Grid.SelectByLine(selection, pt1, pt2);
        }

        public override void SelectByRectangle(List<Object> selection, Point3D pt1, Point3D pt2)
        {
            if (m_model == null)
            {
                return;
            }
            m_model.Grid.SelectByRectangle(selection, pt1, pt2);
        }

        public override void SelectByCirle(List<Object> selection, Point3D pt1, Point3D pt2)
        {
            if (m_model == null)
            {
                return;
            }
            m_model.Grid.SelectByCirle(selection, pt1, pt2);
        }

        public override void SelectByPolygon(List<Object> selection, Point3D[] polygon)
        {
            if (m_model == null)
            {
                return;
            }
            m_model.Grid.SelectByPolygon(selection, polygon);           
        }

        public override void SelectByPolyline(List<Object> selection, Point3D[] polyline)
        {
            if (m_model == null)
            {
                return;
            }
            m_model.Grid.SelectByPolyline(selection, polyline);
        }

        /// <summary>
        /// Ray pick: the view ray is mapped back into model space and tested against each cell as a
        /// flat quad at its SelectionHeight. The first cell in Cells order that the ray crosses is
        /// returned, not the nearest one.
        /// </summary>
        public override Object GetObjectAt(Viewer viewer, Ray3D r_m, float tolerance)
        {
            Object obj = null;

            if (m_model == null || m_model.Grid == null)
            {
                return obj;
            }

            EFDC.Grid grid = m_model.Grid;

            // A grid without a vertex map yields no hit.
            if (grid.VertexMap == null)
            {
                return obj;
            }

            var vertexBed = grid.VertexBed;

            Vector3 rayend0 = viewer.Rev_Transform(r_m.End);
            Ray3D ray = new Ray3D(viewer.Rev_Transform(r_m.Start), rayend0);
            Vector3 c0, c1, c2, c3;

            foreach (var cell in grid.Cells)
            {
                int i = cell.Col;
                int j = cell.Row;

                float z = cell.SelectionHeight;

                c0 = new Vector3((float)cell.X[0], (float)cell.Y[0], z);
                c1 = new Vector3((float)cell.X[1], (float)cell.Y[1], z);
                c2 = new Vector3((float)cell.X[2], (float)cell.Y[2], z);
                c3 = new Vector3((float)cell.X[3], (float)cell.Y[3], z);

                // The quad c0..c3 is split along the c0-c2 diagonal into two triangles, and a hit
                // on either counts; positive infinity puts no distance limit on the ray.
                if (ray.IntersectTriangle(c0, c2, c1, float.PositiveInfinity) || ray.IntersectTriangle(c0, c3, c2, float.PositiveInfinity))
                {
                    return cell;
                }
            }

            return obj;
        }

        /// <summary>
        /// Binds a picked Cell to the control's data grid and routes the control's Update event to
        /// PropertiesUpdate; a null control or anything that is not a Cell is ignored.
        /// </summary>
        public void Properties(EvralixControl control, Object obj)
        {
            if (control == null || !(obj is Cell))
            {
                return;
            }

            // Kept for PropertiesUpdate, which writes the edited grid back into this same cell.
            m_cell = (Cell)obj;
            DataGridView dgv = (DataGridView)control.Data;

            m_EditCell.BindCell(dgv, m_cell, this, m_model, null);
            control.Source = dgv;

            control.ClearHandler();
            control.Update += new EventHandler(PropertiesUpdate);
            control.Button.Enabled = true;
        }
        public void KeyPressed(Object sender, KeyEventArgs e)
        {
      
        }

        /// <summary>
        /// Writes grid edits back to the cell bound by Properties, keyed by the current parameter
        /// ID, so Properties must have run and m_par must be set.
        /// </summary>
        public void PropertiesUpdate(Object sender, EventArgs e)
        {
            if (sender is EvralixControl)
            {
                DataGridView dgv = (DataGridView)((EvralixControl)sender).Data;
                m_EditCell.UpdateCell(dgv, m_cell, m_par.ID, m_model, this);
            }
        }

        public void PropertiesChanged(Object sender, DataGridViewCellEventArgs e)
        {
           
        }

        /// <summary>
        /// Builds the menu from Properties, the map-extent item (only outside a 3D view), Modify
        /// data and Remove; each item is wired to its click handler.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {

            m_menu = new ContextMenu();

            m_menu.MenuItems.Add(new MenuItem("Properties...", new EventHandler(this.ChangePropertiesClick)));

            if (!m_isView3D)
            {
                m_menu.MenuItems.Add(new MenuItem("Set map view to layer extent", new EventHandler(this.ViewExtentClick)));
            }

            m_menu.MenuItems.Add(new MenuItem("Modify data...", new EventHandler(this.ModifyDataClick)));
            m_menu.MenuItems.Add(new MenuItem("Remove", new EventHandler(this.RemoveLayerClick)));

            return m_menu;
        }

        /// <summary>
        /// Writes the model's active cells as a polygon shapefile with an attribute table and a
        /// projection file. Attribute and shape records use the cell index as the record number,
        /// which keeps both files aligned with Cells, and inactive cells are skipped. The method
        /// returns true once the files are closed.
        /// </summary>
        public bool ExportShapefile(string fileName, float[] data)
        {
            int n = m_model.Grid.Cells.Count;
            // Example: 100 cells and a 99-value array leave hasdata false, so only the ID, Col and
            // Row fields are written.
            bool hasdata = !(data == null || data.Length < n);

            var hDBF = ShapeLib.DBFCreate(fileName);

            ShapeLib.DBFAddField(hDBF, "ID", ShapeLib.DBFFieldType.FTInteger, 5, 0);
            ShapeLib.DBFAddField(hDBF, "Col", ShapeLib.DBFFieldType.FTInteger, 3, 0);
            ShapeLib.DBFAddField(hDBF, "Row", ShapeLib.DBFFieldType.FTInteger, 3, 0);

            if (hasdata)
            {
                // The value column is named after the parameter and is a double 15 wide with 9
                // decimals.
                ShapeLib.DBFAddField(hDBF, m_par.Name, ShapeLib.DBFFieldType.FTDouble, 15, 9);
            }

            for (int i = 0; i < n; i++)
            {
                Cell cell = m_model.Grid.Cells[i];
                if (cell.IsActive)
                {
                    // The ID attribute is cell.ID plus one.
                    ShapeLib.DBFWriteIntegerAttribute(hDBF, i, 0, cell.ID + 1);
                    ShapeLib.DBFWriteIntegerAttribute(hDBF, i, 1, cell.Col);
                    ShapeLib.DBFWriteIntegerAttribute(hDBF, i, 2, cell.Row);

                    if (hasdata)
                    {
                        ShapeLib.DBFWriteDoubleAttribute(hDBF, i, 3, data[i]);
                    }
                }
            }

            ShapeLib.DBFClose(hDBF);

            var hSHP = ShapeLib.SHPCreate(fileName, ShapeLib.ShapeType.Polygon);
            for (int i = 0; i < n; i++)
            {
                Cell cell = m_model.Grid.Cells[i];
                if (cell.IsActive)
                {
                    // Each active cell's outline becomes one polygon, with Z copied from its
                    // points.
                    var points = cell.GetPoints(true);
                    double[] dx = new double[points.Count];
                    double[] dy = new double[points.Count];
                    double[] dz = new double[points.Count];

                    for (int j = 0; j < points.Count; j++)
                    {
                        dx[j] = points[j].X;
                        dy[j] = points[j].Y;
                        dz[j] = points[j].Z;
                    }

                    var hObject = ShapeLib.SHPCreateSimpleObject(ShapeLib.ShapeType.Polygon, points.Count, dx, dy, dz);
                    ShapeLib.SHPWriteObject(hSHP, i, hObject);
                    // Each shape object is released right after it is written.
                    ShapeLib.SHPDestroyObject(hObject);
                }
            }

            ShapeLib.SHPClose(hSHP);

            // The projection file is written from the model's UTM zone.
            Projection.WriteProjectionFile(fileName, m_model.UTMZ);
            return true;
        }

        /// <summary>
        /// Builds a KML document: one placemark per active cell, colored by cellData when both data
        /// arrays are given, or, when a contour is passed or showcontour is set, filled contour
        /// regions and contour lines. Coordinates are unprojected from the model's UTM zone to
        /// longitude and latitude.
        /// </summary>
        public bool ExportKML(string fileName, float[] cellData, float[][] vertexData, EE_Contour contour = null, bool showcontour = false)
        {
            // Zones outside -60..60, or 0, show a message and return false before any file is
            // written.
            if (m_model.UTMZ < -60 || m_model.UTMZ > 60 || m_model.UTMZ == 0)
            {
                MessageBox.Show("Valid UTM Zone required");
                return false;
            }

            double lon, lat;

            string sId = "grid";

            bool hasdata = (cellData != null && vertexData != null);

            Projection p = new Projection();
            p.Zone = m_model.UTMZ;

            XmlDocument xmldoc = new XmlDocument();
            XmlElement root = KeyHoleWriter.CreateDocument(xmldoc, Name);
            // Without data, every cell shares one style at document level, with a light gray
            // outline and a transparent fill.
            if (!hasdata)
            {
                XmlElement style = KeyHoleWriter.CreateElement(xmldoc, root, "Style");
                style.SetAttribute("id", sId);
                KeyHoleWriter.CreateLineStyle(xmldoc, style, Color.LightGray, 1.0f);
                KeyHoleWriter.CreatePolyStyle(xmldoc, style, Color.Transparent, false, true);
            }

            if (contour == null && !showcontour)
            {

                for (int i = 0; i < m_model.Grid.Cells.Count; i++)
                {
                    Cell cell = m_model.Grid.Cells[i];
                    if (cell.IsActive)
                    {
                        XmlElement place = KeyHoleWriter.CreateElement(xmldoc, root, "Placemark");
                        KeyHoleWriter.CreateElement(xmldoc, place, "description", string.Format("ID: {0}<br> col:{1}<br>row:{2}", cell.ID + 1, cell.Col, cell.Row));
                        KeyHoleWriter.CreateElement(xmldoc, place, "styleUrl", "#" + sId);

                        if (hasdata)
                        {
                            // With data, each placemark gets its own style id, such as grid12 for
                            // cell ID 12, filled from the ramp, or with NoData for NaN.
                            sId = "grid" + cell.ID.ToString();

                            XmlElement style = KeyHoleWriter.CreateElement(xmldoc, place, "Style");

                            style.SetAttribute("id", sId);
                            KeyHoleWriter.CreateLineStyle(xmldoc, style, Color.LightGray, 1.0f);
                            KeyHoleWriter.CreatePolyStyle(xmldoc, style, float.IsNaN(cellData[i]) ? m_nodata : m_colorramp.Interpolate(cellData[i]), true, true);
                        }

                        KeyHoleWriter.CreateElement(xmldoc, place, "styleUrl", "#" + sId);

                        string position = "";

                        var points = new List<Point3D>();
                        points = cell.GetPoints(true);

                        for (int j = 0; j < points.Count; j++)
                        {
                            // Corners wrap modulo 4: in a five-point ring, j = 4 maps back to
                            // corner 0 and closes the polygon; depth is that corner's vertexData
                            // value, or 0 without vertex data.
                            int ii = j % 4; 
                            float depth = vertexData != null ? vertexData[i][ii] : 0;
                            p.Unproject(points[ii].X, points[ii].Y, out lon, out lat);
                            // Invariant formatting keeps a dot as the decimal separator in each
                            // lon,lat,alt triple, whatever the current culture.
                            position += FormattableString.Invariant($"{lon},{lat},{depth} ");
                        }

                        KeyHoleWriter.CreatePolygon(xmldoc, place, position);
                    }
                }
            }
            else
            {
                // Region counter, 1 for the first region; it names each region's style contour1,
                // contour2 and so on.
                int k = 0;

                if (contour.FillColor)
                {
                    foreach (var reg in contour.CRegions)
                    {
                        k++;
                        XmlElement place = KeyHoleWriter.CreateElement(xmldoc, root, "Placemark");
                        KeyHoleWriter.CreateElement(xmldoc, place, "description", string.Format("Index: {0}", k));
                        KeyHoleWriter.CreateElement(xmldoc, place, "polygonType", "contour");

                        sId = "contour" + k.ToString();
                        XmlElement style = KeyHoleWriter.CreateElement(xmldoc, place, "Style");
                        style.SetAttribute("id", sId);
                        KeyHoleWriter.CreatePolyStyle(xmldoc, style, float.IsNaN(reg.Value) ? m_nodata : m_colorramp.Interpolate(reg.Value), true, false);
                        KeyHoleWriter.CreateElement(xmldoc, place, "styleUrl", "#" + sId);

                        string position = "";
                        
                        for (int i = 0; i < reg.Points.Count; i++)
                        {
                            p.Unproject(reg.Points[i].X, reg.Points[i].Y, out lon, out lat);
                            // A region's altitude is its contour value.
                            position += FormattableString.Invariant($"{lon},{lat},{reg.Value} ");
                        }

                        // close the figure, does not seem to be required
                        if (reg.Points.Count > 0)
                        {
                            p.Unproject(reg.Points[0].X, reg.Points[0].Y, out lon, out lat);
                            position += FormattableString.Invariant($"{lon},{lat},{reg.Value} ");
                        }
                        KeyHoleWriter.CreatePolygon(xmldoc, place, position);
                    }
                }

                if (contour.ShowLines)
                {
                    // Without segments, the method returns false and writes no file, even when
                    // fill regions were already built.
                    if (contour.Segments == null)
                    {
                        return false;
                    }

                    k = 0;
                    for (int i = 0; i < contour.Levels.Length; i++)
                    {
                        if (contour.Segments[i] != null)
                        {
                            foreach (LinkedList<PointF> list in contour.Segments[i])
                            {
                                XmlElement place = KeyHoleWriter.CreateElement(xmldoc, root, "Placemark");
                                KeyHoleWriter.CreateElement(xmldoc, place, "description", string.Format("Index: {0}", k));
                                KeyHoleWriter.CreateElement(xmldoc, place, "polyLineType", "contour");

                                // Style ids come from the level value, so every line of one level
                                // reuses the same id string.
                                sId = "line" + contour.Levels[i].ToString();
                                XmlElement style = KeyHoleWriter.CreateElement(xmldoc, place, "Style");
                                style.SetAttribute("id", sId);

                                Color co = float.IsNaN(contour.Levels[i]) ? m_nodata : m_colorramp.Interpolate(contour.Levels[i]);
                                bool isMajor = contour.IsMajor(contour.Levels[i]);
                                // Line color comes from the ramp or from the major or minor pen,
                                // and width always comes from the major or minor pen, chosen by
                                // IsMajor.
                                if (contour.LinesUseColorRamp)
                                {
                                    co = float.IsNaN(contour.Levels[i]) ? m_nodata : m_colorramp.Interpolate(contour.Levels[i]);
                                }
                                else
                                {
                                    co = isMajor ? contour.MajorLines.Color : contour.MinorLines.Color;
                                }
                                KeyHoleWriter.CreateLineStyle(xmldoc, style, co, isMajor ? contour.MajorLines.Width : contour.MinorLines.Width);

                                KeyHoleWriter.CreateElement(xmldoc, place, "styleUrl", "#" + sId);

                                string position = "";
                                var pts = list.ToArray();

                                for (int j = 0; j < pts.Length; j++)
                                {
                                    float val = contour.Levels[i];
                                    p.Unproject(pts[j].X, pts[j].Y, out lon, out lat);
                                    position += FormattableString.Invariant($"{lon},{lat},{val} ");
                                }

                                KeyHoleWriter.CreatePolyline(xmldoc, place, position);
                            }
                        }
                    }
                }
            }

            // The result of the file write is returned.
            return KeyHoleWriter.WriteToFile(xmldoc, fileName);
        }

        /// <summary>
        /// Display title: the name, optional units in parentheses and, for a fixed time, the time
        /// formatted with Format. Toxics, Bed_Toxics, WQ_Bio, WQ_Bio_Density and PropWashMesh take
        /// units from LayerUnits, dye takes them from the parameter or the dye class, and the rest
        /// use the parameter's display units.
        /// </summary>
        public string NameWithUnits
        {
            get
            {
                if (m_par.ID == Parameters.Toxics || m_par.ID == Parameters.Bed_Toxics)
                {
                    return Name +
                        (ShowUnit && LayerUnits != "" ? string.Format(" ({0}) ", LayerUnits) : "") +
                        (FixedTime ? ": " + Time.ToString(Format) : "");
                }

                if (m_par.ID == Parameters.WQ_Bio || m_par.ID == Parameters.WQ_Bio_Density)
                {
                    return Name +
                        (ShowUnit && LayerUnits != "" ? string.Format(" ({0}) ", LayerUnits) : "") +
                        (FixedTime ? ": " + Time.ToString(Format) : "");
                }

                if (m_par.ID == Parameters.PropWashMesh)
                {
                    return Name +
                        (ShowUnit && LayerUnits != "" ? string.Format(" ({0}) ", LayerUnits) : "") +
                        (FixedTime ? ": " + Time.ToString(Format) : "");
                }

                if (m_par.ID == Parameters.Dye && m_model.IsDyeOn && m_model.DyeModule.NDYE > 0)
                {
                    // ClassOption 0 means the parameter's own units; ClassOption 2 reads
                    // Classes[1].
                    string units = (ClassOption == 0) ? m_par.DisplayUnits.Abbr : m_model.DyeModule.Classes[ClassOption - 1].UnitLabel;
                    if (ShowUnit)
                    {
                        return Name + " (" + units + ")" + (FixedTime ? ": " + Time.ToString(Format) : "");
                    }
                    else
                    {
                        // Without ShowUnit, a space still follows the name.
                        return Name + " " + (FixedTime ? ": " + Time.ToString(Format) : "");
                    }
                }

                // Without display units, the time is shown only when Time is not negative.
                if (m_par.DisplayUnits == null || String.IsNullOrEmpty(m_par.DisplayUnits.Abbr))
                {
                    return Name + (FixedTime && Time >= 0 ? ": " + Time.ToString(Format) : "");
                }

                // Example: name Salinity, abbreviation ppt, ShowUnit and FixedTime on, Time 12.34
                // and Format n1 give "Salinity (ppt) : 12.3".
                return Name
                               + (ShowUnit && m_par.DisplayUnits != null ? string.Format(" ({0}) ", m_par.DisplayUnits.Abbr) : "")
                               + (FixedTime && Time >= 0 ? ": " + Time.ToString(Format) : "");
            }
        }
    }
}
