/*
 * Handles keyboard shortcuts, panning, zooming, time navigation and layout loading for the chart
 * form. The KeyDown handler maps keys onto the button handlers and helpers below. Each pan or zoom
 * handler calls a static helper that shifts or scales a chart's axes by a tenth of their span,
 * turns off auto-scaling and repaints, then logs a code picked by the chart Type. Time keys move
 * timeControl1 and then either apply the time here through SetTime or raise OnTime or
 * SetTimeGlobal when the control is in global mode. ReadIniFile and WriteIniFile both use the
 * "Form" key for form geometry inside a section that the caller names.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using EVRALIX.EE;
using EVRALIX.EFDC;

namespace EVRALIX
{
	public partial class frmPlotEEChart : Form
	{
		/// <summary>
		/// Routes each key to an action. Where both Ctrl and Shift are held, Ctrl wins in every
		/// branch that tests them in that order. The arrows pan, minus and plus zoom, and F5
		/// repaints the chart.
		/// </summary>
		public virtual void frm_PlotTimeSeries_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left: btnMoveLeft_Click(sender, e); break;
				case Keys.Right: btnMoveRight_Click(sender, e); break;
				case Keys.Up: btnMoveUp_Click(sender, e); break;
				case Keys.Down: btnMoveDown_Click(sender, e); break;
				case Keys.OemMinus: btnZoomOut_Click(sender, e); break;
				case Keys.Oemplus: btnZoomIn_Click(sender, e); break;
				case Keys.F5: EEChart1.Invalidate(); break;
				// Home jumps the time control to its first step and always applies that time
				// through SetTime. In global mode it also raises SetTimeGlobal, and IsProcess is
				// true only while that handler runs.
				case Keys.Home:
					if (this.timeControl1.Visible)
					{
						this.timeControl1.GoFirst();
						SetTime(this.timeControl1.UseGlobal, this.timeControl1.Value);
						if (this.timeControl1.UseGlobal && SetTimeGlobal != null)
						{
							this.IsProcess = true;
							SetTimeGlobal(timeControl1.Value, e);
							this.IsProcess = false;
						}
					}
					break;
				// End jumps to the last step. In global mode it notifies through SetTimeGlobal,
				// with IsProcess raised around the call.
				case Keys.End:
					if (this.timeControl1.Visible)
					{
						this.timeControl1.GoLast();
						if (this.timeControl1.UseGlobal && SetTimeGlobal != null)
						{
							this.IsProcess = true;
							SetTimeGlobal(timeControl1.Value, e);
							this.IsProcess = false;
						}
					}
					break;
				case Keys.PageUp:
					{
						if (this.timeControl1.Visible)
						{
							// The step size depends on the modifier: Ctrl moves 100 steps, Shift
							// moves 10, and no modifier moves 1. For example, Ctrl+Shift+PageUp
							// moves back 100 steps.
							if (e.Control) timeControl1.Go(-100);
							else if (e.Shift) timeControl1.Go(-10);
							else timeControl1.Go(-1);
							// In global mode the OnTime handler is left to apply the new
							// time, and SetTime is called only in local mode. If no handler is
							// attached, global mode changes only the time control.
							if (timeControl1.UseGlobal)
							{
								this.IsProcess = true;
								if (OnTime != null) OnTime(timeControl1.Value, e);
								this.IsProcess = false;
							}
							else
								SetTime(this.timeControl1.UseGlobal, this.timeControl1.Value);
						}
						else if (e.Control) btnPreviousStation_Click(sender, e);
						else btnPreviousSeries_Click(sender, e);
					}
					break;
				case Keys.PageDown:
					{
						if (this.timeControl1.Visible)
						{
							if (e.Control) timeControl1.Go(100);
							else if (e.Shift) timeControl1.Go(10);
							else timeControl1.Go(1);
							if (timeControl1.UseGlobal)
							{
								this.IsProcess = true;
								if (OnTime != null) OnTime(timeControl1.Value, e);
								this.IsProcess = false;
							}
							else
								SetTime(this.timeControl1.UseGlobal, this.timeControl1.Value);
						}
						else if (e.Control) btnNextStation_Click(sender, e);
						else btnNextSeries_Click(sender, e);
					}
					break;
				case Keys.F7:
					// With a time control visible, F7 flips the Julian flag on its time array.
					// Otherwise it switches the primary X axis between DateTime and Linear, takes
					// the axis title from the matching DateTimeLabel description, and repaints.
					if (this.timeControl1.Visible)
					{
						this.timeControl1.TimeArray.IsJulian = !this.timeControl1.TimeArray.IsJulian;
					}
					else
					{
						if (EEChart1.PrimaryXAxis().AxisType != TransformationType.DateTime)
						{
							EEChart1.PrimaryXAxis().AxisType = TransformationType.DateTime;
							EEChart1.PrimaryXAxis().Title.Text = EnumHelper.GetEnumDescription(DateTimeLabel.Julian);
						}
						else
						{
							EEChart1.PrimaryXAxis().AxisType = TransformationType.Linear;
							EEChart1.PrimaryXAxis().Title.Text = EnumHelper.GetEnumDescription(DateTimeLabel.Scientific);

						}
						EEChart1.Invalidate();
					}
					// The Julian toggle is reported to the OnToggleJulianDates handler in global mode and
					// applied locally through ToggleJulianDates otherwise.
					if (timeControl1.UseGlobal)
					{
						if (OnToggleJulianDates != null) OnToggleJulianDates(this, e);
					}
					else
						ToggleJulianDates();
					break;
				case Keys.C:
					if (e.Control) Show_CDFs();
					break;
				case Keys.W:
					if (e.Control) SetWindow();
					break;
				case Keys.A:
					if (e.Control) AveragesSeries(sender, e);
					break;
				case Keys.B:
					if (e.Control) Show_BoxWhisker();
					break;
				case Keys.E:
					// Ctrl and Alt are tested separately, so Ctrl+Alt+E runs zoom-to-extents first
					// and then opens the image export.
					if (e.Control) btnZoomExtents_Click(sender, e);
					if (e.Alt) btnGraphics_Click(sender, e);
					break;
				case Keys.G:
					// Ctrl+G prompts for a time through SetFilled. In global mode the stored
					// CurTime is then passed to OnTime. If the prompt is cancelled, CurTime keeps
					// its earlier value and that value is passed.
					if (e.Control && this.timeControl1.Visible)
					{
						SetFilled(this.timeControl1.UseGlobal);
						if (this.timeControl1.UseGlobal && OnTime != null) OnTime(this.CurTime, e);
					}
					break;
				case Keys.F2:
					this.LoadShortcutKey();
					// F2 is the only key that sets Handled, after it loads the shortcut keys.
					e.Handled = true;
					break;
				case Keys.L:
					if (e.Control) ComputeSpecifiedlevel(sender, e);
					else if (e.Alt) loadLayoutToolStripMenuItem_Click(sender, e);
					else if (e.KeyCode == Keys.OemOpenBrackets && e.Control)//increase legend fonts
						btnincreaseLegendFonts_Click(sender, e);
					else if (e.KeyCode == Keys.OemCloseBrackets && e.Control)//decrease legend fonts
						btndecreaseLegendFonts_Click(sender, e);
					break;
				case Keys.K:
					if (e.Alt) saveLayoutToolStripMenuItem_Click(sender, e);
					break;
				case Keys.I:
					if (e.Control) Integrate_LinD();
					break;
				case Keys.N:
					if (e.Control) ComputeMovingAverage(sender, e);
					break;
				case Keys.S:
					if (e.Control) StatisticsLines();
					break;
				case Keys.X:
					if (e.Control) btnAxisFonts_Click(sender, e);
					break;
				case Keys.F:
					break;
				case Keys.OemCloseBrackets: //]
					{
						// The bracket keys change font sizes. With Ctrl, ] shrinks and [ enlarges
						// the axis fonts; with Shift they change the legend fonts instead.
						if (e.Control)
							btndecreaseAxisFonts_Click(sender, e);
						else if (e.Shift)
							btndecreaseLegendFonts_Click(sender, e);
					}
					break;
				case Keys.OemOpenBrackets://[
					{
						if (e.Control)
							btnIncreaseAxisFonts_Click(sender, e);
						else if (e.Shift)
							btnincreaseLegendFonts_Click(sender, e);
					}
					break;
			}
		}

		/// <summary>
		/// Switches the form to another manager and its active model. The direct cast throws if
		/// ActiveModel is not a Model. The time control is rebound to the manager's time array at
		/// index 0, the chart takes the model's base date, and all four axes recompute their ticks
		/// before the chart and legend repaint.
		/// </summary>
		public virtual void ChangeBaseDate(ModelManager manager)
		{
			m_manager = manager;
			m_model = (Model)m_manager.ActiveModel;
			this.timeControl1.SetTimeArray(m_manager, m_manager.TimeArray, 0);
			EEChart1.DateBase = m_model.Timing.DateBase;
			EEChart1.LeftAxis.UpdateTicks();
			EEChart1.RightAxis.UpdateTicks();
			EEChart1.BottomAxis.UpdateTicks();
			EEChart1.TopAxis.UpdateTicks();
			this.picLegend.Invalidate();
			EEChart1.Invalidate();
		}

		/// <summary>
		/// Reapplies the current time so that labels follow the new Julian setting. When there is
		/// no time control, only the chart is repainted.
		/// </summary>
		public void ToggleJulianDates()
		{
			if (timeControl1.Visible)
			{
				OnChangeTime(this.timeControl1.Value);
				timeControl1.Invalidate();
			}
			else EEChart1.Invalidate();
		}

		public void ChangeTimeOptions(object sender, EventArgs e)
		{
			// Does nothing when there is no active model. The console line prints the day offset
			// from the model's base date; for example, noon on the day after DateBase prints 1.5.
			Model model = (Model)m_manager.ActiveModel;
			if (model == null) return;

			DateTime date = this.timeControl1.Value;
			Console.WriteLine("date: {0}", date.Subtract(model.Timing.DateBase).TotalDays);
			OnChangeTime(date);
		}

		/// <summary>
		/// Pans the horizontal axes left by 10% of each visible axis's own span. For example, a
		/// bottom axis of 0..100 becomes -10..90. The bottom and top axes are shifted
		/// independently, and hidden axes are left alone.
		/// </summary>
		public static void MoveLeft(EFDCChart chart)
		{
			double temp = 0;
			if (chart.BottomAxis.Visible)
			{
				temp = (chart.BottomAxis.MaxVal - chart.BottomAxis.MinVal) / 10;
				chart.BottomAxis.MaxVal -= temp;
				chart.BottomAxis.MinVal -= temp;
				chart.BottomAxis.AutoScale = false;
				chart.BottomAxis.UpdateTicks();
			}
			if (chart.TopAxis.Visible)
			{
				temp = (chart.TopAxis.MaxVal - chart.TopAxis.MinVal) / 10;
				chart.TopAxis.MaxVal -= temp;
				chart.TopAxis.MinVal -= temp;
				chart.TopAxis.AutoScale = false;
				chart.TopAxis.UpdateTicks();
				chart.Invalidate();
			}
			chart.Invalidate();

		}

		/// <summary>
		/// Pans EFDC_Chart and then logs a code that depends on the chart Type. Any other chart
		/// type is panned but logs nothing.
		/// </summary>
		public void btnMoveLeft_Click(object sender, EventArgs e)
		{
			MoveLeft(this.EFDC_Chart);
			if (Type == ChartType.TimeSeries)
			{
				TrackLogs.InsertCode(29005, "");
			}
			else if (Type == ChartType.VerticalProfile)
			{
				TrackLogs.InsertCode(33005, "");
			}
			else if (Type == ChartType.LongitudinalProfile)
			{
				TrackLogs.InsertCode(37005, "");
			}
		}

		/// <summary>
		/// Pans the vertical axes down by a tenth of each visible axis's span. For example, a left
		/// axis of 0..50 becomes -5..45. Clearing AutoScale keeps the new range from being
		/// recomputed.
		/// </summary>
		public static void MoveDown(EFDCChart chart)
		{
			double temp = 0;
			if (chart.LeftAxis.Visible)
			{
				temp = (chart.LeftAxis.MaxVal - chart.LeftAxis.MinVal) / 10;
				chart.LeftAxis.MaxVal -= temp;
				chart.LeftAxis.MinVal -= temp;
				chart.LeftAxis.AutoScale = false;
				chart.LeftAxis.UpdateTicks();
			}

			if (chart.RightAxis.Visible)
			{
				temp = (chart.RightAxis.MaxVal - chart.RightAxis.MinVal) / 10;
				chart.RightAxis.MaxVal -= temp;
				chart.RightAxis.MinVal -= temp;
				chart.RightAxis.AutoScale = false;
				chart.RightAxis.UpdateTicks();
			}

			chart.Invalidate();
		}

		public void btnMoveDown_Click(object sender, EventArgs e)
		{
			MoveDown(this.EFDC_Chart);
			if (Type == ChartType.TimeSeries)
			{
				TrackLogs.InsertCode(29008, "");
			}
			else if (Type == ChartType.VerticalProfile)
			{
				TrackLogs.InsertCode(33008, "");
			}
			else if (Type == ChartType.LongitudinalProfile)
			{
				TrackLogs.InsertCode(37008, "");
			}
		}

		/// <summary>
		/// The upward counterpart of MoveDown: a left axis of 0..50 becomes 5..55.
		/// </summary>
		public static void MoveUp(EFDCChart chart)
		{
			double temp = 0;
			if (chart.LeftAxis.Visible)
			{
				temp = (chart.LeftAxis.MaxVal - chart.LeftAxis.MinVal) / 10;
				chart.LeftAxis.MaxVal += temp;
				chart.LeftAxis.MinVal += temp;
				chart.LeftAxis.AutoScale = false;
				chart.LeftAxis.UpdateTicks();
			}
			if (chart.RightAxis.Visible)
			{
				temp = (chart.RightAxis.MaxVal - chart.RightAxis.MinVal) / 10;
				chart.RightAxis.MaxVal += temp;
				chart.RightAxis.MinVal += temp;
				chart.RightAxis.AutoScale = false;
				chart.RightAxis.UpdateTicks();
			}
			chart.Invalidate();
		}

		public void btnMoveUp_Click(object sender, EventArgs e)
		{
			MoveUp(this.EFDC_Chart);
			if (Type == ChartType.TimeSeries)
			{
				TrackLogs.InsertCode(29007, "");
			}
			else if (Type == ChartType.VerticalProfile)
			{
				TrackLogs.InsertCode(33007, "");
			}
			else if (Type == ChartType.LongitudinalProfile)
			{
				TrackLogs.InsertCode(37007, "");
			}
		}

		/// <summary>
		/// Pans the horizontal axes right by a tenth of their span. For example, a bottom axis of
		/// 0..100 becomes 10..110.
		/// </summary>
		public static void MoveRight(EFDCChart chart)
		{
			double temp = 0;
			if (chart.BottomAxis.Visible)
			{
				temp = (chart.BottomAxis.MaxVal - chart.BottomAxis.MinVal) / 10;
				chart.BottomAxis.MaxVal += temp;
				chart.BottomAxis.MinVal += temp;
				chart.BottomAxis.AutoScale = false;
				chart.BottomAxis.UpdateTicks();
			}
			if (chart.TopAxis.Visible)
			{
				temp = (chart.TopAxis.MaxVal - chart.TopAxis.MinVal) / 10;
				chart.TopAxis.MaxVal += temp;
				chart.TopAxis.MinVal += temp;
				chart.TopAxis.AutoScale = false;
				chart.TopAxis.UpdateTicks();
			}
			chart.Invalidate();

		}

		public void btnMoveRight_Click(object sender, EventArgs e)
		{
			MoveRight(EEChart1);
			if (Type == ChartType.TimeSeries)
			{
				TrackLogs.InsertCode(29006, "");
			}
			else if (Type == ChartType.VerticalProfile)
			{
				TrackLogs.InsertCode(33006, "");
			}
			else if (Type == ChartType.LongitudinalProfile)
			{
				TrackLogs.InsertCode(37006, "");
			}

		}

		/// <summary>
		/// Narrows each zoomable axis by a tenth of its span at both ends. An axis is skipped when
		/// MinVal is infinite or MaxVal is negative infinity. For example, 0..100 becomes 10..90.
		/// </summary>
		public static void ZoomIn(EFDCChart chart)
		{
			double temp = 0;
			if (chart.BottomAxis.Zoomable && !double.IsInfinity(chart.BottomAxis.MinVal) && !double.IsNegativeInfinity(chart.BottomAxis.MaxVal))
			{
				temp = (chart.BottomAxis.MaxVal - chart.BottomAxis.MinVal) / 10;
				chart.BottomAxis.MaxVal -= temp;
				chart.BottomAxis.MinVal += temp;
				chart.BottomAxis.AutoScale = false;
				chart.BottomAxis.UpdateTicks();
			}
			if (chart.TopAxis.Zoomable && !double.IsInfinity(chart.TopAxis.MinVal) && !double.IsNegativeInfinity(chart.TopAxis.MaxVal))
			{
				temp = (chart.TopAxis.MaxVal - chart.TopAxis.MinVal) / 10;
				chart.TopAxis.MaxVal -= temp;
				chart.TopAxis.MinVal += temp;
				chart.TopAxis.AutoScale = false;
				chart.TopAxis.UpdateTicks();
			}
			if (chart.LeftAxis.Zoomable && !double.IsInfinity(chart.LeftAxis.MinVal) && !double.IsNegativeInfinity(chart.LeftAxis.MaxVal))
			{
				temp = (chart.LeftAxis.MaxVal - chart.LeftAxis.MinVal) / 10;
				chart.LeftAxis.MaxVal -= temp;
				chart.LeftAxis.MinVal += temp;
				chart.LeftAxis.AutoScale = false;
				chart.LeftAxis.UpdateTicks();
			}
			if (chart.RightAxis.Zoomable && !double.IsInfinity(chart.RightAxis.MinVal) && !double.IsNegativeInfinity(chart.RightAxis.MaxVal))
			{
				temp = (chart.RightAxis.MaxVal - chart.RightAxis.MinVal) / 10;
				chart.RightAxis.MaxVal -= temp;
				chart.RightAxis.MinVal += temp;
				chart.RightAxis.AutoScale = false;
				chart.RightAxis.UpdateTicks();
			}
			chart.Invalidate();
		}
		/// <summary>
		/// Widens each zoomable axis by a tenth of its span at both ends. Zooming out does not undo
		/// a zoom in: 10..90 has a span of 80, so it becomes 2..98, not 0..100.
		/// </summary>
		public static void ZoomOut(EFDCChart chart)
		{
			double temp = 0;
			if (chart.BottomAxis.Zoomable && !double.IsInfinity(chart.BottomAxis.MaxVal) && !double.IsNegativeInfinity(chart.BottomAxis.MinVal))
			{
				temp = (chart.BottomAxis.MaxVal - chart.BottomAxis.MinVal) / 10;
				chart.BottomAxis.MaxVal += temp;
				chart.BottomAxis.MinVal -= temp;
				chart.BottomAxis.AutoScale = false;
				chart.BottomAxis.UpdateTicks();
			}
			if (chart.TopAxis.Zoomable && !double.IsInfinity(chart.TopAxis.MaxVal) && !double.IsNegativeInfinity(chart.TopAxis.MinVal))
			{
				temp = (chart.TopAxis.MaxVal - chart.TopAxis.MinVal) / 10;
				chart.TopAxis.MaxVal += temp;
				chart.TopAxis.MinVal -= temp;
				chart.TopAxis.AutoScale = false;
				chart.TopAxis.UpdateTicks();
			}
			if (chart.LeftAxis.Zoomable && !double.IsInfinity(chart.LeftAxis.MaxVal) && !double.IsNegativeInfinity(chart.LeftAxis.MinVal))
			{
				temp = (chart.LeftAxis.MaxVal - chart.LeftAxis.MinVal) / 10;
				chart.LeftAxis.MaxVal += temp;
				chart.LeftAxis.MinVal -= temp;
				chart.LeftAxis.AutoScale = false;
				chart.LeftAxis.UpdateTicks();
			}
			if (chart.RightAxis.Zoomable && !double.IsInfinity(chart.RightAxis.MaxVal) && !double.IsNegativeInfinity(chart.RightAxis.MinVal))
			{
				temp = (chart.RightAxis.MaxVal - chart.RightAxis.MinVal) / 10;
				chart.RightAxis.MaxVal += temp;
				chart.RightAxis.MinVal -= temp;
				chart.RightAxis.AutoScale = false;
				chart.RightAxis.UpdateTicks();
			}
			chart.Invalidate();
		}

		/// <summary>
		/// Zooms EEChart1 and logs a code chosen by Type, like the pan handlers.
		/// </summary>
		public void btnZoomIn_Click(object sender, EventArgs e)
		{
			ZoomIn(EEChart1);
			if (Type == ChartType.TimeSeries)
			{
				TrackLogs.InsertCode(29001, "");
			}
			else if (Type == ChartType.VerticalProfile)
			{
				TrackLogs.InsertCode(33001, "");
			}
			else if (Type == ChartType.LongitudinalProfile)
			{
				TrackLogs.InsertCode(37001, "");
			}
		}

		public void btnZoomOut_Click(object sender, EventArgs e)
		{
			ZoomOut(EEChart1);
			if (Type == ChartType.TimeSeries)
			{
				TrackLogs.InsertCode(29002, "");
			}
			else if (Type == ChartType.VerticalProfile)
			{
				TrackLogs.InsertCode(33002, "");
			}
			else if (Type == ChartType.LongitudinalProfile)
			{
				TrackLogs.InsertCode(37002, "");
			}
		}

		protected void frm_PlotTimeSeries_Shown(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Repaints both the chart and the legend picture box.
		/// </summary>
		public void Redraw()
		{
			EEChart1.Invalidate();
			this.picLegend.Invalidate();
		}
		/// <summary>
		/// Goes through the button handler, so zooming from the menu is logged the same way as
		/// zooming from the button.
		/// </summary>
		protected void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
		{
			btnZoomIn_Click(sender, e);
		}
		protected void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			btnZoomOut_Click(sender, e);
		}

		/// <summary>
		/// The dialog is shown modally, so the return value is what the user picks. Manager and
		/// Diag are assigned once now and again on the UI thread after pending messages are
		/// processed.
		/// </summary>
		public bool LoadSaveLayout(string filter, bool loadSettings)
		{
			var settings = new frmSaveLoadSettings(this.m_model, this, filter, loadSettings);

			Utilities.SetControlCenter(this, settings);
			settings.Manager = this.Manager;
			settings.Diag = this.Diag;
			// The queued delegate runs once the modal dialog's message loop starts processing
			// messages. It then assigns the same values again.
			this.BeginInvoke(new Action(delegate
			{
				settings.Manager = this.Manager;
				settings.Diag = this.Diag;
			}));
			// Any result other than OK, including closing the dialog, returns false.
			return (settings.ShowDialog(this) == DialogResult.OK);
		}

		public virtual void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The filter offers both time-series and lat/lon chart layouts. Passing true opens
				// the dialog in load mode.
				if (LoadSaveLayout("Time series charts (*.tschart)|*.tschart|Lat/Lon charts (*.latlonchart)|*.latlonchart", true))
				{
					//we need to make sure the picture boxes are removed before assigning new data
					RemovePicComments();
					this.EEChart1.Invalidate();
					this.picLegend.Invalidate();
					// Moves the legend picture box to the chart legend's new location before the
					// comments are rebuilt.
					this.picLegend.Location = EEChart1.Legend.Location;
					InitPicComments();
					this.Cursor = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				// Any failure during loading is reported in a message box rather than thrown to
				// the caller.
				MessageBox.Show(ex.Message, "Error Loading Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void ReadIniFile(IniFile fi, string section, bool LoadData = false, bool LoadTitle = false,
			bool isLocation = true, bool isShow = true)
		{
			try
			{
				// If the named section is empty, reading falls back to "Panel1". Reading continues
				// with "Panel1" even when that section is empty too.
				if (fi.ReadSection(section).Count <= 0)
				{
					section = "Panel1";
					if (fi.ReadSection(section).Count <= 0) { }
				}
				this.Cursor = Cursors.WaitCursor;
				string indx = "";
				// indx is empty, so the form geometry is read from the "Form" key, the same key
				// WriteIniFile writes.
				fi.ReadControl(this, section, "Form" + indx, isLocation, isShow);
				EEChart1.isClearData = false;
				// The size is captured so that the code can tell afterwards whether the settings
				// changed the form's size.
				int oldWidth = this.Width;
				int oldHeight = this.Height;
				if (LoadData)
				{
					EEChart1.Series.Clear();
					// Data is read from a file beside the settings file named with a "-Data.csv"
					// suffix. For example, a.tschart pairs with a-Data.csv. Existing series are
					// cleared first.
					string name = Path.GetFileNameWithoutExtension(fi.FileName) + "-Data.csv";
					name = Path.Combine(Path.GetDirectoryName(fi.FileName), name);
					ImportFromFile(name);
				}
				// Chart settings are read after any data import, so they apply to the newly loaded
				// series.
				EEChart1.ReadIniFile(fi, section, LoadData, LoadTitle);
				EEChart1.IsSettingLoaded = true;
				EEChart1.IsSettingLoaded = false;
				UpdateAxis();
				UpdateSeriesAxis();
				// If the settings left the form's size unchanged, the form is sized from the chart
				// size plus fixed margins. The height margin is larger for a top-level form than
				// for one hosted in a parent.
				if ((oldWidth == this.Width) && (oldHeight == this.Height))
				{
					if (this.Parent == null)
					{
						this.Size = new Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 120);
					}
					else
					{
						this.Size = new Size(EFDC_Chart.cWidth + 16, EFDC_Chart.cHeight + 69);
					}
				}
				else
				{
					this.Size = new Size(this.Width, this.Height);
				}
				//we need to make sure the picture boxes are removed before assigning new data
				RemovePicComments();
				EEChart1.Invalidate();
				this.picLegend.Invalidate();
				this.picLegend.Location = EEChart1.Legend.Location;
				InitPicComments();
				this.Cursor = Cursors.Default;

				// Logs a load code chosen by chart Type. No code is logged when an exception skips
				// this step.
				if (this.Type == ChartType.TimeSeries)
				{
					TrackLogs.InsertCode(27014, "");
				}
				else if (this.Type == ChartType.VerticalProfile)
				{
					TrackLogs.InsertCode(31015, "");
				}
				else if (this.Type == ChartType.LongitudinalProfile)
				{
					TrackLogs.InsertCode(35015, "");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Loading Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Writes the section header, then the form geometry under "Form", then the chart settings
		/// in that same section. The section name comes from the caller.
		/// </summary>
		public void WriteIniFile(StreamWriter fo, string Section)
		{
			fo.WriteLine("[{0}]", Section);
			IniWriter.WriteControl(fo, "Form", this);
			EEChart1.WriteIniFile(fo, Section, false);
			this.Cursor = Cursors.Default;

		}
		public void btnGraphics_Click(object sender, EventArgs e)
		{
			try
			{
				// Without a model, the path is empty and the image name is used on its own.
				string path = this.m_model != null ? FolderEE.CheckFolder(m_model.WorkPath, "Plots") : "";
				// The default image name reuses the chart's file name with a .bmp extension. For
				// example, flow.tschart suggests flow.bmp.
				string name = Path.GetFileNameWithoutExtension(EFDC_Chart.FileName) + ".bmp";
				name = Path.Combine(path, name);
				Size size = new Size(EEChart1.Size.Width, EEChart1.Size.Height);
				frmBitmapSettings bmpSettings = new frmBitmapSettings(m_model, name, size);
				bmpSettings.Text = "Image Settings";
				if (bmpSettings.ShowDialog(this) == DialogResult.OK)
				{
					// The chosen file name is stored back on the chart, so the next export starts
					// from it.
					this.EFDC_Chart.FileName = bmpSettings.FileName;
					ExportImage(bmpSettings.FileName, bmpSettings.BitmapSize, true);
					// Records the image's folder as the working Images folder for this model,
					// keyed by the model's MD5Hash.
					FolderSettings.SetWorkingFolderByGroup(this.m_model.MD5Hash, (int)FolderItems.Images,
						Path.GetDirectoryName(bmpSettings.FileName));
					if (Type == ChartType.TimeSeries)
					{
						TrackLogs.InsertCode(27012, "");
					}
					else if (Type == ChartType.VerticalProfile)
					{
						TrackLogs.InsertCode(31010, "");
					}
					else if (Type == ChartType.LongitudinalProfile)
					{
						TrackLogs.InsertCode(35010, "");
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Saving Image", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Asks for the time to go to (a day number or a date and time) and keeps it in CurTime.
		/// In global mode the caller hands CurTime on to the other windows; otherwise this chart
		/// goes there itself.
		/// </summary>
		public void SetFilled(bool isGlobal)
		{
			// A typed day number is read relative to the model's base date. When there is no
			// model, the chart's own base date is used.
			DateTime baseDate = m_model != null ? m_model.Timing.DateBase : EEChart1.DateBase;
			InputBoxResult result = InputBox.Show("Enter Time", "Go to Time", timeControl1.Value.ToString());
			// Cancelling leaves CurTime unchanged and does not move the chart.
			if (result.ReturnCode != DialogResult.OK)
				return;
			CurTime = Utilities.GetDateTime(result.Text, baseDate);
			if (!isGlobal)
				SetTime(false, CurTime);
		}
	}
}
