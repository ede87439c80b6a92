// Purpose: List of Labels (points) 
// All labels have same set of options and style

using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
	#region List of Labels
	[Serializable]
	public class LabelList : IList<TextLabel>
	{
		/// <summary>
		/// Identifier written to and read back from the "ID" key by the ini methods; it does not
		/// affect drawing or hit testing.
		/// </summary>
		int m_id;						//List Id
		/// <summary>
		/// Style shared by the list; the Style setter assigns this same instance to every label, so
		/// changing one of its options changes all labels that still hold it.
		/// </summary>
		LabelStyle m_style;
		/// <summary>
		/// Backing store for the IList members; the third constructor keeps the caller's list
		/// instance rather than copying it, so later changes made through either reference are seen
		/// by both.
		/// </summary>
		List<TextLabel> m_list;			//List of TextLabels

		public LabelList()
		{
			m_style = new LabelStyle();
			m_list  = new List<TextLabel>();
		}

		public LabelList(int id)
		{
			m_style = new LabelStyle();
			m_list  = new List<TextLabel>();
			m_id = id;
		}

		public LabelList(int id, LabelStyle style, List<TextLabel> textlist)
		{
			m_style = new LabelStyle();
			m_list  = new List<TextLabel>();
			m_id    = id;
			m_style = style;
			m_list  = textlist;
		}
		
		#region Properties...

		public int ID 
		{
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// Reports 0 instead of throwing when the backing list is null.
		/// </summary>
		public int Count
		{
			get 
			{ 
				if (m_list != null) 
					return m_list.Count;
				else
					return 0;
			}
		}
		
		public LabelStyle Style 
		{
			get { return m_style; }
			set 
			{
				// Each label gets a reference to the same style object rather than a copy.
				m_style = value;
				foreach (TextLabel tl in m_list)
					tl.Style = m_style;
			}
		}

		public List<TextLabel> Labels 
		{
			get { return m_list; }
		}

		/// <summary>
		/// Out-of-range reads return null instead of throwing, and out-of-range writes are ignored,
		/// so callers must check for null rather than catch exceptions.
		/// </summary>
		public TextLabel this[int index]
		{
			get 
			{
				if (index < 0 || index >= m_list.Count) return null;
				return m_list[index]; 
			}
			set 
			{
				if (index >= 0 && index < m_list.Count)
					m_list[index] = value; 
			}
		}
		#endregion

		#region Class methods...

		public void AddLabel(double x, double y, double z, string text, TextLabel prototype = null)
		{
			// This constructor is not given the list's style, so unless a prototype is passed the
			// label keeps whatever style TextLabel gives it by default.
			TextLabel lbl = new TextLabel(x, y, z, text);
			lbl.Parent = this;
			m_list.Add(lbl);
			// Prototype values are applied after the label is already in the list, and they
			// replace the style it had; the offset is copied into a new PointF, while the symbol
			// and style references are shared with the prototype.
			if (prototype != null)
			{//Copy other properties from prototype
				lbl.Offset = new PointF(prototype.Offset.X, prototype.Offset.Y);
				lbl.Symbol = prototype.Symbol;
				lbl.Style  = prototype.Style;
			}
		}

		public void AddLabel(Point3D pt, string text, TextLabel prototype = null)
		{
			// This overload passes the list's shared style to the label, so without a prototype it
			// matches the rest of the list.
			TextLabel lbl = new TextLabel(pt, text, m_style);
			lbl.Parent = this;
			m_list.Add(lbl);
			if (prototype != null)
			{//Copy other properties from prototype
				lbl.Offset = new PointF(prototype.Offset.X, prototype.Offset.Y);
				lbl.Symbol = prototype.Symbol;
				lbl.Style  = prototype.Style;
			}
		}

		public void AddLabel(Point3D pt, string text, TextAlign align, float angle = 0)
		{
			// Alignment is written into the label's own style object; a new style is created only
			// when the label has none.
			TextLabel lbl = new TextLabel(pt.X, pt.Y, pt.Z, text);
			lbl.Parent = this;
			lbl.Angle = angle;
			if (lbl.Style == null) lbl.Style = new LabelStyle();
			lbl.Style.Align = (int)align;
			m_list.Add(lbl);
		}

		public void Draw(Viewer viewer, bool isView3D = false)
		{
			// An exception from the viewer for one label ends the loop, and it is caught and
			// discarded, so the labels after it are not written in that pass.
			try {
				foreach (TextLabel lbl in m_list)
					viewer.WriteLabel(lbl, isView3D);
			}
			catch {
			}
		}

		public object GetObjectAtPoint(Point3D point, float tolerance)
		{
			if (m_list == null) return null;
			// Labels are tested in list order and the first one whose bounds hold the point within
			// the tolerance wins, so where labels overlap the earlier one is returned.
			foreach (TextLabel label in m_list)
			{
				if (label.IsPointInBounds(point, tolerance)) return label;
			}
			return null;
		}
		#endregion
		//===================================

		#region Implementation of IList<TextLabel>...

		public void Clear()
		{
			m_list.Clear();
		}
	
		public void Add(TextLabel label)
		{
			// Parent is set so the label can reach its owning list; Insert below adds without
			// setting it.
			label.Parent = this;
			m_list.Add(label);
		}

		public void Insert(int idx, TextLabel label)
		{
			m_list.Insert(idx, label);
		}

		public void RemoveAt(int idx)
		{
			m_list.RemoveAt(idx);
		}

		public bool Remove(TextLabel label)
		{
			return m_list.Remove(label);
		}

		public bool Contains(TextLabel label)
		{
			return m_list.Contains(label);
		}

		public int IndexOf(TextLabel label)
		{
			return m_list.IndexOf(label);
		}

		public void CopyTo(TextLabel[] labels, int idx)
		{
			m_list.CopyTo(labels, idx);
		}

		public bool IsReadOnly
		{
			get { return false; }
		}
		#endregion

		//============================================

		#region Implementation of the IEnumerable<TextLabel> interface

		public IEnumerator<TextLabel> GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion

		//============================================

		#region Serizialize to/from file...

		public void WriteIniFile(StreamWriter fo, string section, string prefix)
		{
			// A prefix without a trailing dot gets one, so "LABELS" and "LABELS." both produce
			// keys such as "LABELS.ID" and "LABELS.COUNT"; an empty or null prefix is left as it
			// is.
			if (!String.IsNullOrEmpty(prefix) && !prefix.EndsWith("."))
				prefix += ".";

			fo.WriteLine(prefix + "ID", m_id);
			fo.WriteLine(prefix + "COUNT", Count);
			//1. Write shared style options...
			Style.WriteIniFile(fo, section, prefix);

			//2. Write individual label parameters...
			for (int i = 0; i < m_list.Count; i++)
				m_list[i].WriteIniFile(fo, section, string.Format(prefix + "{0}", i + 1));
		}

		/// <summary>
		/// Keys are written in the order ID, COUNT, shared style, then one block per label, the
		/// same order ReadIniFile consumes them in.
		/// </summary>
		public void WriteIniFile(IniFile fi, string section, string prefix)
		{
			if (!String.IsNullOrEmpty(prefix) && !prefix.EndsWith("."))
				prefix += ".";

			fi.WriteInteger(section, prefix + "ID", m_id);
			fi.WriteInteger(section, prefix + "COUNT", Count);

			//1. Write shared style options...
			Style.WriteIniFile(fi, section, prefix);

			//2. Write individual label parameters...
			for (int i = 0; i < m_list.Count; i++)
				m_list[i].WriteIniFile(fi, section, prefix + string.Format("{0}", i + 1));
		}


		/// <summary>
		/// The style is read into the existing style object; COUNT decides how many numbered label
		/// blocks are read, and a missing COUNT gives 0, which leaves the list empty.
		/// </summary>
		public void ReadIniFile(IniFile fi, string section, string prefix)
		{
			if (!String.IsNullOrEmpty(prefix) && !prefix.EndsWith("."))
				prefix += ".";

			this.m_id = fi.ReadInteger(section, prefix + "ID", 0);
			int count = fi.ReadInteger(section, prefix + "COUNT", 0);

			//1. Read shared style options...
			Style.ReadIniFile(fi, section, prefix);

			//2. Read individual label parameters...
			m_list.Clear();
			for (int i = 0; i < count; i++)
			{
				TextLabel lbl = new TextLabel();
				lbl.ReadIniFile(fi, section, string.Format(prefix + "{0}", i + 1));
				// Each loaded label gets this list as its parent, as Add does.
				lbl.Parent = this;
				m_list.Add(lbl);
			}
		}
		#endregion
	}
	#endregion

	//==============================================================================

	#region LabelLayer Class
	public class LabelLayer : Layer
	{
		/// <summary>
		/// Not read or written by this class's ini methods; only the point color is saved.
		/// </summary>
		protected Color m_label_color = Color.Black;
		/// <summary>
		/// Color used by DrawPoints for the point markers and saved under the POINT color key.
		/// </summary>
		protected Color m_point_color = Color.Black;

		/// <summary>
		/// Counter for ids handed out by Add; it is pre-incremented, so the first label added there
		/// gets id 1.
		/// </summary>
		protected  int m_id;
		/// <summary>
		/// When true, Draw also renders the points in m_objects; it is saved and read as 1 or 0
		/// under POINT.VISIBLE.
		/// </summary>
		public     bool IsPointVisible = false;

		//==================================================

		#region Constructors and public methods

		public LabelLayer(int id, bool isView3D = false) : base(id)
		{
			m_type = LayerType.Labels;
			m_isView3D = isView3D;
			// Marked as labeled so that Draw will render the label list.
			this.m_labeled = true;		//Flag labeled (do not show "Add labels" in popup
			this.m_legend = false;		//No legend in the chart view
			this.ClearDisplayList();
			this.InitContexMenu();
		}

		//Add new text label
		public void Add(string text, double x, double y, double z, float angle = 0)
		{
			// Clearing the label display-list id marks the labels for rebuilding.
			TextLabel lbl = new TextLabel(text, x, y, z, ++m_id, angle);
			this.m_label_list.Add(lbl);
			this.m_gl_label = -1;
			ReDraw();
		}

		//Finds if user hits any point object in the layer (mouse position in model coordinates)
		public override object GetObjectAt(Point3D point, float tol)
		{
			if (m_label_list == null) return null;
			return m_label_list.GetObjectAtPoint(point, tol);
		}

		//Opens point label properties editing dialog form...
		public bool EditLabel(TextLabel lbl)
		{
			// On OK the layer takes the dialog's Labels list in place of its own, then redraws and
			// refreshes the manager; on Cancel nothing changes and false is returned.
			frmLabelOptions dlg = new frmLabelOptions(m_label_list, lbl, 2);		//3rd parameter for the 2nd tab
			dlg.StartPosition = FormStartPosition.CenterParent;
			if (dlg.ShowDialog() == DialogResult.OK)
			{//Refresh the labels after any change and re-draw the layer
				this.m_label_list = dlg.Labels;
				this.ReDraw();
				m_manager.RefreshData(null);
				return true;
			}
			return false;
		}

		//Copy existing point at the specified position
		public void CopyLabel(TextLabel original, Point3D position)
		{
			if (original == null) return;

			// Only the position is replaced afterwards; the new label takes the caller's Point3D
			// instance itself, so later changes to that point move the copy too.
			TextLabel lbl = Utilities.DeepClone<TextLabel>(original);
			lbl.Position = position;
			m_label_list.Add(lbl);
			ReDraw();
		}

		//Move existing point to the specified position
		public void MoveLabel(TextLabel original, Point3D position)
		{
			if (original == null) return;
			// Coordinates are copied into the label's existing Position object instead of
			// replacing it, so anything else holding that Point3D sees the move.
			original.Position.X = position.X;
			original.Position.Y = position.Y;
			original.Position.Z = position.Z;
			ReDraw();
		}


		//Create new point at the specified position
		public void CreateLabel(Point3D pt, string text = "New Label")
		{
			if (m_label_list == null) m_label_list = new LabelList();
			// The id is one more than the current count, for example 4 when three labels exist; it
			// does not use or advance the m_id counter that Add uses.
			int id = m_label_list.Count + 1;
			TextLabel lbl = new TextLabel(text, pt.X, pt.Y, pt.Z, id);
			m_label_list.Add(lbl);
			ReDraw();
			// The label is already added and drawn before the dialog opens, so it stays in the
			// list even if the dialog is cancelled.
			EditLabel(lbl);
		}

		//Delete existsing point
		public void DeleteLabel(TextLabel point)
		{
			if (point != null)
			{
				m_label_list.Remove(point);
				ReDraw();
			}
		}
		#endregion

		//=============================================================================

		#region Drawing/Editing methods...

		//Draw the labels layer in OpenGL viewport
		public override void Draw(Viewer viewer)
		{
			// Once a pass finishes, IsReDrawn is true and Draw does nothing more until that flag
			// is set back to false.
			if (m_visible == false || IsReDrawn == true)
				return;

			if (IsPointVisible)
			{//Create/Draw point display list...
				// The point display list is built only while its id is negative; in animation mode
				// the points are drawn directly without being recorded into a list.
				if (m_gl_id < 0)
				{
					if (!viewer.IsAnimate) this.BeginDisplayList();
					DrawPoints();
					if (!viewer.IsAnimate) this.EndDisplayList();
				}
				CallDisplayList();
			}

			// Labels are drawn after the points, so they appear on top of the markers.
			if (m_labeled && m_label_list != null && m_label_list.Count > 0)
				m_label_list.Draw(viewer, m_isView3D);

			IsReDrawn = true;
		}

		//The method iterates through the entire point list and draws all visible points
		public void DrawPoints()
		{
			// Draws the layer's m_objects points, not the label positions, using the layer's point
			// size and smoothing settings.
			GL.Color4(m_point_color);
			//2D DRAWING
			if (m_smooth)
				GL.Enable(EnableCap.PointSmooth);
			else
				GL.Disable(EnableCap.PointSmooth);
			GL.PointSize(m_size);
			GL.Begin(PrimitiveType.Points);

			foreach (Point3D pt in m_objects)
				GL.Vertex3(pt.X, pt.Y, pt.Z);

			GL.End();
		}

		//Will be call if there are chenges in the layer and re-draw (after edit or other change)
		public override void ReDraw()
		{
			// Only the label display list is released, and its id is set to -1 so it is rebuilt
			// later; the point display list is left as it is.
			if (this.m_gl_label > 0)
				GL.DeleteLists(this.m_gl_label, 1);
			this.m_gl_label = -1;
		}
		#endregion

		//=============================================================================

		#region Layer Right Click Context Menu

		//Create context menu for the current layer
		public override ContextMenu InitContexMenu()
		{
			m_menu = new ContextMenu();
			m_menu.MenuItems.Add(new MenuItem("Properties...", new System.EventHandler(this.ChangePropertiesClick)));

			// A "-" entry adds a separator line to a WinForms context menu.
			m_menu.MenuItems.Add("-");

			m_menu.MenuItems.Add(new MenuItem("Import Labels...", new System.EventHandler(this.ImportDataClick)));
			m_menu.MenuItems.Add(new MenuItem("Export Labels...", new System.EventHandler(this.ExportDataClick)));

			m_menu.MenuItems.Add("-");
			m_menu.MenuItems.Add(new MenuItem("Remove Labels Layer", new System.EventHandler(this.RemoveLayerClick)));
			return m_menu;
		}

		//Show Change Properties Editing dialog forms (first with the General tab)
		public override void ChangePropertiesClick(object sender, System.EventArgs e)
		{
			try
			{
				// No label is passed, so the dialog opens for the list as a whole.
				frmLabelOptions dlg = new frmLabelOptions(m_label_list, null, 2);		//3rd parameter for the 2nd tab
				Utilities.SetControlCenter(Manager.Parent, dlg);
				if (dlg.ShowDialog(this.Manager.Parent) == DialogResult.OK)
				{//Refresh the labels after any change and re-draw the layer
					this.m_label_list = dlg.Labels;
					this.ReDraw();
					m_manager.RefreshData(null);
					OnPropertiesChanged(sender, e);
				}
			}
			catch (Exception ex){ string str = ex.Message; }
		}
		#endregion

		//=============================================================================

		#region Public Label methods...

		public static LabelList LabelListClone(LabelList list)
		{
			// Position and offset get new objects, while style and symbol references are shared
			// with the source; a null style or symbol is replaced by a new default one.
			LabelList clone = new LabelList();
			foreach(TextLabel lbl in list)
			{
				TextLabel txt = new TextLabel();
				txt.ID = lbl.ID;
				txt.Parent = lbl.Parent;
				txt.Bounds = lbl.Bounds;
				txt.Text = lbl.Text;
				txt.Visible = lbl.Visible;
				txt.Position = new Point3D(lbl.Position.X, lbl.Position.Y, lbl.Position.Z);
				txt.Angle = lbl.Angle;
				txt.Offset = new PointF(lbl.Offset.X, lbl.Offset.Y);
				txt.Style = (lbl.Style != null) ? lbl.Style : new LabelStyle();
				txt.ShowSymbol = lbl.ShowSymbol;
				txt.Symbol = (lbl.Symbol != null) ? lbl.Symbol : new SymbolObject();
				// Add sets Parent to the clone, replacing the source parent copied above.
				clone.Add(txt);
			}
			return clone;
		}
		#endregion

		//=============================================================================

		#region Import/Export Point Data...

		//Show Add Label Data dialog
		public void ImportDataClick(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "Label data file (*.txt)|*.txt";
				dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// LoadFromFile picks text or ini parsing from the extension; for an ini file
					// the labels are replaced by what the file holds.
					this.LoadFromFile(dlg.FileName);
					this.ReDraw();
					m_manager.RefreshData(null);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Add Point Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		//Export labels to a text or ini file
		public void ExportDataClick(object sender, System.EventArgs e)
		{
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = "XYZ data file (*.txt)|*.txt|Any File (*.*)|*.*";
				dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(dlg.FileName));

					// A .txt or .dat extension gives the plain "X Y text" format; any other
					// extension gets the ini key format written into the GEOMETRY section.
					string aExt = System.IO.Path.GetExtension(dlg.FileName).ToLower();
					if (aExt == ".txt" || aExt == ".dat")
						this.ExportToFile(dlg.FileName);
					else
					{
						try
						{
							using (StreamWriter fo = new StreamWriter(dlg.FileName))
								WriteIniFile(fo, "GEOMETRY");
						}
						catch(Exception error)
						{
							CommonLib.ShowReadWriteFileError(dlg.FileName, error, true);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Export Point Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region...Ascii Import/Export methods...

		//Import label data from ASCII file
		public void ImportFromFile(string fileName)
		{
			if (!File.Exists(fileName)) return;
			string label = "";
			// Import replaces the current labels instead of adding to them.
			m_label_list.Clear();
			StreamReader fi = new StreamReader(fileName);
			try 
			{
				while (!fi.EndOfStream)
				{
					string line = fi.ReadLine().Trim();
					// The pattern splits on tabs, commas with or without trailing spaces, and runs
					// of spaces.
					string[] values = Regex.Split(line, "\t|, *|,| +|\t");
					// Comment lines and lines with fewer than three fields are skipped, so a line
					// holding only X and Y adds no label.
					if (!line.StartsWith("#") && values.Length > 2)
					{//Load X, Y, Zvalues if any...
						double X, Y, Z = 0;
						if (double.TryParse(values[0], out X) && double.TryParse(values[1], out Y))
						{
							// Trace: "1 2 3 Well A" gives Z = 3 and label "Well A"; "1 2 Top"
							// leaves Z at 0 and gives label "Top"; "1 2 3" uses every field, so i
							// steps back to 2 and the label is "3".
							int i = 2;
							if (values.Length > 2 && double.TryParse(values[2], out Z)) ++i;
							if (i == values.Length) --i;	//all values used show as label
							label = String.Join(" ", values.Skip(i));	
							// Add assigns the next id from m_id and marks the labels for redraw.
							Add(label, X, Y, Z);
							// Only X and Y widen the layer bounds; Z is not checked.
							m_bounds.Check(X, Y, false);
						}
					}
				}
			}
			finally { fi.Close(); }
			// The file name is recorded only after the whole file has been read without an
			// exception.
			m_fileName = fileName;
		}

		//Export labels (position and text) to Ascii file
		public void ExportToFile(string fileName)
		{
			StreamWriter writer = new StreamWriter(fileName);
			try
			{
				foreach (TextLabel label in m_label_list)
				{
					// Z is not written, so importing the file again reads Z as 0 unless the label
					// text begins with a number.
					writer.Write("{0} {1} ", label.Position.X, label.Position.Y);
					writer.WriteLine(label.Text);
				}
			}
			finally
			{
				writer.Close();
			}
		}
		#endregion

		//===============================

		#region Import/Export Layer Implementation of the Abstract class methods...

		//Load labels layer from file (text or ini format)
		public override void LoadFromFile(string fileName, object options = null)
		{
			// Extensions are compared in lower case; a file that is not .txt, .dat or .ini loads
			// nothing, but the display list is still cleared.
			string ext = System.IO.Path.GetExtension(fileName).ToLower();
			if (ext == ".txt" || ext == ".dat")
				ImportFromFile(fileName);
			else if (ext == ".ini")
			{
				using (IniFile fi = new IniFile(fileName))
					ReadIniFile(fi, "GEOMETRY");
			}
			this.ClearDisplayList();
		}

		/// <summary>
		/// The base layer keys come first, then the layer type, name and point settings, then the
		/// labels under the "LABELS." prefix.
		/// </summary>
		public override void WriteIniFile(StreamWriter fo, string section)
		{
			base.WriteIniFile(fo, section);
			fo.WriteLine("Type", "LABELS");
			fo.WriteLine("Name", this.Name);
			fo.WriteLine("Scripts", "");
			fo.WriteLine("Settings", "");
			IniWriter.WriteColor(fo, "POINT.Color", m_point_color);
			fo.WriteLine("POINT.VISIBLE", this.IsPointVisible ? 1 : 0);
			m_label_list.WriteIniFile(fo, section, "LABELS.");
		}

		public override void WriteIniFile(IniFile fi, string section)
		{
			base.WriteIniFile(fi, section);
			fi.WriteString(section, "Type", "LABELS");
			fi.WriteString(section, "Name", this.Name);
			fi.WriteString(section, "Scripts", "");
			fi.WriteString(section, "Settings", "");
			fi.WriteColor(section, "POINT.COLOR", m_point_color);
			fi.WriteInteger(section, "POINT.VISIBLE", this.IsPointVisible ? 1 : 0);
			m_label_list.WriteIniFile(fi, section, "LABELS.");
		}

		/// <summary>
		/// Reads back the keys written by the IniFile overload; POINT.VISIBLE counts as visible
		/// only when it is exactly 1.
		/// </summary>
		public override void ReadIniFile(IniFile fi, string section)
		{
			base.ReadIniFile(fi, section);
			Name = fi.ReadString(section, "Name", "");
			m_point_color = fi.ReadColor(section, "POINT.COLOR", Color.Black);
			IsPointVisible = fi.ReadInteger(section, "POINT.VISIBLE", 0) == 1;
			m_label_list.ReadIniFile(fi, section, "LABELS.");
		}
		#endregion
		#endregion
	}
	#endregion
}
