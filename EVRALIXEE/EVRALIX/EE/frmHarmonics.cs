/*
 * Edits the model's list of harmonic boundary series. A spinner picks one series by its 1-based
 * position, and the grid shows and edits that series' constituent array. The constructor clamps
 * the starting index and sets the spinner, and ShowValues then binds m_series from m_index. Any
 * change of the spinner value reenters ShowValues through nudHSER_ValueChanged, so most edit paths
 * set m_index, adjust the spinner bounds and call ShowValues last. New series are seeded from the
 * model-level Tides list, and btnView keeps every series and boundary-cell array at one entry per
 * constituent. The plot methods sample water elevation from a series over the model run period,
 * widened by the point series, and show it in a frmPlotTS window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using EVRALIX;

namespace EVRALIX.EE
{
	/// <summary>
	/// Summary description for frmHarmonics.
	/// </summary>
	public class frmHarmonics : System.Windows.Forms.Form
	{
        /// <summary>
        /// Owner form passed to the constructor. PlotOpt centers the series option dialog over it
        /// and shows the dialog with it as owner, rather than over this editor.
        /// </summary>
        protected Form m_parent;
		/// <summary>
		/// The model whose HARSER list, Tides constituent list and NPFORT, NPFOR and MTIDE counts
		/// this editor reads and changes in place.
		/// </summary>
		protected EFDC.Model m_model;
		protected EFDC.Harmonics m_tide;
		/// <summary>
		/// The series currently bound to the grid. ShowValues sets it from m_index, the insert
		/// paths replace it with the newly built series, and btnView and UnSet write through it.
		/// </summary>
		protected EFDC.HarmonicDataSeries m_series;
		/// <summary>
		/// Zero-based position of the selected series in HARSER. The spinner shows m_index + 1.
		/// </summary>
		protected int m_index;
		protected bool m_ready;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cboMULTI;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.NumericUpDown nudHSER;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnPlot;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.TextBox txtNumTide;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.TextBox txtNameHSER;
		private System.Windows.Forms.ToolStrip spreadsheetToolStrip;
		private System.Windows.Forms.ToolStripButton btnCopy;
		private System.Windows.Forms.ToolStripButton btnPaste;
		/// <summary>
		/// Grid cells are read by position. Column 1 holds the symbol, 7 and 8 hold the first
		/// amplitude and phase, and 9 to 13 hold the higher ones.
		/// </summary>
		private DataGridView TIDEGrid;
		private DataGridViewTextBoxColumn No;
		private DataGridViewTextBoxColumn TIDE;
		private DataGridViewTextBoxColumn URPART;
		private DataGridViewTextBoxColumn V4;
		private DataGridViewTextBoxColumn PERIOD;
		private DataGridViewTextBoxColumn AMP;
		private DataGridViewTextBoxColumn PHASE;
		private DataGridViewTextBoxColumn AMP2;
		private DataGridViewTextBoxColumn PHASE2;
		private DataGridViewTextBoxColumn AMP3;
		private DataGridViewTextBoxColumn PHASE3;
		private DataGridViewTextBoxColumn FRICTION;
		private DataGridViewTextBoxColumn V16;
		private DataGridViewTextBoxColumn V17;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtNumSeries;
		private System.Windows.Forms.Button btnDelete;
		/// <summary>
		/// The fourteen columns from here to colADJ are the ones added to TIDEGrid, in this order.
		/// That order fixes the indices used by ShowValues, UnSet and btnView.
		/// </summary>
		private DataGridViewTextBoxColumn DATA_NO;
		private DataGridViewTextBoxColumn TIDE_SYMBOL;
		private DataGridViewTextBoxColumn DATA_C2;
		private DataGridViewTextBoxColumn DATA_C3;
		private DataGridViewTextBoxColumn DATA_C4;
		private DataGridViewTextBoxColumn DATA_C5;
		private DataGridViewTextBoxColumn DATA_C6;
		private DataGridViewTextBoxColumn DATA_AMP;
		private DataGridViewTextBoxColumn DATA_PHASE;
		private DataGridViewTextBoxColumn Data_AMP2;
		private DataGridViewTextBoxColumn DATA_PHASE2;
		private DataGridViewTextBoxColumn Data_AMP3;
		private DataGridViewTextBoxColumn DATA_PHASE3;
		private DataGridViewTextBoxColumn colADJ;
		private Button btnPlotOpt;

		/// <summary>
		/// Returns the series currently bound to the grid. It stays null while no series has ever
		/// been bound.
		/// </summary>
		public EFDC.HarmonicDataSeries ActiveSeries
		{
			get { return this.m_series; }
		}

		/// <summary>
		/// index is the zero-based series to open on. NPFORT selects a combo entry, so it must be
		/// 0, 1 or 2 to match the three items, or the assignment throws.
		/// </summary>
		public frmHarmonics(Form parent, EFDC.Model model, int index)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            m_parent = parent;
			m_model = model;
			m_index = index;

			// Turned off so that binding a Tides array does not add a column for each property.
			// Only the fourteen designer columns are shown.
			this.TIDEGrid.AutoGenerateColumns = false;
			// The combo is disabled in the designer, so it only displays NPFORT and cannot change
			// it.
			this.cboMULTI.SelectedIndex = m_model.NPFORT;

			// The requested index is clamped into the list. An index above the count becomes Count
			// - 1, and an empty list gives -1, which the next check raises to 0.
			if (m_index > m_model.HARSER.Count)
			{
				m_index = m_model.HARSER.Count - 1;
			}

			if (m_index < 0)
			{
				m_index = 0;
			}

			// With no series the spinner is pinned to 0. The Value of 0 is what btnDelete and the
			// plot buttons test to mean "nothing selected".
			if (m_model.HARSER.Count > 0)
			{
				// Value moves off its default of 0 here, which raises ValueChanged.
				// nudHSER_ValueChanged therefore runs ShowValues once before the explicit call
				// below, with the same index.
				this.nudHSER.Value = m_index + 1;
				this.nudHSER.Maximum = m_model.HARSER.Count;
				this.nudHSER.Minimum = 1;
				this.nudHSER.Enabled = true;
			}
			else
			{
				// 0 is already the spinner's default, so this assignment raises no ValueChanged
				// event.
				this.nudHSER.Value = 0;
				this.nudHSER.Minimum = 0;
				this.nudHSER.Maximum = 0;
			}

			// Fills the counts, the column visibility and the grid for the clamped index.
			ShowValues();
        }

		/// <summary>
		/// Refreshes every control from the model and rebinds m_series from m_index. Each edit path
		/// in this form ends by calling it, directly or through the spinner event.
		/// </summary>
		public void ShowValues()
		{
			this.txtNumTide.Text = this.m_model.Tides.Count.ToString();
			this.txtNumSeries.Text = this.m_model.HARSER.Count.ToString();
			this.cboMULTI.SelectedIndex = m_model.NPFORT;

			// Grid columns 9 and 10 hold the second amplitude and phase and are shown only when
			// NPFORT is at least 1; columns 11 to 13 need NPFORT of at least 2. UnSet reads the
			// same indices, so column order must not change.
			this.TIDEGrid.Columns[9].Visible = (m_model.NPFORT > 0);
			this.TIDEGrid.Columns[10].Visible = (m_model.NPFORT > 0);
			this.TIDEGrid.Columns[11].Visible = (m_model.NPFORT > 1);
			this.TIDEGrid.Columns[12].Visible = (m_model.NPFORT > 1);
			this.TIDEGrid.Columns[13].Visible = (m_model.NPFORT > 1);
			
			// When Maximum drops below the current Value, NumericUpDown pulls Value down with it.
			// That raises ValueChanged and reenters ShowValues with the smaller index.
			this.nudHSER.Maximum = m_model.HARSER.Count;

			// Only an in-range index binds a series. The grid edits the series' own Tides array
			// directly through DataSource.
			if (m_index >= 0 && m_index < m_model.HARSER.Count)
			{
				m_series = m_model.HARSER[m_index];
				txtNameHSER.Text = m_series.Name;
				TIDEGrid.DataSource = m_series.Tides;
			}
			else if (m_model.HARSER.Count == 0)
			{
				// This branch is reached when the last series has been removed. The previously
				// bound series' Tides is cleared so that the grid shows no rows.
				if (m_series != null) 
				{
					m_series.Tides = null;
					TIDEGrid.DataSource = m_series.Tides;
				}
				
				txtNameHSER.Text = "";
            }

            // The constituent editor button is enabled only while at least one series exists.
            btnView.Enabled = m_model.HARSER.Count > 0;
		}

		private void frmHarmonics_Load(object sender, System.EventArgs e)
		{
		}

		private void cboM_TypeID_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void nudHSER_ValueChanged(object sender, EventArgs e)
		{
			// The spinner is 1-based and m_index is 0-based. Every assignment to nudHSER.Value
			// elsewhere fires this handler, which reloads the grid through ShowValues.
			m_index = (int)nudHSER.Value - 1;
			ShowValues();
		}

		private void TIDEGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			EVRALIX.CustomDraw.DataGridViewRowID((DataGridView)sender, e);
		}

		private void TIDEGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			EVRALIX.CustomDraw.DataGridViewReadOnlyColor((DataGridView)sender, e);
		}

		private void mnuGridCopy_Click(object sender, EventArgs e)
		{
		}

		private void mnuGridPaste_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Grid key handling is passed to the shared DataGrid helper, with no extra table supplied.
		/// </summary>
		private void grid_keydown(object sender, KeyEventArgs e)
		{
			EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.TIDEGrid, null);
        }

		/// <summary>
		/// When Return is pressed, applies the series count typed into txtNumSeries. A larger count
		/// appends seeded series, a smaller one drops trailing series after confirmation, and an
		/// equal count does nothing.
		/// </summary>
		private void txtNumHSER_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Text that does not parse is read as 0. This makes a shrink request to zero
				// series, which still asks for confirmation.
				int newCnt = EVRALIX.Utilities.ParseInt(this.txtNumSeries.Text.ToString(), 0, "");

				// Add More Series
				if (newCnt > m_model.HARSER.Count)
				{
					// m_ready is cleared while the list and spinner change together and set again
					// once the view is consistent.
					m_ready = false;

					// Each new series is seeded from the model-level constituent list, so all
					// series share the same symbols in the same order.
					for (int n = m_model.HARSER.Count; n < newCnt; n++)
					{
						// The number passed is the 1-based position the series will take once it
						// is added.
						m_series = new EFDC.HarmonicDataSeries(m_model.HARSER.Count + 1, m_model.Tides);

						// The new series' entries are overwritten field by field from the model
						// list, including amplitudes, phases, PFX and the timing fields. For
						// example, typing 3 with 1 series existing runs the outer loop for n = 1
						// and 2, creating series numbered 2 and 3.
						for (int i = 0; i < m_model.Tides.Count; i++)
						{
							m_series.Tides[i].SYMBOL = m_model.Tides[i].SYMBOL;
							m_series.Tides[i].Speed = m_model.Tides[i].Speed;
							m_series.Tides[i].PERIOD = m_model.Tides[i].PERIOD;
							m_series.Tides[i].AMP1 = m_model.Tides[i].AMP1;
							m_series.Tides[i].AMP2 = m_model.Tides[i].AMP2;
							m_series.Tides[i].AMP3 = m_model.Tides[i].AMP3;
							m_series.Tides[i].PHA1 = m_model.Tides[i].PHA1;
							m_series.Tides[i].PHA2 = m_model.Tides[i].PHA2;
							m_series.Tides[i].PHA3 = m_model.Tides[i].PHA3;
							m_series.Tides[i].PFX = m_model.Tides[i].PFX;
							m_series.Tides[i].Days = m_model.Tides[i].Days;
							m_series.Tides[i].Hours = m_model.Tides[i].Hours;
							m_series.Tides[i].Minutes = m_model.Tides[i].Minutes;
						}
						// Adding and then setting the spinner inside the loop leaves the last
						// added series selected.
						m_model.HARSER.Add(m_series);
						m_index = m_model.HARSER.Count - 1;

						// Count is at least 1 after the Add, so this branch always runs. Setting
						// Value raises ValueChanged, which rebinds the grid once for each added
						// series.
						if (m_model.HARSER.Count > 0)
						{
							this.nudHSER.Maximum = m_model.HARSER.Count;
							this.nudHSER.Minimum = 1;
							this.nudHSER.Value = m_index + 1;
						}
					}
					// A final refresh updates the series count text and the grid after the loop.
					ShowValues();
					m_ready = true;
				}
				else if (newCnt < m_model.HARSER.Count)
				{
					// The confirmation text is formatted with the requested count. Cancel leaves
					// the list and the spinner unchanged.
					if (MessageBox.Show(String.Format(EVRALIX.EFDC.Constants.DoYouWantToDeleteAllSeries, newCnt), EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.OK))
					{
						m_ready = false;
						// difference is the number of trailing series to drop. For example, with 5
						// series and a request for 2, difference is 3 and RemoveRange(2, 3)
						// removes entries 2 to 4.
						int difference = (m_model.HARSER.Count - newCnt);
						// NPFOR is set to the requested count, which is the Count the list has
						// once RemoveRange below has run.
						m_model.NPFOR = newCnt;
                        // UpdateBCCellSER is called with 12 and i - 1 for each i from difference
                        // up to Count - 1. For 5 series and a request for 2, difference is 3 and
                        // the calls receive 2 and 3.
                        if (difference < m_model.HARSER.Count)
						{
							for (int i = difference; i < m_model.HARSER.Count; i++)
							{
								// The boundary cell series references are updated before the
								// removal so they are reconciled against the list as it was.
								EE_BoundaryDataEdit.UpdateBCCellSER(m_model, 12, i - 1);
							}
						}
                        else if (difference == m_model.HARSER.Count)
						{
							for (int i = 1; i < m_model.HARSER.Count; i++)
							{
								EE_BoundaryDataEdit.UpdateBCCellSER(m_model, 12, i - 1);
							}
						}
                     
						m_model.HARSER.RemoveRange(newCnt, difference);
						
						// With series left, the spinner bounds follow the new count, and Value is
						// reset from m_index as it stood before the removal.
						if (m_model.HARSER.Count > 0)
						{
							this.nudHSER.Maximum = m_model.HARSER.Count;
							this.nudHSER.Minimum = 1;
							this.nudHSER.Value = m_index + 1;
						}
						
						ShowValues();
						m_ready = true;
					}
				}
			}
		}

		/// <summary>
		/// Removes the series shown in the spinner after confirmation, then resets the spinner
		/// bounds and rebinds the grid.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
            // A spinner value of 0 means there are no series, so there is nothing to delete.
            if (nudHSER.Value == 0)
                return;

			if (MessageBox.Show(EVRALIX.EFDC.Constants.SeriesDeleteConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				m_ready = false;
				
                if (m_model.HARSER.Count > 0)
				{
					// The removal uses the 1-based spinner value, not m_index.
					m_model.HARSER.RemoveAt((int)nudHSER.Value - 1);
					// The spinner range is narrowed to the remaining count before Value is set
					// from m_index.
					this.nudHSER.Maximum = m_model.HARSER.Count;
					this.nudHSER.Minimum = 1;
					this.nudHSER.Value = m_index + 1;
				}
				
				ShowValues();
				m_ready = true;
			}
		}

		/// <summary>
		/// Plots the spinner's series in a new window that is modal over this editor, then records
		/// an action code.
		/// </summary>
		private void btnPlotTS_Click(object sender, System.EventArgs e)
		{
			// The spinner is 1-based; a value of 0 becomes -1 and means there is no series to
			// plot.
			int iser = Convert.ToInt32(nudHSER.Value) - 1;
			if (iser == -1) return;

			PlotTS(this, iser);
			EVRALIX.TrackLogs.InsertCode(101002, "");
		}

		/// <summary>
		/// This fills an existing plot window in place. parent must be a frmPlotTS, because it is
		/// cast to reach its chart.
		/// </summary>
		public void LoadTS(Form parent, int iser)
		{
			// These start values are replaced below by TBEGIN and TEND.
			double minTime = double.MaxValue;
			double maxTime = double.MinValue;

			double v = 0.0;

			// Out-of-range indices are ignored, so a stale index from the plot window does
			// nothing.
			if (iser == -1 || iser >= m_model.HARSER.Count) return;

			// The chart and its series list belong to the window that is already open.
			EFDCChart chart = ((frmPlotTS)parent).EFDC_Chart;
			List<EFDCSeries> SeriesNew = chart.Series;

			minTime = m_model.Timing.TBEGIN;
			maxTime = m_model.Timing.TEND;

			// A zero-length simulation period would give no plot points.
			if (minTime == maxTime)
			{
				MessageBox.Show(EFDC.Constants.CanotPlotZeroDurationSeries);
				return;
			}

			//SERIES
			for (int i = 0; i < m_model.NPSER; i++)
			{
				// Each point series widens the span, with its first and last Times entries taken
				// as its earliest and latest times. For example, TBEGIN 0 and TEND 10 with a
				// series from -2 to 15 give a span of -2 to 15.
				minTime = Math.Min(minTime, m_model.PSER[i].Times[0]);
				maxTime = Math.Max(maxTime, m_model.PSER[i].Times[m_model.PSER[i].Times.Length - 1]);
			}

			// The bottom axis is in days with the day unit. The left axis is named after the
			// model's water elevation parameter.
			EFDCSeries scatter = new EFDCSeries();
			scatter.XAxis = new ChartAxis(chart, System.Windows.Forms.DockStyle.Bottom, true, EFDC.Constants.XAXIS_DAY, new EVRALIX.Units[] { new EVRALIX.UnitTimeDay(), new EVRALIX.UnitTimeDay() });
			scatter.YAxis = new ChartAxis(chart, System.Windows.Forms.DockStyle.Left, true, m_model.Parameters[EFDC.Parameters.WaterElevation].Name, null);
			scatter.YQuantity = m_model.GetParameter(EFDC.Parameters.WaterElevation);
			scatter.Title = m_model.HARSER[iser].Name;

			// Get Values
			int ninterval;     // number of intervals per day between points on the curve
			float minutes;     // time step between plotted points
			double range = maxTime - minTime;     // time range of the plot

			// The step is 1/24 day (one hour) for spans over 50 days and 1/48 day (30 minutes)
			// otherwise. For example, a 10-day span gives 480 points.
			if (range > 50.0)
			{
				ninterval = 24;        // longer than 50 days: divide each day into 24 segments
			}
			else
			{
				ninterval = 48;        // shorter ranges are sampled more densely
			}

			minutes = 1.0F / ninterval;    // time unit in day (a single plotted point)
			if (minutes < 0)
			{
				MessageBox.Show(EVRALIX.EFDC.Constants.CanNotGenerateTideSeries);
				return;
			}

			// A span shorter than about 2.08 days yields fewer than 100 points. It is then
			// resampled to exactly 200 steps, so a 1-day span uses a 0.005-day step.
			int num = (int)(range / minutes);
			// Only a message is shown, and sampling still runs with the same step. At 24 points a
			// day, a 50,000-day span gives 1,200,000 points and reaches this branch.
			if (num > 1000000)
			{
				MessageBox.Show(EFDC.Constants.TooManyPointForGeneratingTideSeries);
			}
			else if (num < 100)
			{
				num = 200;
				minutes = (float)(range / num);
			}

			// minutes is a float added to a double, so the last sample can fall just short of
			// maxTime. The end time itself is never sampled.
			for (double xpoint = minTime; xpoint < maxTime; xpoint = xpoint + minutes)
			{
				// The elevation at each time comes from the harmonic series alone. No boundary
				// cell is passed.
				v = EFDC.BoundaryLayer.Get_CurBCHead(m_model, null, m_model.HARSER[iser], xpoint, true);
				scatter.Add(xpoint, v);
			}

			// No point is added when the span's end is not after its start. In that case the loop
			// condition fails on the first test.
			if (scatter.Points.Count < 1)
			{
				MessageBox.Show(EVRALIX.EFDC.Constants.DataSeries_All_Missing, EE_Config.ApplicationName() + ": " + m_model.HARSER[iser].Name);
				return;
			}

			// SeriesNew is the chart's own list, so the open window gains one more curve.
			SeriesNew.Add(scatter);
		}

		/// <summary>
		/// This builds a new plot window for one series. The window is modal over this editor and
		/// modeless otherwise.
		/// </summary>
		public void PlotTS(Form parent, int iser)
		{
			double minTime = double.MaxValue;
			double maxTime = double.MinValue;

			double v = 0.0;

			if (iser == -1 || iser >= m_model.HARSER.Count) return;

			List<EFDCSeries> SeriesNew = new List<EFDCSeries>();
			// The axes built below are attached to this chart. frmPlotTS is then constructed from
			// the collected series list.
			EFDCChart chart = new EFDCChart();
			// The watermark is drawn only when the plot is opened from the main window.
			if (parent is frmMain) chart.PrePaint += new System.EventHandler<PaintEventArgs>((parent as frmMain).DrawWaterMark);

			minTime = m_model.Timing.TBEGIN;
			maxTime = m_model.Timing.TEND;

			if (minTime == maxTime)
			{
				MessageBox.Show(EFDC.Constants.CanotPlotZeroDurationSeries);
				return;
			}


			//SERIES
			for (int i = 0; i < m_model.NPSER; i++)
			{
				minTime = Math.Min(minTime, m_model.PSER[i].Times[0]);
				maxTime = Math.Max(maxTime, m_model.PSER[i].Times[m_model.PSER[i].Times.Length - 1]);
			}

			EFDCSeries scatter = new EFDCSeries();
			scatter.XAxis = new ChartAxis(chart, System.Windows.Forms.DockStyle.Bottom, true, EFDC.Constants.XAXIS_DAY, new EVRALIX.Units[] { new EVRALIX.UnitTimeDay(), new EVRALIX.UnitTimeDay() });
			scatter.YAxis = new ChartAxis(chart, System.Windows.Forms.DockStyle.Left, true, m_model.Parameters[EFDC.Parameters.WaterElevation].Name, null);
			scatter.YQuantity = m_model.GetParameter(EFDC.Parameters.WaterElevation);
			scatter.Title = m_model.HARSER[iser].Name;

			// Get Values
			int ninterval;     // number of intervals per day between points on the curve
			float minutes;     // time step between plotted points
			double range = maxTime - minTime;     // time range of the plot

			if (range > 50.0)
			{
				ninterval = 24;        // longer than 50 days: divide each day into 24 segments
			}
			else
			{
				ninterval = 48;        // shorter ranges are sampled more densely
			}

			minutes = 1.0F / ninterval;    // time unit in day (a single plotted point)
			if (minutes < 0)
			{
				MessageBox.Show(EVRALIX.EFDC.Constants.CanNotGenerateTideSeries);
			}
			else
			{
				int num = (int)(range / minutes);
				if (num > 1000000)
				{
					MessageBox.Show(EVRALIX.EFDC.Constants.TooManyPointForGeneratingTideSeries);
				}
				else if (num < 100)
				{
					num = 200;
					minutes = (float)(range / num);
				}

				for (double xpoint = minTime; xpoint < maxTime; xpoint = xpoint + minutes)
				{
					v = EFDC.BoundaryLayer.Get_CurBCHead(m_model, null, m_model.HARSER[iser], xpoint, true);
					scatter.Add(xpoint, v);
				}

				if (scatter.Points.Count < 1)
				{
					MessageBox.Show(EVRALIX.EFDC.Constants.DataSeries_All_Missing, EE_Config.ApplicationName() + ": " + m_model.HARSER[iser].Name);
					return;
				}

				SeriesNew.Add(scatter);
			}

			// Show ChartForm
			frmPlotTS tsPlot = new frmPlotTS(parent, m_model, SeriesNew);
            // Tagging every series as boundary data lets the plot window treat it as harmonic
            // boundary input rather than model output.
            foreach (EFDCSeries eachSeries in tsPlot.EFDC_Chart.Series) eachSeries.isBcTSData = true;   // flag that this is BC harmonic / time series data
            // The plot type marks the window as boundary time-series data. The start and end times
            // carry the widened span.
            tsPlot.TSPlotType = EFDC.TimeSeriesPlotType.BCTimeseriesData;
			tsPlot.TimeStart = minTime;
			tsPlot.TimeEnd = maxTime;
            // idxBC records which series is plotted so the plot window can step through series.
            tsPlot.idxBC = iser;   // track the selected harmonic series in case the user steps through series in the plot
            // Harmonic tells the window which kind of boundary series idxBC indexes, here HARSER.
            tsPlot.bcSeriesGrpType = EFDC.DataSeriesType.Harmonic;
			((frmPlotEEChart)tsPlot).EFDC_Chart.BottomAxis.Title.Text = "Time [Day]";
			((frmPlotEEChart)tsPlot).EFDC_Chart.MainTitle.Text = m_model.Title;
			((frmPlotEEChart)tsPlot).EFDC_Chart.SubTitle.Text = "Water Surface Elevation";

            // The plot window is centered on the form that asked for it.
            Utilities.SetControlCenter(parent, tsPlot);
			// When called from this editor the plot is modal, so the model cannot be edited while
			// the plot is open.
			if (parent is frmHarmonics)
			{
				tsPlot.ShowDialog(parent);
				// The modal window is disposed once it closes. The modeless window is left open.
				tsPlot.Dispose();
			}
			else
			{
				tsPlot.Show();
			}
		}

		/// <summary>
		/// This plots every series whose flag is set. isSeries must have at least HARSER.Count
		/// entries.
		/// </summary>
		public void PlotTS(Form parent, bool[] isSeries)
		{
			double minTime = double.MaxValue;
			double maxTime = double.MinValue;

			double v = 0.0;

			List<EFDCSeries> SeriesNew = new List<EFDCSeries>();
			EFDCChart chart = new EFDCChart();
			if (parent is frmMain) chart.PrePaint += new System.EventHandler<PaintEventArgs>((parent as frmMain).DrawWaterMark);

			// Unlike the single-series overload, a zero-length period is not rejected here. With
			// equal start and end, the first selected series gets no points and ends the plot at
			// the empty check.
			minTime = m_model.Timing.TBEGIN;
			maxTime = m_model.Timing.TEND;

			//SERIES
			for (int i = 0; i < m_model.NPSER; i++)
			{
				minTime = Math.Min(minTime, m_model.PSER[i].Times[0]);
				maxTime = Math.Max(maxTime, m_model.PSER[i].Times[m_model.PSER[i].Times.Length - 1]);
			}

			// The flags are indexed by series position, so isSeries[j] selects HARSER[j].
			for (int j = 0; j < m_model.HARSER.Count; j++)
			{
				if (isSeries[j])
				{
					EFDCSeries scatter = new EFDCSeries();
					scatter.XAxis = new ChartAxis(chart, System.Windows.Forms.DockStyle.Bottom, true, EFDC.Constants.XAXIS_DAY, new EVRALIX.Units[] { new EVRALIX.UnitTimeDay(), new EVRALIX.UnitTimeDay() });
					scatter.YAxis = new ChartAxis(chart, System.Windows.Forms.DockStyle.Left, true, m_model.Parameters[EFDC.Parameters.WaterElevation].Name, null);
					scatter.YQuantity = m_model.GetParameter(EFDC.Parameters.WaterElevation);
					scatter.Title = m_model.HARSER[j].Name;

					// Get Values
					int ninterval;     // number of intervals per day between points on the curve
					float minutes;     // time step between plotted points
					// The span and step are the same for each series, so every selected curve has
					// the same sample times.
					double range = maxTime - minTime;     // time range of the plot

					if (range > 50.0)
					{
						ninterval = 24;        // longer than 50 days: divide each day into 24 segments
					}
					else
					{
						ninterval = 48;        // shorter ranges are sampled more densely
					}

					minutes = 1.0F / ninterval;    // time unit in day (a single plotted point)
					if (minutes < 0)
					{
						MessageBox.Show(EVRALIX.EFDC.Constants.CanNotGenerateTideSeries);
					}
					else
					{
						int num = (int)(range / minutes);
						if (num > 1000000)
						{
							MessageBox.Show(EVRALIX.EFDC.Constants.TooManyPointForGeneratingTideSeries);
						}
						else if (num < 100)
						{
							num = 200;
							minutes = (float)(range / num);
						}


						for (double xpoint = minTime; xpoint < maxTime; xpoint = xpoint + minutes)
						{
							v = EFDC.BoundaryLayer.Get_CurBCHead(m_model, null, m_model.HARSER[j], xpoint, true);
							scatter.Add(xpoint, v);
						}

						// One selected series with no points aborts the whole plot, including
						// series already built.
						if (scatter.Points.Count < 1)
						{
							MessageBox.Show(EVRALIX.EFDC.Constants.DataSeries_All_Missing, EE_Config.ApplicationName() + ": " + m_model.HARSER[j].Name);
							return;
						}

						SeriesNew.Add(scatter);
					}
				}
			}

			// Show ChartForm
			frmPlotTS tsPlot = new frmPlotTS(parent, m_model, SeriesNew);
            foreach (EFDCSeries eachSeries in tsPlot.EFDC_Chart.Series) eachSeries.isBcTSData = true;  // flag that this is BC harmonic / time series data
            tsPlot.TSPlotType = EFDC.TimeSeriesPlotType.BCTimeseriesData;
			tsPlot.TimeStart = minTime;
			tsPlot.TimeEnd = maxTime;
            // The stepping index is the editor's current series, which need not be among the
            // flagged ones.
            tsPlot.idxBC = m_index;     // track the selected harmonic series in case the user steps through series in the plot
			// The flag array is passed to the window as well, so it knows which series are drawn.
			tsPlot.isSeries = isSeries;
			((frmPlotEEChart)tsPlot).EFDC_Chart.BottomAxis.Title.Text = "Time [Day]";
			((frmPlotEEChart)tsPlot).EFDC_Chart.MainTitle.Text = m_model.Title;
			((frmPlotEEChart)tsPlot).EFDC_Chart.SubTitle.Text = "Water Surface Elevation";
			Utilities.SetControlCenter(parent, tsPlot);
			if (parent is frmHarmonics)
			{
				tsPlot.ShowDialog(parent);
			}
			else
			{
				tsPlot.Show();
			}
		}


		/// <summary>
		/// Lets the user pick several series in an option dialog and plots the chosen ones together
		/// in one window.
		/// </summary>
		public void PlotOpt()
		{
            frmViewSeriesOptions frmViewSeries = new frmViewSeriesOptions(this.m_model, true, EFDC.DataSeriesType.Harmonic);

			// The option dialog starts with only the series shown in the spinner preselected.
			frmViewSeries.isSeries = new bool[m_model.HARSER.Count];
			int iser = Convert.ToInt32(nudHSER.Value) - 1;
			// With no series the dialog is never shown.
			if (iser == -1) return;
			if (iser >= 0 && iser < m_model.HARSER.Count)
			{
				frmViewSeries.isSeries[iser] = true;
			}

			// The dialog receives the live HARSER list, from which it takes the series to offer.
			frmViewSeries.ListHarseries = m_model.HARSER;

			frmViewSeries.ShowHarSeries("Harmonic Boundary");
			// Layer, class and average or sum controls are hidden, leaving only the series choice.
			frmViewSeries.VisibleLayer(false);
			frmViewSeries.ShowClass(false);
			frmViewSeries.VisibleAVG_SUM(false, false);
			frmViewSeries.VisibleClassAVG_SUM(false, false);

            EVRALIX.Utilities.SetControlCenter(m_parent, frmViewSeries);
            // On OK, the dialog's isSeries array, one flag per series, drives the multi-series
            // plot. This editor is passed as parent, so that plot is modal.
            if (frmViewSeries.ShowDialog(this.m_parent) == DialogResult.OK)
			{
				PlotTS(this, frmViewSeries.isSeries);
			}
		}

		/// <summary>
		/// Wired to the OK button. The grid values are written back during the click, before the
		/// button's dialog result closes the form.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			UnSet();
		}

		/// <summary>
		/// This writes the grid edits back when OK is pressed. Values go to the model-level
		/// constituent whose trimmed symbol matches column 1. A cell that does not parse stores 0,
		/// because TryParse sets its output to 0 on failure.
		/// </summary>
		private void UnSet()
		{
			int a = this.TIDEGrid.RowCount;
			double value = 0.0;

			if (m_series == null) return;

			m_series.Name = txtNameHSER.Text;
			// NPFOR is kept equal to the number of harmonic series.
			m_model.NPFOR = m_model.HARSER.Count;
			for (int n = 0; n < a; n++)
			{
				// Rows whose symbol cell is empty are skipped, because the lookup needs the
				// symbol.
				if (TIDEGrid.Rows[n].Cells[1].Value != null)
				{
					// Find returns the first model constituent whose trimmed symbol equals the
					// trimmed cell text, so a cell holding ' M2' matches 'M2'.
					EFDC.Harmonics val = m_model.Tides.Find(item => item.SYMBOL.Trim().Equals(TIDEGrid.Rows[n].Cells[1].Value.ToString().Trim()));
					// Rows beyond the series' constituent count, such as the grid's new-row line,
					// are skipped.
					if (n < m_series.Tides.Length)
					{
						// Higher columns are read only when NPFORT makes them visible. With NPFORT
						// 1, the first and second amplitudes and phases are written, while AMP3,
						// PHA3 and PFX keep their model values.
						if (m_model.NPFORT > 1)
						{
							Double.TryParse(this.TIDEGrid.Rows[n].Cells[11].Value.ToString(), out value);
							val.AMP3 = value;
                            Double.TryParse(this.TIDEGrid.Rows[n].Cells[12].Value.ToString(), out value);
							val.PHA3 = value;
                            Double.TryParse(this.TIDEGrid.Rows[n].Cells[13].Value.ToString(), out value);
							val.PFX = value;
						}

						if (m_model.NPFORT > 0)
						{
                            Double.TryParse(this.TIDEGrid.Rows[n].Cells[9].Value.ToString(), out value);
							val.AMP2 = value;
                            Double.TryParse(this.TIDEGrid.Rows[n].Cells[10].Value.ToString(), out value);
							val.PHA2 = value;
						}

                        Double.TryParse(this.TIDEGrid.Rows[n].Cells[7].Value.ToString(), out value);
						val.AMP1 = value;
                        Double.TryParse(this.TIDEGrid.Rows[n].Cells[8].Value.ToString(), out value);
						val.PHA1 = value;
					}
				}
			}
        }

		/// <summary>
		/// Writes pending grid edits back, then appends one new series seeded from the model list
		/// and selects it.
		/// </summary>
		private void btnInsertSer_Click(object sender, EventArgs e)
		{
			UnSet();
			m_ready = false;
			m_series = new EFDC.HarmonicDataSeries(m_model.HARSER.Count + 1, m_model.Tides);

			for (int i = 0; i < m_model.Tides.Count; i++)
			{
				// Entries that come back null from the series constructor are left unfilled.
				if (m_series.Tides[i] != null)
				{
					m_series.Tides[i].SYMBOL = m_model.Tides[i].SYMBOL;
					m_series.Tides[i].Speed = m_model.Tides[i].Speed;
					m_series.Tides[i].PERIOD = m_model.Tides[i].PERIOD;
					m_series.Tides[i].AMP1 = m_model.Tides[i].AMP1;
					m_series.Tides[i].AMP2 = m_model.Tides[i].AMP2;
					m_series.Tides[i].AMP3 = m_model.Tides[i].AMP3;
					m_series.Tides[i].PHA1 = m_model.Tides[i].PHA1;
					m_series.Tides[i].PHA2 = m_model.Tides[i].PHA2;
					m_series.Tides[i].PHA3 = m_model.Tides[i].PHA3;
					m_series.Tides[i].PFX = m_model.Tides[i].PFX;
                    m_series.Tides[i].Days      = m_model.Tides[i].Days;
                    m_series.Tides[i].Hours     = m_model.Tides[i].Hours;
                    m_series.Tides[i].Minutes   = m_model.Tides[i].Minutes;
                }
            }

			m_model.HARSER.Add(m_series);
			m_index = m_model.HARSER.Count - 1;
			if (m_model.HARSER.Count > 0)
			{
				this.nudHSER.Maximum = m_model.HARSER.Count;
				this.nudHSER.Minimum = 1;
				// Setting Value raises ValueChanged, which rebinds the grid to the new series
				// before the explicit refresh.
				this.nudHSER.Value = m_index + 1;
			}
			ShowValues();

            EVRALIX.TrackLogs.InsertCode(101004, "");

			m_ready = true;
        }

		private void btnSpreadsheetCopy_Click(object sender, EventArgs e)
		{
			EVRALIX.DataGrid.CopyToClipboard(this.TIDEGrid);
		}

		private void btnSpreadsheetPaste_Click(object sender, EventArgs e)
		{
			DataTable table = new DataTable();
			// The paste goes through the shared helper with an empty scratch table.
			EVRALIX.DataGrid.PasteFromClipboard(this.TIDEGrid, table);
		}

		private void btnSpreadsheetInsert_Click(object sender, EventArgs e)
		{
			EVRALIX.DataGrid.InsertEntireRows(this.TIDEGrid);
		}

		private void btnSpreadsheetDelete_Click(object sender, EventArgs e)
		{
			EVRALIX.DataGrid.DeleteEntireRows(this.TIDEGrid);
		}

        /// <summary>
        /// Opens the constituent editor. On OK, it rebuilds the current series' constituent array
        /// and brings all other series and the boundary cells to the same length. Any exception is
        /// shown in a message box, and the action code is recorded either way.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // This reselects constituents. Afterwards every series and every boundary cell
                // array must have one entry per constituent.
                frmTides frmEditTide = new frmTides(m_model);
                EVRALIX.Utilities.SetControlCenter(this, frmEditTide);
                if (frmEditTide.ShowDialog(this) == DialogResult.OK)
                {
                    List<EFDC.Harmonics> list_new = new List<EFDC.Harmonics>();
                    // The current series keeps, in order, the constituents still present in the
                    // model list, along with their edited values.
                    if (m_model.HARSER.Count > 0 && m_index < m_model.HARSER.Count)
                    {
                        for (int j = 0; j < m_model.HARSER[m_index].Tides.Length; j++)
                        {
                            var itemHarmonic_j = m_model.HARSER[m_index].Tides[j];
                            string symbol_j = itemHarmonic_j.SYMBOL.Trim();
                            // Only whether a match exists matters. The entry kept is the series'
                            // own object, not the one from the model list.
                            var val = m_model.Tides.FindAll(item => item.SYMBOL.Trim().Equals(symbol_j));
                            if (val.Count != 0)
                                list_new.Add(m_model.HARSER[m_index].Tides[j]);
                        }
                    }

                    // Model constituents not yet shown in the grid are appended after the kept
                    // ones.
                    foreach (EFDC.Harmonics harmonic in m_model.Tides)
                    {
                        bool isComp = false;
                        // A model constituent counts as present when its trimmed symbol matches a
                        // grid row. For example, grid rows M2 and S2 with a model list of M2, S2
                        // and K1 give list_new as the kept M2 and S2 followed by the model's K1.
                        foreach (DataGridViewRow row in TIDEGrid.Rows)
                        {
                            if (row.Cells[1].Value.ToString().Trim().Equals(harmonic.SYMBOL.Trim().ToString()))
                            {
                                isComp = true;
                                break;
                            }
                        }
                        if (!isComp)
                            list_new.Add(harmonic);
                    }
                    
                    // m_series must be non-null here, since the rebuilt array is stored on it.
                    m_series.Tides = list_new.ToArray();
                    // With no series yet, the rebuilt series becomes the first one and the spinner
                    // is set to 1.
                    if (m_index == 0 && m_model.HARSER.Count == 0)
                    {
                        m_model.HARSER.Add(m_series);
                        nudHSER.Maximum = 1;
                        nudHSER.Value = 1;
                    }
                    else
                    {
                        // The rebuilt series goes back into its own slot.
                        m_model.HARSER[m_index] = m_series;
                        for (int i = 0; i < m_model.HARSER.Count; i++)
                        {
                            if (i != m_index)
                            {
                                // The other series are resized to the same length. New empty slots
                                // copy the symbol, speed and ID from the current series at the
                                // same position, so positions line up across series.
                                EVRALIX.ArrayResize.Resize1D<EFDC.Harmonics>(ref m_model.HARSER[i].Tides, m_series.Tides.Length);
                                for (int j = 0; j < m_model.HARSER[i].Tides.Length; j++)
                                {
                                    if (m_model.HARSER[i].Tides[j] == null)
                                    {
                                        int cnt = m_model.HARSER[i].Tides.Length;
                                        m_model.HARSER[i].Tides[j] = new EFDC.Harmonics(cnt + 1);
                                        m_model.HARSER[i].Tides[j].SYMBOL = m_model.HARSER[m_index].Tides[j].SYMBOL;
                                        m_model.HARSER[i].Tides[j].Speed = m_model.HARSER[m_index].Tides[j].Speed;
                                        m_model.HARSER[i].Tides[j].ID = m_model.HARSER[m_index].Tides[j].ID;
                                    }
                                }
                            }
                        }
                    }

                    // The per-cell coefficient arrays PCB and PSB are resized to match, so their
                    // indices stay aligned with the constituent positions.
                    foreach (var itemBCgrp in m_model.BcGroupLevel)
                    {
                        foreach (EFDC.BcLevelCell itemBCcell in itemBCgrp.Cells)
                        {
                            EVRALIX.ArrayResize.Resize1D<float>(ref itemBCcell.PCB, m_series.Tides.Length);
                            EVRALIX.ArrayResize.Resize1D<float>(ref itemBCcell.PSB, m_series.Tides.Length);
                        }
                    }

                    // MTIDE is kept equal to the model constituent count.
                    m_model.MTIDE = m_model.Tides.Count;
                    ShowValues();
                }
                // The constituent editor is disposed after either result.
                frmEditTide.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            EVRALIX.TrackLogs.InsertCode(101003, "");
        }

		private void btnPlotOpt_Click(object sender, EventArgs e)
		{
			PlotOpt();
		}

		/// <summary>
		/// Releases the designer's components container before the base form is cleaned up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds three docked panels: controls on top, the grid in the middle, and OK and Cancel
		/// at the bottom. Only the fourteen columns from DATA_NO to colADJ are added to TIDEGrid.
		/// OK and Cancel carry dialog results, and OK also runs UnSet through btnRefresh_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHarmonics));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
			this.cboMULTI = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.spreadsheetToolStrip = new System.Windows.Forms.ToolStrip();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnPaste = new System.Windows.Forms.ToolStripButton();
			this.TIDEGrid = new System.Windows.Forms.DataGridView();
			this.DATA_NO = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TIDE_SYMBOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_C2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_C3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_C4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_C5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_C6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_AMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_PHASE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Data_AMP2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_PHASE2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Data_AMP3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DATA_PHASE3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colADJ = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnDelete = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPlotOpt = new System.Windows.Forms.Button();
			this.btnPlot = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.txtNumSeries = new System.Windows.Forms.TextBox();
			this.txtNameHSER = new System.Windows.Forms.TextBox();
			this.nudHSER = new System.Windows.Forms.NumericUpDown();
			this.btnView = new System.Windows.Forms.Button();
			this.txtNumTide = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TIDE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.URPART = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.V4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PERIOD = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PHASE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AMP2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PHASE2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AMP3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PHASE3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FRICTION = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.V16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.V17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.spreadsheetToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TIDEGrid)).BeginInit();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudHSER)).BeginInit();
			this.SuspendLayout();
			// 
			// cboMULTI
			// 
			this.cboMULTI.Enabled = false;
			this.cboMULTI.FormattingEnabled = true;
			this.cboMULTI.Items.AddRange(new object[] {
			"0",
			"1",
			"2"});
			this.cboMULTI.Location = new System.Drawing.Point(125, 10);
			this.cboMULTI.Name = "cboMULTI";
			this.cboMULTI.Size = new System.Drawing.Size(171, 21);
			this.cboMULTI.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(3, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 20);
			this.label5.TabIndex = 0;
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.groupBox1);
			this.panel4.Controls.Add(this.panel3);
			this.panel4.Controls.Add(this.panel2);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(750, 399);
			this.panel4.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.spreadsheetToolStrip);
			this.groupBox1.Controls.Add(this.TIDEGrid);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(750, 293);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// spreadsheetToolStrip
			// 
			this.spreadsheetToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.spreadsheetToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnCopy,
			this.btnPaste});
			this.spreadsheetToolStrip.Location = new System.Drawing.Point(3, 16);
			this.spreadsheetToolStrip.Name = "spreadsheetToolStrip";
			this.spreadsheetToolStrip.Size = new System.Drawing.Size(744, 27);
			this.spreadsheetToolStrip.TabIndex = 5;
			// 
			// btnCopy
			// 
			this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
			this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(24, 24);
			this.btnCopy.Click += new System.EventHandler(this.btnSpreadsheetCopy_Click);
			// 
			// btnPaste
			// 
			this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPaste.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
			this.btnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.Size = new System.Drawing.Size(24, 24);
			this.btnPaste.Click += new System.EventHandler(this.btnSpreadsheetPaste_Click);
			// 
			// TIDEGrid
			// 
			this.TIDEGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.TIDEGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.TIDEGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.TIDEGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.DATA_NO,
			this.TIDE_SYMBOL,
			this.DATA_C2,
			this.DATA_C3,
			this.DATA_C4,
			this.DATA_C5,
			this.DATA_C6,
			this.DATA_AMP,
			this.DATA_PHASE,
			this.Data_AMP2,
			this.DATA_PHASE2,
			this.Data_AMP3,
			this.DATA_PHASE3,
			this.colADJ});
			this.TIDEGrid.Location = new System.Drawing.Point(3, 41);
			this.TIDEGrid.Name = "TIDEGrid";
			this.TIDEGrid.Size = new System.Drawing.Size(668, 252);
			this.TIDEGrid.TabIndex = 50;
			this.TIDEGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.TIDEGrid_CellFormatting);
			this.TIDEGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.TIDEGrid_RowPostPaint);
			this.TIDEGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_keydown);
			// 
			// DATA_NO
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_NO.DefaultCellStyle = dataGridViewCellStyle2;
			this.DATA_NO.Name = "DATA_NO";
			this.DATA_NO.ReadOnly = true;
			this.DATA_NO.Width = 45;
			// 
			// TIDE_SYMBOL
			// 
			this.TIDE_SYMBOL.Name = "TIDE_SYMBOL";
			this.TIDE_SYMBOL.ReadOnly = true;
			this.TIDE_SYMBOL.Width = 64;
			// 
			// DATA_C2
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_C2.DefaultCellStyle = dataGridViewCellStyle3;
			this.DATA_C2.Name = "DATA_C2";
			this.DATA_C2.ReadOnly = true;
			this.DATA_C2.Width = 108;
			// 
			// DATA_C3
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_C3.DefaultCellStyle = dataGridViewCellStyle4;
			this.DATA_C3.Name = "DATA_C3";
			this.DATA_C3.ReadOnly = true;
			this.DATA_C3.Visible = false;
			this.DATA_C3.Width = 97;
			// 
			// DATA_C4
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_C4.DefaultCellStyle = dataGridViewCellStyle5;
			this.DATA_C4.Name = "DATA_C4";
			this.DATA_C4.ReadOnly = true;
			this.DATA_C4.Visible = false;
			this.DATA_C4.Width = 102;
			// 
			// DATA_C5
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_C5.DefaultCellStyle = dataGridViewCellStyle6;
			this.DATA_C5.Name = "DATA_C5";
			this.DATA_C5.ReadOnly = true;
			this.DATA_C5.Visible = false;
			this.DATA_C5.Width = 113;
			// 
			// DATA_C6
			// 
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_C6.DefaultCellStyle = dataGridViewCellStyle7;
			this.DATA_C6.Name = "DATA_C6";
			this.DATA_C6.ReadOnly = true;
			this.DATA_C6.Visible = false;
			this.DATA_C6.Width = 116;
			// 
			// DATA_AMP
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_AMP.DefaultCellStyle = dataGridViewCellStyle8;
			this.DATA_AMP.Name = "DATA_AMP";
			this.DATA_AMP.Width = 105;
			// 
			// DATA_PHASE
			// 
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_PHASE.DefaultCellStyle = dataGridViewCellStyle9;
			this.DATA_PHASE.Name = "DATA_PHASE";
			this.DATA_PHASE.Width = 101;
			// 
			// Data_AMP2
			// 
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Data_AMP2.DefaultCellStyle = dataGridViewCellStyle10;
			this.Data_AMP2.Name = "Data_AMP2";
			this.Data_AMP2.Visible = false;
			this.Data_AMP2.Width = 105;
			// 
			// DATA_PHASE2
			// 
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_PHASE2.DefaultCellStyle = dataGridViewCellStyle11;
			this.DATA_PHASE2.Name = "DATA_PHASE2";
			this.DATA_PHASE2.Visible = false;
			this.DATA_PHASE2.Width = 101;
			// 
			// Data_AMP3
			// 
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Data_AMP3.DefaultCellStyle = dataGridViewCellStyle12;
			this.Data_AMP3.Name = "Data_AMP3";
			this.Data_AMP3.Visible = false;
			this.Data_AMP3.Width = 105;
			// 
			// DATA_PHASE3
			// 
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.DATA_PHASE3.DefaultCellStyle = dataGridViewCellStyle13;
			this.DATA_PHASE3.Name = "DATA_PHASE3";
			this.DATA_PHASE3.Visible = false;
			this.DATA_PHASE3.Width = 102;
			// 
			// colADJ
			// 
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.colADJ.DefaultCellStyle = dataGridViewCellStyle14;
			this.colADJ.Name = "colADJ";
			this.colADJ.Visible = false;
			this.colADJ.Width = 55;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnOK);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 365);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(750, 34);
			this.panel3.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(594, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 22;
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(513, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnDelete);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.btnPlotOpt);
			this.panel2.Controls.Add(this.btnPlot);
			this.panel2.Controls.Add(this.btnInsert);
			this.panel2.Controls.Add(this.txtNumSeries);
			this.panel2.Controls.Add(this.txtNameHSER);
			this.panel2.Controls.Add(this.cboMULTI);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.nudHSER);
			this.panel2.Controls.Add(this.btnView);
			this.panel2.Controls.Add(this.txtNumTide);
			this.panel2.Controls.Add(this.label10);
			this.panel2.Controls.Add(this.label9);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(750, 72);
			this.panel2.TabIndex = 0;
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(486, 38);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(59, 23);
			this.btnDelete.TabIndex = 11;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(302, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 20);
			this.label1.TabIndex = 8;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnPlotOpt
			// 
			this.btnPlotOpt.Location = new System.Drawing.Point(631, 37);
			this.btnPlotOpt.Name = "btnPlotOpt";
			this.btnPlotOpt.Size = new System.Drawing.Size(107, 23);
			this.btnPlotOpt.TabIndex = 13;
			this.btnPlotOpt.UseVisualStyleBackColor = true;
			this.btnPlotOpt.Click += new System.EventHandler(this.btnPlotOpt_Click);
			// 
			// btnPlot
			// 
			this.btnPlot.Location = new System.Drawing.Point(551, 37);
			this.btnPlot.Name = "btnPlot";
			this.btnPlot.Size = new System.Drawing.Size(59, 23);
			this.btnPlot.TabIndex = 12;
			this.btnPlot.UseVisualStyleBackColor = true;
			this.btnPlot.Click += new System.EventHandler(this.btnPlotTS_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.Location = new System.Drawing.Point(421, 37);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(59, 23);
			this.btnInsert.TabIndex = 10;
			this.btnInsert.UseVisualStyleBackColor = true;
			this.btnInsert.Click += new System.EventHandler(this.btnInsertSer_Click);
			// 
			// txtNumSeries
			// 
			this.txtNumSeries.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.txtNumSeries.Location = new System.Drawing.Point(346, 38);
			this.txtNumSeries.Name = "txtNumSeries";
			this.txtNumSeries.Size = new System.Drawing.Size(43, 20);
			this.txtNumSeries.TabIndex = 9;
			this.txtNumSeries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumHSER_KeyDown);
			// 
			// txtNameHSER
			// 
			this.txtNameHSER.Location = new System.Drawing.Point(125, 39);
			this.txtNameHSER.Name = "txtNameHSER";
			this.txtNameHSER.Size = new System.Drawing.Size(122, 20);
			this.txtNameHSER.TabIndex = 6;
			// 
			// nudHSER
			// 
			this.nudHSER.Location = new System.Drawing.Point(252, 39);
			this.nudHSER.Name = "nudHSER";
			this.nudHSER.Size = new System.Drawing.Size(45, 20);
			this.nudHSER.TabIndex = 7;
			this.nudHSER.ValueChanged += new System.EventHandler(this.nudHSER_ValueChanged);
			// 
			// btnView
			// 
			this.btnView.Location = new System.Drawing.Point(631, 9);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(107, 23);
			this.btnView.TabIndex = 4;
			this.btnView.UseVisualStyleBackColor = true;
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// txtNumTide
			// 
			this.txtNumTide.Location = new System.Drawing.Point(565, 11);
			this.txtNumTide.Name = "txtNumTide";
			this.txtNumTide.ReadOnly = true;
			this.txtNumTide.Size = new System.Drawing.Size(45, 20);
			this.txtNumTide.TabIndex = 3;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(366, 11);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(196, 20);
			this.label10.TabIndex = 2;
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(10, 39);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(113, 20);
			this.label9.TabIndex = 5;
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// No
			// 
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.No.DefaultCellStyle = dataGridViewCellStyle15;
			this.No.Name = "No";
			this.No.ReadOnly = true;
			this.No.Width = 40;
			// 
			// TIDE
			// 
			this.TIDE.Name = "TIDE";
			this.TIDE.ReadOnly = true;
			this.TIDE.Width = 70;
			// 
			// URPART
			// 
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.URPART.DefaultCellStyle = dataGridViewCellStyle16;
			this.URPART.Name = "URPART";
			this.URPART.ReadOnly = true;
			this.URPART.Width = 80;
			// 
			// V4
			// 
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.V4.DefaultCellStyle = dataGridViewCellStyle17;
			this.V4.Name = "V4";
			this.V4.ReadOnly = true;
			this.V4.Visible = false;
			this.V4.Width = 80;
			// 
			// PERIOD
			// 
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.PERIOD.DefaultCellStyle = dataGridViewCellStyle18;
			this.PERIOD.Name = "PERIOD";
			this.PERIOD.ReadOnly = true;
			this.PERIOD.Visible = false;
			this.PERIOD.Width = 80;
			// 
			// AMP
			// 
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.AMP.DefaultCellStyle = dataGridViewCellStyle19;
			this.AMP.Name = "AMP";
			this.AMP.ReadOnly = true;
			this.AMP.Visible = false;
			this.AMP.Width = 80;
			// 
			// PHASE
			// 
			dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.PHASE.DefaultCellStyle = dataGridViewCellStyle20;
			this.PHASE.Name = "PHASE";
			this.PHASE.ReadOnly = true;
			this.PHASE.Visible = false;
			this.PHASE.Width = 80;
			// 
			// AMP2
			// 
			dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.AMP2.DefaultCellStyle = dataGridViewCellStyle21;
			this.AMP2.Name = "AMP2";
			this.AMP2.Width = 60;
			// 
			// PHASE2
			// 
			dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.PHASE2.DefaultCellStyle = dataGridViewCellStyle22;
			this.PHASE2.Name = "PHASE2";
			this.PHASE2.Width = 70;
			// 
			// AMP3
			// 
			dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.AMP3.DefaultCellStyle = dataGridViewCellStyle23;
			this.AMP3.Name = "AMP3";
			this.AMP3.Visible = false;
			this.AMP3.Width = 60;
			// 
			// PHASE3
			// 
			dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.PHASE3.DefaultCellStyle = dataGridViewCellStyle24;
			this.PHASE3.Name = "PHASE3";
			this.PHASE3.Visible = false;
			this.PHASE3.Width = 70;
			// 
			// FRICTION
			// 
			dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.FRICTION.DefaultCellStyle = dataGridViewCellStyle25;
			this.FRICTION.Name = "FRICTION";
			this.FRICTION.Visible = false;
			this.FRICTION.Width = 60;
			// 
			// V16
			// 
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.V16.DefaultCellStyle = dataGridViewCellStyle26;
			this.V16.Name = "V16";
			this.V16.Visible = false;
			this.V16.Width = 70;
			// 
			// V17
			// 
			dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.V17.DefaultCellStyle = dataGridViewCellStyle27;
			this.V17.Name = "V17";
			this.V17.Visible = false;
			this.V17.Width = 60;
			// 
			// frmHarmonics
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(750, 399);
			this.Controls.Add(this.panel4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmHarmonics";
			this.Load += new System.EventHandler(this.frmHarmonics_Load);
			this.panel4.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.spreadsheetToolStrip.ResumeLayout(false);
			this.spreadsheetToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TIDEGrid)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudHSER)).EndInit();
			this.ResumeLayout(false);
		}
    }
}
