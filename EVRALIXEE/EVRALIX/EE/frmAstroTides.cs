/*
 * Edits a list of tide stations, each holding harmonic constituents, and reads and writes them as
 * a text tide file. On load it reads ASTRO.NEW from the model's work path if that file exists,
 * binds the left grid to the full constituent table, and shows the first station. m_station and
 * m_stnidx hold the current selection that every handler shares. UpdateStation copies the text
 * boxes into m_station before the selection changes or a save, and UpdateForm copies m_station
 * back into the boxes and rebinds its tide grid. Buttons add or remove stations and constituents,
 * a paste handler rebuilds the constituent list from clipboard text, and Plot runs the station's
 * prediction from BaseDate and shows it in a chart window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using EVRALIX;
using EVRALIX.EFDC;
using System.Text.RegularExpressions;

namespace EVRALIX.EE
{
	public partial class frmAstroTides : Form
	{
		#region Global Variables
		/// <summary>
		/// The model supplies the work path, the water elevation parameter's name and units, and
		/// the chart title.
		/// </summary>
		Model EFDC = null;
		/// <summary>
		/// Every station loaded or added. ReadStationTidesFile appends to this list, so opening a
		/// second file adds its stations to those already here.
		/// </summary>
		protected List<TideStation> stations;
		/// <summary>
		/// The station on display. It is null until a station is loaded or added, and the handlers
		/// that edit tides return early while it is null.
		/// </summary>
		protected TideStation m_station;
		/// <summary>
		/// Zero-based index of m_station in stations; the station number box shows it plus one.
		/// </summary>
		protected int m_stnidx;
		protected string m_stnname;
		/// <summary>
		/// Defaults to the time the form was built; it is the base passed to PredictTides.
		/// </summary>
		public DateTime BaseDate;
		/// <summary>
		/// TimeStart and TimeEnd are set only through SetTimes; the check box copies them into the
		/// start and duration boxes.
		/// </summary>
		public double TimeStart;
		public double TimeEnd;
		/// <summary>
		/// Times and WSEL are filled by PredictTides through ref and read in pairs by the plot.
		/// </summary>
		public double[] Times;
		public double[] WSEL;
		/// <summary>
		/// Set on load to ASTRO.NEW in the work path; the OK handler writes back to this path.
		/// </summary>
		string fileName = "";
		#endregion

		#region Propeties
		/// <summary>
		/// Set by UpdateStation from the name box of the current station.
		/// </summary>
		public string StationName
		{
			get
			{
				return m_stnname;
			}
			set
			{
				m_stnname = value;
			}
		}
		#endregion

		#region Constructor
		public frmAstroTides(Model model)
		{
			InitializeComponent();

			stations = new List<TideStation>();
			BaseDate = DateTime.Now;

			EFDC = model;

			// With auto-generation off, only the designer columns appear, and each is bound
			// through its DataPropertyName.
			dataGridViewConstituents.AutoGenerateColumns = false;
			dataGridViewStationTides.AutoGenerateColumns = false;

			// With Programmatic sort mode, clicking a header does not reorder rows, so row order
			// stays the order of m_station.Tides that the paste handler indexes by.
			foreach (DataGridViewColumn col in dataGridViewStationTides.Columns)
				col.SortMode = DataGridViewColumnSortMode.Programmatic;
		}
		#endregion

		#region Form Event Handlers
		private void frmAstroTides_Load(object sender, EventArgs e)
		{
			fileName = EFDC.WorkPath + "\\ASTRO.NEW";
			if (File.Exists(fileName))
			{
				ReadStationTidesFile(fileName);
				GridDisplayStations();
			}

			// The name box stays disabled until a station exists.
			textBoxStationName.Enabled = m_station == null ? false : true;

			dataGridViewConstituents.DataSource = TideHarmonics.Tides;
			// Setting each SelectedIndex fires its handler, which sets the visible period column
			// and the unit header texts.
			comboBoxColumnOne.SelectedIndex = 0;
			comboBoxTideAmplitudeUnits.SelectedIndex = 0;
			comboBoxTidePhaseUnits.SelectedIndex = 0;

			numericUpDownStationNumber.Minimum = 1;
			numericUpDownStationNumber.Maximum = stations.Count;

			UpdateForm();
		}

		/// <summary>
		/// Called from outside the form to supply the model's time window. The format gives group
		/// separators and six decimals, so 1234.5 shows as "1,234.500000". double.TryParse accepts
		/// thousands separators, so UpdateStation reads that text back as a number.
		/// </summary>
		public void SetTimes(DateTime basedate, double tstart, double tend)
		{
			BaseDate = basedate;
			TimeStart = tstart;
			TimeEnd = tend;
			textBoxStartTime.Text = TimeStart.ToString("###,#0.000000");
			textBoxStartDuration.Text = $"{(TimeEnd - TimeStart):###,#0.000000}";
		}

		/// <summary>
		/// Combo item i shows grid column i + 2, so "Hours" at index 2 shows column 4, the Hours
		/// column. Both grids list ID, name, speed, days, hours, minutes and seconds in the same
		/// first seven positions, so the same index works for both.
		/// </summary>
		private void comboBoxColumnOne_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i = comboBoxColumnOne.SelectedIndex;
			if (i < 0 || i > 6) return;
			for (int x = 2; x < 7; x++)
			{
				dataGridViewConstituents.Columns[x].Visible = false;
				dataGridViewStationTides.Columns[x].Visible = false;
			}
			dataGridViewConstituents.Columns[i + 2].Visible = true;
			dataGridViewStationTides.Columns[i + 2].Visible = true;
		}

		/// <summary>
		/// Only the label and the header of column 7 change; the stored amplitudes are not
		/// converted.
		/// </summary>
		private void comboBoxColumnTwo_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (comboBoxTideAmplitudeUnits.SelectedIndex)
			{
				case 0:
					labelAmplitude.Text = "Amplitude (ft)";
					dataGridViewStationTides.Columns[7].HeaderText = "Amplitude (ft)";
					break;
				case 1:
					labelAmplitude.Text = "Amplitude (m)";
					dataGridViewStationTides.Columns[7].HeaderText = "Amplitude (m)";
					break;
				case 2:
					labelAmplitude.Text = "Amplitude (cm)";
					dataGridViewStationTides.Columns[7].HeaderText = "Amplitude (cm)";
					break;
				default:
					return;
			}
		}

		/// <summary>
		/// Only the header of column 8 changes; the stored phases are not converted.
		/// </summary>
		private void comboBoxColumnThree_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (comboBoxTidePhaseUnits.SelectedIndex)
			{
				case 0:
					dataGridViewStationTides.Columns[8].HeaderText = "Phase (deg F)";
					break;
				case 1:
					dataGridViewStationTides.Columns[8].HeaderText = "Phase (deg C)";
					break;
				case 2:
					dataGridViewStationTides.Columns[8].HeaderText = "Phase (deg K)";
					break;
				case 3:
					dataGridViewStationTides.Columns[8].HeaderText = "Phase (rad)";
					break;
				case 4:
					dataGridViewStationTides.Columns[8].HeaderText = "Phase (day)";
					break;
				case 5:
					dataGridViewStationTides.Columns[8].HeaderText = "Phase (hrs)";
					break;
				default:
					return;
			}
		}
		#endregion

		#region Utility Functions
		/// <summary>
		/// The file's stations are appended to those already loaded, and the first station in the
		/// list is then selected.
		/// </summary>
		private void buttonOpenTides_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "Ocean Tide File (*.txt,*.tid,*.new)|*.txt;*.tid;*.new|All Files (*.*)|*.*";
				dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					ReadStationTidesFile(dlg.FileName);
					GridDisplayStations();
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Read File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Selects the first station and refreshes the count box. The Value set here does not run
		/// the station switch, because StationNumber_ValueChanged acts only while the box has
		/// focus.
		/// </summary>
		private void GridDisplayStations()
		{
			textBoxNumStations.Text = stations.Count.ToString();
			numericUpDownStationNumber.Enabled = stations.Count > 0;
			if (numericUpDownStationNumber.Enabled)
			{
				numericUpDownStationNumber.Maximum = stations.Count;
				numericUpDownStationNumber.Minimum = 1;
				m_stnidx = 0;
				numericUpDownStationNumber.Value = m_stnidx + 1;
				m_station = stations[m_stnidx];
				UpdateForm();
			}
		}

		/// <summary>
		/// The Focused check limits this to changes the user makes. Value changes set in code
		/// elsewhere do not save or switch stations here. UpdateStation runs before the index
		/// changes, so edits in the boxes go to the station being left.
		/// </summary>
		private void StationNumber_ValueChanged(object sender, EventArgs e)
		{
			if (numericUpDownStationNumber.Focused)
			{
				UpdateStation();

				m_stnidx = (int)numericUpDownStationNumber.Value - 1;
				if (m_stnidx >= 0 && m_stnidx < stations.Count)
				{
					m_station = stations[m_stnidx];
					UpdateForm();
				}
			}
		}

		/// <summary>
		/// A box that fails to parse stores 0, because TryParse sets its out value to 0. The time
		/// boxes are shared by all stations, so whatever they hold is copied into each station
		/// saved here.
		/// </summary>
		private void UpdateStation()
		{
			if (m_station == null) return;
			m_station.Name = textBoxStationName.Text;
			StationName = m_station.Name;
			double v;
			double.TryParse(textBoxDatum.Text, out v); m_station.Datum = v;
			double.TryParse(textBoxLocalTimeZone.Text, out v); m_station.TimeZone = v;
			double.TryParse(textBoxStartTime.Text, out v); m_station.TimeStart = v;
			double.TryParse(textBoxStartDuration.Text, out v); m_station.Duration = v;
			double.TryParse(textBoxStartTimeStep.Text, out v); m_station.TimeStep = v;
			double.TryParse(textBoxLongitude.Text, out v); m_station.Longitude = v;
			double.TryParse(textBoxLatitude.Text, out v); m_station.Latitude = v;
		}

		/// <summary>
		/// The time boxes are not refilled here; they keep what was last entered or set.
		/// </summary>
		private void UpdateForm()
		{
			if (m_station == null) return;
			textBoxStationName.Text = m_station.Name;
			textBoxDatum.Text = m_station.Datum.ToString(Settings.LengthFormat);
			textBoxLocalTimeZone.Text = m_station.TimeZone.ToString(Settings.TimeFormat);
			textBoxLongitude.Text = m_station.Longitude.ToString(Settings.LengthFormat);
			textBoxLatitude.Text = m_station.Latitude.ToString(Settings.LengthFormat);
			GridDisplayStationTides();
		}

		/// <summary>
		/// Returns false only when the file is missing; otherwise it returns true even when an
		/// error was shown part way. Stations read before an error stay in the list. The file holds
		/// header lines, a station count, and then for each station a station line followed by one
		/// line per constituent.
		/// </summary>
		private bool ReadStationTidesFile(string fileName)
		{
			if (!File.Exists(fileName)) return false;
			double amp = 0.0, pha = 0.0;
			double amp1 = 0.0, pha1 = 0.0;
			double timezone = 0.0, datum = 0.0;
			double duration = 0.0, start = 0.0, step = 0.0;
			double slope = 0.0;
			double slope1 = 0.0;
			int tideid = 0;
			int numStations = 0;
			int numtides = 0;
			string s;
			string[] values;
			bool eof = true;
			try
			{
				using (StreamReader file = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					// Skips header lines: empty lines, lines containing '#', and lines starting
					// with C, T, U or ';'. For the file WriteStationTidesFile produces, this skips
					// every line through the last ';' and stops at the count line " 3".
					do
					{
						s = file.ReadLine().Trim();
						eof = string.IsNullOrEmpty(s) || s.Contains("#");
						string first = eof ? string.Empty : s.Substring(0, 1).ToUpper();
						eof = eof || first == "C" || first == "T" || first == "U" || first == ";";
					} while (!file.EndOfStream && eof);

					int.TryParse(s, out numStations); // reads the number of stations
					for (int i = 0; i < numStations; i++)
					{
						TideStation tStation = new TideStation();
						s = file.ReadLine().Trim();
						// The name follows a '#' on the station line. A '#' in the first position
						// does not count as a name marker.
						int ind = s.IndexOf("#");
						if (ind > 0)
						{
							tStation.Name = s.Substring(ind + 1).Trim();
							s = s.Substring(0, ind - 1);
						}

						values = Regex.Split(s.Trim(), @"\s+");
						// Without a '#', the last token is taken as the name.
						if (tStation.Name == null) tStation.Name = values[values.Length - 1];
						// Long form, more than eight tokens: count, datum, time zone, an unread
						// token 3, start, duration, step and two slopes. The slopes scale every
						// amplitude and phase of the station, so an amplitude of 0.5 with a slope
						// of 100 is stored as 50.
						if (values.Length > 8)
						{
							int.TryParse(values[0], out numtides);
							double.TryParse(values[1], out datum);
							double.TryParse(values[2], out timezone);
							double.TryParse(values[4], out start);
							double.TryParse(values[5], out duration);
							double.TryParse(values[6], out step);
							double.TryParse(values[7], out slope);
							double.TryParse(values[8], out slope1);
							tStation.Datum = datum;
							tStation.TimeZone = timezone;
							tStation.TimeStart = start;
							tStation.TimeStep = step;
							tStation.Duration = duration;

							// A slope that is zero or near zero is replaced by 1.0, so a blank or
							// zero column does not wipe the values.
							slope = Math.Abs(slope) < Constants.EPSILON6 ? 1.0 : slope;
							slope1 = Math.Abs(slope1) < Constants.EPSILON6 ? 1.0 : slope1;

							// Each constituent line is read as id, name, amplitude and phase. The
							// name token is ignored because Constituent(tideid) takes its data
							// from the table. A line with fewer than four tokens still uses up one
							// of the numtides lines but adds nothing, and an id outside the table
							// is dropped.
							for (int j = 0; j < numtides; j++)
							{
								s = file.ReadLine().Trim();
								values = Regex.Split(s.Trim(), @"\s+");
								if (values.Length > 3)
								{
									int.TryParse(values[0], out tideid);
									double.TryParse(values[2], out amp);
									double.TryParse(values[3], out pha);

									if (tideid >= 0 && tideid < TideHarmonics.Count)
									{
										Constituent cons = new Constituent(tideid);
										cons.Amplitude = amp * slope;
										cons.Phase = pha * slope1;
										tStation.Tides.Add(cons);
									}
								}
							}
							stations.Add(tStation);
						}
						else if (values.Length >= 5)
						{
							int.TryParse(values[0], out numtides);
							double.TryParse(values[1], out amp1);
							double.TryParse(values[2], out pha1);
							double.TryParse(values[3], out datum);
							double.TryParse(values[4], out timezone);
							slope = 1.0;
							slope1 = 1.0;
							if (values.Length > 5)
								double.TryParse(values[5], out slope);
							if (values.Length > 6)
								double.TryParse(values[6], out slope1);
							tStation.Datum = datum;
							tStation.TimeZone = timezone;
							tStation.TimeStart = start;
							tStation.TimeStep = step;
							tStation.Duration = duration;

							slope = Math.Abs(slope) < Constants.EPSILON6 ? 1.0 : slope;
							slope1 = Math.Abs(slope1) < Constants.EPSILON6 ? 1.0 : slope1;

							for (int j = 0; j < numtides; j++)
							{
								s = file.ReadLine().Trim();
								values = Regex.Split(s.Trim(), @"\s+");
								if (values.Length > 3)
								{
									int.TryParse(values[0], out tideid);
									double.TryParse(values[2], out amp);
									double.TryParse(values[3], out pha);

									if (tideid >= 0 && tideid < TideHarmonics.Count)
									{
										Constituent cons = new Constituent(tideid);
										cons.Amplitude = amp * slope;
										cons.Phase = pha * slope1;
										tStation.Tides.Add(cons);
									}
								}
							}
							stations.Add(tStation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				CommonLib.ShowReadWriteFileError(fileName, ex, true);
			}
			return true;
		}

		/// <summary>
		/// Header lines begin with '#', ';', C, T or U, so ReadStationTidesFile skips them. Each
		/// station line takes the long form, writing 0 in the unread slot and 1 for both slopes, so
		/// reading the file back leaves the amplitudes and phases unchanged.
		/// </summary>
		private void WriteStationTidesFile(string fileName)
		{
			try
			{
				using (StreamWriter file = new StreamWriter(fileName))
				{
					file.WriteLine("#");
					file.WriteLine("# Created By SMS10 ");
					file.WriteLine("#");
					file.WriteLine(";");
					file.WriteLine("COMMENT=HORIZONTAL TIDAL CONSTANTS GENERATED USING SMS TIDE TOOL");
					file.WriteLine("TYPE= HARMONIC CONSTANTS");
					file.WriteLine("UNITS= METERS, CM/SEC");
					file.WriteLine("#");
					file.WriteLine("#");
					file.WriteLine("#  num_of_harmonics  deviation(m--) (cm/sec)                time(hr) slope_eps slop1_eps  #                  locationname");
					file.WriteLine("#");
					file.WriteLine(";");
					file.WriteLine(" {0}", stations.Count);
					foreach (TideStation station in stations)
					{
						// For a station with 2 constituents and datum 1.5, the line begins "  2
						// 1.5" and ends with '#', a tab and the name, which the reader takes as
						// the station name.
						file.WriteLine("{0,3}  {1, -8} {2, -8} {3, -4} {4, -8} {5, -8} {6, -10} {7, -8} {8, -8} #\t{9}", station.Tides.Count, station.Datum, station.TimeZone, 0, station.TimeStart, station.Duration, station.TimeStep, 1, 1, station.Name);
						foreach (Constituent cons in station.Tides)
						{
							// Writes id, name, amplitude and phase, the order the reader expects,
							// with the name in token 1.
							file.WriteLine("    {0,3} {1,-5} {2, -18} {3, -14}", cons.ID, cons.Name, cons.Amplitude, cons.Phase);
						}
					}
				}
			}
			catch (Exception ex)
			{
				CommonLib.ShowReadWriteFileError(fileName, ex, true);
			}
		}

		/// <summary>
		/// CustomDraw draws each row's number in its row header.
		/// </summary>
		private void dataGridViewConstituents_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			CustomDraw.DataGridViewRowID((DataGridView)sender, e);
		}

		private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			CustomDraw.DataGridViewReadOnlyColor((DataGridView)sender, e);
		}

		private void dataGridViewConstituents_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			CustomDraw.DataGridViewReadOnlyColor((DataGridView)sender, e);
		}

		/// <summary>
		/// Adds each selected table row by its TideID cell, skipping ids outside the table and ids
		/// the station already has. The list is sorted after each add, so the station grid stays in
		/// constituent order.
		/// </summary>
		private void buttonAdd2Station_Click(object sender, EventArgs e)
		{
			if (m_station == null) return;
			foreach (DataGridViewRow row in dataGridViewConstituents.SelectedRows)
			{
				int id = Utilities.ParseInt(row.Cells["TideID"].Value.ToString(), 0, "");
				if (id >= 0 && id < TideHarmonics.Count && m_station.Tides.Where(t => t.ID == id).Count() == 0)
				{
					m_station.Tides.Add(new Constituent(id));
					m_station.Tides.Sort();
				}
			}
			UpdateForm();
		}

		/// <summary>
		/// The grid selects by cell, so several cells in one row give the same ID; Distinct keeps
		/// one of each.
		/// </summary>
		private void buttonRemoveStationTide_Click(object sender, EventArgs e)
		{
			if (m_station == null) return;
			List<int> ids = new List<int>();
			foreach (DataGridViewCell cell in dataGridViewStationTides.SelectedCells)
			{
				DataGridViewRow row = dataGridViewStationTides.Rows[cell.RowIndex];
				ids.Add(Convert.ToInt16(row.Cells["StationTideID"].Value));
			}
			ids = ids.Distinct().ToList();
			m_station.Tides.RemoveAll(t => ids.Contains(t.ID));
			UpdateForm();
		}

		private void buttonClearTides_Click(object sender, EventArgs e)
		{
			if (m_station == null) return;
			m_station.Tides.Clear();
			UpdateForm();
		}

		/// <summary>
		/// Clearing DataSource and binding a new BindingSource makes the grid read m_station.Tides
		/// again after the list changed. It must be called with m_station set; UpdateForm makes
		/// sure of that. The mode ends as CellSelect, which the remove and paste handlers read
		/// through SelectedCells.
		/// </summary>
		private void GridDisplayStationTides()
		{
			dataGridViewStationTides.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			dataGridViewStationTides.DataSource = null;
			BindingSource bs = new BindingSource();
			bs.DataSource = m_station.Tides;
			dataGridViewStationTides.DataSource = bs;
			dataGridViewStationTides.SelectionMode = DataGridViewSelectionMode.CellSelect;
		}

		/// <summary>
		/// The station on display is saved first, and then a blank station is appended and
		/// selected. Its Value is set in code, so StationNumber_ValueChanged does not switch
		/// stations here.
		/// </summary>
		private void buttonAddStation_Click(object sender, EventArgs e)
		{
			UpdateStation();
			textBoxStationName.Enabled = true;
			m_station = new TideStation();
			stations.Add(m_station);
			textBoxNumStations.Text = stations.Count.ToString();
			textBoxStationName.Text = "";
			textBoxDatum.Text = "";
			textBoxLocalTimeZone.Text = "";
			m_stnidx = stations.Count - 1;
			numericUpDownStationNumber.Maximum = stations.Count;
			numericUpDownStationNumber.Value = m_stnidx + 1;
			numericUpDownStationNumber.Enabled = m_stnidx >= 0;
			UpdateForm();
		}

		/// <summary>
		/// Removes the selected station and keeps the same index, so the next station moves into
		/// view. With 3 stations, removing index 1 shows the former third station at index 1;
		/// removing index 2 moves the selection back to 1.
		/// </summary>
		private void buttonRemoveStation_Click(object sender, EventArgs e)
		{
			if (m_stnidx >= 0 && m_stnidx < stations.Count)
			{
				stations.RemoveAt(m_stnidx);
				textBoxNumStations.Text = stations.Count.ToString();
				// Removing the last station moves the selection back one. When the list becomes
				// empty, no station is selected.
				if (m_stnidx == stations.Count) m_stnidx--;
				if (m_stnidx >= 0)
				{
					m_station = stations[m_stnidx];
					// Value is set before Maximum is lowered, and the new Value is never above the
					// old Maximum.
					numericUpDownStationNumber.Value = m_stnidx + 1;
					numericUpDownStationNumber.Maximum = stations.Count;
					numericUpDownStationNumber.Enabled = m_stnidx >= 0;
					UpdateForm();
				}
				else
				{
					m_station = null;
					numericUpDownStationNumber.Maximum = stations.Count;
					numericUpDownStationNumber.Enabled = false;
					textBoxStationName.Text = "";
					textBoxStationName.Enabled = false;
					dataGridViewStationTides.DataSource = null;
				}
			}
		}

		/// <summary>
		/// UpdateStation runs first so edits in the boxes for the current station are written too.
		/// </summary>
		private void buttonSaveAs_Click(object sender, EventArgs e)
		{
			UpdateStation();
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = "Ocean Tide File (*.txt,*.tid,*.new)|*.txt;*.tid;*.new|All Files (*.*)|*.*";
				dlg.FileName = "TIDE";
				dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					WriteStationTidesFile(dlg.FileName);
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Write File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only the three time boxes are copied into the station before it predicts; the other
		/// boxes are not read here.
		/// </summary>
		private void buttonPlot_Click(object sender, EventArgs e)
		{
			if (m_station == null) return;

			double v0;
			double.TryParse(textBoxStartTime.Text, out v0); m_station.TimeStart = v0;
			double.TryParse(textBoxStartDuration.Text, out v0); m_station.Duration = v0;
			double.TryParse(textBoxStartTimeStep.Text, out v0); m_station.TimeStep = v0;
			m_station.PredictTides(BaseDate, ref Times, ref WSEL, m_station.Datum);
			EFDCChart chart = new EFDCChart();
			List<EFDCSeries> series = new List<EFDCSeries>();

			// PredictTides may leave Times null; then nothing is plotted.
			if (Times == null)
			{
				MessageBox.Show("No Times");
				return;
			}

			EFDCSeries serie1 = new EFDCSeries();
			// The x axis is in days, and the y axis uses the model's water elevation name and
			// units.
			serie1.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, "Time (days)", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
			serie1.YAxis = new ChartAxis(chart, DockStyle.Left, true, EFDC.Parameters[Parameters.WaterElevation].Name, EFDC.Parameters[Parameters.WaterElevation].Units);
			serie1.YQuantity = EFDC.GetParameter(Parameters.WaterElevation);
			serie1.Title = m_station.Name;
			for (int i = 0; i < Times.Length; i++)
			{
				serie1.Add(Times[i], WSEL[i]);
			}
			series.Add(serie1);

			frmPlotTS plot = new frmPlotTS(null, EFDC, series);
			plot.TSPlotType = TimeSeriesPlotType.BCTimeseriesData;
			plot.EFDC_Chart.BottomAxis.Title.Text = "(Tide Stations)";
			plot.EFDC_Chart.MainTitle.Text = EFDC.Title;
			plot.EFDC_Chart.SubTitle.Text = "(@ (YYYY))";
			Utilities.SetControlCenter(this, plot);
			plot.ShowDialog(this);
		}

		/// <summary>
		/// This runs before the button's OK result closes the form. It writes to the path chosen on
		/// load, whichever file was opened or saved later. The prediction leaves Times and WSEL,
		/// which are public fields, holding the current station's series after the form closes.
		/// </summary>
		private void btnSaveToFile_Click(object sender, EventArgs e)
		{
			// The first row's cells 2 and 3 (a constituent's speed and period, bound to its numbers)
			// were given the texts "(dd/mm/yyyy)" and "(hh:mm:ss)" here: the grid can't store text
			// in them (an error box on Windows, an exception on Mono that ended OK before the
			// prediction), so they are left as they are.
			UpdateStation();
			if (m_station != null) m_station.PredictTides(BaseDate, ref Times, ref WSEL, m_station.Datum);
			WriteStationTidesFile(fileName);
		}

		/// <summary>
		/// When checked, the start and duration boxes show the model window from SetTimes and are
		/// locked; when unchecked, they unlock and keep their text.
		/// </summary>
		private void checkBoxTimeDuration_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxTimeDuration.Checked)
			{
				textBoxStartTime.Text = TimeStart.ToString("###,#0.000000");
				textBoxStartDuration.Text = $"{(TimeEnd - TimeStart):###,#0.000000}";
				textBoxStartTime.Enabled = false;
				textBoxStartDuration.Enabled = false;
			}
			else
			{
				textBoxStartTime.Enabled = true;
				textBoxStartDuration.Enabled = true;
			}
		}

		private void buttonEditName_Click(object sender, EventArgs e)
		{
			// The dialog receives the whole station list; on OK the current station is shown
			// again.
			frmGetHarmonics frmasthead = new frmGetHarmonics(stations);
			Utilities.SetControlCenter(this, frmasthead);
			if (frmasthead.ShowDialog(this) == DialogResult.OK)
			{
				UpdateForm();
			}
		}

		/// <summary>
		/// Ctrl+C copies the grid selection. Ctrl+V rebuilds the station's constituent list from
		/// tab-separated clipboard rows, reading each row according to the leftmost selected
		/// column.
		/// </summary>
		private void dataGridViewStationTides_KeyDown(object sender, KeyEventArgs e)
		{
			if (m_station == null) return;
			int t = 0;

			switch (e.KeyCode)
			{
				case Keys.C://Copy
					if (e.Modifiers == Keys.Control)//ctrl+c
						DataGrid.CopyToClipboard(dataGridViewStationTides);
					break;
				case Keys.V://Paste
					if (e.Modifiers == Keys.Control)//ctrl+v
					{
						// Ends as the leftmost selected column, or -1 when no cell is selected.
						int start_column_number = -1;
						foreach (DataGridViewCell cell in dataGridViewStationTides.SelectedCells)
						{
							if (start_column_number == -1 || start_column_number > cell.ColumnIndex)
								start_column_number = cell.ColumnIndex;
						}

						Constituent[] tides = TideHarmonics.Tides;
						List<Constituent> cons = new List<Constituent>();
						Constituent t1 = null;
						// Rows are split on '\n' and cells on '\t'. A trailing '\r' stays on the
						// last cell, and double.TryParse accepts it as trailing white space.
						string[] rows = (Clipboard.ContainsText() ? Clipboard.GetText() : "").Split('\n');
						for (int i = 0; i < rows.Length; i++)
						{
							string[] cells;
							cells = rows[i].Split('\t');
							double ID = 0;
							double value1 = 0;
							double value2 = 0;
							int count = cells.Length;
							if (count > 0)
							{
								t1 = null;
								// With no selection, a row needs at least five cells and is read
								// as a full row: ID, name, an ignored cell, amplitude and phase.
								// IDs must be above 0 and inside the table.
								if (start_column_number == -1 && count > 4)
								{
									if (int.TryParse(cells[0], out t) && t > 0 && t < tides.Length)
									{
										t1 = new Constituent(t);
										if (count > 1)
										{
											// The name is upper-cased and checked against the
											// table name for that ID. On a mismatch, the
											// constituent is looked up by name alone, and the row
											// is dropped if no name matches.
											string val = cells[1] = cells[1].Trim().ToUpper();
											if (val != tides[t].Name.Trim())
											{
												t1 = null;
												foreach (Constituent tide in tides)
												{
													if (tide.Name.Trim() == cells[1])
													{
														t1 = new Constituent(tide.ID);
														break;
													}
												}
											}
										}

										if (count > 3)
											if (t1 != null && double.TryParse(cells[3], out value1)) t1.Amplitude = value1;

										if (count > 4)
											if (t1 != null && double.TryParse(cells[4], out value2)) t1.Phase = value2;
									}
								}
								else if (start_column_number == 0)
								{
									// Same reading as a full row, but for a selection starting at
									// the ID column, so fewer than five cells are allowed.
									if (int.TryParse(cells[0], out t) && t > 0 && t < tides.Length)
									{
										t1 = new Constituent(t);
										if (count > 1)
										{
											string val = cells[1] = cells[1].Trim().ToUpper();
											if (val != tides[t].Name.Trim())
											{
												t1 = null;
												foreach (Constituent tide in tides)
												{
													if (tide.Name.Trim() == cells[1])
													{
														t1 = new Constituent(tide.ID);
														break;
													}
												}
											}
										}
										if (count > 3)
											if (t1 != null && double.TryParse(cells[3], out value1)) t1.Amplitude = value1;
										if (count > 4)
											if (t1 != null && double.TryParse(cells[4], out value2)) t1.Phase = value2;
									}
								}
								else if (start_column_number == 1)
								{
									// Starting at the name column, the first cell is matched
									// against the table names and amplitude and phase follow.
									cells[0] = cells[0].Trim().ToUpper();
									foreach (Constituent tide in tides)
									{
										if (tide.Name.Trim() == cells[0])
										{
											t1 = new Constituent(tide.ID);
											break;
										}
									}
									if (count > 2)
										if (t1 != null && double.TryParse(cells[2], out value1)) t1.Amplitude = value1;
									if (count > 3)
										if (t1 != null && double.TryParse(cells[3], out value2)) t1.Phase = value2;
								}
								else if (start_column_number == 2)
								{
									// Starting at a period column, the first cell is matched
									// against the table value for that column. The tolerance is
									// Constants.EPSILON6 for speed and days, 0.00001 for hours,
									// 0.001 for minutes and 0.01 for seconds. A pasted hours value
									// matches a constituent if it lies within 0.00001 of that
									// constituent's Hours.
									if (double.TryParse(cells[0], out ID))
									{
										foreach (Constituent tide in tides)
										{
											if (Math.Abs(tide.Speed - ID) <= Constants.EPSILON6)
											{
												t1 = new Constituent(tide.ID);
												break;
											}
										}
									}
									if (count > 1)
										if (t1 != null && double.TryParse(cells[1], out value1)) t1.Amplitude = value1;
									if (count > 2)
										if (t1 != null && double.TryParse(cells[2], out value2)) t1.Phase = value2;
								}
								else if (start_column_number == 3)
								{
									if (double.TryParse(cells[0], out ID))
									{
										foreach (Constituent tide in tides)
										{
											if (Math.Abs(tide.Days - ID) <= Constants.EPSILON6)
											{
												t1 = new Constituent(tide.ID);
												break;
											}
										}
									}
									if (count > 1)
										if (t1 != null && double.TryParse(cells[1], out value1)) t1.Amplitude = value1;
									if (count > 2)
										if (t1 != null && double.TryParse(cells[2], out value2)) t1.Phase = value2;
								}
								else if (start_column_number == 4)
								{
									if (double.TryParse(cells[0], out ID))
									{
										foreach (Constituent tide in tides)
										{
											if (Math.Abs(tide.Hours - ID) <= 0.00001)
											{
												t1 = new Constituent(tide.ID);
												break;
											}
										}
									}
									if (count > 1)
										if (t1 != null && double.TryParse(cells[1], out value1)) t1.Amplitude = value1;
									if (count > 2)
										if (t1 != null && double.TryParse(cells[2], out value2)) t1.Phase = value2;
								}
								else if (start_column_number == 5)
								{
									if (double.TryParse(cells[0], out ID))
									{
										foreach (Constituent tide in tides)
										{
											if (Math.Abs(tide.Minutes - ID) <= 0.001)
											{
												t1 = new Constituent(tide.ID);
												break;
											}
										}
									}
									if (count > 1)
										if (t1 != null && double.TryParse(cells[1], out value1)) t1.Amplitude = value1;
									if (count > 2)
										if (t1 != null && double.TryParse(cells[2], out value2)) t1.Phase = value2;
								}
								else if (start_column_number == 6)
								{
									if (double.TryParse(cells[0], out ID))
									{
										foreach (Constituent tide in tides)
										{
											if (Math.Abs(tide.Seconds - ID) <= 0.01)
											{
												t1 = new Constituent(tide.ID);
												break;
											}
										}
									}
									if (count > 1)
										if (t1 != null && double.TryParse(cells[1], out value1)) t1.Amplitude = value1;
									if (count > 2)
										if (t1 != null && double.TryParse(cells[2], out value2)) t1.Phase = value2;
								}
								else if (start_column_number == 7)
								{
									// Starting at the amplitude column, row i updates the
									// station's i-th existing constituent in place, giving
									// amplitude and then phase. Rows beyond the existing count
									// give no constituent.
									if (i < m_station.Tides.Count)
										t1 = m_station.Tides[i];

									if (count > 0)
										if (t1 != null && double.TryParse(cells[0], out value1)) t1.Amplitude = value1;

									if (count > 1)
										if (t1 != null && double.TryParse(cells[1], out value2)) t1.Phase = value2;
								}
								else if (start_column_number == 8)
								{
									// Starting at the phase column, only the phase of the i-th
									// existing constituent changes.
									if (i < m_station.Tides.Count)
										t1 = m_station.Tides[i];

									if (count > 0)
										if (t1 != null && double.TryParse(cells[0], out value2)) t1.Phase = value2;
								}
								// A row yields at most one constituent; rows that match nothing
								// are left out.
								if (t1 != null) cons.Add(t1);
							}
						}
						// The pasted rows replace the whole list, so constituents not covered by
						// the paste are dropped. Pasting 2 rows into the amplitude column of a
						// station with 4 constituents leaves it with 2, and an empty clipboard
						// leaves it with none.
						m_station.Tides = cons;
						UpdateForm();
					}
					break;
			}
		}
		#endregion
	}
}
