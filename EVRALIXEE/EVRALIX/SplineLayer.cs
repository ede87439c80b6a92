/*
 * Holds a layer of splines, each a chain of Point3D control nodes, and lets them be drawn,
 * hit-tested, edited, triangulated and read from or written to text files and JSON. New splines go
 * through Add, which snaps their end nodes onto nearby ends of existing splines so that touching
 * splines share the same node objects, then widens the layer bounds. UpdateTriangle renumbers
 * every node's Z and, once there are more than three splines, passes them to the Triangulation
 * kept in m_tri. GetSplineCollectionAt later queries that triangulation to find the splines
 * bounding the area around a point. Imports and exports convert coordinates through m_coordtran,
 * when one is set, between the primary system and a secondary zone chosen in a dialog.
 */
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using TriangleNet.Geometry;
using TriangleNet.Meshing;
namespace EVRALIX
{
	/// <summary>
	/// Summary description for SplineLayer.
	/// </summary>
	public class SplineLayer :Layer
	{
		#region Class Members
        /// <summary>
        /// Built from the splines by UpdateTriangle and set to null while the layer holds three or
        /// fewer splines, which also turns off area selection in GetSplineCollectionAt.
        /// </summary>
        protected Triangulation m_tri;
        /// <summary>
        /// Raised by TriangulateClick with this layer as sender and null event args; nothing
        /// happens when no handler is attached.
        /// </summary>
        public EventHandler OnCreateGrid;
        #endregion

        #region Constructor & Initialization
        public SplineLayer(Viewer viewer, int id)
        {
            ID = id;
            // The default name is a looked-up format string filled in with the id.
            Name = string.Format(GetString(-1130842100 >> 6 ^ -17630074), ID);
        }

        public void RemoveSpline(Spline spline)
        {
            // Only the object list and the drawing change here; the triangulation keeps the old
            // spline set until UpdateData or another rebuild runs.
            Objects.Remove(spline);ReDraw();
        }
        
        /// <summary>
        /// Snaps the new spline's ends onto the ends of existing splines within 0.001, so connected
        /// splines share node objects, and then adopts the spline and widens the layer bounds. A
        /// spline without a begin or end point is ignored. Each matching spline overwrites the
        /// earlier assignment, so the last match in list order wins. Example: a new Begin at
        /// (10.0005, 5) and an existing End at (10, 5) are within 0.001, so the new spline's Begin
        /// becomes that existing point object.
        /// </summary>
        public void Add(Spline spline)
        {
            Point3D p0, p1;
            Point3D p3 = spline.Begin;
            Point3D p4 = spline.End;
            if (p3 == null || p4 == null) return;

            float tolerance = .001f;
            foreach(object obj in m_objects)
            {
                if (obj is Spline)
                {
                    Spline spline1 = (Spline)obj;
                    p0 = spline1.Begin;
                    p1 = spline1.End;
                    // Begin is compared with the other spline's Begin first and only then with its
                    // End.
                    if (p0.IsClose(p3, tolerance))
                    {spline.Begin=p0;
                    }
                    else if (p1.IsClose(p3, tolerance))
                    {spline.Begin = p1;
                    }

                    
                    // End is tested independently of Begin, so both ends can snap, even onto the
                    // same existing spline.
                    if (p0.IsClose(p4, tolerance))
                    {spline.End = p0;
                    }
                    else if (p1.IsClose(p4, tolerance))
                    {spline.End = p1;
                    }
                    
                    
                }
            }
            

            spline.Parent = this;
            m_objects.Add(spline);
            m_bounds.Check(spline.Bounds);
            ClearDisplayList();
        }
        /// <summary>
        /// Builds one spline from the points in their given order, adds it through Add so its ends
        /// may snap onto existing splines, and then rebuilds the triangulation. The point objects
        /// themselves are handed to the spline, which is why ImportFileP2D can clear and reuse its
        /// list after this call.
        /// </summary>
        public void AddSpline(List<Point3D> points)
        {
            Spline spline = new Spline();
            foreach (Point3D p in points)
            {
                // Add subscribes the spline to the point's changes, so moving one point updates
                // the spline it belongs to.
                spline.Add(p);
            }
            Add(spline);
            spline.Parent = this;
            UpdateTriangle();
         
        }
        /// <summary>
        /// Numbers all control nodes of all splines 0, 1, 2 and so on in list order and stores the
        /// number in each node's Z, which replaces any elevation read from a file. Example: splines
        /// with 3 and 2 nodes get Z values 0, 1, 2 and 3, 4. With more than three splines, the
        /// existing Triangulation is reused (or created) and given the spline list; with three or
        /// fewer, m_tri is dropped.
        /// </summary>
        private void UpdateTriangle()
        {
            int nSpline = 0;
            int ID = 0;
            List<Spline> currentSpline = new List<Spline>();
            foreach (object obj in m_objects)
            {
                if (obj is Spline)
                {
                    Spline splineObj = ((Spline)obj);
                    foreach (Point3D point in splineObj.Controls)
                    {
                        // A shared end node belongs to two splines and is numbered twice, so it
                        // keeps the number from the later spline.
                        point.Z = ID;
                        ID++;
                    }
                    currentSpline.Add(splineObj);
                    nSpline++;
                }
            }
            // At most three splines produce no triangulation, and area selection stays off.
            if (nSpline > 3)
            {
                if (m_tri == null)
                    m_tri = new Triangulation();
                m_tri.Triangulate(currentSpline);
            }
            else
                m_tri = null;
        }

        /// <summary>
        /// Rebuilds the triangulation before redrawing, for callers that changed nodes or splines
        /// from outside this class.
        /// </summary>
        public void UpdateData()
        {
            UpdateTriangle();
            ReDraw();
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Records each spline's drawing into a display list only when m_gl_id is negative, and
        /// replays that list on every call. A hidden layer draws nothing. Every spline is drawn
        /// with the layer's line color and width and with 6 as the last argument.
        /// </summary>
        public override void Draw(Viewer viewer)
		{
			if (!m_visible) return;

			if (m_gl_id < 0)
			{
				BeginDisplayList();
				foreach (object obj in m_objects)
				{
					if (obj is Spline)
						((Spline)obj).Draw(viewer, m_line.Color, m_line.Width,6f);
				}
				EndDisplayList();
			}
			CallDisplayList();
		}

        #endregion
      
        #region Intersect
        /// <summary>
        /// A spline under the point wins the hit test. Failing that, the splines bounding a
        /// triangulated area that contains the point are returned as one SplineCollection
        /// selection. The result is null when neither test matches.
        /// </summary>
        public override object GetObjectAt(Point3D point, float tolerance)
		{
			object obj = null;
			// iterate through all contained objects and ask for intersect

            // check along splines
            obj = GetSplineAt(point, tolerance,false, null);
            if (obj is SelectedObject)
                return ((SelectedObject)obj);
            // look for closed shape and select it too
            obj = GetSplineCollectionAt(point, tolerance);
            if (obj != null)
                return new SelectedObject(ObjectType.SplineCollection, this, obj, 0, 0, double.NaN, double.NaN);
            
            return obj;
		}
        /// <summary>
        /// Searches every spline except currentspline for a control node within tolerance, sets
        /// that node as the spline's SelectedIndex and returns the spline. When nothing is hit,
        /// currentspline is returned if it is in the layer, and null otherwise; currentspline
        /// itself is never searched.
        /// </summary>
        public object GetControlNodeAt(Point3D point, float tolerance, Spline currentspline)
        {
            bool found = false;
            foreach (object obj in m_objects)
            {
                if (obj is Spline)
                {
                    Spline spline = (Spline)obj;
                    if (spline == currentspline)
                    {
                        found = true;
                        continue;
                    }
                    int index = spline.GetControlNodeAt(point, tolerance);
                    if (index >= 0)
                    {
                        spline.SelectedIndex = index;
                        return spline;
                    }
                }
            }
            if (found)
                return currentspline;
            else
                return null;
        }
        /// <summary>
        /// Returns the first spline in list order that is hit, skipping currentSpline so a caller
        /// can exclude the spline it is working on. Spline.GetObjectAt packs the hit into one
        /// number: the integer part is the starting node of the segment and the fraction is the
        /// position between that node and the next. Example: 2.25 gives index 2, param 0.25 and
        /// start node Controls[2].
        /// </summary>
        public object GetSplineAt(Point3D point, float tolerance, bool endNodeOnly, object currentSpline)
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                Spline spline = (Spline)m_objects[i];
                if (spline == currentSpline) continue;

                double id = spline.GetObjectAt(point, tolerance, endNodeOnly);
                // A negative value means this spline was not hit.
                if (id >= 0)
                {
                    int index = (int)id;
                    double param = id - index;
                    return new SelectedObject(ObjectType.Spline, this, spline, i, spline.Controls[index], index, param, double.NaN, double.NaN);
                }
            }
            return null;
        }

        /// <summary>
        /// Asks the triangulation for the vertices of the area at the point's X and Y. It then
        /// collects each spline with at least two nodes whose first and last nodes both lie within
        /// tolerance of some vertex of that area. Example: with tolerance 0.5, a spline from (0,0)
        /// to (10,0) is taken when the area has vertices at (0.2,0) and (10,0.1). The result is
        /// null when there is no triangulation, no area or no matching spline.
        /// </summary>
        public object GetSplineCollectionAt(Point3D point, float tolerance)
        {
            if (m_tri != null && m_tri.PointCount > 3)
            {
                // A null result means there is no area for this position.
                List<Vertex> pVertex = m_tri.GetArea(point.X, point.Y);
                if (pVertex != null)
                {
                    List<Spline> currspline = new List<Spline>();
                    foreach (object obj in m_objects)
                    {
                        if(obj is Spline)
                        {
                            Spline spline= (Spline)obj;
                            int nodecount = spline.Controls.Count;
                            if (nodecount > 1)
                            {
                                Point3D B = spline.Controls[0];
                                Point3D E = spline.Controls[nodecount - 1];
                                bool beginFound = false;
                                bool endFound = false;
                                foreach (Vertex v in pVertex)
                                {
                                    // Only X and Y are compared, because Z holds the node
                                    // numbering from UpdateTriangle.
                                    if (Geometry.Distance(v.X, v.Y, B.X, B.Y) <= tolerance) 
                                        beginFound = true;
                                    if (Geometry.Distance(v.X, v.Y, E.X, E.Y) <= tolerance) 
                                        endFound = true;
                                }
                                if (beginFound && endFound)
                                    currspline.Add(spline);
                            }
                        }
                        
                        
                    }
                    if (currspline.Count > 0)
                        return currspline;
                }
            }
            return null;
        }

        /// <summary>
        /// Tries the splines in order and stops at the first one whose InsertNodeAt gives a
        /// non-negative result. PointChanged is then called directly so that spline refreshes from
        /// its changed node list, as it would after a node move. Returns the changed spline, or
        /// null if no spline took the node.
        /// </summary>
        public object InsertVertexAt(Point3D point, float tolerance)
        {
            foreach (object obj in m_objects)
            {
                if (obj is Spline)
                {
                    Spline spline = (Spline)obj;
                    if (spline.InsertNodeAt(point, tolerance) >= 0)
                    {
                        spline.PointChanged(null, null);
                        return spline;
                    }
                }
            }    
            return null;
        }
        /// <summary>
        /// Merges two splines whose ends meet at the point. Every spline end within tolerance is
        /// collected with its node index, 0 for the first node and Count-1 for the last. Each copy
        /// loop leaves out the node lying at the point, so the shared node appears only once.
        /// Example: if A ends at the point and B starts there, B's nodes 1 to n-1 are appended to A
        /// and B is removed. The triangulation is not rebuilt here.
        /// </summary>
        public void JoinSplinesAt (Point3D point, float tolerance)
        {
            int index = 0;
            int lastindex;
            List<Spline> splines = new List<Spline>();
            List<int> indexs = new List<int>();
            for (int i = 0; i < m_objects.Count; i++)
            {
                Spline spline = (Spline)m_objects[i];
                // index is 0 throughout, so this tests each spline's first node and the next test
                // its last node. A one-node spline matches twice with the same node, and the
                // splines[0] != splines[1] test then rejects the pair.
                if (Geometry.IsClosed(point, spline.Controls[index], tolerance))
                {
                    splines.Add(spline);
                    indexs.Add(index);
                }
                    
                lastindex = spline.Controls.Count - 1;
                if (Geometry.IsClosed(point, spline.Controls[lastindex], tolerance))
                {
                    splines.Add(spline);
                    indexs.Add(lastindex);
                }
            }
            // Only exactly two matching ends cause a join; three splines meeting at the point, or
            // none, lead only to the redraw.
            if (splines.Count == 2)
            {
                if (splines[0] != splines[1])
                {
                    // The first spline touches with its last node. The second spline's nodes are
                    // appended in order when it starts at the point, and in reverse when it ends
                    // there.
                    if (indexs[0] > 0)
                    {
                        if (indexs[1] == 0)
                        {
                            for (int jj = 1; jj < splines[1].Controls.Count; jj++)
                                splines[0].Add(splines[1].Controls[jj]);
                        }
                        else
                        {
                            for (int jj = splines[1].Controls.Count - 2; jj >= 0; jj--)
                                splines[0].Add(splines[1].Controls[jj]);
                        }
                        RemoveSpline(splines[1]);
                    }
                    else
                    {
                        // The first spline touches with node 0. If the second ends at the point,
                        // the first's nodes after node 0 are appended to it. If both start there,
                        // those nodes are inserted one by one at the front, which reverses them,
                        // so the merged spline runs from the first spline's far end through the
                        // point into the second.
                        if (indexs[1] > 0)
                        {
                            for (int jj = 1; jj < splines[0].Controls.Count; jj++)
                                splines[1].Add(splines[0].Controls[jj]);
                        }
                        else
                        {
                            for (int jj = 1; jj < splines[0].Controls.Count; jj++)
                                splines[1].Insert(0, splines[0].Controls[jj]);
                        }
                        RemoveSpline(splines[0]);

                    }

                }
            }
            ReDraw();
         }
        /// <summary>
        /// Splits each spline hit at the point into two. The original keeps nodes 0 to index, and
        /// gains the point as a new last node when the hit lies inside a segment. A new spline
        /// starts at the point, or at the hit node, and takes the remaining nodes. Example: with
        /// nodes 0 to 4, a hit at 2.5 leaves 0, 1, 2 plus the point, and creates a new spline of
        /// the point followed by 3 and 4. A hit at 2.0 leaves 0, 1, 2 and creates a new spline of
        /// 2, 3, 4 sharing node 2.
        /// </summary>
        public void BreakSplineAt(Point3D point, float tolerance)
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                Spline spline = (Spline)m_objects[i];

                double id = spline.GetObjectAt(point, tolerance, false);
                if (id >= 0)
                {
                    int index = (int)id;
                    int nodecount = spline.Controls.Count;
                    // A hit exactly on node 0 would leave a first piece with a single node, so a
                    // hit there does not break the spline.
                    if ((index > 0 || id > index) && index < nodecount)
                    {
                        double param = id - index;
                        Spline newspline = new Spline();
                        if (param > 0)
                            newspline.Add(point);
                        else
                            newspline.Add(spline.Controls[index]);
                        for (int j = index + 1; j < nodecount; j++)
                            newspline.Add(spline.Controls[j]);
                        // The removed points stop reporting to this spline, and the change handler
                        // is called directly so its cached curve and lengths are rebuilt.
                        for (int j = index + 1; j < nodecount; j++)
                            spline.Controls[j].Changed -= spline.PointChanged;
                        spline.Controls.RemoveRange(index + 1, nodecount - index - 1);
                        spline.PointChanged(null, null);
                        // The same point object ends the first piece and starts the second, so a
                        // later move of that point reaches both pieces.
                        if (param > 0)
                            spline.Add(point);
                        Add(newspline);
                    }
                }
            }
            ReDraw();
        }
        #endregion

        /// <summary>
        /// Rebuilds the context menu from looked-up texts on each call: properties, view extent,
        /// export, remove layer, and two items with no click handler. A triangulate item is added
        /// only when the layer holds exactly four objects.
        /// </summary>
        public override ContextMenu InitContexMenu()
        {
            m_menu.MenuItems.Clear();
            m_menu.MenuItems.Add(new MenuItem(GetString(-212853004 ^ -212825514), ChangePropertiesClick));
           
				// This counts all objects in the layer, not only splines.
				if (m_objects.Count == 4)
				{
					m_menu.MenuItems.Add(new MenuItem(GetString(-656249745 ^ -656215297), TriangulateClick));
				}
            m_menu.MenuItems.Add(new MenuItem(GetString(-564937786 ^ -564974216), ViewExtentClick));
            m_menu.MenuItems.Add(new MenuItem(GetString(-2049530230 ^ -2049538562)));
            m_menu.MenuItems.Add(new MenuItem(GetString(87534535 ^ 87504245), ExportDataClick));
            m_menu.MenuItems.Add(new MenuItem(GetString(-1265281856 << 4 ^ 1230335860)));
            m_menu.MenuItems.Add(new MenuItem(GetString(1260025738 ^ 1260053320), RemoveLayerClick));


            return m_menu;
        }
        /// <summary>
        /// Grid creation is left to whatever handler is attached to OnCreateGrid.
        /// </summary>
        private void TriangulateClick(Object sender, EventArgs e)
        {
            if (OnCreateGrid != null)
                OnCreateGrid(this, null);
        }
        /// <summary>
        /// Picks a file, then asks for the secondary zone, starting from the current zone or from 0
        /// when there is no transform. The chosen zone is stored before reading so that the reader
        /// converts coordinates with it. The lower-cased extension picks the reader: three
        /// extensions go to ImportFileLDB and all others to ImportFileP2D. The sender owns the
        /// dialogs when it is a Form.
        /// </summary>
        public void ImportDataClick(Object sender, EventArgs e)
        {
            Form frmMain = (sender as Form);
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = GetString(1496166135 ^ 1496133689);
            dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");

            if (dlg.ShowDialog(frmMain) == DialogResult.OK)
            {
                frmProjection frm = new frmProjection(m_coordtran != null ? m_coordtran.SecondaryZone : 0);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (m_coordtran != null)
                        m_coordtran.SecondaryZone = frm.UtmZone;

                    // The chosen folder becomes the starting folder for the next file dialog.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    // check the file type
                    //  ldb
                    string ext = Path.GetExtension(dlg.FileName).ToLower();
                    bool status = false;
                    if (ext == GetString(1191104363 ^ 1191071773) || ext == GetString(-111779355 ^ -111739289) || ext == GetString(87534535 ^ 87503945))
                    {
                        status = ImportFileLDB(dlg.FileName);
                    }
                    else
                    {
                        status = ImportFileP2D(dlg.FileName);
                    }
                    
                    // The file name becomes the layer name only if the layer has no name yet.
                    if (string.IsNullOrEmpty(Name)) Name = Path.GetFileNameWithoutExtension(dlg.FileName);
                    
                   
                }
                frm.Dispose();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Writes the layer using the same steps as ImportDataClick. The zone chosen in the dialog
        /// is used by FromPrimary during writing, and three extensions select ExportFileLDB while
        /// all others select ExportFileP2D. A message with the path follows a successful write, and
        /// the path becomes the layer's file name when the file exists afterwards.
        /// </summary>
        public void ExportDataClick(Object sender, EventArgs e)
        {
            Form frmMain = (sender as Form);
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = GetString(-1979914693 ^ -1979942495);
            dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
            if (dlg.ShowDialog(frmMain) == DialogResult.OK)
            {
                frmProjection frm = new frmProjection(m_coordtran != null ? m_coordtran.SecondaryZone : 0);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (m_coordtran != null)
                        m_coordtran.SecondaryZone = frm.UtmZone;
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));

                    bool status = false;
                    string ext = Path.GetExtension(dlg.FileName).ToLower();

                    //  ldb
                    if (ext == GetString(-667032687 ^ 1318815818 ^ -1767443283) || ext == GetString(unchecked(-495487485 - 1565321629) ^ -2060839964) || ext == GetString(-753834057 ^ 2076477289 ^ -1462403248))
                        status = ExportFileLDB(dlg.FileName);
                    else
                        status = ExportFileP2D(dlg.FileName);

                    if (status)
                        MessageBox.Show(GetString(-667032687 ^ 1318815818 ^ -1767453795) + dlg.FileName);

                    if (File.Exists(dlg.FileName))
                        m_fileName = dlg.FileName;
                }
                frm.Dispose();
            }
            dlg.Dispose();
        }
        /// <summary>
        /// Reads records laid out as ExportFileLDB writes them. After any comment lines starting
        /// with *, #, $ or !, one record line is read and passed over. Next comes a line of at
        /// least two fields whose first field is the node count, and then that many node lines of
        /// x, y and optional z. Only counts above one start a spline. Errors while reading are
        /// written to the console and end the read, while errors opening the file are shown to the
        /// user. Returns false only when the file does not exist.
        /// </summary>
        public bool ImportFileLDB(string fileName)
        {
            if (!File.Exists(fileName)) return false;

            string[] strs;
            Spline spline = null; 
            try
            {
                string sText;
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        while (!sr.EndOfStream)
                        {
                            sText = sr.ReadLine().Trim();
                            // skip comment lines
                            while (!sr.EndOfStream && !string.IsNullOrEmpty(sText) && (sText[0] == '*' || sText[0] == '#' || sText[0] == '$' || sText[0] == '!'))
                                sText = sr.ReadLine().Trim();

                            sText = sr.ReadLine();
                            strs = Regex.Split(sText.Trim(), GetString(unchecked(1525325642 - -914271059) ^ -1855370187));
                            if (strs.Length > 1)
                            {
                                int np = Utilities.ParseInt(strs[0], 0, "");
                                if (np > 1)
                                {
                                    spline = new Spline();
                                    // extract control points
                                    for (int i = 0; i < np; i++)
                                    {
                                        sText = sr.ReadLine();
                                        strs = Regex.Split(sText.Trim(), GetString(527848753 ^ 527848345));
                                        if (strs.Length > 1)
                                        {
                                            double x = 0, y = 0, z = 0;
                                            if (strs.Length > 2)
                                                double.TryParse(strs[2], out z);
                                            // A node is kept only when both x and y parse, and it
                                            // is converted to the primary system when a transform
                                            // exists. A missing or unparsable z becomes 0.
                                            if (double.TryParse(strs[0], out x) && double.TryParse(strs[1], out y))
                                            {
                                                // check zone
                                                if (m_coordtran != null)                                            
                                                    m_coordtran.ToPrimary(out x, out y, x, y);
                                                spline.Add(new Point3D(x, y, z));
                                            }
                                        }
                                    }
                                    spline.Parent = this;
                                    Add(spline);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.Write(GetString(778933192 ^ 778908540) + ex.Message);
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
            // The triangulation is rebuilt once after all splines are read, because Add alone does
            // not rebuild it.
            UpdateTriangle();
            m_fileName = fileName;
            return true;
        }
        
        /// <summary>
        /// Reads x, y and optional z lines, where marker lines separate the splines: two line
        /// prefixes and one whole-line keyword, compared in upper case. At each marker and at the
        /// end of the file, the points gathered since the last marker become one spline through
        /// AddSpline, so even a single point forms a spline. Blank lines and lines whose first two
        /// fields are not numbers are skipped. Returns false only when the file is missing.
        /// </summary>
        public bool ImportFileP2D(string fileName)
        {
            if (!File.Exists(fileName)) return false;

            string[] strs;
            string sText = "";
            double x, y, z;
            List<Point3D> plist = new List<Point3D>();
           
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        sText = sr.ReadLine().Trim();
                        if (sText.StartsWith(GetString(-710900204 ^ -710924590)) || sText.StartsWith(GetString(-2130204973 ^ -2130246113)) || sText.ToUpper().Trim() == GetString(unchecked(1189073019 + 299803130) ^ 1488900775))
                        {
                            if (plist.Count > 0)
                            {
                                AddSpline(plist);
                                plist.Clear();
                            }
                            continue;
                        }
                        if (string.IsNullOrEmpty(sText)) continue;

                        strs = Regex.Split(sText, GetString(-748495839 ^ -748496247));
                        if (strs.Length > 1)
                        {
                            if (double.TryParse(strs[0], out x) && double.TryParse(strs[1], out y))
                            {
                                z = 0;
                                if (strs.Length > 2) double.TryParse(strs[2], out z);
                                // Each point is converted into the primary system before it is
                                // stored.
                                if (m_coordtran != null)                               
                                    m_coordtran.ToPrimary(out x, out y, x, y);                                                                       

                                    plist.Add(new Point3D(x, y, z));


                            }
                        }
                    }
                    if (plist.Count > 0)
                    {
                        AddSpline(plist);
                        plist.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }

            m_fileName = fileName;
            return true;
        }
      
        /// <summary>
        /// Writes each spline as a record line numbered 1, 2 and so on, then a line with its node
        /// count and the dimension 2, then one x, y line per node. Nodes are converted from the
        /// primary system into the secondary zone when a transform is set, and z is not written.
        /// Returns true only after the whole file has been written; on an exception the error is
        /// shown and false is returned.
        /// </summary>
        public bool ExportFileLDB(string fileName)
        {
            bool status = false;
            int nnode;
            int nspline = 0;

            try
            {
                double x, y;
                using (StreamWriter sr = new StreamWriter(fileName))
                {
                    foreach (object obj in m_objects)
                    {
                        if (obj is Spline)
                        {
                            nspline ++;
                            Spline spline = (obj as Spline);
                            nnode = spline.Controls.Count;
                            sr.WriteLine(GetString(unchecked(-(-802676743)) ^ 802635995), nspline);    // spline number
                            sr.WriteLine(GetString(-753834057 ^ 2076477289 ^ -1462419408), nnode, 2);              // num of nodes, control points dimension

                            for (int i = 0; i < nnode; i++)
                            {
                                Point3D p = spline.Controls[i];
                                if (m_coordtran != null)                                
                                    m_coordtran.FromPrimary(p.X, p.Y, out x, out y);                                
                                else
                                {
                                    x = p.X; y = p.Y;
                                }
                                sr.WriteLine(GetString(-973872551 >> 3 ^ -121709403), x, y);
                            }
                        }
                    }
                }
                status = true;

            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
            return status;
        }
        /// <summary>
        /// Uses the same traversal and coordinate conversion as ExportFileLDB, but each spline gets
        /// a numbered header line, its x, y lines and a closing line, with no node count.
        /// </summary>
        public bool ExportFileP2D(string fileName)
        {
            bool status = false;
            int nnode;
            int nspline = 0;

            try
            {
                double x, y;
                using (StreamWriter sr = new StreamWriter(fileName))
                {
                    foreach (object obj in m_objects)
                    {
                        if (obj is Spline)
                        {
                            nspline++;
                            Spline spline = (obj as Spline);
                            nnode = spline.Controls.Count;
                            sr.WriteLine(GetString(-979539361 << 4 ^ 1507198252), nspline);    // spline number
                            for (int i = 0; i < nnode; i++)
                            {
                                Point3D p = spline.Controls[i];
                                if (m_coordtran != null)
                                    m_coordtran.FromPrimary(p.X, p.Y, out x, out y);
                                else
                                {
                                    x = p.X; y = p.Y;
                                }
                                sr.WriteLine(GetString(-748495839 ^ -748520241), x, y);
                            }
                            sr.WriteLine(GetString(unchecked(-602619929 + -708005354) ^ -1310600901));
                        }
                    }
                }
                status = true;

            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
            return status;
        }



        public override string GetInfo()
        {
            // The summary counts all objects in the layer.
            return string.Format(GetString(587445569 ^ -1964034138 ^ -1444142105), m_objects.Count);
        }
        /// <summary>
        /// Builds a layer with id 0 and type Polyline2D from a JSON object; any missing key leaves
        /// the default in place. The color is read as hex, and the first two extent values set the
        /// X limits and the next two the Y limits, each pair only when both values parse. Splines
        /// are added through Add, so their ends snap together and widen the bounds, and the
        /// triangulation is rebuilt once after all of them.
        /// </summary>
        public static SplineLayer FromJSON(Viewer viewer, JObject obj)
        {
            SplineLayer layer = new SplineLayer(viewer, 0);
            layer.Type = LayerType.Polyline2D;
            if (obj.ContainsKey(GetString(-710900204 ^ -710924456)))
                layer.Name = (obj[GetString(~-1546326241 ^ 1546367404)]).ToString();

            if (obj.ContainsKey(GetString(-942801692 << 5 ^ -104907304)))
            {
                string strColor = (obj[GetString(-1285479248 ^ -1040590850 ^ 1922585110)]).ToString();
                layer.LineStyle.Color = ColorRamp.HexToColor(strColor);
            }

            if (obj.ContainsKey(GetString(778933192 ^ 778937376)))
            {
                // read extent
                JArray arrext = JArray.Parse((obj[GetString(1191104363 ^ 1191114883)]).ToString());
                // With fewer than four extent values, the bounds are left untouched.
                if (arrext.Count > 3)
                {
                    double x0, x1;
                    
                    if (double.TryParse((arrext[0]).ToString(), out x0) && double.TryParse((arrext[1]).ToString(), out x1))
                        layer.Bounds.SetLimX(x0, x1);

                    if (double.TryParse((arrext[2]).ToString(), out x0) && double.TryParse((arrext[3]).ToString(), out x1))
                        layer.Bounds.SetLimY(x0, x1);
                }
            }
            if (obj.ContainsKey(GetString(-753834057 ^ 2076477289 ^ -1462419016)))
            {
                foreach (JToken objnode in JArray.Parse((obj[GetString(116573156 ^ 116548226)]).ToString()))
                {
                    Spline spline = Spline.FromJSON((JObject)objnode);
                    layer.Add(spline);
                }
                layer.UpdateTriangle();
            }
            return layer;
        }
        /// <summary>
        /// Writes the name, a fixed type string, the color's ARGB value passed through a format
        /// string, the bounds, and each spline's own JSON in list order. Objects that are not
        /// splines are left out.
        /// </summary>
        public JObject ToJSON()
        {
            JArray j_spline = new JArray();
            for (int i = 0; i < m_objects.Count; i++)
            {
                if (m_objects[i] is Spline)
                {
                    j_spline.Add((m_objects[i] as Spline).ToJSON());
                }
            }
            return new JObject()
            {
                [GetString(1413307526 ^ 1413348810)] = Name,
                [GetString(-965466887 >> 5 ^ -30156545)] = GetString(140242155 ^ 140201363),
                [GetString(unchecked(1262018005 - 1646246638) ^ -384203841)] = string.Format(GetString(116573156 ^ 116573142), LineStyle.Color.ToArgb()),
                [GetString(1258307930 ^ 1258321586)] = m_bounds.ToJSON(),
                [GetString(-965466887 >> 5 ^ -30212031)] = j_spline,
                

            };
        }

        /// <summary>
        /// Menu texts, file filters, extensions, separators, format strings and JSON keys in this
        /// class are all fetched here by integer id.
        /// </summary>
        static string GetString(int id)
        {
            return HiddenStrings.CoreStrings.Get(id);
        }

    }
}
