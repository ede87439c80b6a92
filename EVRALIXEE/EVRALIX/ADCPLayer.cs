/*
 * Shows ADCP current data as a map layer. Deployments of ensembles are loaded from an ini list of
 * ensemble files, from a single .ens file or from a zone-based .dat file, and kept in m_objects.
 * Draw passes each deployment the transect pen, the vector pen and the arrow settings, and can
 * skip deployments outside a time window set through UpdateTime. WriteToFile and WriteIniFile save
 * the file list and arrow settings. ReadIniFile restores those settings and then reloads the data
 * file named by FileName.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;


namespace EVRALIX
{
    //****************************************************************************
    // ADCP Data Layer
    //****************************************************************************
    public class ADCPLayer : Layer, IDisposable
    {
        /// <summary>
        /// Pen for the vector arrows; DrawArrow draws the shaft only when its width is above zero
        /// and fills the head with its color.
        /// </summary>
        protected Pen m_vector;
        protected float m_position;
        /// <summary>
        /// Head length as a fraction of the arrow's length: DrawArrow steps back this share of the
        /// shaft from the tip to place the base of the head.
        /// </summary>
        protected float m_head;
        /// <summary>
        /// Half-width of the arrow head as a fraction of the arrow's length, applied on each side
        /// of the shaft.
        /// </summary>
        protected float m_width;
        protected bool m_fill;
        protected bool m_showtransect; /// Show transect line 
        /// <summary>
        /// Scale passed through viewer.Distance to every deployment drawn; the constructor sets it
        /// from the primary screen's effective DPI.
        /// </summary>
        protected float m_scale;
        protected bool m_checktime;
        /// <summary>
        /// DateTime.MinValue means no time has been set, which turns the time filter in Draw off
        /// even when CheckTime is on.
        /// </summary>
        protected DateTime m_date;
        protected float m_tolminutes; /// Time Tolerance in Minutes
        protected string m_filename;
        #region Properties

        /// <summary>
        /// Get or set the transect line style
        /// </summary>
        public Pen TransetStyle
        {
            get { return m_line; }
            set { m_line = value; }
        }

        /// <summary>
        /// Get or set the vector style
        /// </summary>
        public Pen VectorStyle
        {
            get { return m_vector; }
            set { m_vector = value; }
        }

        /// <summary>
        /// Get or set vector scale
        /// </summary>
        public float Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }

        /// <summary>
        /// Get or set the Show Transect line state
        /// </summary>
        public bool ShowTransect
        {
            get { return m_showtransect; }
            set { m_showtransect = value; }
        }
        /// <summary>
        /// Get or set the time filter property
        /// </summary>
        public bool CheckTime
        {
            get { return m_checktime; }
            set { m_checktime = value; }
        }
        /// <summary>
        /// Get or sey the vector position in the ensemble
        /// </summary>
        public float Position
        {
            get { return m_position; }
            // Setting this clears the display list so vectors are rebuilt with the new position;
            // the head length, head width and fill setters do the same, while the style, scale and
            // transect setters don't.
            set { m_position = value; ClearDisplayList(); }
        }
        /// <summary>
        /// Get or set the vector head length in map unitis 
        /// </summary>
        public float HeadLength
        {
            get { return m_head; }
            set { m_head = value; ClearDisplayList(); }
        }
        /// <summary>
        /// Get or set the vector head width in map unitis 
        /// </summary>
        public float HeadWidth
        {
            get { return m_width; }
            set { m_width = value; ClearDisplayList(); }
        }

        /// <summary>
        /// Get or set the vector head filled style
        /// </summary>
        public bool FilledHead
        {
            get { return m_fill; }
            set { m_fill = value; ClearDisplayList(); }
        }

        #endregion
        //--------------------------------------------------------------

        //--------------------------------------------------------------
        /// <summary>
        /// The default ADCP Layer constructor
        /// </summary>
        public ADCPLayer(int id, bool isView3D = false) : base(id)
        {
            m_vector = new Pen(Color.Blue, 1);
            m_position = 0.5f;
            m_head = 0.25f;
            m_width = .075f;
            m_showtransect = true;
            m_scale = 96;
            m_date = DateTime.MinValue;
            m_isView3D = isView3D;
            m_line = new Pen(Color.Red, 2);
            m_type = LayerType.ADCP;
            m_formats = new LayerType[] { LayerType.ADCP };
            //----------------------------
            uint iUIPAGE_PER_INCH = 96;
            uint iPAGE_PER_INCH = 96;
            ScreenExtensions.GetDpi(
                Screen.PrimaryScreen, DpiType.Effective,
                out iUIPAGE_PER_INCH, out iPAGE_PER_INCH);
            // Both locals start at 96 before the DPI query fills them, and the UI value replaces
            // the 96 assigned to the scale above.
            m_scale = iUIPAGE_PER_INCH;

            InitContexMenu();
        }
        //--------------------------------------------------------------
        /// <summary>
        /// Draws the Vector Layer
        /// </summary>
        /// <param name="viewer">EVRALIX viewer to draw the data</param>
        public override void Draw(Viewer viewer)
        {
            if (!m_visible || this.IsReDrawn) return;
            // Computed once per draw and shared by every deployment drawn below.
            double suggestedScale = viewer.Distance(m_scale);// Pixel scale
            foreach (object obj in m_objects)
            {
                if (obj is DeploymentData)
                {
                    DeploymentData deployment = (DeploymentData)obj;
                    // Filtering needs both CheckTime and a date from UpdateTime; with it, only
                    // deployments whose CheckTime accepts m_date within m_tolminutes are drawn,
                    // and without it every deployment is drawn.
                    if(m_checktime && m_date != DateTime.MinValue)
                    {
                        if(deployment.CheckTime(m_date, m_tolminutes))
                            deployment.Draw(viewer, m_line, m_vector, m_position, m_head, m_width, m_fill, suggestedScale, ShowTransect);
                    }
                    else
                        deployment.Draw(viewer, m_line, m_vector, m_position, m_head, m_width, m_fill, suggestedScale, ShowTransect);
                }
            }
        }
        //--------------------------------------------------------------
        public void UpdateTime(DateTime date, double tolMinute)
        {
            // Only stores the reference time and the tolerance, narrowed to float, for Draw;
            // nothing here clears the display or redraws the layer.
            m_date = date;
            m_tolminutes = (float)tolMinute;
        }
        //--------------------------------------------------------------
        /// <summary>
        /// Draws the vector arrow
        /// </summary>
        /// <param name="g">Graphics to draw the arrow</param>
        /// <param name="pt1">Arrow start point</param>
        /// <param name="pt2">Arrow end point</param>
        public void DrawArrow(Graphics g, PointF pt1, PointF pt2)
        {
            // Worked example with the defaults: pt1 (0,0), pt2 (10,0) gives dx=10, dy=0,
            // mid=(7.5,0), wx=0 and wy=0.75, so the head corners are (7.5,-0.75) and (7.5,0.75).
            float dx = pt2.X - pt1.X;
            float dy = pt2.Y - pt1.Y;
            // (wx, -wy) equals m_width times (dy, -dx), which is perpendicular to the shaft, so
            // pts[1] and pts[2] sit on either side of the shaft at the base of the head.
            float wx = m_width * dy;
            float wy = m_width * dx;
            PointF mid = new PointF(pt2.X - m_head * dx, pt2.Y - m_head * dy);
            PointF[] pts = new PointF[3];
            pts[0] = pt2;
            pts[1] = new PointF(mid.X + wx, mid.Y - wy);
            pts[2] = new PointF(mid.X - wx, mid.Y + wy);
            // A zero-width pen leaves out the shaft and draws only the head.
            if (m_vector.Width > 0)
                g.DrawLine(m_vector, pt1, pt2);
            // A filled head is painted and then outlined as a triangle; an open head is just the
            // two barbs from the tip.
            if (m_fill)
            {
                using (SolidBrush brush = new SolidBrush(m_vector.Color))
                    g.FillPolygon(brush, pts);
                g.DrawPolygon(this.m_vector, pts);
            }
            else
            {
                g.DrawLine(m_vector, pts[0], pts[1]);
                g.DrawLine(m_vector, pts[0], pts[2]);
            }

        }


        public override ContextMenu InitContexMenu()
        {
            m_menu = new ContextMenu();
            m_menu.MenuItems.Add(new MenuItem("Change Properties", new EventHandler(ChangePropertiesClick)));
            m_menu.MenuItems.Add(new MenuItem("Remove Layer", new EventHandler(RemoveLayerClick)));
            return m_menu;
        }
        //--------------------------------------------------------------
        public override void ChangePropertiesClick(object sender, EventArgs e)
        {
            // The dialog edits this layer; on OK the layer is redrawn, the manager refreshes and
            // PropertiesChanged listeners are told. Any exception is shown in a message box, and
            // the form is disposed in every case.
            frmADCP frm = new frmADCP(this);
            Utilities.SetControlCenter(Manager.Parent, frm);
            try
            {
                if (frm.ShowDialog(this.Manager.Parent) == DialogResult.OK)
                {
                    this.ReDraw();
                    m_manager.RefreshData(null);
                    this.OnPropertiesChanged(sender, e);
                }
            
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "ADCP Layer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                frm.Dispose();
            }
        }
        //--------------------------------------------------------------
        public override void LoadFromFile(string fileName, object options = null)
        {
            // The current directory is switched to the loaded file's folder so relative paths in
            // an ini list resolve against it, and it is restored at the end.
            string currentdir = Directory.GetCurrentDirectory();
            Environment.CurrentDirectory = Path.GetDirectoryName(fileName);
            // The extension is lowercased so .INI and .ini match; any other extension loads no
            // data but still sets FileName and redraws.
            string ext = Path.GetExtension(fileName).ToLower();
            if (ext == ".ini")
            {
                IniFile fi = new IniFile(fileName);
                string Section = "ADCP";
                // Calls the base reader rather than this class's override, so the override, which
                // itself calls LoadFromFile, is not entered again from here.
                base.ReadIniFile(fi, Section);
                int count = fi.ReadInteger(Section, "DataCount", 0);
                // Only the ini branch replaces existing data; .ens and .dat loads append to
                // m_objects.
                this.m_objects.Clear();
                Section = "Data";
                for (int i = 0; i < count; i++)
                {
                    // Keys run file001, file002 and so on up to DataCount; a missing key or a path
                    // that doesn't exist is skipped without a message.
                    string filename = fi.ReadString(Section, string.Format("file{0:000}", i + 1), "");
                    if (File.Exists(filename))
                    {
                        DeploymentData deployment = new DeploymentData();
                        deployment.ParseEnsembleFile(filename);
                        this.m_objects.Add(deployment);
                    }
                }
                fi = null;
            }
            else if (ext == ".ens")
            {
                DeploymentData deployment = new DeploymentData();
                deployment.ParseEnsembleFile(fileName);
                this.m_objects.Add(deployment);
            }
            else if (ext == ".dat")
                this.LoadTecPlot(fileName);
            FileName = fileName;
            ReDraw();
            Environment.CurrentDirectory = currentdir;
        }
        /// <summary>
        /// Each header line starting with Variables opens one deployment, and for an ORDERED zone
        /// the next I×J lines each give X, Y, mean east and mean north. Deployments holding at
        /// least one ensemble are appended to m_objects, and a missing file returns with nothing
        /// added.
        /// </summary>
        public void LoadTecPlot(string fileName)
        {
            if (!File.Exists(fileName)) return;
            try
            {
                DateTime time = DateTime.MinValue;
                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!fi.EndOfStream)
                    {
                        string line = fi.ReadLine();
                        // Reading stops at the first empty line; deployments added before it are
                        // kept.
                        if(string.IsNullOrEmpty(line))
                            return;
                        if (line.StartsWith("//")) continue;
                        if (line.StartsWith("#")) continue;
                        if (line.StartsWith("Variables"))
                        {
                            DeploymentData deployment = new DeploymentData();
                            line = line.Substring(5).Trim();
                            string[] tokens = line.Split(',');
                            string zonetype = "";
                            int count = 1;
                            for (int i = 0; i < tokens.Length; i++)
                            {
                                tokens[i] = tokens[i].Trim();
                                if (tokens[i].StartsWith("I="))
                                    count *= Utilities.ParseInt(tokens[i].Substring(2), 0, "");
                                else if (tokens[i].StartsWith("J="))
                                    count *= Utilities.ParseInt(tokens[i].Substring(2), 0, "");
                                else if (tokens[i].StartsWith("ZONETYPE="))
                                    zonetype = tokens[i].Substring(9);
                                else if (tokens[i].StartsWith("T="))
                                {
                                    // Drops the three leading characters and the last one, so
                                    // T="A1" gives A1 as both the deployment name and the time
                                    // text.
                                    string ts = tokens[i].Substring(3, tokens[i].Length - 4);
                                    deployment.Name = ts;
                                    // The time carries over to later zones, and every ensemble in
                                    // this zone is stamped with it.
                                    time = Utilities.ParseTime(ts, time, "");
                                }
                            }
                            // For any other zone type no data lines are read here; the outer loop
                            // then passes over them, since it only acts on lines starting with
                            // Variables.
                            if (zonetype == "ORDERED")
                            {
                                for (int i = 0; i < count; i++)
                                {
                                    // Exactly count lines are consumed even when some are
                                    // malformed, and a line without four whitespace-separated
                                    // fields is dropped. Running out of lines leaves line null,
                                    // and the resulting exception is reported by the catch below.
                                    line = fi.ReadLine();
                                    tokens = Regex.Split(line.Trim(), @"\s+");
                                    if (tokens.Length == 4)
                                    {
                                        EnsembleData data = new EnsembleData();
                                        data.Time = time;
                                        data.X = Utilities.ParseDbl(tokens[0], data.X, "");
                                        data.Y = Utilities.ParseDbl(tokens[1], data.Y, "");
                                        data.MeanEast = Utilities.ParseFlt(tokens[2], data.MeanEast, "");
                                        data.MeanNorth = Utilities.ParseFlt(tokens[3], data.MeanNorth, "");
                                        deployment.Ensembles.Add(data);
                                    }
                                }
                            }
                            if(deployment.Ensembles.Count > 0)
                                m_objects.Add(deployment);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to the shared read/write error report; deployments added before the
                // failure stay in the layer.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
        //--------------------------------------------------------------
        public override void WriteToFile(string fileName)
        {
            try
            {
                using (StreamWriter fo = new StreamWriter(fileName))
                {
                    base.WriteIniFile(fo, "ADCP");
                    // DataCount counts every object and keys are numbered by object index, so any
                    // object that isn't a deployment leaves a numbering gap; the loader skips that
                    // key because it reads as empty.
                    fo.WriteLine("DataCount={0}", m_objects.Count);
                    fo.WriteLine();
                    fo.WriteLine("[Data]");
                    for (int i = 0; i < m_objects.Count; i++)
                    {
                        if (m_objects[i] is DeploymentData)
                        {
                            DeploymentData fi = (DeploymentData)m_objects[i];
                            fo.WriteLine("file{0:000}={1}", i + 1, fi.FileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
        //--------------------------------------------------------------
        /// <summary>
        /// Writes the layer object properties to an ini file
        /// </summary>
        /// <param name="fo">ini file stream to write</param>
        /// <param name="Section">ini file section</param>
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);
            // These keys must match the names read back in ReadIniFile.
            IniWriter.WritePen(fo, "Vector", m_vector);
            fo.WriteLine("VectorPos={0}", m_position);
            fo.WriteLine("VectorLen={0}", m_head);
            fo.WriteLine("VectorWid={0}", m_width);
            fo.WriteLine("VectorFill={0}", m_fill);
            fo.WriteLine("ShowTransect={0}", m_showtransect);

        }
        //--------------------------------------------------------------
        /// <summary>
        /// Read the layer object properties from an ini file
        /// </summary>
        /// <param name="fi">ini file stream to read</param>
        /// <param name="Section">ini file section</param>
        public override void ReadIniFile(IniFile fi, string Section)
        {
            base.ReadIniFile(fi, Section);
            this.m_vector = fi.ReadPen(Section, "Vector", null);
            this.m_position = (float)fi.ReadFloat(Section, "VectorPos", 0.5);
            this.m_head = (float)fi.ReadFloat(Section, "VectorLen", 0.5);
            this.m_width = (float)fi.ReadFloat(Section, "VectorWid", 0.075f);
            this.m_fill = fi.ReadBoolean(Section, "VectorFill", false);
            this.m_showtransect = fi.ReadBoolean(Section, "ShowTransect", true);
            // The data file named by FileName is reloaded after the settings if it exists; an ini
            // file replaces m_objects, while .ens or .dat appends to them.
            if (File.Exists(FileName))
                LoadFromFile(FileName);
        }
    }
}
