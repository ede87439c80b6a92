/*
 * Draws the scatter points in 2D and 3D OpenGL views and handles point picking and editing for the
 * layer. It also builds the context menu and saves settings to INI and JSON. Draw and Draw3D
 * record the point drawing into a display list only while m_gl_id is negative and replay that list
 * on later calls. Labels are drawn fresh on every call. ChangePropertiesClick clears the list so
 * style changes are re-recorded, and the edit methods change m_objects and then call ReDraw.
 * FromJSON rebuilds a layer from saved settings and loads its points again from the stored file
 * path.
 */
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace EVRALIX
{
    public partial class ScatterLayer : Layer
    {

        /// <summary>
        /// Draws the current layer into a 2D Viewer, depending on its style.
        /// </summary>
        /// <param name="viewer"></param>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible) return;

            // A negative id means no recorded list exists, so the points are rebuilt and recorded
            // here.
            if (m_gl_id < 0) // generate new opengl display list
            {
                // Refreshes the X/Y limits and, when the ramp is automatic, its Z limits, so the
                // colors fit the current points.
                UpdateBounds();
                // During animation nothing is recorded, and the points are drawn straight to the
                // frame.
                if (!viewer.IsAnimate) BeginDisplayList();                

                DrawPoints();

                if (!viewer.IsAnimate) EndDisplayList();
            }
            // Replays the recorded points on every call. Labels are drawn after them and are never
            // part of the list.
            CallDisplayList();
            if (m_labeled)
            {
                DrawLabels(viewer);
            }
        }


        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            // The first 3D viewer is kept because DrawPoints3D transforms every vertex through
            // m_viewer.
            if (m_viewer == null) m_viewer = viewer;

            if (!m_visible) return;
            
            if (m_gl_id < 0) // generate new opengl display list
            {
                UpdateBounds();
                if (!viewer.IsAnimate) BeginDisplayList();

                // Lighting is turned off so point colors come straight from the ramp or point
                // color. Blending lets alpha in those colors show.
                bool lighting = Light.LightOn;
                GL.Disable(EnableCap.Light0);
                GL.Disable(EnableCap.Lighting);
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                DrawPoints3D();
                GL.Disable(EnableCap.Blend);
                // Only the switch-on case is restored: lighting that was off stays off.
                if (lighting)
                {
                    Light.LightOn = true;
                }                
                if (!viewer.IsAnimate) EndDisplayList();
            }
            CallDisplayList();
            if (m_labeled)
            {
                DrawLabels(viewer);
            }
        }

        public void DrawSymbols(Viewer viewer)
        {
            // Gradient styles need a color ramp, so without one no symbols are drawn.
            if (m_colorramp == null && (m_shading == ShadingStyle.NodeGradient || m_shading == ShadingStyle.FaceGradient)) return;
            System.Drawing.Color color = m_point_color;
            foreach (Point3D point in m_objects)
            {               
                // Z is dropped, so each symbol sits on the XY plane at its point.
                OpenTK.Vector3 pos = new OpenTK.Vector3((float)point.X, (float)point.Y, 0);
                // With pixel-sized symbols, the scale comes from viewer.Distance of the size,
                // divided by the size and then by 3. Otherwise the scale is 1.
                Symbol.Scale = Symbol.IsPixels ? (float)viewer.Distance(Symbol.Size) / Symbol.Size/3f : 1.0f;
                if (m_shading == ShadingStyle.NodeGradient || m_shading == ShadingStyle.FaceGradient)
                {
                    // In gradient styles, each symbol's fill comes from its Z on the ramp. NoFill
                    // makes it transparent, and other styles use m_point_color.
                    color = m_colorramp.Interpolate((float)point.Z);
                }
                else if (m_shading == ShadingStyle.NoFill)
                {
                    color = System.Drawing.Color.Transparent;
                }
                Symbol.FillColor = color;
                Symbol.DrawOpenGL(viewer, pos);
            }
        }
        public void DrawPoints()
        {
           
            // NoFill draws no points at all.
            if (m_shading == ShadingStyle.NoFill)
            {
                return;
            }
            System.Drawing.Color color = m_point_color;
            if (m_smooth)
            {
                GL.Enable(EnableCap.PointSmooth);
            }
            else
            {
                GL.Disable(EnableCap.PointSmooth);
            }
            GL.PointSize(m_size);
            GL.Begin(PrimitiveType.Points);            
            // This relies on enum order: any shading after Solid colors each point by its Z value.
            // Otherwise one color is set once for every point.
            if (m_colorramp != null && m_shading > ShadingStyle.Solid)
            {
                foreach (Point3D point in m_objects)
                {
                    double value = point.Z;
                    color = m_colorramp.Interpolate((float)value);
                    GL.Color4(color);
                    // 2D vertices use raw coordinates, including the unscaled Z.
                    GL.Vertex3(point.X,point.Y,point.Z);
                }
            }
            else
            {
                GL.Color4(color);
                foreach (Point3D point in m_objects)
                {                    
                    GL.Vertex3(point.X,point.Y,point.Z);
                }
            }
            GL.End();            
        }

        public void DrawPoints3D()
        {

            if (m_shading == ShadingStyle.NoFill)
            {
                return;
            }
            double value;
            System.Drawing.Color color = m_point_color;
            if (m_smooth)
            {
                GL.Enable(EnableCap.PointSmooth);
            }
            else
            {
                GL.Disable(EnableCap.PointSmooth);
            }
            GL.PointSize(m_size);
            GL.Begin(PrimitiveType.Points);            
            if (m_colorramp != null && m_shading > ShadingStyle.Solid)
            {
                foreach (Point3D point in m_objects)
                {
                    value = point.Z;
                    color = m_colorramp.Interpolate((float)value);
                    GL.Color4(color);
                    // Only the drawn height is scaled, while the color still uses the raw Z. For
                    // example, Z=10 with factor 2 and datum 100 is drawn at 120 before the viewer
                    // transform.
                    GL.Vertex3(m_viewer.Transform(point.X, point.Y, ((float)value) * m_zfactor + m_datum));
                }
            }
            else
            {
                GL.Color4(color);
                foreach (Point3D point in m_objects)
                {                    
                    value = point.Z;
                    GL.Vertex3(m_viewer.Transform(point.X, point.Y, ((float)value) * m_zfactor + m_datum));
                }
            }
            GL.End();            
        }
       
        /// <summary>
        /// Draws the labels associated with this layer in a Viewer.
        /// </summary>
        /// <param name="viewer"></param>
        public void DrawLabels(Viewer viewer)
        {
            // A layer without points draws no labels.
            if (m_objects == null || m_objects.Count == 0) return;
            
            for (int i = 0; i < m_objects.Count; i++)
            {
                Point3D point = (Point3D)m_objects[i];
                // Labels are looked up by point index. A missing entry is replaced by a label
                // showing the point's own text.
                TextLabel textLabel = m_label_list[i] ?? new TextLabel(point, point.ToString(), LableText.Style);                
                // The layer's shared label style overrides each label's own style every time
                // labels are drawn.
                textLabel.Style = this.LableText.Style;

                // The shared angle is applied only when isTextAngle is set. Otherwise each label
                // keeps its own angle.
                if (isTextAngle)
                    textLabel.Angle = this.LableText.Angle;

                viewer.WriteLabel(textLabel,false);
            }            
        }

        public Rectangle RectPow2(int w, int h)
        {
            // Rounds each side up to the next power of two, so 300 by 64 gives 512 by 64. Zero or
            // negative sizes become 1.
            int n = 1;
            while (n < w) n *= 2;
            w = n;
            n = 1;
            while (n < h) n *= 2;
            h = n;
            return new System.Drawing.Rectangle(0, 0, w, h); ;
        }
        #region Reflection
        /// <summary>
        /// Get property value
        /// </summary>
        /// <param name="src"></param>
        /// <param name="propName"></param>
        /// <returns></returns>
        public static object GetPropValue(object src, string propName)
        {
            // Returns the property's ToString text through reflection, not the raw value.
            return src.GetType().GetProperty(propName).GetValue(src, null).ToString();
        }
        #endregion

        #region ILayer interface
        public override object GetObjectAt(Point3D point, float tolerance)
        {
            // Collects every point within tolerance of the given point.
            List<Object> objs = new List<Object>();
            foreach (Point3D p3 in m_objects)
            {
                if (point.IsCloseTo(p3, tolerance)) objs.Add(p3);
            }
            // The return type depends on the match count: null for none, the single Point3D for
            // one, or the List<object> for several. Callers must check which one they got.
            if (objs.Count == 0) return null;
            if (objs.Count == 1) return objs[0];
            return objs;
        }
        #endregion

        #region Mouse Interaction

        public bool EditPoint(Point3D pt)
        {
            frmPoint3DEdit frm = new frmPoint3DEdit(pt);
            frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            // The view is redrawn only when the dialog is confirmed, and the result tells
            // CreatePoint whether to keep the point.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ReDraw();
                return true;
            }
            return false;
        }
        public void CopyPoint(Point3D original, Point3D position)
        {
            if (original == null) return;
            // The deep clone keeps Z and the point's other data. Only X and Y are taken from the
            // new position.
            Point3D pt = DeepCopyByExpressionTrees.DeepClone<Point3D>(original);

            pt.X = position.X;
            pt.Y = position.Y;
            this.Objects.Add(pt);
            ReDraw();
        }
        public void MovePoint(Point3D original, Point3D position)
        {
            if (original == null) return;            
            // Moves the point in place, and Z stays unchanged.
            original.X = position.X;
            original.Y = position.Y;
            ReDraw();
        }

        public void CreatePoint(Point3D position, float level = 0)
        {
            Point3D pt = new Point3D();
            pt.X = position.X;
            pt.Y = position.Y;
            pt.Z = level;
            // The point is added and drawn before the dialog opens, so it is visible while being
            // edited.
            this.Objects.Add(pt);
            ReDraw();
            if(!EditPoint(pt))
            {
                // Cancelling the dialog removes the new point again and redraws.
                this.Objects.Remove(pt);
                ReDraw();
            }
        }
        public void DeletePoint(Point3D point)
        {
            if (point == null) return;
            this.Objects.Remove(point);
            ReDraw();
        }

        #endregion
        #region Save & Load Settings
        public override System.Windows.Forms.ContextMenu InitContexMenu()
        {
            // The menu is rebuilt from scratch, so calling this again does not duplicate items.
            m_menu.MenuItems.Clear();
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("Properties", new EventHandler(this.ChangePropertiesClick)));                       
            // View Extent is offered only for 2D layers.
            if (!m_isView3D)
            {
                m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("View Extent", new EventHandler(this.ViewExtentClick)));
            }
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("Generate TIN", new EventHandler(this.GenerateTINClick)));
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("Export XYZ (*.xyz)", new EventHandler(this.ExportClick)));            
            m_menu.MenuItems.Add("-");
            m_menu.MenuItems.Add(new System.Windows.Forms.MenuItem("Remove Layer", new EventHandler(this.RemoveLayerClick)));
            return m_menu;
        }
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            frmScatterDataOptions frm = new frmScatterDataOptions(this);
            Utilities.SetControlCenter(Manager.Parent, frm);
            if (frm.ShowDialog(Manager.Parent) == System.Windows.Forms.DialogResult.OK)
            {
                // Dropping the display list makes new size, color or shading settings take effect
                // on the next draw.
                ClearDisplayList();
                ReDraw();
                m_manager.RefreshData();
                OnPropertiesChanged(sender, e);
            }
        }

        public void GenerateTINClick(object sender, EventArgs e)
        {
            // The new layer's id is one more than the manager's current layer count.
            int n = m_manager.Count + 1;
            // The TIN is built from this layer's point list and uses the same viewer and 3D mode.
            TinLayer tin = new TinLayer(m_viewer, n, m_isView3D, m_objects);
            tin.Name = "Tin_" + this.Name;
            tin.Type = LayerType.DEM;
            m_manager.AddLayer(tin, true, true);
            m_manager.UpdateLayerControl(sender, e);
        }

        public override string GetInfo()
        {
            return string.Format("Points = {0}", m_objects.Count);
        }

        public override void WriteSection(string strFileName, string strSection)
        {
        }

        public override void ReadSection(string strFileName, string strSection)
        {
        }
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            // The base settings are written first and this layer's keys after them, in the same
            // section.
            base.WriteIniFile(fo, Section);
            fo.WriteLine("Texture" + "=" + m_texture);
            fo.WriteLine("Height" + "=" + m_label_height);
            fo.WriteLine("Field" + "=" + m_field);

            // Color is written under "Color" and the label font under "Font".
            IniFile.WriteColor(fo, "Color", this.m_point_color);
            IniFile.WriteFont(fo, "Font", this.m_font);
            // write labels
            this.LableText.WriteIniFile(fo, Section, "Labels");
        }

        public override void ReadIniFile(IniFile fi, string Section)
        {
            // Missing keys fall back to texture 0, height 200, "Z_val" is not restored (the
            // default is empty), black points and the reader's default font.
            this.m_texture = fi.ReadInteger(Section, "Texture", 0);
            this.m_label_height = (float)fi.ReadFloat(Section, "Height", 200);
            this.m_field = fi.ReadString(Section, "Field", "");
            this.m_point_color = fi.ReadColor(Section, "Color", "Black");
            this.m_font = fi.ReadFont(Section, "Font");
            this.LableText.ReadIniFile(fi, Section, "Labels");
            // Unlike WriteIniFile, the base settings are read last here.
            base.ReadIniFile(fi, Section);
        }

        public static ScatterLayer FromJSON(Viewer viewer, Newtonsoft.Json.Linq.JObject obj)
        {
            double val, val2;
            // The new layer starts with id 0 in 2D mode, and each key below is applied only if
            // present.
            ScatterLayer scatter = new ScatterLayer(viewer, 0);
            scatter.Type = LayerType.ScatterData;
            if (obj.ContainsKey("Name"))
            {
                scatter.Name = obj["Name"].ToString();
            }
            if (obj.ContainsKey("Color"))
            {
                string hex = obj["Color"].ToString();
                // "Color" is a hex string that sets the line style color, not the point color used
                // for drawing.
                scatter.LineStyle.Color = ColorRamp.HexToColor(hex);
            }            
            if (obj.ContainsKey("Datum"))
            {
                if (double.TryParse(obj["Datum"].ToString(), out val))
                {
                    // "Datum" goes to Elevation, which is the label height field and not m_datum.
                    // It is parsed in the current culture.
                    scatter.Elevation = (float)val;
                }
            }
            if (obj.ContainsKey("Zone"))
            {
                if(scatter.CoordTrans == null)
                {
                    // A coordinate transform is created only when a zone is given. A zone that
                    // does not parse leaves it at its defaults.
                    scatter.CoordTrans = new CoordTrans();
                }
                int z;
                if (int.TryParse(obj["Zone"].ToString(), out z))
                {
                    scatter.CoordTrans.SecondaryZone = z;
                }
            }
            if (obj.ContainsKey("Bounds"))
            {
                Newtonsoft.Json.Linq.JArray bounds = Newtonsoft.Json.Linq.JArray.Parse(obj["Bounds"].ToString());
                // At least four entries are needed, read as xmin, xmax, ymin, ymax. Each pair is
                // applied only if both of its values parse.
                if (bounds.Count > 3)
                {
                    if (double.TryParse(bounds[0].ToString(), out val) && double.TryParse(bounds[1].ToString(), out val2))
                    {
                        scatter.Bounds.SetLimX(val, val2);
                    }
                    if (double.TryParse(bounds[2].ToString(), out val) && double.TryParse(bounds[3].ToString(), out val2))
                    {
                        scatter.Bounds.SetLimY(val, val2);
                    }
                }
            }
            if (obj.ContainsKey("File"))
            {
                scatter.FileName = obj["File"].ToString();
                // The file name is kept even when the file is missing. In that case the layer
                // simply has no points.
                if (File.Exists(scatter.FileName))
                {
                    scatter.LoadFromFile(scatter.FileName);
                }
            }
            return scatter;
        }
        public Newtonsoft.Json.Linq.JObject ToJSON()
        {
            Newtonsoft.Json.Linq.JArray vertices = new Newtonsoft.Json.Linq.JArray();
            for (int j = 0; j < m_objects.Count; j++)
            {
                if (m_objects[j] is Spline)
                {
                    vertices.Add((m_objects[j] as Spline).ToJSON());
                }
            }

            Newtonsoft.Json.Linq.JObject obj = new Newtonsoft.Json.Linq.JObject();
            obj["Name"] = Name;
            obj["Type"] = "ScatterData";
            // Writes ARGB as hex, so opaque red becomes "#FFFF0000", the form FromJSON reads back.
            obj["Color"] = string.Format("#{0:X}", this.LineStyle.Color.ToArgb());
            // The label height is saved as "Datum", which matches where FromJSON restores it.
            obj["Datum"] = m_label_height;
            if (m_coordtran != null)
            {
                obj["Zone"] = m_coordtran.SecondaryZone;
            }
            obj["Bounds"] = m_bounds.ToJSON();            
            // Points are not embedded in the JSON. Only the file path is saved, and FromJSON
            // reloads the points from it.
            obj["File"] = m_fileName;          
            return obj;
        }
        #endregion
    }
}
