/*
 * Keeps, for each grid cell and each time block, how much each weather station contributes, with
 * slot 0 of every block holding the sum of the station fractions. The fractions come either from
 * inverse-distance weighting in ComputeMap, scaled per station and block, or from text files whose
 * layout ReadFromFile picks by a version found in the header; WriteToFiles writes the blocks back.
 * The Grid, TimeCount and StationCount setters rebuild the weight arrays as zeros, so set them
 * before filling weights, not after. Station positions and labels live in the EFDC_DataSeries
 * items and the label list, which ReadFromEFDC_EE, SaveToEFDC_EE and the LabelList setter keep in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
	public class EFDC_Weight
	{
		/// <summary>
		/// Version taken from the header by ReadFromFile; it is not reset between calls, so a file
		/// without a version marker is read with the previous value (0 on a new object, which
		/// selects read74).
		/// </summary>
		protected int m_Ver;
		protected Grid m_Grid;
		protected Timing m_timing;
		protected int m_StnCnt;
		protected int m_TimeCnt;
		protected int m_CellCnt;
		/// <summary>
		/// Row 0 holds each block's begin time and row 1 its end time, one column per block.
		/// </summary>
		protected double[,] m_Times;
		/// <summary>
		/// Scale per station (first index) and block (second index); ComputeMap multiplies the
		/// inverse-distance term by it and leaves out a station whose scale is NaN.
		/// </summary>
		protected float[,] m_WScales;
		/// <summary>
		/// Indexed as [block, slot][cell], the cell index being the cell ID minus 1; slot 0 is the
		/// per-cell sum, slots 1..m_StnCnt the station fractions, and a NaN entry keeps ComputeMap
		/// from overwriting it.
		/// </summary>
		protected float[,][] m_Weights;
		/// <summary>
		/// Exponent of the inverse distance; with 2, a station twice as far gets a quarter of the
		/// raw weight.
		/// </summary>
		protected int m_Power;
		protected Pen m_line;
		protected int m_gl_id;
		protected LabelList m_label_list;
		/// <summary>
		/// Series that the LabelList setter renames and moves; it must be non-null before that
		/// setter is used.
		/// </summary>
		protected IEnumerable<EFDC_DataSeries> m_series;

		/// <summary>
		/// Setting does more than store: Update copies each label's text and position onto the
		/// series with the same ID.
		/// </summary>
		public LabelList LabelList
		{
			get
			{
				return m_label_list;
			}
			set
			{
				Update(value);
			}
		}

		public EFDC_Weight(Grid grid, Timing timing, int stnCnt, IEnumerable<EFDC_DataSeries> series)
		{
			m_Power = 2;
			m_line = new Pen(Color.Black, 1.0f);
			m_gl_id = -1;
			m_label_list = new LabelList();
			m_StnCnt = stnCnt;
			m_TimeCnt = 1;
			m_Grid = grid;
			m_timing = timing;
			m_CellCnt = grid.LC;

			// ReAllocate reads m_timing and m_CellCnt, so both are assigned above it.
			ReAllocate();

			// Example: 4 stations give 0.25 per station, and slot 0 holds their sum.
			// A zero station count gives a non-finite value.
			float avg = 1.0f / stnCnt;
			for (var s = 0; s <= m_StnCnt; s++)
			{
				for (var i = 0; i < m_CellCnt; i++)
				{
					m_Weights[0, s][i] = s == 0 ? avg * m_StnCnt : avg;
				}
			}

			m_series = series;
		}

		/// <summary>
		/// Follows the grid's cell count: the weights of existing cells stay, the weights of new
		/// cells are each station's share (1 / station count), with their sum in slot 0.
		/// </summary>
		public void UpdateCellIndices()
		{
			// A null grid or an unchanged cell count leaves every array as it is.
			if (m_Grid == null || m_Grid.LC == m_CellCnt) return;
			int old = m_CellCnt;
			m_CellCnt = m_Grid.LC;
			float avg = 1.0f / m_StnCnt;
			for (var n = 0; n < m_TimeCnt; n++)
			{
				for (var s = 0; s <= m_StnCnt; s++)
				{
					// Array.Resize keeps the first min(old, new) cells; when the grid shrinks the
					// fill loop runs zero times and the tail cells are dropped. Every block is
					// resized, unlike StationCount, which fills only block 0.
					Array.Resize(ref m_Weights[n, s], m_CellCnt);
					for (var i = old; i < m_CellCnt; i++) m_Weights[n, s][i] = s == 0 ? avg * m_StnCnt : avg;
				}
			}
		}

		/// <summary>
		/// Only with a single block are begin and end reset to the new timing; with several blocks
		/// no time entry is assigned here.
		/// </summary>
		public void UpdateTimes(Timing timing)
		{
			m_timing = timing;
			ArrayResize.Resize2D<double>(ref m_Times, 2, m_TimeCnt);

			if (m_TimeCnt == 1)
			{
				m_Times[0, 0] = m_timing.TBEGIN;
				m_Times[1, 0] = m_timing.TEND;
			}
		}

		public int Power
		{
			get
			{
				return m_Power;
			}
			set
			{
				m_Power = value;
			}
		}

		public int Version
		{
			get
			{
				return m_Ver;
			}
		}

		public double[,] Times
		{
			get
			{
				return m_Times;
			}
			set
			{
				m_Times = value;
			}
		}

		public float[,] WScales
		{
			get
			{
				return m_WScales;
			}
			set
			{
				m_WScales = value;
			}
		}

		/// <summary>
		/// Reallocation replaces every weight array with zeros, so weights computed or read before
		/// a grid change are lost.
		/// </summary>
		public Grid Grid
		{
			get
			{
				return m_Grid;
			}
			set
			{
				m_Grid = value;
				m_CellCnt = m_Grid.LC;
				ReAllocate();
			}
		}

		/// <summary>
		/// Reallocation clears all weights; a value below 1 is raised to 1 by ReAllocate, so
		/// TimeCount = 0 in the readers yields one block.
		/// </summary>
		public int TimeCount
		{
			get
			{
				return m_TimeCnt;
			}
			set
			{
				m_TimeCnt = value;
				ReAllocate();
			}
		}

		/// <summary>
		/// Equal shares are written only into block 0; further blocks stay zero after the
		/// reallocation.
		/// </summary>
		public int StationCount
		{
			get
			{
				return m_StnCnt;
			}
			set
			{
				m_StnCnt = value;
				ReAllocate();

				// Each station slot gets 1/m_StnCnt, and slot 0 holds their sum.
				float avg = 1.0f / m_StnCnt;
				for (var s = 0; s <= m_StnCnt; s++)
				{
					for (var i = 0; i < m_CellCnt; i++)
					{
						m_Weights[0, s][i] = s == 0 ? avg * m_StnCnt : avg;
					}
				}
			}
		}

		/// <summary>
		/// Builds fresh arrays of m_CellCnt zeros for every block and slot, sizes the time and
		/// scale tables through ArrayResize.Resize2D, and with one block sets its span from
		/// m_timing, which must then be non-null.
		/// </summary>
		private void ReAllocate()
		{
			if (m_TimeCnt < 1)
			{
				m_TimeCnt = 1;
			}

			m_Weights = new float[m_TimeCnt, m_StnCnt + 1][];
			ArrayResize.Resize2D<double>(ref m_Times, 2, m_TimeCnt);

			if (m_TimeCnt == 1)
			{
				m_Times[0, 0] = m_timing.TBEGIN;
				m_Times[1, 0] = m_timing.TEND;
			}

			ArrayResize.Resize2D(ref m_WScales, m_StnCnt, m_TimeCnt);

			for (var n = 0; n < m_TimeCnt; n++)
			{
				for (var s = 0; s <= m_StnCnt; s++)
				{
					m_Weights[n, s] = new float[m_CellCnt];
				}
			}
		}

		/// <summary>
		/// Returns the stored array itself, so writes through it change this object; slot 0 gives
		/// the sums, and any index out of range gives null.
		/// </summary>
		public float[] Weights(long timeId, int stnId)
		{
			if (timeId < 0 || timeId >= m_TimeCnt || stnId < 0 || stnId > m_StnCnt)
			{
				return null;
			}

			return m_Weights[timeId, stnId];
		}

		/// <summary>
		/// Picks the block whose closed span contains timeValue, scanning from block 0 so the
		/// earlier block wins on a shared boundary; times before the first begin clamp to block 0
		/// and after the last end to the last block. Example: spans [0,10] and [20,30]: 15 returns
		/// null, 35 returns block 1. A stnId out of range throws inside the try and also ends in
		/// null.
		/// </summary>
		public float[] Weights(double timeValue, int stnId)
		{
			try
			{
				if (m_TimeCnt > 0)
				{
					if (timeValue < m_Times[0, 0])
					{
						return m_Weights[0, stnId];
					}

					if (timeValue > m_Times[1, m_TimeCnt - 1])
					{
						return m_Weights[m_TimeCnt - 1, stnId];
					}

					for (var n = 0; n < m_TimeCnt; n++)
					{
						if (timeValue >= m_Times[0, n] && timeValue <= m_Times[1, n])
						{
							return m_Weights[n, stnId];
						}
					}
				}
			}
			catch (Exception e)
			{
				var message = e.Message;
			}

			return null;
		}

		/// <summary>
		/// Inverse-distance weighting per cell and block: raw term (1/distance)^m_Power per
		/// station, times the block's scale, divided by the total so the fractions add to 1.
		/// stationSeries must yield m_StnCnt items in slot order. Example with power 2, distances 1
		/// and 2, scales 1: terms 1 and 0.25, total 1.25, fractions 0.8 and 0.2, slot 0 gets 1.0.
		/// </summary>
		public void ComputeMap(Model model, IEnumerable<EFDC_DataSeries> stationSeries)
		{
			var count = m_StnCnt;
			var r = new double[count];
			var weight = new double[count];

			int null_cnt = 0;

			foreach (Cell c in model.Grid.Cells)
			{
				// Cell IDs are 1-based, the weight arrays 0-based.
				var cid = c.ID - 1;

				var s = 0;
				foreach (EFDC_DataSeries ds in stationSeries)
				{
					var dx = c.Xc - ds.X;
					var dy = c.Yc - ds.Y;
					var distance = Math.Sqrt(dx * dx + dy * dy);

					r[s++] = Math.Pow(1 / distance, m_Power);
				}

				// A cell centre exactly on a station gives distance 0 and so +infinity; those
				// stations get 1 and all others 0, so the cell takes that station's value instead
				// of infinity divided by infinity. Example: [0.5, inf, 0.1] becomes [0, 1, 0].
				if (r.Any(double.IsPositiveInfinity))
				{
					for (var k = 0; k < count; k++)
					{
						r[k] = double.IsPositiveInfinity(r[k]) ? 1.0 : 0.0;
					}
				}

				for (var n = 0; n < m_TimeCnt; n++)
				{
					double ww = 0.0;
					s = 0;
					for (; s < m_StnCnt; s++)
					{
						// weight[s] is reset here, so a NaN scale leaves the station out with a
						// zero weight.
						weight[s] = 0.0;
						if (m_WScales != null && !float.IsNaN(m_WScales[s, n]))
						{
							weight[s] = r[s] * m_WScales[s, n];
							ww += weight[s];
						}
					}

					// Fractions can only be normalised with a positive total; when every scale is
					// NaN or every term zero the else branch zeroes the cell.
					if (ww > 0.0)
					{
						m_Weights[n, 0][cid] = 0;
						s = 0;
						for (; s < m_StnCnt; s++)
						{
							// A NaN already stored for this cell and station is left alone and
							// adds nothing to the sum.
							if (m_Weights != null && m_Weights[n, s + 1] != null && !float.IsNaN(m_Weights[n, s + 1][cid]))
							{
								m_Weights[n, s + 1][cid] = (float)(weight[s] / ww);
								m_Weights[n, 0][cid] += m_Weights[n, s + 1][cid];

							}
						}

						// Rounding to 4 decimals absorbs float drift such as 0.99999994; a sum
						// more than 0.001 away from 1 is counted.
						var wSum = Math.Round(m_Weights[n, 0][cid], 4);
						m_Weights[n, 0][cid] = (float)wSum;
						if (Math.Abs(m_Weights[n, 0][cid] - 1.0f) > 0.001)
						{
							null_cnt++;
						}
					}
					else
					{
						// All slots, including the sum in slot 0, are set to 0 except those
						// holding NaN.
						s = 0;
						for (; s <= m_StnCnt; s++)
						{
							if (m_Weights != null && m_Weights[n, s] != null && !float.IsNaN(m_Weights[n, s][cid]))
							{
								m_Weights[n, s][cid] = 0f;
							}
						}
					}

					// null_cnt is declared outside the cell loop, so it accumulates over every
					// cell and block of this call.
					if (null_cnt > 0 && null_cnt > 0)
					{
						Console.WriteLine(string.Format(" WND_WGT: time={0} cnt={1}\n", null_cnt, n));
					}
				}
			}
		}

		/// <summary>
		/// Reads station positions and labels from an INI-style file in folder, trying the second
		/// file name when the first is absent; nothing happens if neither exists or model is null.
		/// Sections are named Section followed by 1, 2, … in series order, and the counter advances
		/// even when a station fails, so numbering stays tied to order.
		/// </summary>
		public void ReadFromEFDC_EE(string folder, Model model, IEnumerable<EFDC_DataSeries> series, string Section)
		{
			var fileName = Path.Combine(folder, Constants.FileName.Data);
			if (!File.Exists(fileName))
			{
				fileName = Path.Combine(folder, Constants.FileName.Data_EEMS74);
			}

			if (!File.Exists(fileName) || model == null)
			{
				return;
			}

			var dic = new IniFile(fileName);
			Dictionary<string, string> data;

			var stationCnt = 0;
			// Labels are rebuilt from scratch; a station whose section cannot be read gets no
			// label, so later labels sit one index lower than their station.
			m_label_list.Clear();

			foreach (EFDC_DataSeries ds in series)
			{
				try
				{
					data = dic.ReadSection(Section + (stationCnt + 1));

					try
					{
						// A missing key makes the dictionary indexer throw, which sends all four
						// values to the fallback below.
						ds.X = Utilities.ParseDbl(data["D_X_COORD"].Trim(), ds.X);
						ds.Y = Utilities.ParseDbl(data["D_Y_COORD"].Trim(), ds.Y);
						ds.Latitude = Utilities.ParseDbl(data["D_LATITUDE"].Trim(), ds.Latitude);
						ds.Longitude = Utilities.ParseDbl(data["D_LONGITUDE"].Trim(), ds.Longitude);
					}
					catch
					{
						// The fallback puts the station at the centre of the grid's extents and
						// derives longitude and latitude from it in the model's UTM zone.
						ds.X = (model.Grid.Xmax + model.Grid.Xmin) / 2;
						ds.Y = (model.Grid.Ymax + model.Grid.Ymin) / 2;

						Projection p = new Projection();
						p.Zone = model.UTMZ;
						p.Unproject(ds.X, ds.Y, out ds.Longitude, out ds.Latitude);
					}

					var label = new EVRALIX.TextLabel();
					label.ReadIniFile(dic, Section + (stationCnt + 1), "LABEL");
					label.ID = ds.ID;
					label.Text = ds.Name;
					label.Position = new Point3D(ds.X, ds.Y, 0);
					m_label_list.Add(label);
				}
				catch
				{
				}

				stationCnt++;
			}

			dic.Dispose();
		}

		/// <summary>
		/// Writes sections in the same Section+1, Section+2 … order that ReadFromEFDC_EE reads;
		/// each station's label is taken by list position, not by ID. A failure on one station is
		/// swallowed and the counter still advances.
		/// </summary>
		public void SaveToEFDC_EE(StreamWriter fo, Model model, IEnumerable<EFDC_DataSeries> series, string Section)
		{
			var stationCnt = 0;
			foreach (EFDC_DataSeries ds in series)
			{
				try
				{
					fo.WriteLine("[{0}]", Section + (stationCnt + 1));
					fo.WriteLine("D_X_COORD = {0}", ds.X);
					fo.WriteLine("D_Y_COORD = {0}", ds.Y);
					fo.WriteLine("D_LATITUDE = {0}", ds.Latitude);
					fo.WriteLine("D_LONGITUDE = {0}", ds.Longitude);

					if (m_label_list != null && stationCnt < m_label_list.Count)
					{
						m_label_list[stationCnt].WriteIniFile(fo, Section + (stationCnt + 1), "LABEL");
					}
				}
				catch
				{
				}

				stationCnt++;
			}
		}

		public void Draw(View2D viewer)
		{
			if (m_label_list != null && m_label_list.Count > 0)
			{
				m_label_list.Draw(viewer, false);
			}
		}

		/// <summary>
		/// For each label the first series with the same ID takes its text and X/Y; labels with no
		/// match stay in the list without effect.
		/// </summary>
		private void Update(LabelList list)
		{
			m_label_list = list;

			for (var l = 0; l < list.Count; l++)
			{
				foreach (EFDC_DataSeries ds in m_series)
				{
					if (list[l].ID == ds.ID)
					{
						ds.Name = list[l].Text;
						ds.X = list[l].Position.X;
						ds.Y = list[l].Position.Y;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Reads block 0 only from a comma-separated table: leading lines starting with '#' are
		/// skipped and reading stops at the first empty line or the end. Returns false only when
		/// the file is missing; after a read error it still returns true.
		/// </summary>
		public bool ReadFromFile72(Grid grid, int stnCnt, string fileName, IODiagnostic diag)
		{
			if (!File.Exists(fileName))
			{
				return false;
			}

			// m_StnCnt is set before the Grid setter so ReAllocate sizes the slots for the new
			// station count; all weights start at zero.
			m_StnCnt = stnCnt;
			Grid = grid;
			int col = 0;
			int row = 0;
			int q, id;
			int timeCnt = 0;
			string[] values;
			string buffer = "";

			try
			{
				var fi = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				using (StreamReader fo = new StreamReader(fi))
				{
					do
					{
						buffer = fo.ReadLine();
						if (buffer == null) return true;
					} while (buffer.ToLower().StartsWith("#"));

					while (buffer != "" && buffer != null)
					{
						if (buffer != null)
						{
							try
							{
								values = Regex.Split(buffer.Trim(), ",");
								// Field 0 is ignored, fields 1 and 2 are column and row, fields 3
								// onward the station fractions; shorter lines are skipped. Example
								// with 2 stations: "x,5,7,0.6,0.4" sets the cell at column 5, row
								// 7 to 0.6 and 0.4 and slot 0 to their sum.
								if (values.Length >= m_StnCnt + 3)
								{
									col = Utilities.ParseInt(values[1], col);
									row = Utilities.ParseInt(values[2], row);

									id = m_Grid.Sub2Ind(col, row);
									// Sub2Ind's result is used as a 1-based cell ID; results
									// outside 1..m_CellCnt are skipped.
									if (id > 0 && id <= m_CellCnt)
									{
										m_Weights[timeCnt, 0][id - 1] = 0.0f;

										for (q = 0; q < m_StnCnt; q++)
										{
											m_Weights[timeCnt, q + 1][id - 1] = Utilities.ParseFlt(values[q + 3], m_Weights[timeCnt, q + 1][id - 1]);
											m_Weights[timeCnt, 0][id - 1] += m_Weights[timeCnt, q + 1][id - 1];
										}
									}
								}
							}
							catch (Exception e)
							{
								System.Windows.Forms.MessageBox.Show("Error -> " + e.Message + " <-");
							}
						}

						buffer = fo.ReadLine();
					}
				}
			}
			catch (Exception e)
			{
				CommonLib.ShowReadWriteFileError(fileName, e, true);
			}

			return true;
		}

		/// <summary>
		/// Scans the header for a version, then hands the first data line and the open reader to
		/// one of three readers; false means the file is missing or an exception reached the catch.
		/// </summary>
		public bool ReadFromFile(Model model, int stnCnt, string fileName, IODiagnostic diag)
		{
			string[] values;
			string buffer = "";
			int ind;

			if (!File.Exists(fileName))
			{
				return false;
			}

			m_StnCnt = stnCnt;
			// The station count is set before the grid so the reallocation uses it.
			this.Grid = model.Grid;

			try
			{
				var fi = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				using (StreamReader fo = new StreamReader(fi))
				{
					// Keeps reading while lines are empty or start with a comment character; every
					// line, comments included, is checked for both version markers.
					do
					{
						buffer = fo.ReadLine();
						if (buffer == null) return true;
						buffer = buffer.Trim().ToUpper();
						// IndexOf > 0 excludes a marker at the very first position; the version is
						// then the second token of a split on non-word characters.
						if (buffer.IndexOf(Constants.Weather.PSWAN_2_0) > 0)
						{
							values = Regex.Split(buffer, "\\W+");
							if (values != null)
							{
								m_Ver = (int)Utilities.ParseFlt(values[1], 0);
							}
						}
						if (buffer.ToUpper().Contains(Constants.Weather.PWND_1_0))
						{
							ind = buffer.IndexOf(Constants.Weather.PWND_1_0);
							if (ind > 0)
							{
								// The number after the marker is scaled by 1000 and truncated,
								// e.g. 1.5 becomes 1500.
								m_Ver = (int)(Utilities.ParseFlt(buffer.Substring(ind + Constants.Weather.PWND_1_0.Length).Trim().ToString(), m_Ver) * 1000.0f);
							}
						}
					} while (String.IsNullOrEmpty(buffer) || (Utilities.Comments.Contains(buffer[0]) == true));

					// Versions 82 and above go to Read82, 80 and 81 to Read80, everything lower to
					// read74.
					if (m_Ver >= 82)
					{
						Read82(model, buffer, fo);
					}
					else if (m_Ver >= 80)
					{
						Read80(model, buffer, fo);
					}
					else
					{
						read74(model, buffer, fo);
					}
				}
			}
			catch (Exception e)
			{
				CommonLib.ShowReadWriteFileError(fileName, e, true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads only the block lines of the old layout (count, then one line per block with begin,
		/// end and scales); cell weights are not read and stay at the zeros left by the TimeCount
		/// setter.
		/// </summary>
		private void Read80(Model model, string buffer, StreamReader fo)
		{
			string[] values;
			bool isOld = false;
			if (buffer == null || buffer == "")
			{
				return;
			}

			try
			{
				// Assigning the property reallocates, and the zero is raised to 1 by ReAllocate.
				TimeCount = 0;

				// Splitting on \W+ also breaks at '.' and '-', enough for an integer count; the
				// later pattern [^\w.+-]+ keeps decimals and signs whole.
				values = Regex.Split(buffer.Trim(), "\\W+");
				double test = 0.0;
				// The first data line counts as a block count (old layout) when it has at most
				// m_StnCnt + 2 tokens or its fifth token is not a number; otherwise it is the
				// first cell line.
				if (values.Length <= m_StnCnt + 2 || !Double.TryParse(values[4], out test))
				{
					isOld = true;
					TimeCount = Utilities.ParseInt(values[0].ToString(), TimeCount);
				}

				if (TimeCount < 1)
				{
					TimeCount = 1;
				}

				for (var n = 0; n < TimeCount; n++)
				{
					if (isOld)
					{
						buffer = fo.ReadLine();
						values = Regex.Split(buffer.Trim(), "[^\\w.+-]+");

						if (values.Length > m_StnCnt + 1)
						{
							m_Times[0, n] = Utilities.ParseDbl(values[0].ToString(), m_Times[0, n]);
							m_Times[1, n] = Utilities.ParseDbl(values[1].ToString(), m_Times[1, n]);

							for (var s = 0; s < m_StnCnt; s++)
							{
								m_WScales[s, n] = Utilities.ParseFlt(values[s + 2], m_WScales[s, n]);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show("Error -> " + e.Message + " <-");
			}
		}

		/// <summary>
		/// Per block, times default to the model's span and scales to 1; the old layout then reads
		/// a line with begin and end only, raising the last block's end to at least the model's
		/// TEND. Up to m_CellCnt cell lines follow, in the same column layout as ReadFromFile72.
		/// </summary>
		private void read74(Model model, string buffer, StreamReader fo)
		{
			string[] values;
			int row = 0;
			int col = 0;
			int i, id;

			int nullCnt = 0;
			bool isOld = false;

			try
			{
				values = Regex.Split(buffer.Trim(), "\\W+");
				double test = 0.0;
				TimeCount = 0;

				if (values.Length <= m_StnCnt + 2 || !Double.TryParse(values[4], out test))
				{
					isOld = true;
					TimeCount = Utilities.ParseInt(values[0].ToString(), TimeCount);
				}

				if (TimeCount < 1)
				{
					TimeCount = 1;
				}

				for (var n = 0; n < TimeCount; n++)
				{
					m_Times[0, n] = model.Timing.TBEGIN;
					m_Times[1, n] = model.Timing.TEND;

					for (var s = 0; s < m_StnCnt; s++)
					{
						m_WScales[s, n] = 1.0f;
					}

					if (isOld)
					{
						buffer = fo.ReadLine();
						if (buffer == null) return;

						values = Regex.Split(buffer.Trim(), "[^\\w.+-]+");
						if (values.Length > 1)
						{
							m_Times[0, n] = Utilities.ParseDbl(values[0].ToString(), m_Times[0, n]);
							m_Times[1, n] = Utilities.ParseDbl(values[1].ToString(), m_Times[1, n]);

							if (n == TimeCount - 1)
							{
								if (m_Times[1, n] < model.Timing.TEND)
								{
									m_Times[1, n] = model.Timing.TEND;
								}
							}
						}
					}

					var nCnt = 0;

					for (var j = 0; j < m_CellCnt; j++)
					{
						// Reaching the end stops the whole read, leaving the remaining cells and
						// blocks at zero.
						if (fo.EndOfStream)
							return;

						// In the new layout the first cell line is the data line already in
						// buffer, so nothing is read for cell 0.
						if (j != 0 || isOld)
							buffer = fo.ReadLine();

						if (buffer != null)
						{
							values = Regex.Split(buffer.Trim(), "[^\\w.+-]+");
							if (values.Length > m_StnCnt + 1)
							{
								col = Utilities.ParseInt(values[1], col);
								row = Utilities.ParseInt(values[2], row);

								id = m_Grid.Sub2Ind(col, row);
								if (id > 0 && id <= m_CellCnt)
								{
									m_Weights[n, 0][id - 1] = 0.0f;

									for (i = 0; i < m_StnCnt; i++)
									{
										m_Weights[n, i + 1][id - 1] = Utilities.ParseFlt(values[i + 3], m_Weights[n, i + 1][id - 1]);
										m_Weights[n, 0][id - 1] += m_Weights[n, i + 1][id - 1];
									}

									// Same rounding and 0.001 check as in ComputeMap; the count
									// only produces a console line.
									var wSum = Math.Round(m_Weights[n, 0][id - 1], 4);
									m_Weights[n, 0][id - 1] = (float)wSum;
									if (Math.Abs(m_Weights[n, 0][id - 1] - 1.0f) > 0.001)
									{
										nCnt++;
									}
								}
							}
						}
					}

					if (nCnt > 0)
					{
						Console.WriteLine(string.Format(" WND_WGT: time={0} cnt={1}\n", nCnt, n));
					}
				}
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show("Error -> " + e.Message + " <-");
			}
		}

		/// <summary>
		/// Like read74, but the block line also carries one scale per station, the layout test
		/// splits on whitespace, and with no catch here a parse error reaches ReadFromFile, which
		/// reports it and returns false.
		/// </summary>
		private void Read82(Model model, string buffer, StreamReader fo)
		{
			string[] values;
			int row = 0;
			int col = 0;
			int n, s, i, id;
			bool isOld = false;
			int index = 0;
			double test = 0.0;

			values = Regex.Split(buffer.Trim(), "\\s+");
			TimeCount = 0;

			if (values.Length <= m_StnCnt + 2 || !Double.TryParse(values[4], out test))
			{
				isOld = true;
				TimeCount = Utilities.ParseInt(values[0].ToString(), TimeCount);
			}

			if (TimeCount < 1)
			{
				TimeCount = 1;
			}

			for (n = 0; n < TimeCount; n++)
			{
				m_Times[0, n] = model.Timing.TBEGIN;
				m_Times[1, n] = model.Timing.TEND;

				for (s = 0; s < m_StnCnt; s++)
				{
					m_WScales[s, n] = 1.0f;
				}

				if (isOld)
				{
					buffer = fo.ReadLine();
					if (buffer == null) return;

					values = Regex.Split(buffer.Trim(), "[^\\w.+-]+");
					if (values.Length > 1)
					{
						m_Times[0, n] = Utilities.ParseDbl(values[0].ToString(), m_Times[0, n]);
						m_Times[1, n] = Utilities.ParseDbl(values[1].ToString(), m_Times[1, n]);

						if (n == TimeCount - 1)
						{
							if (m_Times[1, n] < model.Timing.TEND)
							{
								m_Times[1, n] = model.Timing.TEND;
							}
						}

						for (s = 0; s < m_StnCnt; s++)
						{
							m_WScales[s, n] = Utilities.ParseFlt(values[s + 2].ToString(), m_WScales[s, n]);
						}
					}
				}

				var nCnt = 0;

				for (int j = 0; j < m_CellCnt; j++)
				{
					if (fo.EndOfStream)
						return;

					if (j != 0 || isOld)
						buffer = fo.ReadLine();

					if (buffer != null)
					{
						values = Regex.Split(buffer.Trim(), "[^\\w.+-]+");
						if (values.Length > m_StnCnt + 1)
						{
							// GVC cell lines carry an extra leading field before column and row,
							// matching WriteToFiles, so fractions start at token 3 instead of 2.
							if (model.IsEFDC_GVC)
							{
								col = Utilities.ParseInt(values[1], col);
								row = Utilities.ParseInt(values[2], row);
								index = 3;
							}
							else
							{
								col = Utilities.ParseInt(values[0], col);
								row = Utilities.ParseInt(values[1], row);
								index = 2;
							}

							id = m_Grid.Sub2Ind(col, row);
							if (id > 0 && id <= m_CellCnt)
							{
								m_Weights[n, 0][id - 1] = 0;

								for (i = 0; i < m_StnCnt; i++)
								{
									m_Weights[n, i + 1][id - 1] = Utilities.ParseFlt(values[i + index], m_Weights[n, i + 1][id - 1]);
									m_Weights[n, 0][id - 1] += m_Weights[n, i + 1][id - 1];
								}

								var wSum = Math.Round(m_Weights[n, 0][id - 1], 4);
								m_Weights[n, 0][id - 1] = (float)wSum;
								// With a single station the sum is not checked.
								if (Math.Abs(m_Weights[n, 0][id - 1] - 1) > 0.001 && m_StnCnt > 1)
								{
									nCnt++;
								}
							}
						}
					}
				}

				if (nCnt > 0)
				{
					Console.WriteLine(string.Format(" WND_WGT: time={0} cnt={1}\n", nCnt, n));
				}
			}
		}

		/// <summary>
		/// Writes a header chosen by fileFormat and file name, then the type, then per block a line
		/// of begin, end and scales followed by one line per cell with column, row and station
		/// fractions; slot 0 is not written. For GVC models with type 1 neither the block count nor
		/// the block line is written.
		/// </summary>
		public void WriteToFiles(Model model, IEnumerable<EFDC_DataSeries> stationSeries, int type, string filePath, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			int id;

			try
			{
				// With a null time table no file is created.
				if (m_Times == null)
				{
					return;
				}
				using (var fo = new StreamWriter(Path.Combine(filePath, fileName)))
				{
					if (fileFormat == Constants.InputFormat.EEMS85)
					{
						if (fileName == Constants.FileName.WND_WEIGHT)
						{
							fo.WriteLine(Constants.Weather.WND_1_0);
						}
						else if (fileName == Constants.FileName.WIND_WEIGHT)
						{
							fo.WriteLine(Constants.Weather.WIND_1_0);
						}
						else if (fileName == Constants.FileName.WSPEED_WEIGHT)
						{
							fo.WriteLine(Constants.Weather.WSPEED_1_0);
						}
						fo.WriteLine(type);

						if (model.IsEFDC_GVC)
						{
							if (type == 1)
							{
								fo.WriteLine("# [TBEGIN] [TEND] [WFACT1] [WFACT2] [WFACT3] ...");
							}
							else
							{
								fo.WriteLine("# [TBEGIN] [TEND] [J] [WFACT1] [WFACT2] [WFACT3] ...");
							}
							fo.WriteLine("# [1/0] [I] [J] [WFRAC1] [WFRAC2] [WFRAC3] ...");

							if (type == 2)
							{
								fo.WriteLine("-1.0	8640000.0	1	0");
								fo.WriteLine("1	1	ICLEN 	0");
							}
						}
						else
						{
							fo.WriteLine("# [TBEGIN] [TEND] [WFACT1] [WFACT2] [WFACT3] ...");
							fo.WriteLine("# [I] [J] [WFRAC1] [WFRAC2] [WFRAC3] ...");
						}
					}
					else
					{
						fo.WriteLine("### {0}: {1}", fileName, EFDC_Data.Version);
						fo.WriteLine(type);
						if (model.IsEFDC_GVC)
						{
							if (type == 1)
							{
								fo.WriteLine("# [TBEGIN] [TEND] [WFACT1] [WFACT2] [WFACT3] ...");
							}
							else
							{
								fo.WriteLine("# [TBEGIN] [TEND] [J] [WFACT1] [WFACT2] [WFACT3] ...");
							}
							fo.WriteLine("# [1/0] [I] [J] [WFRAC1] [WFRAC2] [WFRAC3] ...");

							if (type == 2)
							{
								fo.WriteLine("-1.0	8640000.0	1	0");
								fo.WriteLine("1	1	ICLEN 	0");
							}
						}
						else
						{
							fo.WriteLine("# [I] [J] [WFRAC1] [WFRAC2] [WFRAC3] ...");
							fo.WriteLine("#	[TBEGIN]	[TEND]	[WFACT1]	[WFACT2]	[WFACT3] ...	");
						}
					}

					var timeCnt = m_TimeCnt;
					if (model.IsEFDC_GVC && type == 1)
					{
						if (m_TimeCnt > 1) // GVC_WIND has no time dependence
						{
							// Only the first block is written; the object keeps its block count.
							timeCnt = 1;
						}
					}
					else
					{
						fo.WriteLine(m_TimeCnt);
					}

					for (var n = 0; n < timeCnt; n++)
					{
						if (!model.IsEFDC_GVC || type != 1)
						{
							fo.Write(string.Format("{0,9:" + Settings.TimeFormat + "} {1,9:" + Settings.TimeFormat + "}", m_Times[0, n], m_Times[1, n]));
							for (var s = 0; s < m_StnCnt; s++)
							{
								fo.Write(string.Format(" {0,9:G}", m_WScales[s, n]));
							}
							fo.WriteLine();
						}

						foreach (Cell c in model.Grid.Cells)
						{
							id = c.ID;

							if (model.IsEFDC_GVC)
							{
								// The extra leading field in GVC lines is what Read82 skips by
								// taking column and row from tokens 1 and 2.
								fo.Write(string.Format("{0} {1,4} {2,4}", id + 1, c.Col, c.Row));
							}
							else
							{
								fo.Write(string.Format("{0,4} {1,4}", c.Col, c.Row));
							}
							for (var i = 0; i < m_StnCnt; i++)
							{
								// The cell ID indexes the weight arrays as ID minus 1, as in the
								// readers.
								fo.Write(String.Format(" {0,9:G}", m_Weights[n, i + 1][id - 1]));
							}
							fo.WriteLine();
						}
					}
				}
			}
			catch (Exception e)
			{
				CommonLib.ShowReadWriteFileError(fileName, e, true);
			}
		}
	}
}
