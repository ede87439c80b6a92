/*
 * Lets the user edit a single chart date axis in a modal dialog. The constructor keeps the chart
 * and the axis, and LoadAxis and LoadDateAxis copy the axis settings into the controls.
 * btnOK_Click copies them back and finishes with SaveDateAxis. The axis stores its range ends as
 * day counts from chart.DateBase, and txtMin and txtMax show them as dates that the small date
 * pickers fill. btnAutoTicks_Click chooses tick settings from the stored span and writes them to
 * the axis at once. chkAutoScale decides whether the typed range can be edited and whether OK
 * saves it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
	public class frmDateAxis : Form
	{
		/// <summary>
		/// The axis being edited. It may be null, in which case loading and btnOK_Click skip it.
		/// btnOK_Click, btnTitle_Click and btnAutoTicks_Click all write to it directly instead of
		/// to a copy.
		/// </summary>
		private ChartAxis chartAxis;
		/// <summary>
		/// Used only for DateBase, the reference date that MinVal and MaxVal count days from, both
		/// when loading and when saving.
		/// </summary>
		private BeltaVia chart;
		private IContainer components;
		private GroupBox grpScale;
		private CheckBox chkTickOut;
		private CheckBox chkTickIn;
		/// <summary>
		/// The four line controls get their pens through SetLine in LoadAxis, and btnOK_Click reads
		/// them back through Pen.
		/// </summary>
		private LineControl lineTick;
		private LineControl lineMinor;
		private LineControl lineMajor;
		private LineControl lineAxis;
		private TextBox txtFormat;
		private Button btnFont;
		private Label lblFormat;
		private Label lblMinor;
		private Label lblMajor;
		private Label lblTick;
		private Label lblAxisLine;
		private Label lblSpare;
		private Label lblMax;
		private Label lblMin;
		private ComboBox cboScaleType;
		private Label lblScaleType;
		private TextBox txtTitle;
		private Button btnTitle;
		private Label lblTitle;
		private CheckBox chkAutoScale;
		private CheckBox chkReverse;
		private Button btnCancel;
		private Button btnOK;
		private CheckBox chkZoomable;
		private CheckBox chkVisible;
		/// <summary>
		/// The date pickers are 20 pixels wide and only feed txtMin and txtMax. On OK only the text
		/// boxes are parsed, so text typed there wins over the picker value.
		/// </summary>
		private DateTimePicker dtpMin;
		private DateTimePicker dtpMax;
		private GroupBox grpTicks;
		private RadioButton rdoSeconds;
		private RadioButton rdoYears;
		private RadioButton rdoMonths;
		private RadioButton rdoDays;
		private RadioButton rdoHours;
		private ComboBox cboDateFormat;
		private Label lblFrequency;
		private Label lblDateFormat;
		private GroupBox grpMinorTicks;
		private CheckBox chkShowPosTickLabels;
		/// <summary>
		/// Holds the tick frequency as text. SaveDateAxis parses it, and btnAutoTicks_Click may
		/// overwrite the axis value behind it.
		/// </summary>
		private TextBox txtFrequency;
		private CheckBox chkMinuteTick;
		private CheckBox chkYearlyTick;
		private CheckBox chkWeeklyTick;
		private CheckBox chkMonthlyTick;
		private CheckBox chkDailyTick;
		private CheckBox chkHourlyTick;
		private Button btnAutoTicks;
		private CheckBox chkGridLine;
		private TextBox txtMax;
		private TextBox txtMin;
		private RadioButton rdoMinutes;
		private CheckBox chkSecondTick;
		private GroupBox grpLines;
		private GroupBox grpGrid;

		/// <summary>
		/// InitializeComponent must run before LoadAxis, because loading writes into controls that
		/// it creates.
		/// </summary>
		public frmDateAxis(BeltaVia parent, ChartAxis axis)
		{
			// Runs before InitializeComponent, which gets every control name and caption from
			// HiddenStrings.PlotStrings.Get.
			HiddenStrings.PlotRuntime.Initialize();
			InitializeComponent();
			chart = parent;
			chartAxis = axis;
			// With a null axis the controls keep their designer defaults.
			if (chartAxis != null)
			{
				LoadAxis();
				LoadDateAxis();
			}
		}

		/// <summary>
		/// Copies the date tick settings from the axis into the controls. If TicksMajor matches no
		/// branch, the radio buttons stay as they were.
		/// </summary>
		private void LoadDateAxis()
		{
			if (chartAxis.DateAxis.TicksMajor == DateTickType.HourTick)
			{
				rdoHours.Checked = true;
			}
			else if (chartAxis.DateAxis.TicksMajor == DateTickType.DayTick)
			{
				rdoDays.Checked = true;
			}
			else if (chartAxis.DateAxis.TicksMajor == DateTickType.MonthTick)
			{
				rdoMonths.Checked = true;
			}
			else if (chartAxis.DateAxis.TicksMajor == DateTickType.YearTick)
			{
				rdoYears.Checked = true;
			}
			else if (chartAxis.DateAxis.TicksMajor == DateTickType.SecondTick)
			{
				rdoSeconds.Checked = true;
			}
			else if (chartAxis.DateAxis.TicksMajor == DateTickType.MinTick)
			{
				rdoMinutes.Checked = true;
			}
			// Each minor tick flag maps to one checkbox. SaveDateAxis writes them back in the same
			// order.
			chkSecondTick.Checked = chartAxis.DateAxis.SecondTick;
			chkMinuteTick.Checked = chartAxis.DateAxis.MinuteTick;
			chkHourlyTick.Checked = chartAxis.DateAxis.HourlyTick;
			chkDailyTick.Checked = chartAxis.DateAxis.DailyTick;
			chkWeeklyTick.Checked = chartAxis.DateAxis.WeeklyTick;
			chkMonthlyTick.Checked = chartAxis.DateAxis.MonthlyTick;
			chkYearlyTick.Checked = chartAxis.DateAxis.YearlyTick;
			chkShowPosTickLabels.Checked = chartAxis.DateAxis.ShowPosTickLabels;
			txtFrequency.Text = chartAxis.DateAxis.Frequency.ToString();
			chkGridLine.Checked = chartAxis.ShowGridLine;
		}

		/// <summary>
		/// If no radio button is checked, TicksMajor keeps its previous value.
		/// </summary>
		private void SaveDateAxis()
		{
			// All six radio buttons sit in grpTicks, so at most one is checked and the order of
			// the tests does not change the result.
			if (rdoHours.Checked)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.HourTick;
			}
			else if (rdoDays.Checked)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.DayTick;
			}
			else if (rdoMonths.Checked)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.MonthTick;
			}
			else if (rdoYears.Checked)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.YearTick;
			}
			else if (rdoSeconds.Checked)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.SecondTick;
			}
			else if (rdoMinutes.Checked)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.MinTick;
			}
			chartAxis.DateAxis.SecondTick = chkSecondTick.Checked;
			chartAxis.DateAxis.MinuteTick = chkMinuteTick.Checked;
			chartAxis.DateAxis.HourlyTick = chkHourlyTick.Checked;
			chartAxis.DateAxis.DailyTick = chkDailyTick.Checked;
			chartAxis.DateAxis.WeeklyTick = chkWeeklyTick.Checked;
			chartAxis.DateAxis.MonthlyTick = chkMonthlyTick.Checked;
			chartAxis.DateAxis.YearlyTick = chkYearlyTick.Checked;
			chartAxis.DateAxis.ShowPosTickLabels = chkShowPosTickLabels.Checked;
			// Text that is not a valid integer saves a frequency of 0.
			chartAxis.DateAxis.Frequency = Utilities.ParseInt(txtFrequency.Text, 0, "");
		}

		/// <summary>
		/// Copies the general axis settings into the controls and then calls LoadDateAxis for the
		/// tick settings. The constructor calls LoadDateAxis again afterwards, with the same
		/// result.
		/// </summary>
		private void LoadAxis()
		{
			// The binding must be in place before SelectedIndex is set below, or FindString has no
			// items to search.
			cboDateFormat.DataSource = new BindingSource(Utilities.GetDateFormats(), null);
			cboDateFormat.ValueMember = HiddenStrings.PlotStrings.Get(unchecked(1846382877 + 1512613015) ^ -935979130);
			cboDateFormat.DisplayMember = HiddenStrings.PlotStrings.Get(-208256076 ^ -208248440);
			// MinVal and MaxVal are day offsets from chart.DateBase, so they are turned back into
			// dates here.
			dtpMin.Value = chart.DateBase.AddDays(chartAxis.MinVal);
			dtpMax.Value = chart.DateBase.AddDays(chartAxis.MaxVal);
			// Fills the text boxes now because setting the picker value may not raise ValueChanged
			// if the value is unchanged.
			txtMin.Text = string.Format(HiddenStrings.PlotStrings.Get(-1700524139 ^ -1700516235), dtpMin.Value);
			txtMax.Text = string.Format(HiddenStrings.PlotStrings.Get(-965466887 >> 5 ^ -30179129), dtpMax.Value);
			txtTitle.Text = chartAxis.Title.Text;
			// Shows the title in its own font and size. btnTitle_Click later swaps this for an
			// 8-point preview.
			txtTitle.Font = chartAxis.Title.Font;
			chkVisible.Checked = chartAxis.Visible;
			chkAutoScale.Checked = chartAxis.AutoScale;
			chkReverse.Checked = chartAxis.Reverse;
			chkZoomable.Checked = chartAxis.Zoomable;
			txtFormat.Text = chartAxis.Format;
			// txtFormat carries the axis label font. btnFont_Click changes it, and btnOK_Click
			// writes it back to chartAxis.Font.
			txtFormat.Font = chartAxis.Font;
			// Each line control receives its pen together with the axis Visible flag.
			lineAxis.SetLine(chartAxis.AxisLine, chartAxis.Visible);
			lineMajor.SetLine(chartAxis.MajorLines, chartAxis.Visible);
			lineMinor.SetLine(chartAxis.MinorLines, chartAxis.Visible);
			lineTick.SetLine(chartAxis.TickLines, chartAxis.Visible);
			chkTickIn.Checked = chartAxis.ShowTickIn;
			chkTickOut.Checked = chartAxis.ShowTickOut;
			chkGridLine.Checked = chartAxis.ShowGridLine;
			// FindString returns -1 when no item starts with the stored text, which leaves the
			// combo with no selection.
			cboDateFormat.SelectedIndex = cboDateFormat.FindString(chartAxis.DateAxis.TextFormatDateTime);
			LoadDateAxis();
		}

		/// <summary>
		/// Only the control font changes here. The axis font is set from it on OK.
		/// </summary>
		private void btnFont_Click(object e, EventArgs g)
		{
			FontDialog fontDialog = new FontDialog();
			fontDialog.Font = txtFormat.Font;
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
			{
				txtFormat.Font = fontDialog.Font;
			}
		}

		private void btnTitle_Click(object e, EventArgs g)
		{
			// The title dialog edits chartAxis.Title directly. The text box only mirrors the
			// result for display.
			frmChartTitle frmChartTitle = new frmChartTitle(chartAxis.Title, "");
			Utilities.SetControlCenter(this, frmChartTitle);
			if (frmChartTitle.ShowDialog(this) == DialogResult.OK)
			{
				// The preview always uses an 8-point font, whatever size the title itself has.
				txtTitle.Font = new Font(chartAxis.Title.Font.Name, 8f, chartAxis.Title.Font.Style);
				txtTitle.Text = chartAxis.Title.Text;
				txtTitle.ForeColor = chartAxis.Title.Color;
				if (chartAxis.Title.BgColor != Color.Transparent && chartAxis.Title.IsFillBgColor)
				{
					// Forces full alpha because a TextBox back colour cannot be partly
					// transparent.
					txtTitle.BackColor = Color.FromArgb(255, chartAxis.Title.BgColor);
				}
				else
				{
					txtTitle.BackColor = Color.White;
				}
				// Logs only when the user confirms the title dialog.
				TrackLogs.InsertCode(27006, "");
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is released here
			// whichever button closed it.
			frmChartTitle.Dispose();
		}

		/// <summary>
		/// btnOK has DialogResult.OK, so the dialog closes after this handler returns.
		/// </summary>
		private void btnOK_Click(object e, EventArgs g)
		{
			// With no axis, OK closes the dialog without saving anything.
			if (chartAxis != null)
			{
				chartAxis.Title.Text = txtTitle.Text;
				// Takes the name and style from the text box but keeps the title's own size and
				// unit. For example, a 14-point title previewed at 8 points is saved at 14 points.
				chartAxis.Title.Font = new Font(txtTitle.Font.Name, chartAxis.Title.Font.Size, txtTitle.Font.Style, chartAxis.Title.Font.Unit);
				chartAxis.Visible = chkVisible.Checked;
				chartAxis.AutoScale = chkAutoScale.Checked;
				chartAxis.Reverse = chkReverse.Checked;
				chartAxis.ShowTickIn = chkTickIn.Checked;
				chartAxis.ShowTickOut = chkTickOut.Checked;
				chartAxis.Font = txtFormat.Font;
				// The pens come from the line controls, which were seeded from these same axis
				// properties in LoadAxis.
				chartAxis.AxisLine = lineAxis.Pen;
				chartAxis.MajorLines = lineMajor.Pen;
				chartAxis.MinorLines = lineMinor.Pen;
				chartAxis.TickLines = lineTick.Pen;
				chartAxis.Zoomable = chkZoomable.Checked;
				chartAxis.ShowGridLine = chkGridLine.Checked;
				// A picked item is a KeyValuePair from the GetDateFormats binding, holding the
				// format and its display text. Text typed into the combo matches no item, so the
				// same string is stored as both.
				if (cboDateFormat.SelectedItem != null)
				{
					KeyValuePair<string, string> keyValuePair = (KeyValuePair<string, string>)cboDateFormat.SelectedItem;
					chartAxis.DateAxis.FormatDateTime = keyValuePair.Key.ToString();
					chartAxis.DateAxis.TextFormatDateTime = keyValuePair.Value;
				}
				else
				{
					chartAxis.DateAxis.FormatDateTime = cboDateFormat.Text;
					chartAxis.DateAxis.TextFormatDateTime = cboDateFormat.Text;
				}
				// Reads the AutoScale value assigned above from chkAutoScale. With auto scaling
				// on, the typed range is ignored and MinVal and MaxVal stay unchanged.
				if (!chartAxis.AutoScale)
				{
					// Converts the typed date to days since DateBase, the unit MinVal uses. For
					// example, with DateBase at midnight on a given day and an entry of noon two
					// days later, the result is 2.5. Text that does not parse falls back to
					// DateTime.Now.
					chartAxis.MinVal = Utilities.ParseTime(txtMin.Text, DateTime.Now, "").ToOADate() - chart.DateBase.ToOADate();
					chartAxis.MaxVal = Utilities.ParseTime(txtMax.Text, DateTime.Now, "").ToOADate() - chart.DateBase.ToOADate();
				}
				// Runs last, so TicksMajor, the minor tick flags and Frequency come from the
				// controls even if btnAutoTicks_Click set them earlier.
				SaveDateAxis();
			}
		}

		private void frmDateAxis_Load(object e, EventArgs g)
		{
			// Runs the CheckedChanged handler once at load. Loading an unchanged checkbox value
			// raises no event, so the date fields might otherwise keep the wrong enabled state.
			SetToolTips();
			chkAutoScale_CheckedChanged(e, g);
		}

		/// <summary>
		/// Gives chkGridLine a tooltip. It is called once, from frmDateAxis_Load.
		/// </summary>
		private void SetToolTips()
		{
			ToolTip toolTip = new ToolTip();
			toolTip.SetToolTip(chkGridLine, HiddenStrings.PlotStrings.Get(2131573345 ^ -1795189775 ^ -336422240));
		}

		/// <summary>
		/// Copies each picked date into txtMin, which btnOK_Click parses. Typing in txtMin does not
		/// move the picker.
		/// </summary>
		private void dtpMin_ValueChanged(object e, EventArgs g)
		{
			txtMin.Text = string.Format(HiddenStrings.PlotStrings.Get(-1717593296 ^ 1486974028 ^ -1052846436), dtpMin.Value);
		}

		/// <summary>
		/// Same as dtpMin_ValueChanged, for the upper end of the range.
		/// </summary>
		private void dtpMax_ValueChanged(object e, EventArgs g)
		{
			txtMax.Text = string.Format(HiddenStrings.PlotStrings.Get(140242155 ^ 140233995), dtpMax.Value);
		}

		private void grpScale_Enter(object e, EventArgs g)
		{
		}

		/// <summary>
		/// The date range is editable only when auto scaling is off, matching the rule in
		/// btnOK_Click.
		/// </summary>
		private void chkAutoScale_CheckedChanged(object e, EventArgs g)
		{
			if (chkAutoScale.Checked)
			{
				txtMin.Enabled = false;
				txtMax.Enabled = false;
				dtpMin.Enabled = false;
				dtpMax.Enabled = false;
			}
			else
			{
				txtMin.Enabled = true;
				txtMax.Enabled = true;
				dtpMin.Enabled = true;
				dtpMax.Enabled = true;
			}
		}

		private void cboDateFormat_SelectedIndexChanged(object e, EventArgs g)
		{
		}

		private void lineAxis_Load(object e, EventArgs g)
		{
		}

		private void btnAutoTicks_Click(object e, EventArgs g)
		{
			// Picks tick settings from the stored axis span in days, not from the Min and Max text
			// boxes. MinVal and MaxVal are day offsets from chart.DateBase. It writes straight to
			// chartAxis, so the changes stay even though btnOK_Click does not run. The designer
			// gives this button DialogResult.OK, which closes a modal dialog after the click.
			double num = chartAxis.MaxVal - chartAxis.MinVal;
			// Clears every minor tick flag first, so only the yearly branch below leaves one set.
			chartAxis.DateAxis.SecondTick = false;
			chartAxis.DateAxis.MinuteTick = false;
			chartAxis.DateAxis.HourlyTick = false;
			chartAxis.DateAxis.DailyTick = false;
			chartAxis.DateAxis.WeeklyTick = false;
			chartAxis.DateAxis.MonthlyTick = false;
			chartAxis.DateAxis.YearlyTick = false;
			// Each threshold is a span in days; the first, about 0.0417, is one hour (1/24 day). A
			// span of 2 days, for example, gives hourly major ticks with Frequency 2. Branches
			// that do not set Frequency keep its previous value.
			if (num < 0.0416666679084301)
			{
				// Spans under one hour land here. This includes zero or negative spans, where
				// MaxVal is not above MinVal.
				chartAxis.DateAxis.TicksMajor = DateTickType.MinTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(926649025 + -1612466031 ^ -685809184);
			}
			else if (num < 1.0)
			{
				// Spans from one hour up to, but not including, one day. For example, 0.5 days
				// gives hourly ticks with the previous Frequency.
				chartAxis.DateAxis.TicksMajor = DateTickType.HourTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(259312068 ^ 259320580);
			}
			else if (num < 3.0)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.HourTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(1451502167 ^ 1451493529);
				chartAxis.DateAxis.Frequency = 2;
			}
			else if (num < 30.0)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.DayTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(844229212 ^ 844220550);
				chartAxis.DateAxis.Frequency = 2;
			}
			else if (num < 90.0)
			{
				// For example, a span of 45 days gives day ticks with Frequency 4.
				chartAxis.DateAxis.TicksMajor = DateTickType.DayTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(-1904949066 ^ 1251708884 ^ -990943816);
				chartAxis.DateAxis.Frequency = 4;
			}
			else if (num < 366.0)
			{
				// For example, a span of 200 days gives month ticks with the previous Frequency.
				chartAxis.DateAxis.TicksMajor = DateTickType.MonthTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(~1582417295 ^ -1582425970);
			}
			else if (num < 732.0)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.MonthTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(-814769718 + 260628345 ^ -554148931);
				chartAxis.DateAxis.Frequency = 2;
			}
			else if (num < 1095.0)
			{
				chartAxis.DateAxis.TicksMajor = DateTickType.MonthTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(-1592115009 ^ -1592106431);
				chartAxis.DateAxis.Frequency = 3;
			}
			else
			{
				// Spans of 1095 days or more, such as 1500, get year ticks with monthly minor
				// ticks.
				chartAxis.DateAxis.TicksMajor = DateTickType.YearTick;
				chartAxis.DateAxis.FormatDateTime = HiddenStrings.PlotStrings.Get(2130280309 ^ 2130271355);
				chartAxis.DateAxis.MonthlyTick = true;
			}
			// Turns auto scaling off on the axis only. chkAutoScale is not updated, and
			// LoadDateAxis does not touch it.
			chartAxis.AutoScale = false;
			// Copies the checkbox into the axis because LoadDateAxis below overwrites the checkbox
			// from the axis.
			chartAxis.DateAxis.ShowPosTickLabels = chkShowPosTickLabels.Checked;
			// Refreshes the tick controls so they show the values just chosen.
			LoadDateAxis();
		}

		/// <summary>
		/// Releases the designer container only on explicit disposal, before the base form disposes
		/// its handle and child controls.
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
		/// Builds the dialog layout. It creates each control, places them in grpScale, grpLines
		/// (with grpGrid nested inside), grpTicks and grpMinorTicks, and wires the event handlers.
		/// Layout is suspended at the start and resumed at the end, so positions are worked out in
		/// one pass. chkTickIn and chkTickOut are created hidden, yet LoadAxis and btnOK_Click
		/// still load and save their Checked values. btnOK, btnAutoTicks and btnCancel carry dialog
		/// results, so each one closes a modal dialog when clicked.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmDateAxis));
			grpScale = new GroupBox();
			dtpMax = new DateTimePicker();
			dtpMin = new DateTimePicker();
			chkTickOut = new CheckBox();
			chkTickIn = new CheckBox();
			txtMax = new TextBox();
			txtMin = new TextBox();
			txtFormat = new TextBox();
			btnFont = new Button();
			lblFormat = new Label();
			lblMax = new Label();
			lblMin = new Label();
			cboScaleType = new ComboBox();
			lblScaleType = new Label();
			chkGridLine = new CheckBox();
			lineTick = new LineControl();
			lineMinor = new LineControl();
			lineMajor = new LineControl();
			lineAxis = new LineControl();
			lblMinor = new Label();
			lblMajor = new Label();
			lblTick = new Label();
			lblAxisLine = new Label();
			txtTitle = new TextBox();
			btnTitle = new Button();
			lblTitle = new Label();
			chkAutoScale = new CheckBox();
			chkReverse = new CheckBox();
			btnCancel = new Button();
			btnOK = new Button();
			chkZoomable = new CheckBox();
			chkVisible = new CheckBox();
			grpTicks = new GroupBox();
			rdoSeconds = new RadioButton();
			rdoYears = new RadioButton();
			rdoMonths = new RadioButton();
			rdoDays = new RadioButton();
			rdoMinutes = new RadioButton();
			rdoHours = new RadioButton();
			cboDateFormat = new ComboBox();
			lblFrequency = new Label();
			chkShowPosTickLabels = new CheckBox();
			txtFrequency = new TextBox();
			lblDateFormat = new Label();
			grpMinorTicks = new GroupBox();
			chkYearlyTick = new CheckBox();
			chkWeeklyTick = new CheckBox();
			chkMonthlyTick = new CheckBox();
			chkDailyTick = new CheckBox();
			chkHourlyTick = new CheckBox();
			chkSecondTick = new CheckBox();
			chkMinuteTick = new CheckBox();
			btnAutoTicks = new Button();
			grpLines = new GroupBox();
			grpGrid = new GroupBox();
			grpScale.SuspendLayout();
			grpTicks.SuspendLayout();
			grpMinorTicks.SuspendLayout();
			grpLines.SuspendLayout();
			grpGrid.SuspendLayout();
			SuspendLayout();
			grpScale.Controls.Add(dtpMax);
			grpScale.Controls.Add(dtpMin);
			grpScale.Controls.Add(chkTickOut);
			grpScale.Controls.Add(chkTickIn);
			grpScale.Controls.Add(txtMax);
			grpScale.Controls.Add(txtMin);
			grpScale.Controls.Add(txtFormat);
			grpScale.Controls.Add(btnFont);
			grpScale.Controls.Add(lblFormat);
			grpScale.Controls.Add(lblMax);
			grpScale.Controls.Add(lblMin);
			grpScale.Controls.Add(cboScaleType);
			grpScale.Controls.Add(lblScaleType);
			grpScale.Location = new System.Drawing.Point(12, 62);
			grpScale.Name = HiddenStrings.PlotStrings.Get(259312068 ^ 259324564);
			grpScale.Size = new System.Drawing.Size(294, 156);
			grpScale.TabIndex = 36;
			grpScale.TabStop = false;
			grpScale.Text = HiddenStrings.PlotStrings.Get(-465711655 ^ -465712515);
			grpScale.Enter += grpScale_Enter;
			dtpMax.Location = new System.Drawing.Point(223, 72);
			dtpMax.Name = HiddenStrings.PlotStrings.Get(-2130204973 ^ -2130214203);
			dtpMax.Size = new System.Drawing.Size(20, 20);
			dtpMax.TabIndex = 11;
			dtpMax.ValueChanged += dtpMax_ValueChanged;
			dtpMin.Location = new System.Drawing.Point(223, 46);
			dtpMin.Name = HiddenStrings.PlotStrings.Get(968233399 ^ 968242585);
			dtpMin.Size = new System.Drawing.Size(20, 20);
			dtpMin.TabIndex = 10;
			dtpMin.ValueChanged += dtpMin_ValueChanged;
			chkTickOut.AutoSize = true;
			chkTickOut.Location = new System.Drawing.Point(212, 126);
			chkTickOut.Name = HiddenStrings.PlotStrings.Get(-1394420997 ^ -1394412421);
			chkTickOut.Size = new System.Drawing.Size(67, 17);
			chkTickOut.TabIndex = 14;
			chkTickOut.Text = HiddenStrings.PlotStrings.Get(-1265281856 << 4 ^ 1230334624);
			chkTickOut.UseVisualStyleBackColor = true;
			chkTickOut.Visible = false;
			chkTickIn.AutoSize = true;
			chkTickIn.Location = new System.Drawing.Point(298, 125);
			chkTickIn.Name = HiddenStrings.PlotStrings.Get(unchecked(-1330938153 + -1782524272) ^ 1181512659);
			chkTickIn.Size = new System.Drawing.Size(59, 17);
			chkTickIn.TabIndex = 35;
			chkTickIn.Text = HiddenStrings.PlotStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193108650);
			chkTickIn.UseVisualStyleBackColor = true;
			chkTickIn.Visible = false;
			txtMax.Location = new System.Drawing.Point(60, 72);
			txtMax.Name = HiddenStrings.PlotStrings.Get(~-2130192606 ^ 2130185371);
			txtMax.Size = new System.Drawing.Size(157, 20);
			txtMax.TabIndex = 9;
			txtMin.Location = new System.Drawing.Point(60, 46);
			txtMin.Name = HiddenStrings.PlotStrings.Get(~1418312919 ^ -1418303626);
			txtMin.Size = new System.Drawing.Size(157, 20);
			txtMin.TabIndex = 8;
			txtFormat.Location = new System.Drawing.Point(60, 98);
			txtFormat.Name = HiddenStrings.PlotStrings.Get(259312068 ^ 259321266);
			txtFormat.Size = new System.Drawing.Size(157, 20);
			txtFormat.TabIndex = 12;
			btnFont.Location = new System.Drawing.Point(234, 97);
			btnFont.Name = HiddenStrings.PlotStrings.Get(527848753 ^ 527856061);
			btnFont.Size = new System.Drawing.Size(54, 23);
			btnFont.TabIndex = 13;
			btnFont.Text = HiddenStrings.PlotStrings.Get(-1394420997 ^ -1394411949);
			btnFont.UseVisualStyleBackColor = true;
			btnFont.Click += btnFont_Click;
			lblFormat.Location = new System.Drawing.Point(7, 98);
			lblFormat.Name = HiddenStrings.PlotStrings.Get(1493908599 ^ 392485439 ^ 1315947260);
			lblFormat.Size = new System.Drawing.Size(51, 20);
			lblFormat.TabIndex = 28;
			lblFormat.Text = HiddenStrings.PlotStrings.Get(1258317212 ^ 1258307930);
			lblFormat.TextAlign = ContentAlignment.MiddleRight;
			lblMax.Location = new System.Drawing.Point(19, 72);
			lblMax.Name = HiddenStrings.PlotStrings.Get(1543412711 ^ 1543406475);
			lblMax.Size = new System.Drawing.Size(39, 20);
			lblMax.TabIndex = 12;
			lblMax.Text = HiddenStrings.PlotStrings.Get(-1700524139 ^ -1700517283);
			lblMax.TextAlign = ContentAlignment.MiddleRight;
			lblMin.Location = new System.Drawing.Point(22, 46);
			lblMin.Name = HiddenStrings.PlotStrings.Get(435681046 ^ 435671802);
			lblMin.Size = new System.Drawing.Size(36, 20);
			lblMin.TabIndex = 10;
			lblMin.Text = HiddenStrings.PlotStrings.Get(-628761013 ^ -628753481);
			lblMin.TextAlign = ContentAlignment.MiddleRight;
			cboScaleType.DropDownStyle = ComboBoxStyle.DropDownList;
			cboScaleType.FormattingEnabled = true;
			cboScaleType.Items.AddRange(new object[3]
			{
				HiddenStrings.PlotStrings.Get(-1810818877 ^ -1810809141),
				HiddenStrings.PlotStrings.Get(1951455934 ^ 1951464614),
				HiddenStrings.PlotStrings.Get(-78597962 >> 4 ^ -4903623)
			});
			cboScaleType.Location = new System.Drawing.Point(60, 20);
			cboScaleType.Name = HiddenStrings.PlotStrings.Get(946153512 << 5 ^ 212149064);
			cboScaleType.Size = new System.Drawing.Size(184, 21);
			cboScaleType.TabIndex = 7;
			lblScaleType.Location = new System.Drawing.Point(6, 20);
			lblScaleType.Name = HiddenStrings.PlotStrings.Get(-1343176046 + 232924495 ^ -1110261373);
			lblScaleType.Size = new System.Drawing.Size(52, 20);
			lblScaleType.TabIndex = 9;
			lblScaleType.Text = HiddenStrings.PlotStrings.Get(-124136686 ^ -124127904);
			lblScaleType.TextAlign = ContentAlignment.MiddleRight;
			chkGridLine.CheckAlign = ContentAlignment.MiddleRight;
			chkGridLine.Location = new System.Drawing.Point(138, 13);
			chkGridLine.Name = HiddenStrings.PlotStrings.Get(1424425023 ^ 1424436919);
			chkGridLine.Size = new System.Drawing.Size(78, 20);
			chkGridLine.TabIndex = 17;
			chkGridLine.Text = HiddenStrings.PlotStrings.Get(1926056488 ^ 1926063234);
			chkGridLine.TextAlign = ContentAlignment.MiddleRight;
			chkGridLine.UseVisualStyleBackColor = true;
			lineTick.BackColor = SystemColors.Window;
			lineTick.BorderStyle = BorderStyle.Fixed3D;
			lineTick.Location = new System.Drawing.Point(144, 40);
			lineTick.Name = HiddenStrings.PlotStrings.Get(-1750658569 ^ 627969585 ^ -1295435486);
			lineTick.Size = new System.Drawing.Size(76, 20);
			lineTick.TabIndex = 16;
			lineMinor.BackColor = SystemColors.Window;
			lineMinor.BorderStyle = BorderStyle.Fixed3D;
			lineMinor.Location = new System.Drawing.Point(138, 62);
			lineMinor.Name = HiddenStrings.PlotStrings.Get(unchecked(669550058 + 2125352678) ^ -1500057048);
			lineMinor.Size = new System.Drawing.Size(78, 20);
			lineMinor.TabIndex = 19;
			lineMajor.BackColor = SystemColors.Window;
			lineMajor.BorderStyle = BorderStyle.Fixed3D;
			lineMajor.Location = new System.Drawing.Point(138, 36);
			lineMajor.Name = HiddenStrings.PlotStrings.Get(679318654 + -360028858 ^ 319282890);
			lineMajor.Size = new System.Drawing.Size(78, 20);
			lineMajor.TabIndex = 18;
			lineAxis.BackColor = SystemColors.Window;
			lineAxis.BorderStyle = BorderStyle.Fixed3D;
			lineAxis.Location = new System.Drawing.Point(144, 14);
			lineAxis.Name = HiddenStrings.PlotStrings.Get(-1657897911 ^ -1657906323);
			lineAxis.Size = new System.Drawing.Size(76, 20);
			lineAxis.TabIndex = 15;
			lineAxis.Load += lineAxis_Load;
			lblMinor.Location = new System.Drawing.Point(7, 62);
			lblMinor.Name = HiddenStrings.PlotStrings.Get(-628761013 ^ -628754061);
			lblMinor.Size = new System.Drawing.Size(122, 20);
			lblMinor.TabIndex = 24;
			lblMinor.Text = HiddenStrings.PlotStrings.Get(-1130842100 >> 6 ^ -17676886);
			lblMinor.TextAlign = ContentAlignment.MiddleRight;
			lblMajor.Location = new System.Drawing.Point(7, 36);
			lblMajor.Name = HiddenStrings.PlotStrings.Get(-649676458 >> 6 ^ -10142325);
			lblMajor.Size = new System.Drawing.Size(125, 20);
			lblMajor.TabIndex = 22;
			lblMajor.Text = HiddenStrings.PlotStrings.Get(968233399 ^ 968242743);
			lblMajor.TextAlign = ContentAlignment.MiddleRight;
			lblTick.Location = new System.Drawing.Point(17, 40);
			lblTick.Name = HiddenStrings.PlotStrings.Get(1413307526 ^ 1413315362);
			lblTick.Size = new System.Drawing.Size(121, 20);
			lblTick.TabIndex = 20;
			lblTick.Text = HiddenStrings.PlotStrings.Get(1451503407 ^ 1451493529);
			lblTick.TextAlign = ContentAlignment.MiddleRight;
			lblAxisLine.Location = new System.Drawing.Point(17, 14);
			lblAxisLine.Name = HiddenStrings.PlotStrings.Get(968233399 ^ 968230771);
			lblAxisLine.Size = new System.Drawing.Size(121, 20);
			lblAxisLine.TabIndex = 6;
			lblAxisLine.Text = HiddenStrings.PlotStrings.Get(435681046 ^ 435671256);
			lblAxisLine.TextAlign = ContentAlignment.MiddleRight;
			txtTitle.Location = new System.Drawing.Point(90, 10);
			txtTitle.Name = HiddenStrings.PlotStrings.Get(-1888641184 >> 4 ^ -118034088);
			txtTitle.Size = new System.Drawing.Size(357, 20);
			txtTitle.TabIndex = 1;
			btnTitle.Location = new System.Drawing.Point(456, 9);
			btnTitle.Name = HiddenStrings.PlotStrings.Get(-1308978409 ^ -1308974991);
			btnTitle.Size = new System.Drawing.Size(75, 23);
			btnTitle.TabIndex = 2;
			btnTitle.Text = HiddenStrings.PlotStrings.Get(-1343176046 + 232924495 ^ -1110257795);
			btnTitle.UseVisualStyleBackColor = true;
			btnTitle.Click += btnTitle_Click;
			lblTitle.Location = new System.Drawing.Point(4, 10);
			lblTitle.Name = HiddenStrings.PlotStrings.Get(902842452 ^ 902848102);
			lblTitle.Size = new System.Drawing.Size(83, 20);
			lblTitle.TabIndex = 32;
			lblTitle.Text = HiddenStrings.PlotStrings.Get(-402020454 ^ -402026672);
			lblTitle.TextAlign = ContentAlignment.MiddleRight;
			chkAutoScale.Location = new System.Drawing.Point(169, 39);
			chkAutoScale.Name = HiddenStrings.PlotStrings.Get(-564937786 ^ -564948084);
			chkAutoScale.Size = new System.Drawing.Size(93, 17);
			chkAutoScale.TabIndex = 4;
			chkAutoScale.Text = HiddenStrings.PlotStrings.Get(-1308978409 ^ -1308968077);
			chkAutoScale.UseVisualStyleBackColor = true;
			chkAutoScale.CheckedChanged += chkAutoScale_CheckedChanged;
			chkReverse.Location = new System.Drawing.Point(378, 39);
			chkReverse.Name = HiddenStrings.PlotStrings.Get(2001387665 ^ 2001397897);
			chkReverse.Size = new System.Drawing.Size(81, 17);
			chkReverse.TabIndex = 6;
			chkReverse.Text = HiddenStrings.PlotStrings.Get(-1372840115 << 1 ^ 1549276834);
			chkReverse.UseVisualStyleBackColor = true;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(453, 342);
			btnCancel.Name = HiddenStrings.PlotStrings.Get(-208256076 ^ -208251892);
			btnCancel.Size = new System.Drawing.Size(64, 23);
			btnCancel.TabIndex = 38;
			btnCancel.Text = HiddenStrings.PlotStrings.Get(-324982385 ^ -324977087);
			btnCancel.UseVisualStyleBackColor = true;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new System.Drawing.Point(376, 342);
			btnOK.Name = HiddenStrings.PlotStrings.Get(-2130204973 ^ -2130202317);
			btnOK.Size = new System.Drawing.Size(66, 23);
			btnOK.TabIndex = 37;
			btnOK.Text = HiddenStrings.PlotStrings.Get(-602619929 + -708005354 ^ -1310628333);
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;
			chkZoomable.Location = new System.Drawing.Point(271, 39);
			chkZoomable.Name = HiddenStrings.PlotStrings.Get(-681744763 ^ -681750943);
			chkZoomable.Size = new System.Drawing.Size(99, 17);
			chkZoomable.TabIndex = 5;
			chkZoomable.Text = HiddenStrings.PlotStrings.Get(1095179205 >> 2 ^ 273806713);
			chkZoomable.UseVisualStyleBackColor = true;
			chkVisible.Location = new System.Drawing.Point(90, 39);
			chkVisible.Name = HiddenStrings.PlotStrings.Get(367687729 + 402334483 ^ 770030754);
			chkVisible.Size = new System.Drawing.Size(71, 17);
			chkVisible.TabIndex = 3;
			chkVisible.Text = HiddenStrings.PlotStrings.Get(1191104363 ^ 1191110509);
			chkVisible.UseVisualStyleBackColor = true;
			grpTicks.Controls.Add(rdoSeconds);
			grpTicks.Controls.Add(rdoYears);
			grpTicks.Controls.Add(rdoMonths);
			grpTicks.Controls.Add(rdoDays);
			grpTicks.Controls.Add(rdoMinutes);
			grpTicks.Controls.Add(rdoHours);
			grpTicks.Controls.Add(cboDateFormat);
			grpTicks.Controls.Add(lblFrequency);
			grpTicks.Controls.Add(chkShowPosTickLabels);
			grpTicks.Controls.Add(txtFrequency);
			grpTicks.Controls.Add(lblDateFormat);
			grpTicks.Location = new System.Drawing.Point(12, 224);
			grpTicks.Name = HiddenStrings.PlotStrings.Get(unchecked(1525325642 + 914271059) ^ -1855365325);
			grpTicks.Size = new System.Drawing.Size(272, 141);
			grpTicks.TabIndex = 40;
			grpTicks.TabStop = false;
			grpTicks.Text = HiddenStrings.PlotStrings.Get(313918051 + 1404598871 ^ 1718507122);
			rdoSeconds.AutoSize = true;
			rdoSeconds.Location = new System.Drawing.Point(196, 112);
			rdoSeconds.Name = HiddenStrings.PlotStrings.Get(-753834057 ^ 2076477289 ^ -1462383632);
			rdoSeconds.Size = new System.Drawing.Size(47, 17);
			rdoSeconds.TabIndex = 28;
			rdoSeconds.TabStop = true;
			rdoSeconds.Text = HiddenStrings.PlotStrings.Get(-57865215 ^ -57858235);
			rdoSeconds.UseVisualStyleBackColor = true;
			rdoYears.AutoSize = true;
			rdoYears.Location = new System.Drawing.Point(196, 92);
			rdoYears.Name = HiddenStrings.PlotStrings.Get(unchecked(669550058 + 2125352678) ^ -1500053632);
			rdoYears.Size = new System.Drawing.Size(55, 17);
			rdoYears.TabIndex = 27;
			rdoYears.TabStop = true;
			rdoYears.Text = HiddenStrings.PlotStrings.Get(-1130842100 >> 6 ^ -17675898);
			rdoYears.UseVisualStyleBackColor = true;
			rdoMonths.AutoSize = true;
			rdoMonths.Location = new System.Drawing.Point(107, 110);
			rdoMonths.Name = HiddenStrings.PlotStrings.Get(778933192 ^ 778942652);
			rdoMonths.Size = new System.Drawing.Size(54, 17);
			rdoMonths.TabIndex = 26;
			rdoMonths.TabStop = true;
			rdoMonths.Text = HiddenStrings.PlotStrings.Get(1243022969 + -291405253 ^ 951624510);
			rdoMonths.UseVisualStyleBackColor = true;
			rdoDays.AutoSize = true;
			rdoDays.Location = new System.Drawing.Point(107, 92);
			rdoDays.Name = HiddenStrings.PlotStrings.Get(116573156 ^ 116582514);
			rdoDays.Size = new System.Drawing.Size(44, 17);
			rdoDays.TabIndex = 25;
			rdoDays.TabStop = true;
			rdoDays.Text = HiddenStrings.PlotStrings.Get(54768780 ^ 54763296);
			rdoDays.UseVisualStyleBackColor = true;
			rdoMinutes.AutoSize = true;
			rdoMinutes.Location = new System.Drawing.Point(10, 92);
			rdoMinutes.Name = HiddenStrings.PlotStrings.Get(~-2130192606 ^ 2130183019);
			rdoMinutes.Size = new System.Drawing.Size(57, 17);
			rdoMinutes.TabIndex = 23;
			rdoMinutes.TabStop = true;
			rdoMinutes.Text = HiddenStrings.PlotStrings.Get(2001398593 ^ 2001387665);
			rdoMinutes.UseVisualStyleBackColor = true;
			rdoHours.AutoSize = true;
			rdoHours.Location = new System.Drawing.Point(10, 112);
			rdoHours.Name = HiddenStrings.PlotStrings.Get(-602619929 + -708005354 ^ -1310630443);
			rdoHours.Size = new System.Drawing.Size(48, 17);
			rdoHours.TabIndex = 24;
			rdoHours.TabStop = true;
			rdoHours.Text = HiddenStrings.PlotStrings.Get(~-1144502855 ^ 1144493688);
			rdoHours.UseVisualStyleBackColor = true;
			cboDateFormat.FormattingEnabled = true;
			cboDateFormat.Items.AddRange(new object[9]
			{
				HiddenStrings.PlotStrings.Get(-1023815412 + -50340260 ^ -1074167006),
				HiddenStrings.PlotStrings.Get(-1592106431 ^ -1592111581),
				HiddenStrings.PlotStrings.Get(-1592106431 ^ -1592111423),
				HiddenStrings.PlotStrings.Get(-495487485 - 1565321629 ^ -2060803902),
				HiddenStrings.PlotStrings.Get(~-2130192606 ^ 2130183269),
				HiddenStrings.PlotStrings.Get(-2130204973 ^ -2130212351),
				HiddenStrings.PlotStrings.Get(1984545335 << 4 ^ 1687949186),
				HiddenStrings.PlotStrings.Get(755366490 ^ 755357520),
				HiddenStrings.PlotStrings.Get(722003583 ^ 721996631)
			});
			cboDateFormat.Location = new System.Drawing.Point(86, 18);
			cboDateFormat.Name = HiddenStrings.PlotStrings.Get(-402020454 ^ -402027818);
			cboDateFormat.Size = new System.Drawing.Size(180, 21);
			cboDateFormat.TabIndex = 20;
			cboDateFormat.SelectedIndexChanged += cboDateFormat_SelectedIndexChanged;
			lblFrequency.Location = new System.Drawing.Point(36, 46);
			lblFrequency.Name = HiddenStrings.PlotStrings.Get(1142169957 ^ 1142175303);
			lblFrequency.Size = new System.Drawing.Size(177, 20);
			lblFrequency.TabIndex = 9;
			lblFrequency.Text = HiddenStrings.PlotStrings.Get(1543412711 ^ 1543419533);
			lblFrequency.TextAlign = ContentAlignment.MiddleRight;
			chkShowPosTickLabels.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			chkShowPosTickLabels.Location = new System.Drawing.Point(86, 71);
			chkShowPosTickLabels.Name = HiddenStrings.PlotStrings.Get(1128854551 ^ 1128847761);
			chkShowPosTickLabels.Size = new System.Drawing.Size(128, 17);
			chkShowPosTickLabels.TabIndex = 22;
			chkShowPosTickLabels.Text = HiddenStrings.PlotStrings.Get(1004576597 ^ 1004581631);
			chkShowPosTickLabels.UseVisualStyleBackColor = true;
			txtFrequency.Location = new System.Drawing.Point(219, 46);
			txtFrequency.Name = HiddenStrings.PlotStrings.Get(-1285479248 ^ -1040590850 ^ 1922621086);
			txtFrequency.Size = new System.Drawing.Size(47, 20);
			txtFrequency.TabIndex = 21;
			lblDateFormat.Location = new System.Drawing.Point(9, 18);
			lblDateFormat.Name = HiddenStrings.PlotStrings.Get(1543412711 ^ 1543408773);
			lblDateFormat.Size = new System.Drawing.Size(66, 20);
			lblDateFormat.TabIndex = 9;
			lblDateFormat.Text = HiddenStrings.PlotStrings.Get(-681744763 ^ -681754045);
			lblDateFormat.TextAlign = ContentAlignment.MiddleRight;
			grpMinorTicks.Controls.Add(chkYearlyTick);
			grpMinorTicks.Controls.Add(chkWeeklyTick);
			grpMinorTicks.Controls.Add(chkMonthlyTick);
			grpMinorTicks.Controls.Add(chkDailyTick);
			grpMinorTicks.Controls.Add(chkHourlyTick);
			grpMinorTicks.Controls.Add(chkSecondTick);
			grpMinorTicks.Controls.Add(chkMinuteTick);
			grpMinorTicks.Location = new System.Drawing.Point(290, 224);
			grpMinorTicks.Name = HiddenStrings.PlotStrings.Get(140242155 ^ 140245779);
			grpMinorTicks.Size = new System.Drawing.Size(273, 112);
			grpMinorTicks.TabIndex = 40;
			grpMinorTicks.TabStop = false;
			grpMinorTicks.Text = HiddenStrings.PlotStrings.Get(1128854551 ^ 1128848701);
			chkYearlyTick.AutoSize = true;
			chkYearlyTick.Location = new System.Drawing.Point(143, 67);
			chkYearlyTick.Name = HiddenStrings.PlotStrings.Get(-731545453 ^ -731534889);
			chkYearlyTick.Size = new System.Drawing.Size(109, 17);
			chkYearlyTick.TabIndex = 35;
			chkYearlyTick.Text = HiddenStrings.PlotStrings.Get(-1607504012 >> 4 ^ -100474963);
			chkYearlyTick.UseVisualStyleBackColor = true;
			chkWeeklyTick.AutoSize = true;
			chkWeeklyTick.Location = new System.Drawing.Point(143, 19);
			chkWeeklyTick.Name = HiddenStrings.PlotStrings.Get(87534535 ^ 87524025);
			chkWeeklyTick.Size = new System.Drawing.Size(85, 17);
			chkWeeklyTick.TabIndex = 33;
			chkWeeklyTick.Text = HiddenStrings.PlotStrings.Get(-124136686 ^ -124126586);
			chkWeeklyTick.UseVisualStyleBackColor = true;
			chkMonthlyTick.AutoSize = true;
			chkMonthlyTick.Location = new System.Drawing.Point(143, 44);
			chkMonthlyTick.Name = HiddenStrings.PlotStrings.Get(-1043233429 ^ -1043223353);
			chkMonthlyTick.Size = new System.Drawing.Size(117, 17);
			chkMonthlyTick.TabIndex = 34;
			chkMonthlyTick.Text = HiddenStrings.PlotStrings.Get(-753834057 ^ 2076477289 ^ -1462384356);
			chkMonthlyTick.UseVisualStyleBackColor = true;
			chkDailyTick.AutoSize = true;
			chkDailyTick.Location = new System.Drawing.Point(6, 91);
			chkDailyTick.Name = HiddenStrings.PlotStrings.Get(703875731 ^ 703882107);
			chkDailyTick.Size = new System.Drawing.Size(75, 17);
			chkDailyTick.TabIndex = 32;
			chkDailyTick.Text = HiddenStrings.PlotStrings.Get(-1866506439 ^ -1866500409);
			chkDailyTick.UseVisualStyleBackColor = true;
			chkHourlyTick.AutoSize = true;
			chkHourlyTick.Location = new System.Drawing.Point(6, 68);
			chkHourlyTick.Name = HiddenStrings.PlotStrings.Get(841039941 ^ 841050705);
			chkHourlyTick.Size = new System.Drawing.Size(79, 17);
			chkHourlyTick.TabIndex = 31;
			chkHourlyTick.Text = HiddenStrings.PlotStrings.Get(1095179205 >> 2 ^ 273804507);
			chkHourlyTick.UseVisualStyleBackColor = true;
			chkSecondTick.AutoSize = true;
			chkSecondTick.Location = new System.Drawing.Point(6, 20);
			chkSecondTick.Name = HiddenStrings.PlotStrings.Get(1384072543 ^ 1384083229);
			chkSecondTick.Size = new System.Drawing.Size(93, 17);
			chkSecondTick.TabIndex = 29;
			chkSecondTick.Text = HiddenStrings.PlotStrings.Get(~-635665781 ^ 635655958);
			chkSecondTick.UseVisualStyleBackColor = true;
			chkMinuteTick.AutoSize = true;
			chkMinuteTick.Location = new System.Drawing.Point(6, 45);
			chkMinuteTick.Name = HiddenStrings.PlotStrings.Get(~1424388848 ^ -1424382095);
			chkMinuteTick.Size = new System.Drawing.Size(88, 17);
			chkMinuteTick.TabIndex = 30;
			chkMinuteTick.Text = HiddenStrings.PlotStrings.Get(1384072543 ^ 1384083399);
			chkMinuteTick.UseVisualStyleBackColor = true;
			btnAutoTicks.DialogResult = DialogResult.OK;
			btnAutoTicks.Location = new System.Drawing.Point(290, 342);
			btnAutoTicks.Name = HiddenStrings.PlotStrings.Get(-1265281856 << 4 ^ 1230332386);
			btnAutoTicks.Size = new System.Drawing.Size(75, 23);
			btnAutoTicks.TabIndex = 36;
			btnAutoTicks.Text = HiddenStrings.PlotStrings.Get(902842452 ^ 902849960);
			btnAutoTicks.UseVisualStyleBackColor = true;
			btnAutoTicks.Click += btnAutoTicks_Click;
			grpLines.Controls.Add(grpGrid);
			grpLines.Controls.Add(lineAxis);
			grpLines.Controls.Add(lblAxisLine);
			grpLines.Controls.Add(lineTick);
			grpLines.Controls.Add(lblTick);
			grpLines.Location = new System.Drawing.Point(331, 62);
			grpLines.Name = HiddenStrings.PlotStrings.Get(-1592106431 ^ -1592110187);
			grpLines.Size = new System.Drawing.Size(232, 156);
			grpLines.TabIndex = 41;
			grpLines.TabStop = false;
			grpLines.Text = HiddenStrings.PlotStrings.Get(-602619929 + -708005354 ^ -1310630247);
			grpGrid.Controls.Add(chkGridLine);
			grpGrid.Controls.Add(lineMajor);
			grpGrid.Controls.Add(lblMajor);
			grpGrid.Controls.Add(lblMinor);
			grpGrid.Controls.Add(lineMinor);
			grpGrid.Location = new System.Drawing.Point(6, 62);
			grpGrid.Name = HiddenStrings.PlotStrings.Get(1947294410 ^ -1481966143 ^ -742681431);
			grpGrid.Size = new System.Drawing.Size(220, 86);
			grpGrid.TabIndex = 41;
			grpGrid.TabStop = false;
			grpGrid.Text = HiddenStrings.PlotStrings.Get(1189073019 + 299803130 ^ 1488870741);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(569, 381);
			Controls.Add(grpLines);
			Controls.Add(grpMinorTicks);
			Controls.Add(grpTicks);
			Controls.Add(grpScale);
			Controls.Add(txtTitle);
			Controls.Add(btnTitle);
			Controls.Add(lblTitle);
			Controls.Add(chkAutoScale);
			Controls.Add(chkReverse);
			Controls.Add(btnCancel);
			Controls.Add(btnAutoTicks);
			Controls.Add(btnOK);
			Controls.Add(chkZoomable);
			Controls.Add(chkVisible);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)componentResourceManager.GetObject(HiddenStrings.PlotStrings.Get(-1372840115 << 1 ^ 1549280864));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = HiddenStrings.PlotStrings.Get(unchecked(488909907 + 2145286189) ^ -1660774600);
			Text = HiddenStrings.PlotStrings.Get(~129881141 ^ -129886184);
			Load += frmDateAxis_Load;
			grpScale.ResumeLayout(false);
			grpScale.PerformLayout();
			grpTicks.ResumeLayout(false);
			grpTicks.PerformLayout();
			grpMinorTicks.ResumeLayout(false);
			grpMinorTicks.PerformLayout();
			grpLines.ResumeLayout(false);
			grpGrid.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
