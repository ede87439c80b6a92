/*
 * Imports vessel track points from a delimited text file into the prop-wash model's list of ships,
 * through a Windows Forms dialog. The constructor makes sure the model has a PropWash object and
 * chooses the ships list. Browse loads a preview into the grid and guesses column numbers, the
 * first data row and unit factors from the header cells. UpdateControls and ReadControls copy
 * these settings between the fields and the controls. OK checks the required columns, then
 * ImportTracks adds one point per row to a vessel found or created by MMSI, sorts every track and
 * separates equal times.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{
	public class frmImportPropWashTracks : Form
	{
		/// <summary>
		/// Model that receives the import; its PropWash base date, data and ships are read and
		/// written by ImportTracks.
		/// </summary>
		private EFDC.Model m;

		/// <summary>
		/// Set only by the Browse dialog, and both LoadPreview and ImportTracks open this path, so
		/// typing into txtImportFile does not change the file that is read.
		/// </summary>
		private string import_file;

		/// <summary>
		/// Column fields hold 1-based column numbers and 0 means not set; ImportTracks reads cell
		/// (column − 1), so column 3 is array index 2.
		/// </summary>
		private int mmsi_column;

		private int imo_column;

		private int name_column;

		private int type_column;

		/// <summary>
		/// call_sign_column and usgc_column have no control, so only header detection in
		/// LoadPreview sets them and ReadControls never changes them.
		/// </summary>
		private int call_sign_column;

		private int usgc_column;

		private int utc_column;

		private int s_column;

		private int x_column;

		private int y_column;

		private int c_column;

		private int h_column;

		private int d_column;

		/// <summary>
		/// 0 means longitude/latitude degrees projected into the UTM zone, and 1 means meters
		/// stored as read; it is shown by the rdoLatLong and rdoMeters buttons.
		/// </summary>
		private int location_format;

		/// <summary>
		/// Number of lines ImportTracks reads and discards before the data; 0 means the first line
		/// is treated as data.
		/// </summary>
		private int first_data_row;

		private int n_column;

		/// <summary>
		/// Multiplies every parsed speed; it stays 1 unless header detection or the user changes
		/// it.
		/// </summary>
		private float speed_factor;

		private float d_factor;

		/// <summary>
		/// Comma, semicolon and tab all split cells, and two delimiters in a row give an empty
		/// cell, so column numbers count empty cells too.
		/// </summary>
		private char[] delimiters;

		/// <summary>
		/// Shared list that ImportTracks changes in place: existing vessels get points added, and
		/// new vessels are appended.
		/// </summary>
		private List<EFDC.ShipInfo> ships;

		private IContainer components;

		private Panel panel1;

		private TextBox txtImportFile;

		private Button btnBrowse;

		private Label lblImportFile;

		private GroupBox grpTableDescribes;

		private RadioButton rdoMeters;

		private RadioButton rdoLatLong;

		private NumericUpDown uiDraftColumn;

		private NumericUpDown uiHeadingColumn;

		private NumericUpDown uiCourseColumn;

		private NumericUpDown uiSpeedColumn;

		private NumericUpDown uiYColumn;

		private Label lblDraftColumn;

		private NumericUpDown uiXColumn;

		private Label lblHeadingColumn;

		private NumericUpDown uiUTCColumn;

		private Label lblCourseColumn;

		private Label lblUTMZone;

		private Label lblSpeedFactor;

		private Label lblUTCOffset;

		private Label lblSpeedColumn;

		private Label lblOther;

		private Label lblYColumn;

		private TextBox txtUTMZone;

		private TextBox txtSpeedFactor;

		private TextBox txtUTCOffset;

		private Label lblXColumn;

		private TextBox txtOther;

		private Label lblUTCColumn;

		private Panel panel3;

		private Panel panel2;

		private GroupBox grpInputData;

		private Label lblLocationFormat;

		private Label lblDraftFactor;

		private TextBox txtDraftFactor;

		private TextBox txtBaseDate;

		private Label lblStartDate;

		private NumericUpDown uiFirstRow;

		private Label lblFirstRow;

		private Panel panel4;

		private Button btnOK;

		private Button btnCancel;

		private CheckBox chkReplaceData;

		private DataGridView dgvData;

		private GroupBox grpColumnHeaders;

		private NumericUpDown uiTypeColumn;

		private Label lblTypeColumn;

		private NumericUpDown uiNameColumn;

		private Label lblNameColumn;

		private NumericUpDown uiIMOColumn;

		private Label lblIMOColumn;

		private NumericUpDown uiMMSIColumn;

		private Label lblMMSIColumn;

		private NumericUpDown uiNColumn;

		private Label lblNColumn;

		public frmImportPropWashTracks(EFDC.Model model, List<EFDC.ShipInfo> ships = null)
		{
			ModuleGuard.Initialize();
			// Both factors start at 1, so values pass through unchanged until header detection or
			// the user sets another factor.
			speed_factor = 1f;
			d_factor = 1f;
			delimiters = new char[3] { ',', ';', '\t' };
			InitializeComponent();
			m = model;
			if (m != null)
			{
				// A PropWash model is created if none exists, because the base date and ships
				// below are read from it.
				if (m.PropWash == null)
				{
					m.PropWash = new PropWashModel(m);
					m.PropWash.ActiveParameters();
				}
				// A ships list passed in is used in place of the model's list, and the import adds
				// to it and changes it in place.
				this.ships = ((ships != null) ? ships : m.PropWash.Ships);
				txtBaseDate.Text = m.PropWash.BaseDate.ToString(StringConstants.FormatDate);
				// The model's UTM zone is shown here, and ImportTracks parses it back to project
				// latitude and longitude.
				txtUTMZone.Text = m.UTMZ.ToString();
			}
			// Pushes the default field values into the controls, because InitializeComponent
			// leaves them empty or at 0.
			UpdateControls();
		}

		/// <summary>
		/// Copies the fields into the controls; it runs after the constructor and after each
		/// preview, so detected columns and factors appear for the user to check. A NumericUpDown
		/// throws when given a value outside its Minimum..Maximum, which here is the default 0 to
		/// 100 because the designer sets no range.
		/// </summary>
		private void UpdateControls()
		{
			uiNameColumn.Value = name_column;
			uiTypeColumn.Value = type_column;
			uiMMSIColumn.Value = mmsi_column;
			uiIMOColumn.Value = imo_column;
			uiUTCColumn.Value = utc_column;
			uiXColumn.Value = x_column;
			uiYColumn.Value = y_column;
			uiNColumn.Value = n_column;
			uiSpeedColumn.Value = s_column;
			uiCourseColumn.Value = c_column;
			uiHeadingColumn.Value = h_column;
			uiDraftColumn.Value = d_column;
			// Both buttons are set explicitly so that a value of 0 or 1 checks exactly one of
			// them.
			rdoLatLong.Checked = location_format == 0;
			rdoMeters.Checked = location_format == 1;
			txtSpeedFactor.Text = speed_factor.ToString();
			txtDraftFactor.Text = d_factor.ToString();
			uiFirstRow.Value = first_data_row;
		}

		/// <summary>
		/// Reverse of UpdateControls; btnOK_Click calls it first, so any edits the user makes
		/// override the values that were detected.
		/// </summary>
		private void ReadControls()
		{
			name_column = (int)uiNameColumn.Value;
			type_column = (int)uiTypeColumn.Value;
			mmsi_column = (int)uiMMSIColumn.Value;
			imo_column = (int)uiIMOColumn.Value;
			utc_column = (int)uiUTCColumn.Value;
			x_column = (int)uiXColumn.Value;
			y_column = (int)uiYColumn.Value;
			n_column = (int)uiNColumn.Value;
			s_column = (int)uiSpeedColumn.Value;
			c_column = (int)uiCourseColumn.Value;
			h_column = (int)uiHeadingColumn.Value;
			d_column = (int)uiDraftColumn.Value;
			// Any state other than Meters being checked counts as longitude/latitude.
			location_format = (rdoMeters.Checked ? 1 : 0);
			// A factor keeps its current value when its text does not parse.
			speed_factor = Utilities.ParseFlt(txtSpeedFactor.Text, speed_factor);
			d_factor = Utilities.ParseFlt(txtDraftFactor.Text, d_factor);
			first_data_row = (int)uiFirstRow.Value;
		}

		/// <summary>
		/// Runs only when the user confirms a file; LoadPreview runs before UpdateControls so the
		/// columns it detects appear in the controls.
		/// </summary>
		private void btnBrowse_Click(object send, EventArgs args)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = StringTable.Get(993408909 ^ 993431049);
			openFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder("");
			openFileDialog.CheckFileExists = true;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				import_file = openFileDialog.FileName;
				txtImportFile.Text = import_file;
				LoadPreview();
				UpdateControls();
			}
		}

		/// <summary>
		/// Fills the grid with the first lines of the file and sets any column field still at 0
		/// whose header matches a string from the table. It returns at once if the file is missing,
		/// and a read error is shown in a message box, with the grid left as it was before.
		/// </summary>
		private void LoadPreview()
		{
			if (!File.Exists(import_file))
			{
				return;
			}
			try
			{
				// The preview reads the first row plus ten more lines, so header detection only
				// sees that part of the file.
				int num = (int)uiFirstRow.Value + 10;
				int num2 = 0;
				int num3 = 0;
				List<string[]> list = new List<string[]>();
				using (StreamReader streamReader = new StreamReader(import_file))
				{
					for (int i = 0; i < num && !streamReader.EndOfStream; i++)
					{
						string[] array = streamReader.ReadLine().Split(delimiters);
						list.Add(array);
						num2++;
						// num3 is the widest row, so the grid has enough columns for rows of
						// different lengths.
						if (num3 < array.Length)
						{
							num3 = array.Length;
						}
						for (int j = 0; j < array.Length; j++)
						{
							// The cell is uppercased in place before matching, so the grid later
							// shows the uppercased text.
							array[j] = array[j].ToUpper();
							// Each column is filled only while its value is still 0, so the first
							// header that matches wins, and choices already made are kept when the
							// file is loaded again.
							if (mmsi_column == 0 && array[j] == StringTable.Get(1260025738 ^ 1260047958))
							{
								mmsi_column = j + 1;
								// The first data row is set to the line index plus one, which is
								// the line just after the header line, because ImportTracks skips
								// exactly first_data_row lines.
								first_data_row = i + 1;
							}
							// MMSI and IMO need the whole cell to be equal, while every other
							// column only needs the cell to contain its string.
							if (imo_column == 0 && array[j] == StringTable.Get(unchecked(488909907 - -2145286189) ^ -1660805784))
							{
								imo_column = j + 1;
							}
							// Like the MMSI match, a name header also sets first_data_row; if both
							// are on the same line they give the same value.
							if (name_column == 0 && array[j].Contains(StringTable.Get(995032106 ^ 994985432)))
							{
								name_column = j + 1;
								first_data_row = i + 1;
							}
							if (type_column == 0 && array[j].Contains(StringTable.Get(968233399 ^ 968271945)))
							{
								type_column = j + 1;
							}
							if (call_sign_column == 0 && array[j].Contains(StringTable.Get(1493908599 ^ 392485439 ^ 1315920962)))
							{
								call_sign_column = j + 1;
							}
							if (usgc_column == 0 && array[j].Contains(StringTable.Get(1095179205 >> 2 ^ 273775847)))
							{
								usgc_column = j + 1;
							}
							if (utc_column == 0 && array[j].Contains(StringTable.Get(-1717593296 ^ 1486974028 ^ -1052881570)))
							{
								utc_column = j + 1;
							}
							// The factor changes only when the speed column is first found, so
							// loading the file again does not scale it twice.
							if (s_column == 0 && array[j].Contains(StringTable.Get(-289089772 ^ -289116870)))
							{
								s_column = j + 1;
								if (array[j].Contains(StringTable.Get(91990982 ^ 91951610)))
								{
									// 0.5144445 converts knots to m/s. Example: 10 knots ×
									// 0.5144445 = 5.14 m/s. The second match then multiplies this
									// by 0.1.
									speed_factor = 0.5144445f;
								}
								// If only this second string matches, the factor becomes 0.1 times
								// its current value, for example 1 → 0.1.
								if (array[j].Contains(StringTable.Get(-78597962 >> 4 ^ -4869821)))
								{
									speed_factor *= 0.1f;
								}
							}
							if (x_column == 0 && array[j].Contains(StringTable.Get(unchecked(-602619929 + -708005354) ^ -1310602321)))
							{
								x_column = j + 1;
								// Finding X or Y by substring selects the longitude/latitude
								// format.
								location_format = 0;
							}
							if (y_column == 0 && array[j].Contains(StringTable.Get(-57865215 ^ -57821603)))
							{
								y_column = j + 1;
								location_format = 0;
							}
							if (n_column == 0 && array[j].Contains(StringTable.Get(unchecked(-(450626056)) ^ -450672738)))
							{
								n_column = j + 1;
							}
							if (c_column == 0 && array[j].Contains(StringTable.Get(1413307526 ^ 1413342960)))
							{
								c_column = j + 1;
							}
							if (h_column == 0 && array[j].Contains(StringTable.Get(unchecked(-495487485 - 1565321629) ^ -2060831008)))
							{
								h_column = j + 1;
							}
							if (d_column == 0)
							{
								// Either of two header strings marks the draft column.
								if (array[j].Contains(StringTable.Get(-324982385 ^ -324955369)) || array[j].Contains(StringTable.Get(-748495839 ^ -748525941)))
								{
									d_column = j + 1;
									if (array[j].Contains(StringTable.Get(unchecked(1004306901 + -166119206) ^ 838139927)) || array[j].Contains(StringTable.Get(~204069436 ^ -204038397)))
									{
										// 0.3048 converts feet to metres; it applies only when the
										// draft header matches one of the two strings.
										d_factor = 0.3048f;
									}
								}
							}
						}
						// The prefix matches run in a second pass, so the substring matches above
						// (which set format 0) are tried first for each column.
						for (int j = 0; j < array.Length; j++)
						{
							array[j] = array[j].ToUpper();
							if (x_column == 0 && array[j].StartsWith(StringTable.Get(unchecked(-(-1951455934)) ^ 1951425232)))
							{
								x_column = j + 1;
								// A prefix match selects the meters format; it only happens when
								// the substring pass over the same line found no X (or Y) column.
								location_format = 1;
							}
							if (y_column == 0 && array[j].StartsWith(StringTable.Get(unchecked(1004306901 + -166119206) ^ 838140463)))
							{
								y_column = j + 1;
								location_format = 1;
							}
						}
					}
				}
				// With adding rows turned off, RowCount equals the number of lines read, with no
				// extra blank row.
				dgvData.AllowUserToAddRows = false;
				dgvData.ColumnCount = num3;
				dgvData.RowCount = num2;
				for (int k = 0; k < num3; k++)
				{
					// Headers are formatted with k + 1, the same 1-based numbering the column
					// controls use.
					dgvData.Columns[k].HeaderText = string.Format(StringTable.Get(-1662272793 ^ -1662320597), k + 1);
				}
				for (int l = 0; l < num2; l++)
				{
					string[] array2 = list[l];
					// Rows shorter than the widest row leave their trailing cells empty.
					for (int m = 0; m < num3 && m < array2.Length; m++)
					{
						dgvData.Rows[l].Cells[m].Value = array2[m];
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringTable.Get(429474004 ^ 429521456) + ex.Message);
			}
		}

		private void dgvData_RowPostPaint(object a, DataGridViewRowPostPaintEventArgs v1)
		{
			// Drawing on each painted row is passed to CustomDraw.
			CustomDraw.DataGridViewRowID(a as DataGridView, v1);
		}

		/// <summary>
		/// btnOK has DialogResult OK, so the form closes after this handler unless DialogResult is
		/// set back to None, as it is when a required column is missing.
		/// </summary>
		private void btnOK_Click(object send, EventArgs args)
		{
			ReadControls();
			// MMSI, time, X and Y are required; the other columns are used only when they are
			// greater than 0 and fall within the row.
			if (mmsi_column == 0 || utc_column == 0 || x_column == 0 || y_column == 0)
			{
				MessageBox.Show(StringTable.Get(-628761013 ^ -628792131), StringTable.Get(unchecked(-(208256076)) ^ -208249948), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				DialogResult = DialogResult.None;
				return;
			}
			Cursor = Cursors.WaitCursor;
			ImportTracks();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Stores the base date in the model, reads every data row into vessel tracks, then sorts
		/// each track and spreads equal times. It turns prop wash on in the model before reading
		/// the file.
		/// </summary>
		private void ImportTracks()
		{
			Projection projection = null;
			EFDC.ShipInfo shipInfo = null;
			DateTime baseTime;
			DateTime result2;
			double result3;
			double result4;
			double offset;
			int num3;
			float result7;
			long result8 = 0L;
			// If the text does not parse, the current BaseDate is kept; the model stores the date
			// before the UTC offset is applied.
			baseTime = Utilities.ParseTime(txtBaseDate.Text, m.PropWash.BaseDate);
			m.PropWash.BaseDate = baseTime;
			m.PropWash.Data.base_date = baseTime;
			// If the text does not parse, TryParse leaves offset at 0, so the times are not
			// shifted.
			double.TryParse(txtUTCOffset.Text, out offset);
			// The UTC offset is subtracted from the base date so that t is measured against file
			// times taken as UTC. Example: a base of 00:00 with offset 5 gives 19:00 the day
			// before.
			baseTime = baseTime.AddHours(0.0 - offset);
			bool newTrack = false;
			// A projection exists only for the longitude/latitude format; if the zone text is not
			// an integer, the Projection keeps its own zone.
			if (location_format == 0)
			{
				int result = 0;
				projection = new Projection();
				if (int.TryParse(txtUTMZone.Text, out result))
				{
					projection.Zone = result;
				}
			}
			m.IsPropWashOn = true;
			bool[] cleared = null;
			if (ships != null)
			{
				cleared = new bool[ships.Count];
			}
			using (StreamReader streamReader = new StreamReader(import_file))
			{
				int num = 0;
				// With first_data_row at 0, a header line is read as data; if its MMSI cell is not
				// a number, the line is skipped at the shipInfo null check, as long as no vessel
				// has been found yet.
				while (num < first_data_row && !streamReader.EndOfStream)
				{
					streamReader.ReadLine();
					num++;
				}
				while (!streamReader.EndOfStream)
				{
					string[] array = streamReader.ReadLine().Split(delimiters);
					int num2 = array.Length;
					// Rows too short to hold the MMSI cell are skipped; mmsi_column is at least 1
					// here because btnOK_Click checks it.
					if (num2 < mmsi_column)
					{
						continue;
					}
					// A string from the table is removed from the cell before it is parsed as a
					// long.
					if (long.TryParse(array[mmsi_column - 1].Replace(StringTable.Get(unchecked(-1330938153 + -1782524272) ^ 1181543993), ""), out result8))
					{
						shipInfo = null;
						// index follows the position in ships so cleared[index] matches it;
						// cleared is sized from ships before reading, so vessels added during the
						// import fall outside it and are never cleared.
						int index = 0;
						foreach (EFDC.ShipInfo item2 in ships)
						{
							if (item2.mmsi == result8)
							{
								if (chkReplaceData.Checked)
								{
									// Each matching vessel's tracks are cleared only on its first
									// row in this import, so later rows for the same MMSI add to
									// the freshly cleared track instead of wiping it again.
									if (cleared != null && index < cleared.Length && !cleared[index])
									{
										item2.Tracks.Clear();
										cleared[index] = true;
									}
									// Points a matching entry in all_ship_tracks at the vessel's
									// Tracks list, so both refer to the same list.
									foreach (ShipTrackData trackData in m.PropWash.Data.all_ship_tracks)
									{
										if (item2.mmsi == trackData.mmsi)
										{
											trackData.ship_tracks = item2.Tracks;
										}
									}
								}
								shipInfo = item2;
								break;
							}
							index++;
						}
						if (shipInfo == null)
						{
							shipInfo = new EFDC.ShipInfo();
							shipInfo.mmsi = result8;
							ships.Add(shipInfo);
						}
					}
					// shipInfo is reset only when the MMSI parses, so a row whose MMSI does not
					// parse is added to the vessel from the last row that did; it is null only
					// until the first MMSI parses.
					if (shipInfo == null)
					{
						continue;
					}
					ShipTrack val;
					// All rows for a vessel go into its last track; a new track is created only
					// when the vessel has none, and it is added to Tracks once, after its first
					// point.
					if (shipInfo.Tracks.Count > 0)
					{
						val = shipInfo.Tracks[shipInfo.Tracks.Count - 1];
						newTrack = false;
					}
					else
					{
						newTrack = true;
						val = new ShipTrack();
						val.track = new List<ShipTrackPoint>();
					}
					ShipTrackPoint item = new ShipTrackPoint();
					// Vessel attributes are overwritten on every row that has the cell, so the
					// value from the last such row is the one kept.
					if (imo_column > 0 && imo_column <= num2)
					{
						shipInfo.IMO = array[imo_column - 1];
					}
					if (name_column > 0 && name_column <= num2)
					{
						shipInfo.name = array[name_column - 1];
					}
					if (type_column > 0 && type_column <= num2)
					{
						// A string from the table is removed from the type text.
						shipInfo.type = array[type_column - 1].Replace(StringTable.Get(unchecked(-(1700524139)) ^ -1700481845), "");
					}
					if (call_sign_column > 0 && call_sign_column <= num2)
					{
						shipInfo.call_sign = array[call_sign_column - 1];
					}
					if (usgc_column > 0 && usgc_column <= num2)
					{
						shipInfo.USCG = array[usgc_column - 1];
					}
					// utc_column is known to be at least 1 here, because btnOK_Click returns when
					// it is 0.
					if (utc_column <= num2 && DateTime.TryParse(array[utc_column - 1].Replace(StringTable.Get(unchecked(-(142190750)) ^ -142152644), ""), out result2))
					{
						item.UTC = result2;
						// t is in days from the base time. Example: base 00:00 with offset 0, row
						// at 12:00 the same day gives t = 0.5.
						item.t = result2.Subtract(baseTime).TotalDays;
					}
					// If either coordinate is missing or does not parse, the point is still added,
					// with x and y as a new ShipTrackPoint sets them.
					if (x_column <= num2 && y_column <= num2 && double.TryParse(array[x_column - 1], out result3) && double.TryParse(array[y_column - 1], out result4))
					{
						// Lat/long rows keep the raw degrees in Lng and Lat and are projected into
						// the UTM zone for x and y; in the meters format x and y are stored as
						// they are read.
						if (location_format == 0)
						{
							item.Lng = (float)result3;
							item.Lat = (float)result4;
							// Projection.Project turns longitude and latitude into x and y in the
							// zone chosen above, written back into result3 and result4.
							projection.Project((double)item.Lng, (double)item.Lat, out result3, out result4);
						}
						item.x = result3;
						item.y = result4;
					}
					if (n_column > 0 && n_column <= num2 && int.TryParse(array[n_column - 1], out num3))
					{
						item.n = num3;
					}
					if (s_column > 0 && s_column <= num2 && float.TryParse(array[s_column - 1], out result7))
					{
						item.s = speed_factor * result7;
					}
					if (c_column > 0 && c_column <= num2 && float.TryParse(array[c_column - 1], out result7))
					{
						item.c = result7;
					}
					if (h_column > 0 && h_column <= num2 && float.TryParse(array[h_column - 1], out result7))
					{
						item.h = result7;
					}
					// Draft is scaled by d_factor, for example 20 × 0.3048 = 6.096.
					if (d_column > 0 && d_column <= num2 && float.TryParse(array[d_column - 1], out result7))
					{
						item.d = d_factor * result7;
					}
					// An existing last track may have no point list yet, so one is created before
					// the point is added.
					if (val.track == null)
					{
						val.track = new List<ShipTrackPoint>();
					}
					val.track.Add(item);
					// newTrack is true only for the row that created the track; the next row for
					// the vessel finds Count > 0 and adds to the same track.
					if (newTrack)
					{
						shipInfo.Tracks.Add(val);
					}
				}
			}
			// Every track of every vessel is sorted, including tracks the import did not touch.
			foreach (EFDC.ShipInfo item3 in ships)
			{
				foreach (ShipTrack track in item3.Tracks)
				{
					// Sorting uses the ShipTrackPoint ordering, and this must happen before
					// SpreadDuplicateTimes, which assumes equal times sit next to each other.
					track.track.Sort();
				}
			}
			SpreadDuplicateTimes();
		}

		/// <summary>
		/// Spreads runs of equal t evenly up to the next larger t. Example: t values 1, 1, 1, 2
		/// become 1, 1.333, 1.667, 2. A run at the end of a track has no larger t after it and is
		/// left unchanged.
		/// </summary>
		private void SpreadDuplicateTimes()
		{
			foreach (EFDC.ShipInfo item in ships)
			{
				foreach (ShipTrack track in item.Tracks)
				{
					// num is the index where the current run of equal t starts, and -1 when there
					// is no run.
					int num = -1;
					for (int i = 0; i < track.track.Count - 1; i++)
					{
						// Trace for t values 1, 1, 1, 2: at i=0 the run starts (num=0); at i=1 it
						// continues; at i=2 the next t is larger, so j=1 and j=2 get (2−1)/3×1 and
						// (2−1)/3×2 added, giving 1.333 and 1.667. Only exact equality (difference
						// 0.0) starts a run.
						if (track.track[i + 1].t - track.track[i].t == 0.0 && num == -1)
						{
							num = i;
						}
						else if (track.track[i + 1].t - track.track[i].t > 0.0 && num > -1)
						{
							for (int j = num + 1; j < i + 1; j++)
							{
								// Offset for point j is (t of the next larger point − t at the run
								// start) / (run length) × (j − run start); the first point of the
								// run keeps its time.
								track.track[j].t += (track.track[i + 1].t - track.track[num].t) / (i - num + 1) * (j - num);
							}
							num = -1;
						}
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls and wires the btnBrowse_Click, btnOK_Click and
		/// dgvData_RowPostPaint handlers; btnOK's DialogResult set here is what closes the form
		/// after a valid import.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmImportPropWashTracks));
			panel1 = new Panel();
			grpColumnHeaders = new GroupBox();
			uiIMOColumn = new NumericUpDown();
			uiTypeColumn = new NumericUpDown();
			lblIMOColumn = new Label();
			lblTypeColumn = new Label();
			uiMMSIColumn = new NumericUpDown();
			lblMMSIColumn = new Label();
			uiNameColumn = new NumericUpDown();
			lblNameColumn = new Label();
			txtImportFile = new TextBox();
			btnBrowse = new Button();
			lblImportFile = new Label();
			grpTableDescribes = new GroupBox();
			rdoMeters = new RadioButton();
			rdoLatLong = new RadioButton();
			uiDraftColumn = new NumericUpDown();
			uiHeadingColumn = new NumericUpDown();
			uiCourseColumn = new NumericUpDown();
			uiSpeedColumn = new NumericUpDown();
			uiNColumn = new NumericUpDown();
			uiYColumn = new NumericUpDown();
			lblDraftColumn = new Label();
			uiXColumn = new NumericUpDown();
			lblHeadingColumn = new Label();
			uiUTCColumn = new NumericUpDown();
			lblCourseColumn = new Label();
			lblLocationFormat = new Label();
			lblUTMZone = new Label();
			lblDraftFactor = new Label();
			lblSpeedFactor = new Label();
			lblUTCOffset = new Label();
			lblSpeedColumn = new Label();
			lblNColumn = new Label();
			lblOther = new Label();
			lblYColumn = new Label();
			txtUTMZone = new TextBox();
			txtDraftFactor = new TextBox();
			txtSpeedFactor = new TextBox();
			txtUTCOffset = new TextBox();
			lblXColumn = new Label();
			txtOther = new TextBox();
			lblUTCColumn = new Label();
			txtBaseDate = new TextBox();
			lblStartDate = new Label();
			uiFirstRow = new NumericUpDown();
			lblFirstRow = new Label();
			panel3 = new Panel();
			chkReplaceData = new CheckBox();
			panel4 = new Panel();
			btnOK = new Button();
			btnCancel = new Button();
			panel2 = new Panel();
			grpInputData = new GroupBox();
			dgvData = new DataGridView();
			panel1.SuspendLayout();
			grpColumnHeaders.SuspendLayout();
			((ISupportInitialize)uiIMOColumn).BeginInit();
			((ISupportInitialize)uiTypeColumn).BeginInit();
			((ISupportInitialize)uiMMSIColumn).BeginInit();
			((ISupportInitialize)uiNameColumn).BeginInit();
			grpTableDescribes.SuspendLayout();
			((ISupportInitialize)uiDraftColumn).BeginInit();
			((ISupportInitialize)uiHeadingColumn).BeginInit();
			((ISupportInitialize)uiCourseColumn).BeginInit();
			((ISupportInitialize)uiSpeedColumn).BeginInit();
			((ISupportInitialize)uiNColumn).BeginInit();
			((ISupportInitialize)uiYColumn).BeginInit();
			((ISupportInitialize)uiXColumn).BeginInit();
			((ISupportInitialize)uiUTCColumn).BeginInit();
			((ISupportInitialize)uiFirstRow).BeginInit();
			panel3.SuspendLayout();
			panel4.SuspendLayout();
			panel2.SuspendLayout();
			grpInputData.SuspendLayout();
			((ISupportInitialize)dgvData).BeginInit();
			SuspendLayout();
			panel1.Controls.Add(grpColumnHeaders);
			panel1.Controls.Add(txtImportFile);
			panel1.Controls.Add(btnBrowse);
			panel1.Controls.Add(lblImportFile);
			panel1.Controls.Add(grpTableDescribes);
			panel1.Controls.Add(txtBaseDate);
			panel1.Controls.Add(lblStartDate);
			panel1.Controls.Add(uiFirstRow);
			panel1.Controls.Add(lblFirstRow);
			panel1.Dock = DockStyle.Top;
			panel1.Location = new Point(0, 0);
			panel1.Margin = new Padding(2);
			panel1.Name = "panel1";
			panel1.Size = new Size(682, 340);
			panel1.TabIndex = 0;
			grpColumnHeaders.Controls.Add(uiIMOColumn);
			grpColumnHeaders.Controls.Add(uiTypeColumn);
			grpColumnHeaders.Controls.Add(lblIMOColumn);
			grpColumnHeaders.Controls.Add(lblTypeColumn);
			grpColumnHeaders.Controls.Add(uiMMSIColumn);
			grpColumnHeaders.Controls.Add(lblMMSIColumn);
			grpColumnHeaders.Controls.Add(uiNameColumn);
			grpColumnHeaders.Controls.Add(lblNameColumn);
			grpColumnHeaders.Location = new Point(11, 63);
			grpColumnHeaders.Margin = new Padding(2);
			grpColumnHeaders.Name = "groupBox1";
			grpColumnHeaders.Padding = new Padding(2);
			grpColumnHeaders.Size = new Size(659, 66);
			grpColumnHeaders.TabIndex = 3;
			grpColumnHeaders.TabStop = false;
			grpColumnHeaders.Text = "Table Column Headers";
			uiIMOColumn.Location = new Point(413, 37);
			uiIMOColumn.Margin = new Padding(2);
			uiIMOColumn.Name = "uiIMOColumn";
			uiIMOColumn.Size = new Size(52, 20);
			uiIMOColumn.TabIndex = 2;
			uiTypeColumn.Location = new Point(162, 39);
			uiTypeColumn.Margin = new Padding(2);
			uiTypeColumn.Name = "uiTypeColumn";
			uiTypeColumn.Size = new Size(52, 20);
			uiTypeColumn.TabIndex = 2;
			lblIMOColumn.Location = new Point(232, 37);
			lblIMOColumn.Margin = new Padding(2, 0, 2, 0);
			lblIMOColumn.Name = "label4";
			lblIMOColumn.Size = new Size(177, 20);
			lblIMOColumn.TabIndex = 0;
			lblIMOColumn.Text = "IMO Column";
			lblIMOColumn.TextAlign = ContentAlignment.MiddleRight;
			lblTypeColumn.Location = new Point(23, 40);
			lblTypeColumn.Margin = new Padding(2, 0, 2, 0);
			lblTypeColumn.Name = "label26";
			lblTypeColumn.Size = new Size(133, 20);
			lblTypeColumn.TabIndex = 0;
			lblTypeColumn.Text = "Ship Type";
			lblTypeColumn.TextAlign = ContentAlignment.MiddleRight;
			uiMMSIColumn.Location = new Point(413, 15);
			uiMMSIColumn.Margin = new Padding(2);
			uiMMSIColumn.Name = "uiMMSIColumn";
			uiMMSIColumn.Size = new Size(52, 20);
			uiMMSIColumn.TabIndex = 2;
			lblMMSIColumn.Location = new Point(246, 15);
			lblMMSIColumn.Margin = new Padding(2, 0, 2, 0);
			lblMMSIColumn.Name = "label9";
			lblMMSIColumn.Size = new Size(163, 20);
			lblMMSIColumn.TabIndex = 0;
			lblMMSIColumn.Text = "MMSI Column";
			lblMMSIColumn.TextAlign = ContentAlignment.MiddleRight;
			uiNameColumn.Location = new Point(162, 16);
			uiNameColumn.Margin = new Padding(2);
			uiNameColumn.Name = "uiNameColumn";
			uiNameColumn.Size = new Size(52, 20);
			uiNameColumn.TabIndex = 2;
			lblNameColumn.Location = new Point(26, 18);
			lblNameColumn.Margin = new Padding(2, 0, 2, 0);
			lblNameColumn.Name = StringTable.Get(993408909 ^ 993395683);
			lblNameColumn.Size = new Size(130, 20);
			lblNameColumn.TabIndex = 0;
			lblNameColumn.Text = StringTable.Get(unchecked(1243022969 + -291405253) ^ 951596274);
			lblNameColumn.TextAlign = ContentAlignment.MiddleRight;
			txtImportFile.Location = new Point(77, 17);
			txtImportFile.Margin = new Padding(2);
			txtImportFile.Name = "uiShipTracksPath";
			txtImportFile.Size = new Size(522, 20);
			txtImportFile.TabIndex = 1;
			btnBrowse.Location = new Point(602, 15);
			btnBrowse.Margin = new Padding(2);
			btnBrowse.Name = "btnBrowsePath";
			btnBrowse.Size = new Size(56, 22);
			btnBrowse.TabIndex = 1;
			btnBrowse.Text = "Browse";
			btnBrowse.UseVisualStyleBackColor = true;
			btnBrowse.Click += btnBrowse_Click;
			lblImportFile.Location = new Point(12, 17);
			lblImportFile.Margin = new Padding(2, 0, 2, 0);
			lblImportFile.Name = "label2";
			lblImportFile.Size = new Size(61, 20);
			lblImportFile.TabIndex = 0;
			lblImportFile.Text = "Import File:";
			lblImportFile.TextAlign = ContentAlignment.MiddleRight;
			grpTableDescribes.Controls.Add(rdoMeters);
			grpTableDescribes.Controls.Add(rdoLatLong);
			grpTableDescribes.Controls.Add(uiDraftColumn);
			grpTableDescribes.Controls.Add(uiHeadingColumn);
			grpTableDescribes.Controls.Add(uiCourseColumn);
			grpTableDescribes.Controls.Add(uiSpeedColumn);
			grpTableDescribes.Controls.Add(uiNColumn);
			grpTableDescribes.Controls.Add(uiYColumn);
			grpTableDescribes.Controls.Add(lblDraftColumn);
			grpTableDescribes.Controls.Add(uiXColumn);
			grpTableDescribes.Controls.Add(lblHeadingColumn);
			grpTableDescribes.Controls.Add(uiUTCColumn);
			grpTableDescribes.Controls.Add(lblCourseColumn);
			grpTableDescribes.Controls.Add(lblLocationFormat);
			grpTableDescribes.Controls.Add(lblUTMZone);
			grpTableDescribes.Controls.Add(lblDraftFactor);
			grpTableDescribes.Controls.Add(lblSpeedFactor);
			grpTableDescribes.Controls.Add(lblUTCOffset);
			grpTableDescribes.Controls.Add(lblSpeedColumn);
			grpTableDescribes.Controls.Add(lblNColumn);
			grpTableDescribes.Controls.Add(lblOther);
			grpTableDescribes.Controls.Add(lblYColumn);
			grpTableDescribes.Controls.Add(txtUTMZone);
			grpTableDescribes.Controls.Add(txtDraftFactor);
			grpTableDescribes.Controls.Add(txtSpeedFactor);
			grpTableDescribes.Controls.Add(txtUTCOffset);
			grpTableDescribes.Controls.Add(lblXColumn);
			grpTableDescribes.Controls.Add(txtOther);
			grpTableDescribes.Controls.Add(lblUTCColumn);
			grpTableDescribes.Location = new Point(9, 133);
			grpTableDescribes.Margin = new Padding(2);
			grpTableDescribes.Name = "groupBox2";
			grpTableDescribes.Padding = new Padding(2);
			grpTableDescribes.Size = new Size(662, 202);
			grpTableDescribes.TabIndex = 0;
			grpTableDescribes.TabStop = false;
			grpTableDescribes.Text = "Table Describes";
			rdoMeters.AutoSize = true;
			rdoMeters.Location = new Point(426, 60);
			rdoMeters.Margin = new Padding(2);
			rdoMeters.Name = "rdoMeters";
			rdoMeters.Size = new Size(90, 17);
			rdoMeters.TabIndex = 0;
			rdoMeters.TabStop = true;
			rdoMeters.Text = "Meters (State Plane)";
			rdoMeters.UseVisualStyleBackColor = true;
			rdoLatLong.AutoSize = true;
			rdoLatLong.Location = new Point(234, 60);
			rdoLatLong.Margin = new Padding(2);
			rdoLatLong.Name = "rdoLatLong";
			rdoLatLong.Size = new Size(164, 17);
			rdoLatLong.TabIndex = 0;
			rdoLatLong.TabStop = true;
			rdoLatLong.Text = "Lat / Long (decimal)";
			rdoLatLong.UseVisualStyleBackColor = true;
			uiDraftColumn.Location = new Point(162, 176);
			uiDraftColumn.Margin = new Padding(2);
			uiDraftColumn.Name = StringTable.Get(-715007528 ^ -715037542);
			uiDraftColumn.Size = new Size(52, 20);
			uiDraftColumn.TabIndex = 2;
			uiHeadingColumn.Location = new Point(162, 154);
			uiHeadingColumn.Margin = new Padding(2);
			uiHeadingColumn.Name = StringTable.Get(-1979914693 ^ -1979950227);
			uiHeadingColumn.Size = new Size(52, 20);
			uiHeadingColumn.TabIndex = 2;
			uiCourseColumn.Location = new Point(162, 131);
			uiCourseColumn.Margin = new Padding(2);
			uiCourseColumn.Name = StringTable.Get(-979539361 << 4 ^ 1507203230);
			uiCourseColumn.Size = new Size(52, 20);
			uiCourseColumn.TabIndex = 2;
			uiSpeedColumn.Location = new Point(162, 108);
			uiSpeedColumn.Margin = new Padding(2);
			uiSpeedColumn.Name = "uiSpeedColumn";
			uiSpeedColumn.Size = new Size(52, 20);
			uiSpeedColumn.TabIndex = 2;
			uiNColumn.Location = new Point(162, 85);
			uiNColumn.Margin = new Padding(2);
			uiNColumn.Name = StringTable.Get(1162144935 ^ 1162105151);
			uiNColumn.Size = new Size(52, 20);
			uiNColumn.TabIndex = 2;
			uiYColumn.Location = new Point(162, 63);
			uiYColumn.Margin = new Padding(2);
			uiYColumn.Name = StringTable.Get(~-1814783058 ^ 1814813183);
			uiYColumn.Size = new Size(52, 20);
			uiYColumn.TabIndex = 2;
			lblDraftColumn.Location = new Point(4, 176);
			lblDraftColumn.Margin = new Padding(2, 0, 2, 0);
			lblDraftColumn.Name = StringTable.Get(-289089772 ^ -289091024);
			lblDraftColumn.Size = new Size(152, 20);
			lblDraftColumn.TabIndex = 0;
			lblDraftColumn.Text = StringTable.Get(-2130204973 ^ -2130240663);
			lblDraftColumn.TextAlign = ContentAlignment.MiddleRight;
			uiXColumn.Location = new Point(162, 40);
			uiXColumn.Margin = new Padding(2);
			uiXColumn.Name = StringTable.Get(785308945 >> 5 ^ 24562444);
			uiXColumn.Size = new Size(52, 20);
			uiXColumn.TabIndex = 2;
			lblHeadingColumn.Location = new Point(7, 154);
			lblHeadingColumn.Margin = new Padding(2, 0, 2, 0);
			lblHeadingColumn.Name = "label13";
			lblHeadingColumn.Size = new Size(149, 21);
			lblHeadingColumn.TabIndex = 0;
			lblHeadingColumn.Text = "Heading";
			lblHeadingColumn.TextAlign = ContentAlignment.MiddleRight;
			uiUTCColumn.Location = new Point(162, 17);
			uiUTCColumn.Margin = new Padding(2);
			uiUTCColumn.Name = "uiUTCColumn";
			uiUTCColumn.Size = new Size(52, 20);
			uiUTCColumn.TabIndex = 2;
			lblCourseColumn.Location = new Point(4, 131);
			lblCourseColumn.Margin = new Padding(2, 0, 2, 0);
			lblCourseColumn.Name = StringTable.Get(~-1546326241 ^ 1546327486);
			lblCourseColumn.Size = new Size(152, 20);
			lblCourseColumn.TabIndex = 0;
			lblCourseColumn.Text = StringTable.Get(995032106 ^ 994984474);
			lblCourseColumn.TextAlign = ContentAlignment.MiddleRight;
			lblLocationFormat.AutoSize = true;
			lblLocationFormat.Location = new Point(220, 41);
			lblLocationFormat.Margin = new Padding(2, 0, 2, 0);
			lblLocationFormat.Name = "label24";
			lblLocationFormat.Size = new Size(122, 13);
			lblLocationFormat.TabIndex = 0;
			lblLocationFormat.Text = "Location Format";
			lblUTMZone.Location = new Point(527, 58);
			lblUTMZone.Margin = new Padding(2, 0, 2, 0);
			lblUTMZone.Name = "label8";
			lblUTMZone.Size = new Size(63, 20);
			lblUTMZone.TabIndex = 0;
			lblUTMZone.Text = "UTM Zone:";
			lblUTMZone.TextAlign = ContentAlignment.MiddleRight;
			lblDraftFactor.Location = new Point(226, 174);
			lblDraftFactor.Margin = new Padding(2, 0, 2, 0);
			lblDraftFactor.Name = StringTable.Get(-996008377 ^ -996015857);
			lblDraftFactor.Size = new Size(364, 20);
			lblDraftFactor.TabIndex = 0;
			lblDraftFactor.Text = StringTable.Get(-324982385 ^ -324954325);
			lblDraftFactor.TextAlign = ContentAlignment.MiddleRight;
			lblSpeedFactor.Location = new Point(223, 107);
			lblSpeedFactor.Margin = new Padding(2, 0, 2, 0);
			lblSpeedFactor.Name = "label22";
			lblSpeedFactor.Size = new Size(367, 20);
			lblSpeedFactor.TabIndex = 0;
			lblSpeedFactor.Text = "Factor Applied to Speed:";
			lblSpeedFactor.TextAlign = ContentAlignment.MiddleRight;
			lblUTCOffset.Location = new Point(475, 15);
			lblUTCOffset.Margin = new Padding(2, 0, 2, 0);
			lblUTCOffset.Name = StringTable.Get(~129881141 ^ -129881420);
			lblUTCOffset.Size = new Size(115, 20);
			lblUTCOffset.TabIndex = 0;
			lblUTCOffset.Text = StringTable.Get(368546410 >> 2 ^ 92101612);
			lblUTCOffset.TextAlign = ContentAlignment.MiddleRight;
			lblSpeedColumn.Location = new Point(7, 108);
			lblSpeedColumn.Margin = new Padding(2, 0, 2, 0);
			lblSpeedColumn.Name = "label22";
			lblSpeedColumn.Size = new Size(149, 20);
			lblSpeedColumn.TabIndex = 0;
			lblSpeedColumn.Text = "Speed Column";
			lblSpeedColumn.TextAlign = ContentAlignment.MiddleRight;
			lblNColumn.Location = new Point(4, 85);
			lblNColumn.Margin = new Padding(2, 0, 2, 0);
			lblNColumn.Name = StringTable.Get(unchecked(679318654 + -360028858) ^ 319275698);
			lblNColumn.Size = new Size(152, 20);
			lblNColumn.TabIndex = 0;
			lblNColumn.Text = StringTable.Get(~-1144502855 ^ 1144456588);
			lblNColumn.TextAlign = ContentAlignment.MiddleRight;
			lblOther.Location = new Point(204, 16);
			lblOther.Margin = new Padding(2, 0, 2, 0);
			lblOther.Name = StringTable.Get(-212853004 ^ -212853274);
			lblOther.Size = new Size(110, 20);
			lblOther.TabIndex = 0;
			lblOther.Text = StringTable.Get(unchecked(926649025 + -1612466031) ^ -685769564);
			lblOther.TextAlign = ContentAlignment.MiddleRight;
			lblYColumn.Location = new Point(11, 63);
			lblYColumn.Margin = new Padding(2, 0, 2, 0);
			lblYColumn.Name = StringTable.Get(-1285479248 ^ -1040590850 ^ 1922627564);
			lblYColumn.Size = new Size(145, 20);
			lblYColumn.TabIndex = 0;
			lblYColumn.Text = StringTable.Get(2131573345 ^ -1795189775 ^ -336434804);
			lblYColumn.TextAlign = ContentAlignment.MiddleRight;
			txtUTMZone.Location = new Point(597, 58);
			txtUTMZone.Margin = new Padding(2);
			txtUTMZone.Name = "uiUTMZone";
			txtUTMZone.Size = new Size(54, 20);
			txtUTMZone.TabIndex = 1;
			txtUTMZone.Text = StringTable.Get(1095179205 >> 2 ^ 273794281);
			txtDraftFactor.Location = new Point(597, 174);
			txtDraftFactor.Margin = new Padding(2);
			txtDraftFactor.Name = StringTable.Get(-1514479675 << 3 ^ 769015364);
			txtDraftFactor.Size = new Size(54, 20);
			txtDraftFactor.TabIndex = 1;
			txtDraftFactor.Text = StringTable.Get(-1130842100 >> 6 ^ -17669928);
			txtSpeedFactor.Location = new Point(598, 107);
			txtSpeedFactor.Margin = new Padding(2);
			txtSpeedFactor.Name = StringTable.Get(-2049530230 ^ -2049546740);
			txtSpeedFactor.Size = new Size(54, 20);
			txtSpeedFactor.TabIndex = 1;
			txtSpeedFactor.Text = StringTable.Get(unchecked(1525325642 - -914271059) ^ -1855371099);
			txtUTCOffset.Location = new Point(597, 15);
			txtUTCOffset.Margin = new Padding(2);
			txtUTCOffset.Name = StringTable.Get(unchecked(1846382877 - -1512613015) ^ -935922412);
			txtUTCOffset.Size = new Size(54, 20);
			txtUTCOffset.TabIndex = 1;
			txtUTCOffset.Text = StringTable.Get(unchecked(-(621508173)) ^ -621507669);
			lblXColumn.Location = new Point(7, 40);
			lblXColumn.Margin = new Padding(2, 0, 2, 0);
			lblXColumn.Name = StringTable.Get(-1717593296 ^ 1486974028 ^ -1052839122);
			lblXColumn.Size = new Size(149, 20);
			lblXColumn.TabIndex = 0;
			lblXColumn.Text = StringTable.Get(-996008377 ^ -995959045);
			lblXColumn.TextAlign = ContentAlignment.MiddleRight;
			txtOther.Location = new Point(319, 16);
			txtOther.Margin = new Padding(2);
			txtOther.Name = StringTable.Get(-1866506439 ^ -1866489907);
			txtOther.Size = new Size(149, 20);
			txtOther.TabIndex = 1;
			txtOther.Text = StringTable.Get(1812863419 ^ 802984910 ^ 1137855353);
			lblUTCColumn.Location = new Point(7, 17);
			lblUTCColumn.Margin = new Padding(2, 0, 2, 0);
			lblUTCColumn.Name = "label3";
			lblUTCColumn.Size = new Size(149, 20);
			lblUTCColumn.TabIndex = 0;
			lblUTCColumn.Text = "Time (UTC) Column";
			lblUTCColumn.TextAlign = ContentAlignment.MiddleRight;
			txtBaseDate.Location = new Point(77, 40);
			txtBaseDate.Margin = new Padding(2);
			txtBaseDate.Name = "uiBaseDate";
			txtBaseDate.Size = new Size(134, 20);
			txtBaseDate.TabIndex = 1;
			lblStartDate.Location = new Point(13, 40);
			lblStartDate.Margin = new Padding(2, 0, 2, 0);
			lblStartDate.Name = "label1";
			lblStartDate.Size = new Size(60, 20);
			lblStartDate.TabIndex = 0;
			lblStartDate.Text = "Start Date:";
			lblStartDate.TextAlign = ContentAlignment.MiddleRight;
			uiFirstRow.Location = new Point(424, 41);
			uiFirstRow.Margin = new Padding(2);
			uiFirstRow.Name = "uiFirstRow";
			uiFirstRow.Size = new Size(52, 20);
			uiFirstRow.TabIndex = 2;
			lblFirstRow.Location = new Point(277, 42);
			lblFirstRow.Margin = new Padding(2, 0, 2, 0);
			lblFirstRow.Name = "label4";
			lblFirstRow.Size = new Size(143, 20);
			lblFirstRow.TabIndex = 0;
			lblFirstRow.Text = "First Row ";
			lblFirstRow.TextAlign = ContentAlignment.MiddleRight;
			panel3.Controls.Add(chkReplaceData);
			panel3.Controls.Add(panel4);
			panel3.Dock = DockStyle.Bottom;
			panel3.Location = new Point(0, 575);
			panel3.Margin = new Padding(2);
			panel3.Name = "panel3";
			panel3.Size = new Size(682, 36);
			panel3.TabIndex = 0;
			chkReplaceData.Location = new Point(11, 7);
			chkReplaceData.Margin = new Padding(2);
			chkReplaceData.Name = "uiReplaceData";
			chkReplaceData.Size = new Size(396, 20);
			chkReplaceData.TabIndex = 3;
			chkReplaceData.Text = "Replace ship track if current data overlaps import data";
			chkReplaceData.UseVisualStyleBackColor = true;
			panel4.Controls.Add(btnOK);
			panel4.Controls.Add(btnCancel);
			panel4.Dock = DockStyle.Right;
			panel4.Location = new Point(476, 0);
			panel4.Margin = new Padding(2);
			panel4.Name = "panel4";
			panel4.Size = new Size(206, 36);
			panel4.TabIndex = 2;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(8, 4);
			btnOK.Margin = new Padding(2);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(56, 22);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(126, 4);
			btnCancel.Margin = new Padding(2);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(56, 22);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			panel2.Controls.Add(grpInputData);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(0, 340);
			panel2.Margin = new Padding(2);
			panel2.Name = "panel2";
			panel2.Padding = new Padding(9, 0, 9, 0);
			panel2.Size = new Size(682, 235);
			panel2.TabIndex = 0;
			grpInputData.Controls.Add(dgvData);
			grpInputData.Dock = DockStyle.Fill;
			grpInputData.Location = new Point(9, 0);
			grpInputData.Margin = new Padding(2);
			grpInputData.Name = "groupBox4";
			grpInputData.Padding = new Padding(2);
			grpInputData.Size = new Size(664, 235);
			grpInputData.TabIndex = 0;
			grpInputData.TabStop = false;
			grpInputData.Text = "Input Data Table";
			dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
			dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvData.Dock = DockStyle.Fill;
			dgvData.Location = new Point(2, 15);
			dgvData.Margin = new Padding(2);
			dgvData.Name = "dataGridView1";
			dgvData.RowHeadersWidth = 51;
			dgvData.RowTemplate.Height = 24;
			dgvData.Size = new Size(660, 218);
			dgvData.TabIndex = 0;
			dgvData.RowPostPaint += dgvData_RowPostPaint;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(682, 611);
			Controls.Add(panel2);
			Controls.Add(panel3);
			Controls.Add(panel1);
			Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			Margin = new Padding(2);
			Name = "frmImportPropWashTracks";
			Text = "Import Prop Wash Tracks";
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			grpColumnHeaders.ResumeLayout(false);
			((ISupportInitialize)uiIMOColumn).EndInit();
			((ISupportInitialize)uiTypeColumn).EndInit();
			((ISupportInitialize)uiMMSIColumn).EndInit();
			((ISupportInitialize)uiNameColumn).EndInit();
			grpTableDescribes.ResumeLayout(false);
			grpTableDescribes.PerformLayout();
			((ISupportInitialize)uiDraftColumn).EndInit();
			((ISupportInitialize)uiHeadingColumn).EndInit();
			((ISupportInitialize)uiCourseColumn).EndInit();
			((ISupportInitialize)uiSpeedColumn).EndInit();
			((ISupportInitialize)uiNColumn).EndInit();
			((ISupportInitialize)uiYColumn).EndInit();
			((ISupportInitialize)uiXColumn).EndInit();
			((ISupportInitialize)uiUTCColumn).EndInit();
			((ISupportInitialize)uiFirstRow).EndInit();
			panel3.ResumeLayout(false);
			panel4.ResumeLayout(false);
			panel2.ResumeLayout(false);
			grpInputData.ResumeLayout(false);
			((ISupportInitialize)dgvData).EndInit();
			ResumeLayout(false);
		}
	}
}
