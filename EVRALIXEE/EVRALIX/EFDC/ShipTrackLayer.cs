/*
 * Draws the vessel tracks held in the model's prop-wash ship list as a map layer, in both 2D and
 * 3D views. The constructors copy display settings from the prop-wash data or import a file. They
 * then call UpdateBounds, which projects longitude/latitude into map coordinates (or rebuilds UTC
 * times from day offsets for JSON data) and computes the extent, and GetTimes, which collects the
 * output-mesh times used to step the layer. At draw time the current moment is BaseDate plus Time
 * in days. DrawTracks splits each track into a past strip and a future strip around that moment,
 * breaking strips at invalid points or at time gaps longer than Gap minutes, and queues labels
 * that DrawLabels writes afterwards. GetObjectAt and InsertTrackPoint decode the numeric hit code
 * returned by ShipInfo.IsCloseTo, and settings round-trip through INI keys.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Time, TimeIdx, ClassOption and LayerOption come from EFDC_Layer. The ship data itself lives
    /// in m_model.PropWash.Ships and is changed in place by UpdateBounds, SetBaseDate,
    /// InsertTrackPoint and RemoveOutsideClick.
    /// </summary>
    public class ShipTrackLayer : EFDC_Layer
    {
        /// <summary>
        /// Pen for the part of each track before the current time. The StylePast setter hands this
        /// same Pen instance to every ship.
        /// </summary>
        protected Pen m_past_line = new Pen(Color.Gray);
        /// <summary>
        /// Pen for the part after the current time. The first constructor sets its DashStyle to
        /// Dash after the style pens are assigned.
        /// </summary>
        protected Pen m_future_line = new Pen(Color.Silver);
        //to store elevation data
        protected float[] m_elevation;

        /// <summary>
        /// Largest time step in minutes allowed between consecutive points before a line strip is
        /// broken. For example, with Gap 60, points 90 minutes apart are not joined. ReadIniFile
        /// falls back to 15.
        /// </summary>
        public float Gap = 60f;
        public bool ShowVessel = true;
        /// <summary>
        /// Days before the current time that a point may lie and still be drawn on the past line.
        /// float.MaxValue puts no limit on it.
        /// </summary>
        public float PastDays = float.MaxValue;
        /// <summary>
        /// Days after the current time that a point may lie and still be drawn on the future line.
        /// float.MaxValue puts no limit on it.
        /// </summary>
        public float FutureDays = float.MaxValue;

        /// <summary>
        /// Label style that DrawLabels applies to every queued label before writing it.
        /// </summary>
        public LabelStyle m_style = new LabelStyle();

        /// <summary>
        /// Compared with ship.mmsi in DrawTracks and GetObjectAt. ChangePropertiesClick sets it
        /// from the ship at position ClassOption in the sorted active-ship list.
        /// </summary>
        public long ActiveMSSI = 0;  //display tracks only for this MSSI unless it's 0 (show all)
        public bool IsActiveTrackChanged;

        public double X0 = 0;  //origine point
        public double Y0 = 0;

        //track line style
        public Pen StylePast
        {
            get 
            {
                return this.m_past_line;
            }
            set 
            { 
                // A new pen is accepted only while a current pen exists. It is then shared by
                // reference with every ship, and the layer is redrawn.
                if (this.m_past_line == null) return;
                this.m_past_line = value;
                foreach (ShipInfo ship in this.m_model.PropWash.Ships)
                {
                    ship.StylePast = this.m_past_line; //set new style for each ship
                }
                this.ReDraw();
            }
        }
        /// <summary>
        /// Works like StylePast for the future-track pen.
        /// </summary>
        public Pen StyleFuture
        {
            get 
            { 
                return this.m_future_line; 
            }
            set
            {
                if (this.m_future_line == null) return;
                this.m_future_line = value;
                foreach (ShipInfo ship in this.m_model.PropWash.Ships)
                {
                    ship.StyleFuture = this.m_future_line;
                }
                this.ReDraw();
            }
        }

        /// <summary>
        /// Builds the layer from the model's already loaded prop-wash data. When PropWash is null,
        /// only the type, size, dash style and menu are set up. classIdx becomes ClassOption, and a
        /// value of 0 or less selects all tracks (LayerOption -1).
        /// </summary>
        public ShipTrackLayer(int id, Model model, bool isView3D = false, int classIdx = 0)
            : base(id)
        {
            this.m_type = LayerType.SHIPTRACK;
            this.m_isView3D = isView3D;
            this.m_size = 3f;
            this.m_model = model;

            //read ship data from file
            if (model.PropWash != null)
            {
                this.ClassOption = classIdx;

                // The UTM zone has to be set before UpdateBounds projects the points below.
                this.m_coordtran.PrimaryZone = model.PropWash.UtmZone;
                this.BaseDate = model.PropWash.BaseDate;

                this.Name = model.PropWash.Data.name;
                this.FileName = System.IO.Path.Combine(model.WorkPath, "ship.props.json");
                this.Parameter = new EFDC.Parameter.PropWash_ShipTrack(this.m_model);

                this.Gap = model.PropWash.Data.track_gap;
                this.ShowVessel = (model.PropWash.Data.show_vessel == 1);

                this.IsLabeled = true;
                this.PastDays = model.PropWash.Data.show_past_days;
                this.FutureDays = model.PropWash.Data.show_future_days;
                this.StylePast = model.PropWash.Data.past_line.GetPen();
                this.StyleFuture = model.PropWash.Data.future_line.GetPen();
                this.IsLegendOn = false;

                //----------------------------------------------                
                this.UpdateBounds(model.PropWash.isJson);
                if (this.ClassOption <= 0) this.LayerOption = -1;
                // Times is normally still null here, so GetTimes reads the mesh times for the
                // chosen ship, or for all ships when ClassOption is negative.
                this.GetTimes(this.ClassOption);
                if (this.Times != null && this.Times.Length > 0)
                {
                    // The layer starts at the first available output time.
                    this.TimeIdx = 0;
                    this.Time = this.Times[0];
                }

            }
            // This runs after StyleFuture has replaced the pen, so the dash is set on the pen from
            // the data file, which every ship shares.
            this.m_future_line.DashStyle = DashStyle.Dash;
            // Menu contents depend on m_isView3D, so that field must be set first.
            this.InitContexMenu();
        }

        /// <summary>
        /// Builds the layer by importing a CSV or JSON file into model.PropWash. The lines after
        /// LoadFromFile read model.PropWash.Data, so the model must already hold a PropWash object.
        /// </summary>
        public ShipTrackLayer(int id, Model model, string fileName, DateTime baseDate, int zone, bool isView3D = false)
            : base(id)
        {
            this.m_type = LayerType.SHIPTRACK;
            this.m_isView3D = isView3D;
            this.m_size = 3f;

            // The zone and base date are set before loading, because UpdateBounds uses both when
            // converting points.
            this.m_coordtran.PrimaryZone = zone;
            this.BaseDate = baseDate;
            this.m_model = model;
            this.m_future_line.DashStyle = DashStyle.Dash;
            //read ship data from file
            if (!string.IsNullOrEmpty(fileName))
            {
                this.LoadFromFile(fileName);

                this.Name = model.PropWash.Data.name;
                this.Gap = model.PropWash.Data.track_gap;
                this.ShowVessel = (model.PropWash.Data.show_vessel == 1);

                this.IsLabeled = true;
                this.PastDays = model.PropWash.Data.show_past_days;
                this.FutureDays = model.PropWash.Data.show_future_days;
                this.StylePast = model.PropWash.Data.past_line.GetPen();
                this.StyleFuture = model.PropWash.Data.future_line.GetPen();
                this.Parameter = new EFDC.Parameter.PropWash_ShipTrack(this.m_model);
                this.IsLegendOn = false;
                // This is a fallback start time. It is replaced by Times[0] below when any mesh
                // times are found.
                this.Time = this.m_model.Timing.TBEGIN;

                //----------------------------------------------                
                this.UpdateBounds(model.PropWash.isJson);
                this.ClassOption = -1;  //start with all ships 
                this.LayerOption = -1;  //all tracks 
                this.GetTimes(this.ClassOption);
                if (this.Times != null && this.Times.Length > 0)
                {
                    this.TimeIdx = 0;
                    this.Time = this.Times[0];
                }
            }
            this.InitContexMenu();
        }

        public void UpdateData(float[,,] data, int x0, int y0)
        {
        }

        /// <summary>
        /// Returns the active ship at position clsOpt in the active ships sorted by ToString, or
        /// null when clsOpt is outside the list. For example, with active ships sorted A, B, C,
        /// clsOpt 1 gives B, while 3 or -1 give null.
        /// </summary>
        public ShipInfo GetShip(int clsOpt)
        {
            //get ship at the selected class ungit (clsOpt)
            List<ShipInfo> lst = this.m_model.PropWash.Ships.Where(s => s.active_flag > 0).OrderBy(s => s.ToString()).ToList();
            int iCount = 0;
            foreach (ShipInfo ship in lst)
            {
                if (Utilities.IsBetween(clsOpt, 0, lst.Count - 1) && iCount == clsOpt)
                {
                    return ship;
                }
                iCount++;
            }
            return null;
        }

        /// <summary>
        /// Reads times only when Times is null or reload is set, so repeated calls are cheap. A
        /// negative clsOpt merges the mesh times of every ship with an output mesh, sorted and
        /// de-duplicated; for example, [0.5, 1.0] and [1.0, 1.5] give [0.5, 1.0, 1.5].
        /// </summary>
        public void GetTimes(int clsOpt = 0, bool reload = false)
        {
            if (this.Times == null | reload) //read times from ship files
            {
                // The model's cached mesh times are cleared first, so GetMeshTimes below rebuilds
                // them.
                this.m_model.PropWash.MeshTimes = null;
                if (clsOpt < 0 )
                {
                    //obtain ships with concentration output mesh
                    List<ShipInfo> lst = this.m_model.PropWash.GetShipsWithOutputMesh();
                    double[] tt = null;
                    List<double> Ts = new List<double>();
                    foreach (ShipInfo ship in lst)
                    {
                        // Each ship is queried with a null array rather than the previous ship's
                        // result.
                        tt = null;
                        tt = this.m_model.PropWash.GetMeshTimes(ship, tt, reload);
                        if (tt != null) Ts.AddRange(tt);
                    }
                    Ts.Sort();
                    this.Times = Ts.Distinct().ToArray();
                }
                else
                {
                    // Here clsOpt picks one ship through PropWash.GetShip, and the current Times
                    // array is passed along with it.
                    ShipInfo ship = this.m_model.PropWash.GetShip(clsOpt, false);
                    this.Times = this.m_model.PropWash.GetMeshTimes(ship, this.Times, reload);
                }                
            }
        }

        /// <summary>
        /// Every ship gets this layer as Parent and is sorted, even when it is inactive or filtered
        /// out. Tracks with fewer than two points are neither converted nor counted. When no valid
        /// point is found, the limits stay at double.MaxValue/MinValue.
        /// </summary>
        public void UpdateBounds(bool isJson = false, long mmsi = 0)
        {
            if (this.m_model.PropWash.Ships == null) return;

            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double x = 0, y = 0;
            this.Bounds = new Bounds();
            foreach (ShipInfo ship in this.m_model.PropWash.Ships)
            {
                ship.Parent = this;
                ship.Sort();
                if (ship.active_flag < 1) continue;
                // This reduces to skipping every ship whose mmsi differs when a non-zero mmsi is
                // requested.
                if (mmsi != 0 && (mmsi == 0 || mmsi != ship.mmsi)) continue;

                foreach (ShipTrack track in ship.Tracks)
                {
                    if(track.track.Count >= 2)
                    {
                        foreach (ShipTrackPoint pt in track.track)
                        {
                            if(!isJson)
                            {
                                // Day offset from the base date. For example, a point 36 hours
                                // after BaseDate gets t = 1.5.
                                pt.t = pt.UTC.Subtract(this.BaseDate).TotalDays;
                                // A NaN longitude or latitude leaves x and y as they already are.
                                if ((float.IsNaN(pt.Lng) || float.IsNaN(pt.Lat)) == false)
                                {
                                    // Only lower bounds are checked. A longitude below -180 or a
                                    // latitude below -90 marks a missing position, which becomes
                                    // NaN.
                                    if (pt.Lng >= -180 && pt.Lat >= -90)
                                    {
                                        m_coordtran.Primary.Project(pt.Lng, pt.Lat, out x, out y);
                                        pt.x = x;
                                        pt.y = y;
                                    }
                                    else
                                    {
                                        pt.x = double.NaN;
                                        pt.y = double.NaN;
                                    }
                                }
                            }
                            else
                            {
                                // JSON data carries t, so the UTC time is rebuilt from the current
                                // base date.
                                pt.UTC = this.BaseDate.AddDays(pt.t);
                            }
                            // NaN and -9999 coordinates are kept in the track but left out of the
                            // extent.
                            if ((!double.IsNaN(pt.x) && !double.IsNaN(pt.y)) && (pt.x != -9999 && pt.y != -9999))
                            {
                                minX = Math.Min(minX, pt.x);
                                maxX = Math.Max(maxX, pt.x);
                                minY = Math.Min(minY, pt.y);
                                maxY = Math.Max(maxY, pt.y);
                            }
                        }
                    }                    
                }
                // With a specific mmsi, the loop stops after the first ship that matches.
                if (mmsi != 0 && (mmsi != 0 && mmsi == ship.mmsi)) break;
            }
            this.Bounds.SetLimX(minX, maxX);
            this.Bounds.SetLimY(minY, maxY);
        }     
        /// <summary>
        /// Largest step in minutes between consecutive points over all tracks of the ship.
        /// lastPoint carries across track boundaries, so the step from one track's end to the next
        /// track's start counts too. For example, 10:00, 10:20, 11:00 gives 40. It returns
        /// float.MinValue when there are fewer than two points.
        /// </summary>
        public float GetMaxGap(ShipInfo ship)
        {
            float gap = float.MinValue;
            ShipTrackPoint lastPoint = null;
            foreach (ShipTrack track in ship.Tracks)
            {
                foreach (ShipTrackPoint pt in track.track)
                {
                    if(lastPoint != null)
                    {
                        gap = (float)Math.Max(pt.UTC.Subtract(lastPoint.UTC).TotalMinutes, gap);
                    }
                    lastPoint = pt;
                }
            }
            return gap;
        }
        /// <summary>
        /// Flattens the day offsets of all points in track order, without sorting or removing
        /// duplicates.
        /// </summary>
        public double[] GetTime(ShipInfo ship)
        {
            List<double> ts = new List<double>();            
            foreach (ShipTrack track in ship.Tracks)
            {
                foreach (ShipTrackPoint pt in track.track)
                {
                    ts.Add(pt.t);
                }
            }
            return ts.ToArray();
        }

        /// <summary>
        /// Linear search for the first grid cell containing the point's map x/y. It returns 0 when
        /// there is no model, no elevation array, a length mismatch with the cell count, or no
        /// containing cell.
        /// </summary>
        float GetElevation(ShipTrackPoint pnt)
        {
            float z = 0;
            if (this.m_model == null || m_elevation == null) return z;
            int lc = this.m_model.Grid.LC;

            if (m_elevation.Length == lc)//just make sure
            {
                for (int i = 0; i < lc; i++)
                {
                    if (this.m_model.Grid.Cells[i].Contains(pnt.x, pnt.y, false))
                    {
                        return m_elevation[i];
                    }
                }
            }
            return z;
        }

        /// <summary>
        /// Stores the time step. The elevation array is replaced only when data is a float[];
        /// otherwise the previous elevations stay.
        /// </summary>
        public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
        {
            this.Time = time;
            this.TimeIdx = timeIdx;

            if (!(data is float[])) return;

            m_elevation = (float[])data;
        }

        /// <summary>
        /// Draws the tracks afresh on every call in 3D, with no display list, so vessels follow the
        /// current elevations.
        /// </summary>
        public override void Draw3D(View3D viewer, bool selectionMode = false)
        {
            if (!this.m_visible) return;

            this.DrawTracks(viewer, true);

            if (this.m_labeled)
            {
                this.DrawLabels(viewer);
            }
        }              
        /// <summary>
        /// A display list is recorded only when none exists (m_gl_id &lt; 0) and the viewer is not
        /// animating. During animation the tracks are drawn immediately each frame. Labels come
        /// from the list filled by the last DrawTracks call.
        /// </summary>
        public override void Draw(Viewer viewer)
        {
            if (!this.m_visible) return;       

            if (this.m_gl_id < 0)
            {
                if (!viewer.IsAnimate)
                {
                    this.BeginDisplayList();
                }

                this.DrawTracks(viewer, false);

                if (!viewer.IsAnimate)
                {
                    this.EndDisplayList();
                }
            }

            this.CallDisplayList();

            if (this.m_labeled)
            {
                this.DrawLabels(viewer);
            }
        }
        /// <summary>
        /// For each shown ship it draws the past strip, then the future strip of each selected
        /// track, and finally the vessel on top. The shared GL state is pushed at the start and
        /// restored at the end.
        /// </summary>
        public void DrawTracks(Viewer viewer, bool isView3D)
        {
            if (m_model.PropWash == null) return;

            Color color = Color.Black;
            // Time is in days from BaseDate. For example, Time 2.5 is two days and twelve hours
            // after the base.
            DateTime time = this.BaseDate.AddDays(this.Time);

            // Labels are rebuilt on every pass, so only ships with a valid current position are
            // labelled.
            if (this.m_label_list != null) this.m_label_list.Clear();
            GL.PushClientAttrib(ClientAttribMask.ClientVertexArrayBit);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.Disable(EnableCap.DepthTest);
            GL.Disable(EnableCap.Lighting);  // can turn off lighting here

            // In this layer LayerOption is a track index, and -1 draws every track.
            int clsOpt = this.LayerOption;
            foreach (ShipInfo ship in this.m_model.PropWash.Ships)
            {
                if (ship.active_flag < 1) continue;
                if (this.ActiveMSSI > 0 && ship.mmsi != this.ActiveMSSI) continue;
                if (ship.Tracks.Count < 1) continue;


                Pen linePast = this.StylePast;
                Pen lineFuture = this.StyleFuture;
                if (linePast != null) color = linePast.Color;

                // Position of the vessel at the current time. A null result means no vessel is
                // drawn and out-of-window points add no vertex.
                ShipTrackPoint pnt = ship.GetPosition(time, this.BaseDate);
                float z0 = isView3D && pnt != null ? GetElevation(pnt) : 0;
                //draw vessel if the point is valid
                bool bDrawVessel = (this.ShowVessel || this.IsLabeled) && pnt != null && !pnt.IsInvalid();
                if (bDrawVessel && this.IsLabeled) //add labels
                {
                    TextLabel label = new TextLabel(new Point3D(pnt.x, pnt.y, 0), ship.ToString(), this.m_style);
                    this.m_label_list.Add(label);
                }
                
                GL.Color3(linePast.Color);
                for (int i = 0; i < ship.Tracks.Count; i++)
                {
                    if (clsOpt >= 0 && i != clsOpt) continue;
                    ShipTrack track = ship.Tracks[i];
                    ShipTrackPoint lastPoint = null;

                    Viewer.SetLineStyle(linePast);
                    GL.Begin(PrimitiveType.LineStrip);
                    foreach (ShipTrackPoint pt in track.track)
                    {                        
                        //broken line due to invalid point(s) or time interval greater than gap
                        bool isInvalid = pt.IsInvalid();
                        // An invalid point, or a step longer than Gap minutes, ends the current
                        // strip and starts a new one. An invalid point also adds no vertex, so its
                        // neighbours are not joined.
                        if (isInvalid || (lastPoint != null && (float)pt.UTC.Subtract(lastPoint.UTC).TotalMinutes > this.Gap))
                        {
                            GL.End();
                            GL.Begin(PrimitiveType.LineStrip);
                        }

                        if (!isInvalid)
                        {
                            // A point is inside the past window when 0 <= pastDays <= PastDays.
                            // For example, at day 5 with PastDays 1, a point at day 4.5 (0.5) is
                            // drawn in place, while a point at day 5.2 (-0.2) adds the vessel
                            // position instead.
                            double pastDays = time.Subtract(pt.UTC).TotalDays;
                            if (pastDays >= 0 && pastDays <= this.PastDays)
                                viewer.Vertex(pt.x, pt.y, 0);
                            else if (pnt != null) //current postion, or just the last point
                                viewer.Vertex(pnt.x, pnt.y, 0);
                        }

                        lastPoint = pt;
                    }
                    GL.End();

                    // Stippling is switched off after each strip, so following lines start solid.
                    GL.Disable(EnableCap.LineStipple);

                    //draw future track
                    {
                        // lastPoint is reset so the future strip's gap test does not use the last
                        // point of the past pass.
                        lastPoint = null;
                        GL.Color3(lineFuture.Color);
                        Viewer.SetLineStyle(lineFuture);
                        GL.Begin(PrimitiveType.LineStrip);
                        foreach (ShipTrackPoint pt in track.track)
                        {
                            //broken line due to invalid point(s) or time interval greater than gap
                            bool isInvalid = pt.IsInvalid();
                            if (isInvalid || (lastPoint != null && (float)pt.UTC.Subtract(lastPoint.UTC).TotalMinutes > this.Gap))
                            {
                                GL.End();
                                GL.Begin(PrimitiveType.LineStrip);
                            }

                            if (!isInvalid)
                            {
                                // Future points give negative values. For example, at day 5 with
                                // FutureDays 1, a point at day 5.6 gives -0.6 and is drawn in
                                // place.
                                double futureDays = time.Subtract(pt.UTC).TotalDays; //future points, draw future track
                                if (futureDays < 0 && Math.Abs(futureDays) <= this.FutureDays)
                                    viewer.Vertex(pt.x, pt.y, 0);
                                else if (pnt != null) //current postion, or just the last point
                                    viewer.Vertex(pnt.x, pnt.y, 0);
                            }

                            lastPoint = pt;
                        }
                        GL.End();
                        GL.Disable(EnableCap.LineStipple);
                    }                    
                }

                // draw the ship
                if (bDrawVessel && this.ShowVessel)
                {
                    // In 3D the vessel is raised to the elevation of the grid cell under it.
                    if(isView3D)
                        ship.Draw3D(viewer, this.m_model, pnt, Color.Black, Color.Silver, z0);
                    else
                        ship.Draw(viewer, pnt, Color.Black, Color.Silver, 0);
                }
            }
            GL.Disable(EnableCap.Blend);
            GL.PopClientAttrib();
        }       
        /// <summary>
        /// The current m_style is applied to each label before writing, so style changes appear
        /// without rebuilding the label list.
        /// </summary>
        public void DrawLabels(Viewer viewer)
        {
            if (this.m_label_list == null || this.m_label_list.Count == 0) return;

            for (int i = 0; i < this.m_label_list.Count; i++)
            {
                TextLabel label = this.m_label_list[i];
                label.Style = this.m_style;
                viewer.WriteLabel(label);
            }
        }
        /// <summary>
        /// Draws the vessel at its position at the current time, filled yellow, on the layer's own
        /// viewer. Nothing is drawn when no position exists.
        /// </summary>
        public void DrawShip(ShipInfo ship, Color color)
        {
            DateTime time = this.BaseDate.AddDays(this.Time);

            ShipTrackPoint pnt = ship.GetPosition(time, this.BaseDate);
            if (pnt == null) return;
            ship.Draw(this.m_viewer, pnt, Color.Black, Color.Yellow);
        }
        /// <summary>
        /// Draws each track through ShipTrack.DrawLine with the same time window and gap, then red
        /// 4-pixel points, then the vessel.
        /// </summary>
        public void DrawShipTracks(ShipInfo ship, Color color)
        {
            if (ship.Tracks.Count < 1) return;

            DateTime time = this.BaseDate.AddDays(this.Time);

            //draw pass track            
            foreach (ShipTrack track in ship.Tracks)
            {
                track.DrawLine(color, time, Gap, this.PastDays, this.FutureDays);
            }

            //draw points at each line
            GL.PointSize(4f);
            GL.Color3(Color.Red);
            foreach (ShipTrack track in ship.Tracks)
            {
                track.DrawPoints(time, this.PastDays, this.FutureDays);
            }

            //draw ship at last known position
            this.DrawShip(ship, color);
        }
        /// <summary>
        /// Recomputes every point's day offset from its UTC time. Time is left unchanged, so the
        /// moment BaseDate plus Time moves with the new base.
        /// </summary>
        public void SetBaseDate(DateTime baseDate)
        {
            this.BaseDate = baseDate;
            foreach (ShipInfo ship in this.m_model.PropWash.Ships)
            {
                foreach (ShipTrack trk in ship.Tracks)
                {
                    foreach (ShipTrackPoint pt in trk.track)
                    {
                        pt.t = pt.UTC.Subtract(baseDate).TotalDays;  //number of days since base
                    }
                }
            }
        }
        /// <summary>
        /// True when the point lies in the past window or the future window around the current
        /// time. For example, at day 10 with PastDays 2 and FutureDays 1, a point at day 9 passes
        /// and one at day 11.5 (-1.5) fails.
        /// </summary>
        public bool CheckTime(ShipTrackPoint pt)
        {
            DateTime time = this.BaseDate.AddDays(this.Time);
            double pastDays = time.Subtract(pt.UTC).TotalDays;
            return (pastDays >= 0 && pastDays <= this.PastDays) 
                || (pastDays < 0 && Math.Abs(pastDays) <= this.FutureDays);
        }

        /// <summary>
        /// Tests the vessel hull first, then the nearness to tracks and points through IsCloseTo,
        /// filtered by the same window as CheckTime. The returned index i counts all ships, not
        /// only the shown ones.
        /// </summary>
        public override object GetObjectAt(EVRALIX.Point3D point, float tolerance)
        {            
            DateTime time = this.BaseDate.AddDays(this.Time);

            Func<ShipTrackPoint, bool> validTime = (pt) => { //checks for track points, not specific to point
                double pastDays = time.Subtract(pt.UTC).TotalDays;
                return (pastDays >= 0 && pastDays <= this.PastDays) || 
                       (pastDays < 0 && Math.Abs(pastDays) <= this.FutureDays);
            };

            for (int i = 0; i < this.m_model.PropWash.Ships.Count; i++)
            {
                ShipInfo ship = this.m_model.PropWash.Ships[i];
                if (ship.active_flag < 1) continue;
                if (this.ActiveMSSI > 0 && ship.mmsi != this.ActiveMSSI) continue;

                ShipTrackPoint pnt = ship.GetPosition(time, this.BaseDate);
                if (ship.IsInside(point.X, point.Y, pnt))
                {                    
                    return new SelectedObject(ObjectType.Ship, this, ship, i);                   
                }
                else
                {
                    //tolerance handled here
                    double item = ship.IsCloseTo(this,point.X, point.Y,  tolerance, validTime, true);
                    // A result of zero or less means nothing lies within the tolerance.
                    if (item > 0)
                    {
                        int itemi = (int)item;
                        double frac = item - itemi;
                        int itrkId = -1;
                        int ipntId = -1;
                        // The hit code is (track+1)*MILLION + point index plus a fraction along
                        // the segment when a point is hit; otherwise it is track+1 plus the
                        // fraction. For example, 2*MILLION + 7.25 gives track 1, point 7, fraction
                        // 0.25, and 3.4 gives track 2 with no point.
                        if (item >= Utilities.MILLION)
                        {
                            itrkId = (itemi / Utilities.MILLION) - 1;
                            ipntId = itemi % Utilities.MILLION;
                        }
                        else itrkId = itemi - 1;

                        if(itrkId >= 0 && itrkId < ship.Tracks.Count)
                        {
                            ShipTrack trk = ship.Tracks[itrkId];

                            if (ipntId >= 0)
                            {
                                ShipTrackPoint pt = trk.track[ipntId];
                                // A point hit reports the point's coordinates, while a track hit
                                // reports the clicked coordinates.
                                return new SelectedObject(ObjectType.ShipTrackPoint, this, ship, i, trk, itrkId, pt, ipntId, frac, pt.x, pt.y);
                            }
                            else  //TRACK                            
                                return new SelectedObject(ObjectType.Ship, this, ship, i, trk, itrkId, frac, point.X, point.Y);                            
                        }
                    }                   
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the ship editor modally and returns true only when it closes with OK. A null ship
        /// returns false without a dialog.
        /// </summary>
        public bool EditShip(ShipInfo ship)
        {
            bool bret = false;
            if (ship == null) return bret;
            frmShipTrack frm = new frmShipTrack(ship);
            bret = (frm.ShowDialog() == DialogResult.OK);
            return bret;
        }

        /// <summary>
        /// Inserts a point into the segment the user clicked. IsCloseTo is called with no time
        /// filter, and only a result that encodes a point index is used. The new point goes between
        /// points ipntId and ipntId+1, so ipntId may be at most Count-2.
        /// </summary>
        public ShipTrackPoint InsertTrackPoint(ShipInfo ship, Point3D point, float tol, out ShipTrack trk, out int trkId)
        {
            trk = null;
            trkId = -1;
            //tolerance handled here ...
            if (ship == null) return null;
            double item = ship.IsCloseTo(this, point.X, point.Y, tol, null, false);
            if (item >= Utilities.MILLION)
            {
                int itemi = (int)item;
                double frac = item - itemi;
                trkId = itemi / Utilities.MILLION - 1;
                int ipntId = itemi % Utilities.MILLION;

                //insert new point into sequence
                if (Utilities.IsBetween(trkId, 0, ship.Tracks.Count - 1))
                {
                    trk = ship.Tracks[trkId];
                    // trk and trkId are already set when this check fails, even though null is
                    // returned.
                    if (Utilities.IsBetween(ipntId, 0, trk.track.Count - 2))
                    {
                        ShipTrackPoint pt1 = trk.track[ipntId];
                        ShipTrackPoint pt2 = trk.track[ipntId+1];

                        // Fields are interpolated linearly by frac; for example, frac 0.25 between
                        // 10:00 and 11:00 gives 10:15. The map x/y are the clicked point, and n is
                        // copied from the first point.
                        ShipTrackPoint pt0 = new ShipTrackPoint()
                        {
                            IsInterp = true,
                            UTC = pt1.UTC.AddDays(frac * pt2.UTC.Subtract(pt1.UTC).TotalDays),
                            n = pt1.n,  //to interpolate??
                            Lng = (float)(pt1.Lng + frac * (pt2.Lng - pt1.Lng)),
                            Lat = (float)(pt1.Lat + frac * (pt2.Lat - pt1.Lat)),
                            d = (float)(pt1.d + frac * (pt2.d - pt1.d)),
                            GT = (float)(pt1.GT + frac * (pt2.GT - pt1.GT)),
                            t = pt1.t + frac * (pt2.t - pt1.t),                            
                            x = point.X,  //store new point as selected, which is on the line
                            y = point.Y,
                            s = (float)(pt1.s + frac * (pt2.s - pt1.s)),
                            c = (float)(pt1.c + frac * (pt2.c - pt1.c)),
                            h = (float)(pt1.h + frac * (pt2.h - pt1.h))
                        };

                        //insert the new interpolated pt
                        trk.track.Insert(ipntId + 1, pt0);
                        return pt0;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Rebuilds the menu from scratch on each call. View Extent is offered only in 2D, and "-"
        /// adds a separator before Remove.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            // Initialize the CONTEXT menu
            this.m_menu.MenuItems.Clear();

            this.m_menu.MenuItems.Add(new MenuItem("Change Properties", new System.EventHandler(this.ChangePropertiesClick)));
            this.m_menu.MenuItems.Add(new MenuItem("Edit Data...", new System.EventHandler(this.ModifyDataClick)));

            if (!this.m_isView3D)
            {
                this.m_menu.MenuItems.Add(new MenuItem("View Extent", new System.EventHandler(this.ViewExtentClick)));
            }
            this.m_menu.MenuItems.Add(new MenuItem("Clean Outside Boundary..", new System.EventHandler(RemoveOutsideClick)));

            this.m_menu.MenuItems.Add(new MenuItem("Save as New Ship Track Layer...", new System.EventHandler(SaveAsNewLayerClick)));

            this.m_menu.MenuItems.Add("-");
            this.m_menu.MenuItems.Add(new MenuItem("Remove", new System.EventHandler(this.RemoveLayerClick)));
            return this.m_menu;
        }
        /// <summary>
        /// After OK, the dialog's ClassOption is turned into an MMSI using the same sorted
        /// active-ship list as GetShip. An out-of-range index leaves ActiveMSSI at 0, which shows
        /// every ship.
        /// </summary>
        public override void ChangePropertiesClick(object sender, System.EventArgs e)
        {
            frmShipTrackLayer frm = new frmShipTrackLayer(this);

            Utilities.SetControlCenter(this.Manager.Parent, frm);

            if (frm.ShowDialog(this.Manager.Parent) == DialogResult.OK)
            {
                //get active ship mmsi
                List<ShipInfo> lst = this.m_model.PropWash.Ships.Where(s => s.active_flag > 0).OrderBy(s => s.ToString()).ToList();
                int iCount = 0;
                this.ActiveMSSI = 0;
                foreach (ShipInfo ship in lst)
                {
                    if (Utilities.IsBetween(this.ClassOption, 0, lst.Count - 1) && iCount == this.ClassOption)
                    {
                        this.ActiveMSSI = ship.mmsi;
                        break;
                    }
                    iCount++;
                }

                // When only the active track is shown, its index becomes LayerOption; otherwise -1
                // draws every track.
                this.LayerOption = frm.ShowActiveTrackOnly ? frm.ActiveTrack : -1; //LayerOption here is TRACK number
                this.ReDraw();

                this.m_manager.RefreshData(null);

                this.OnPropertiesChanged(sender, e);
            }
        }

        /// <summary>
        /// Writes the layer as indented JSON through ShipTrackFile. Errors are shown in a message
        /// box and not rethrown.
        /// </summary>
        private void SaveShipTracksJson(string fileName)
        {
            try
            {
                string str = JsonConvert.SerializeObject(new ShipTrackFile(this), Newtonsoft.Json.Formatting.Indented);
                System.IO.File.WriteAllText(fileName, str);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// The chosen folder is remembered as the working folder. m_fileName changes only when the
        /// file exists after saving, because the save swallows its own errors.
        /// </summary>
        private void SaveAsNewLayerClick(object sender, System.EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Json Files (*.json)|*.json";
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    this.SaveShipTracksJson(dlg.FileName);
                    if (File.Exists(dlg.FileName))
                    {
                        this.m_fileName = dlg.FileName;
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads polylines from an overlay file and passes those with more than two points to each
        /// ship's Clean. The method returns early, without changing ships, when the file yields no
        /// such polyline.
        /// </summary>
        public void RemoveOutsideClick(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Open Overlay File";
            dlg.Filter = "Poly Files (*.poly)|*.poly|SHP Files (*.shp)|*.shp|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            TrackLogs.InsertCode(8002, "");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                OverlayLayer layer1 = new OverlayLayer(0);
                layer1.ReadFromFile(dlg.FileName, true);
                if (layer1.Objects == null || layer1.Objects.Count <= 0) return;

                List<Polyline3D> oLines = new List<Polyline3D>();
                foreach (object obj in layer1.Objects)
                {
                    if (obj is Polyline3D)
                    {
                        Polyline3D pLine = obj as Polyline3D;
                        if (pLine.PointCount > 2)
                        {
                            oLines.Add(pLine);
                        }
                    }
                }

                if (oLines.Count <= 0) return;

                foreach (ShipInfo ship in this.m_model.PropWash.Ships)
                {
                    ship.Clean(oLines, true);
                }

                this.ReDraw();
                Cursor.Current = Cursors.Default;

                FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
            }
        }

        /// <summary>
        /// Chooses the importer by lower-cased extension, with the file name minus its extension as
        /// the data name. CSV data is projected from lon/lat, while .json and .layer data rebuilds
        /// UTC from stored day offsets. Other extensions change nothing.
        /// </summary>
        public override void LoadFromFile(string fileName, object options = null)
        {
            //Get the file name
            string name0 = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName).ToLower();

            //----------------------------------------
            if (ext == ".csv") //load from CSV
            {
                if (this.m_model.PropWash != null)
                {
                    this.m_model.PropWash.ImportCSV(name0, fileName);
                }
                this.UpdateBounds();
                return;
            }
            else if (ext == ".json" || ext == ".layer") //load from JSON
            {
                if (this.m_model.PropWash != null)
                {
                    this.m_model.PropWash.ImportJSON(name0, fileName);
                }
                this.UpdateBounds(true);
            }

        }

        //for SAVE INI file
        public override void WriteIniFile(System.IO.StreamWriter fo, string Section)
        {
            // The base section is written first, then the layer keys that ReadIniFile reads back
            // by name.
            base.WriteIniFile(fo, Section);

            //write specific parameters (TRK_GAP, SHOW_VESSEL, PAST_DAYS, FUTUREDAYS, PAST_COLOR, FUTURE_COLOR, ACTIVE_MMSI)
            fo.WriteLine("TRK_GAP=" + this.Gap);
            fo.WriteLine("SHOW_VESSEL=" + this.ShowVessel);
            fo.WriteLine("PAST_DAYS=" + this.PastDays);
            fo.WriteLine("FUTURE_DAYS=" + this.FutureDays);

            IniWriter.WritePen(fo,"PAST_LINE", this.m_past_line);
            IniWriter.WritePen(fo, "FUTURE_LINE", this.m_future_line);
            fo.WriteLine("ACTIVE_MMSI=" + this.ActiveMSSI);

            this.m_style.WriteIniFile(fo, Section, "LABEL_STYLE");
        }

        //for READ INI file
        public override void ReadIniFile(IniFile fi, string Section)
        {
            // Pens are assigned to the fields directly, without the StylePast/StyleFuture setters,
            // so ships keep their current pens until a setter runs.
            this.m_past_line = fi.ReadPen(Section, "PAST_LINE");
            this.m_future_line = fi.ReadPen(Section, "FUTURE_LINE");

            // Defaults when a key is missing: Gap 15 minutes, no past or future limit, vessel
            // shown, and ActiveMSSI 0 (all ships).
            this.Gap = (float)fi.ReadFloat(Section, "TRK_GAP", 15);
            this.PastDays = (float)fi.ReadFloat(Section, "PAST_DAYS", float.MaxValue);
            this.FutureDays = (float)fi.ReadFloat(Section, "FUTURE_DAYS", float.MaxValue);
            this.ShowVessel = fi.ReadBoolean(Section, "SHOW_VESSEL", true);
            this.ActiveMSSI = fi.ReadInteger(Section, "ACTIVE_MMSI", 0);

            this.m_style.ReadIniFile(fi, Section, "LABEL_STYLE");

            // The base settings are read after the layer's own keys.
            base.ReadIniFile(fi, Section);
        }
    }
}
