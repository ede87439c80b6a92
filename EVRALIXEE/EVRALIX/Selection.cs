/*
 * Holds the current picks for one model: grid cells, points, 3D objects, ship items and
 * SelectedObject wrappers, kept in one list. Most mutators raise OnChanged with null sender and
 * args. Cells also carry an IsSelected flag. AddCells, Invert and CreateOutline keep those flags
 * in step with the list, but Add, Remove and loading do not. The picked cells can be turned into a
 * transect, a polyline or an outline, saved to or reloaded from a text file, exported with layer
 * values, and drawn with OpenGL. Set Model before calling AddCells, Invert or LoadSelection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;

using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
	public class Selection : IEnumerable<object>
	{
		/// <summary>
		/// The live store. The Objects setter can replace it with a caller's own list.
		/// </summary>
		protected List<object> m_objects;
		protected EFDC.Model m_model;

		public EFDC.Model Model
		{
			get { return m_model; }
			set
			{
				// A new model empties the list, so cells of one model are not kept under another.
				// This raises no OnChanged and leaves the cells' IsSelected flags unchanged.
				if (m_model != value)
				{
					m_model = value;
					m_objects.Clear();
				}
			}
		}

		public event EventHandler<EventArgs> OnChanged;

		public object this[int index]
		{
			get
			{
				// An out-of-range read returns null instead of throwing. An out-of-range write is
				// ignored, and no write raises OnChanged.
				if (index < 0 || index >= m_objects.Count) return null;
				return m_objects[index];
			}
			set
			{
				if (index >= 0 && index < m_objects.Count)
				{
					m_objects[index] = value;
				}
			}
		}

		public object Last
		{
			get
			{
				if (m_objects != null && m_objects.Count > 0) return m_objects[m_objects.Count - 1];
				return null;
			}
		}

		public List<object> Objects
		{
			get { return m_objects; }
			set
			{
				// Count and Last check for a null list; most other members use the list directly.
				m_objects = value;
				if (OnChanged != null) OnChanged(null, null);
			}
		}

		public int Count
		{
			get
			{
				if (m_objects != null) return m_objects.Count;
				return 0;
			}
		}

		public Selection()
		{
			m_objects = new List<object>();
		}

		public bool IsSelectionObject(int idx = 0)
		{
			return m_objects != null && m_objects.Count > idx && m_objects[idx] is SelectedObject;
		}

		public void Clear(bool handle = false)
		{
			m_objects.Clear();
			// Listeners are told only when handle is true.
			if (handle && OnChanged != null) OnChanged(null, null);
		}

		public void Add(object item)
		{
			// Nulls and items already present are skipped, yet OnChanged still fires.
			if (item != null && !m_objects.Contains(item)) m_objects.Add(item);
			if (OnChanged != null) OnChanged(null, null);
		}

		public void AddRange(object[] objects)
		{
			// Unlike Add, the AddRange overloads keep duplicates and nulls.
			m_objects.AddRange(objects);
			if (OnChanged != null) OnChanged(null, null);
		}

		public void AddRange(List<object> objects)
		{
			m_objects.AddRange(objects);
			if (OnChanged != null) OnChanged(null, null);
		}

		public void AddRange(Selection objects)
		{
			m_objects.AddRange(objects);
			if (OnChanged != null) OnChanged(null, null);
		}

		public void Insert(int index, object layer)
		{
			m_objects.Insert(index, layer);
			if (OnChanged != null) OnChanged(null, null);
		}

		public void Remove(object layer)
		{
			// OnChanged fires even when layer was not in the list.
			m_objects.Remove(layer);
			if (OnChanged != null) OnChanged(null, null);
		}

		public void RemoveAt(int index)
		{
			// Only an actual removal raises OnChanged.
			if (index >= 0 && index < m_objects.Count)
			{
				m_objects.RemoveAt(index);
				if (OnChanged != null) OnChanged(null, null);
			}
		}

		public void AddCells(EFDC.Cell first, EFDC.Cell last)
		{
			// Marks the cells on a straight run from first to last. The longer of the column and
			// row spans sets the number of steps, and each step rounds its share of the shorter
			// span. Example: first at column 2, row 3 and last at column 6, row 5 gives cc = 4, rr
			// = 2 and max = 4. Columns run 2 to 6, and rows are 3 plus Round of 0, 0.5, 1, 1.5, 2,
			// which gives 3, 3, 4, 5, 5, because Math.Round sends halves to the even integer.
			int r1 = first.Row, c1 = first.Col, r2 = last.Row, cc = last.Col - c1, rr = r2 - r1;
			// Held as double so k * cc / max divides in floating point. When first and last are
			// the same cell max is held at 1, so both offsets stay 0 and that cell is picked.
			double max = Math.Max(1, Math.Abs(cc) > Math.Abs(rr) ? Math.Abs(cc) : Math.Abs(rr));

			for (int k = 0; k <= max; k++)
			{
				int c = c1 + (int)Math.Round(k * cc / max);
				int r = r1 + (int)Math.Round(k * rr / max);
				// Positions with no cell are skipped. A cell already in the list is still flagged
				// as selected.
				EFDC.Cell cell = m_model.Grid.Cell(c, r);
				if (cell != null && !m_objects.Contains(cell)) m_objects.Add(cell);
				if (cell != null) cell.IsSelected = true;
			}
			if (OnChanged != null) OnChanged(null, null);
		}

		public void Invert()
		{
			if (m_model != null)
			{
				// The new list holds every grid cell that is not listed now, so any non-cell
				// objects are dropped. Each cell's flag is flipped on its own rather than set from
				// membership.
				List<object> objects = new List<object>();
				foreach (EFDC.Cell cell in m_model.Grid.Cells)
				{
					if (!m_objects.Contains(cell)) objects.Add(cell);
					cell.IsSelected = !cell.IsSelected;
				}
				m_objects = objects;
				if (OnChanged != null) OnChanged(null, null);
			}
		}

		public EFDC.Cell AsGridCell()
		{
			// Returns a cell only when it is the single selected object; otherwise returns null.
			if (m_objects.Count == 1 && m_objects[0] is EFDC.Cell) return (EFDC.Cell)m_objects[0];
			return null;
		}

		public List<EFDC.Cell> AsGridCells()
		{
			List<EFDC.Cell> cells = new List<EFDC.Cell>();
			foreach (object obj in m_objects)
			{
				if (obj is EFDC.Cell) cells.Add((EFDC.Cell)obj);
			}
			// Sorting by ID drops the order of picking, so a transect built from this follows cell
			// ID order.
			cells = cells.OrderBy(c => c.ID).ToList();
			return cells;
		}

		public Polyline3D CreateTransect()
		{
			return EFDC.Transect.CreateTransectFromCells(AsGridCells());
		}

		public Polyline3D CreatePolyline()
		{
			// Returns null when nothing is selected. If objects exist but none is a cell, the
			// result is an empty polyline. Points are cell centres at z 0, in ID order.
			if (m_objects != null && m_objects.Count > 0)
			{
				var cells = m_objects.Where(o => o is EFDC.Cell).OrderBy(c => ((EFDC.Cell)c).ID);
				if (cells != null)
				{
					Polyline3D poly3d = new Polyline3D();
					foreach (object obj in cells)
					{
						EFDC.Cell cell = obj as EFDC.Cell;
						poly3d.Add(new Point3D(cell.Xc, cell.Yc, 0));
					}
					return poly3d;
				}
			}
			return null;
		}

		public List<Polyline3D> CreateOutline()
		{
			List<EFDC.Cell> m_cells = new List<EFDC.Cell>(), m_remove;
			EFDC.Grid grid;
			foreach (object obj in m_objects)
			{
				if (obj is EFDC.Cell) m_cells.Add((EFDC.Cell)obj);
			}
			if (m_cells.Count < 1) return null;
			grid = m_cells[0].Grid;
			// The interior test below reads IsSelected, so every flag on the grid is first reset
			// to list membership. This also clears the flags of cells no longer listed.
			foreach (EFDC.Cell c in grid.Cells) c.IsSelected = m_cells.Contains(c);
			m_remove = new List<EFDC.Cell>();
			foreach (EFDC.Cell c in m_cells)
			{
				// A cell whose four neighbours are all selected is interior and is dropped. A
				// missing neighbour counts as an edge, so cells on the grid border stay for
				// Outline.
				if (c.West != null && c.West.IsSelected && c.North != null && c.North.IsSelected && c.East != null && c.East.IsSelected && c.South != null && c.South.IsSelected)
				{
					m_remove.Add(c);
				}
			}
			// Removal waits until after the scan so the list is not changed while it is
			// enumerated.
			foreach (EFDC.Cell c in m_remove) m_cells.Remove(c);
			return grid.Outline(m_cells);
		}

		public void ExportSelection(string fileName, EFDC.EE_Surface layer)
		{
			if (layer == null || layer.Data == null)
			{
				MessageBox.Show("There is no data layer");
				return;
			}
			if (m_objects != null && m_objects.Count > 0)
			{
				var cells = m_objects.Where(o => o is EFDC.Cell).OrderBy(c => ((EFDC.Cell)c).ID);
				if (cells != null)
				{
					try
					{
						// Writes beside fileName with the extension changed to xyz: one line of X,
						// Y and value per cell, in ID order.
						using (StreamWriter stream = new StreamWriter(Path.ChangeExtension(fileName, "xyz")))
						{
							foreach (object obj in cells)
							{
								EFDC.Cell cell = obj as EFDC.Cell;
								int id = cell.ID - 1;
								// Data is indexed by ID - 1, and a cell outside the array gets
								// -999.
								float f = (id >= 0 && id < layer.Data.Length) ? layer.Data[id] : -999f;
								stream.WriteLine("{0:} {1:} {2:}", cell.Xc, cell.Yc, f);
							}
						}
					}
					catch (Exception e)
					{
						CommonLib.ShowReadWriteFileError(fileName, e, true);
					}
				}
			}
			else MessageBox.Show("There is no selection");
		}

		public void SaveSelection(string filename)
		{
			if (m_model != null && m_objects != null && m_objects.Count > 0)
			{
				try
				{
					using (StreamWriter stream = new StreamWriter(filename))
					{
						// Layout: a first line holding 2, the model work path, then the object
						// count, which includes non-cell objects that are not written. After that
						// comes one line per cell: ID + 1, column, row, centre X and Y, and four
						// corner X Y pairs.
						stream.WriteLine("2");
						stream.WriteLine(m_model.WorkPath);
						stream.WriteLine("{0:}", m_objects.Count);
						foreach (object obj in m_objects)
						{
							if (obj is EFDC.Cell)
							{
								EFDC.Cell c = obj as EFDC.Cell;
								stream.Write("{0:} {1:} {2:} {3:} {4:}", c.ID + 1, c.Col, c.Row, c.Xc, c.Yc);
								for (int k = 0; k < 4; k++) stream.Write("     {0:} {1:}", c.X[k], c.Y[k]);
								stream.WriteLine();
							}
						}
					}
				}
				catch (Exception e)
				{
					CommonLib.ShowReadWriteFileError(filename, e, true);
				}
			}
		}

		public void LoadSelection(string fileName)
		{
			if (m_model == null || !File.Exists(fileName)) return;
			try
			{
				using (StreamReader stream = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					// The first and third lines are discarded; only the saved work path decides
					// how the rest is read.
					stream.ReadLine();
					string parent = stream.ReadLine();
					stream.ReadLine();
					string[] tokens;
					if (parent == m_model.WorkPath)
					{
						// Loading replaces the list but leaves the cells' IsSelected flags
						// untouched.
						m_objects.Clear();
						while (!stream.EndOfStream)
						{
							tokens = Regex.Split(stream.ReadLine().Trim(), @"\s+");
							if (tokens.Length < 1) continue;
							// The first token is ID + 1 as saved, so subtracting 2 gives ID - 1 as
							// the index into Cells. For example, ID 5 is saved as 6 and loads
							// Cells[4]. Indices outside 0 to LC - 1 are skipped.
							int id = Utilities.ParseInt(tokens[0], 0) - 2;
							if (id >= 0 && id < m_model.Grid.LC) m_objects.Add(m_model.Grid.Cells[id]);
						}
						if (OnChanged != null) OnChanged(null, null);
					}
					else
					{
						List<Point3D> poly = new List<Point3D>();
						double x = 0, y = 0;
						m_objects.Clear();
						while (!stream.EndOfStream)
						{
							tokens = Regex.Split(stream.ReadLine().Trim(), @"\s+");
							// For a different work path, a full cell line has 13 tokens, and its
							// corner pairs at tokens 5 to 12 form a four-point polygon. Every cell
							// here whose centroid lies inside that polygon is selected, so the
							// saved area is matched by location.
							if (tokens.Length > 12)
							{
								poly.Clear();
								for (int k = 0; k < 4; k++)
								{
									x = Utilities.ParseDbl(tokens[5 + 2 * k], x);
									y = Utilities.ParseDbl(tokens[6 + 2 * k], y);
									poly.Add(new Point3D(x, y, 0));
								}
								foreach (EFDC.Cell c in m_model.Grid.Cells)
								{
									if (!m_objects.Contains(c) && PointInPolygon.CrossingsTest(c.Centroid, poly, false)) m_objects.Add(c);
								}
							}
						}
						if (OnChanged != null) OnChanged(null, null);
					}
				}
			}
			catch (Exception e)
			{
				CommonLib.ShowReadWriteFileError(fileName, e, true);
			}
		}

		public void Draw(Viewer viewer, float level, bool showOrigin)
		{
			foreach (object obj in m_objects)
			{
				if (obj is SelectedObject)
				{
					SelectedObject selObj = (SelectedObject)obj;
					// For ship wrappers, entry 0 is the ship. Entry 1 is used as the track only
					// when Level exceeds 1, otherwise the ship's first track. Entry 2 is the point
					// only when Level exceeds 2, otherwise that track's first point. Other wrapper
					// types draw nothing.
					switch (selObj.Type)
					{
						case ObjectType.ShipInfo:
						case ObjectType.ShipTrack:
							{
								EFDC.ShipInfo ship = null;
								EFDC.ShipTrack track = null;
								EFDC.ShipTrackPoint tkpt = null;

								if (selObj.Objects[0] is EFDC.ShipInfo) ship = (EFDC.ShipInfo)selObj.Objects[0];
								if (selObj.Level > 1 && selObj.Objects[1] is EFDC.ShipTrack) track = (EFDC.ShipTrack)selObj.Objects[1];
								else if (ship != null && ship.Tracks != null && ship.Tracks.Count > 0) track = ship.Tracks[0];
								if (selObj.Level > 2 && selObj.Objects[2] is EFDC.ShipTrackPoint) tkpt = (EFDC.ShipTrackPoint)selObj.Objects[2];
								else if (track != null && track.track != null && track.track.Count > 0) tkpt = track.track[0];

								if (ship != null && ship.Parent != null) ship.Parent.DrawShip(ship, Color.Red);
								if (track != null)
								{
									track.DrawLine(Color.Red, DateTime.MinValue, float.MaxValue, 0, 0);
									GL.PointSize(4);
									GL.Color3(Color.Red);
									track.DrawPoints(DateTime.MinValue, 0, 0);
								}
								if (tkpt != null)
								{
									// The point's box is placed at the height from
									// viewer.Distance(6), filled red and outlined yellow.
									double z = viewer.Distance(6);
									GL.Color4(Color.Red);
									viewer.FillBox((float)tkpt.x, (float)tkpt.y, (float)z);
									GL.Color4(Color.Yellow);
									viewer.DrawBox((float)tkpt.x, (float)tkpt.y, (float)z);
								}
							}
							break;
					}
				}
				else DrawObject(obj, viewer, level, showOrigin);
			}
			// Leaves the GL colour set to black for whatever draws next.
			GL.Color4(Color.Black);
		}

		/// <summary>
		/// Draws one object in red highlight according to its runtime type, and ignores types not
		/// handled here. With showOrigin, a cell also gets a 6-pixel point at its first corner.
		/// </summary>
		public static void DrawObject(object obj, Viewer viewer, float level, bool showOrigin)
		{
			if (obj is EFDC.Cell)
			{
				EFDC.Cell c = obj as EFDC.Cell;
				c.Draw(viewer, level);
				if (showOrigin)
				{
					GL.PointSize(6);
					GL.Begin(PrimitiveType.Points);
					viewer.Vertex(c.X[0], c.Y[0], level);
					GL.End();
				}
			}
			else if (obj is Point3D)
			{
				Point3D p = obj as Point3D;
				GL.Color4(Color.Red);
				double z = viewer.Distance(6);
				viewer.DrawBox((float)p.X, (float)p.Y, (float)z);
			}
			else if (obj is Object3D)
			{
				GL.Color4(Color.Red);
				((Object3D)obj).DrawBox(viewer);
			}
			else if (obj is EFDC.ShipInfo)
			{
				EFDC.ShipInfo ship = obj as EFDC.ShipInfo;
				if (ship.Parent != null) ship.Parent.DrawShipTracks(ship, Color.Red);
			}
			else if (obj is EFDC.ShipTrack)
			{
				EFDC.ShipTrack track = (EFDC.ShipTrack)obj;
				track.DrawLine(Color.Red, DateTime.MinValue, float.MaxValue, 0, 0);
				GL.PointSize(4);
				GL.Color3(Color.Red);
				track.DrawPoints(DateTime.MinValue, 0, 0);
			}
			else if (obj is EFDC.ShipTrackPoint)
			{
				EFDC.ShipTrackPoint tkpt = obj as EFDC.ShipTrackPoint;
				double z = viewer.Distance(6);
				GL.Color4(Color.Red);
				viewer.FillBox((float)tkpt.x, (float)tkpt.y, (float)z);
				GL.Color4(Color.Yellow);
				viewer.DrawBox((float)tkpt.x, (float)tkpt.y, (float)z);
			}
		}

		public IEnumerator< object> GetEnumerator()
		{
			// Enumerates the live list, so Add or Remove called inside a foreach over the
			// selection makes the List enumerator throw.
			return m_objects.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			if (m_objects != null) return m_objects.Count.ToString();
			return "";
		}
	}
}
