/*
 * Edits a chart's data series and legend on working copies, and writes them back only when OK is
 * pressed. The constructor deep-copies the caller's series list and legend. It binds the copies to
 * lstSeries, and each change of selection loads the selected copy into the controls through
 * ReadProperties. Most control handlers loop over every selected index and write the control's
 * value into the matching copy in m_series. The _bInit flag is raised around code that sets
 * controls, so the change events this raises return before writing anything back. The same list is
 * also changed in place by the arithmetic toolbars, the FFT filter (which appends new series),
 * plot-template load, reordering, deleting and bulk title edits; cmdOK_Click then replaces the
 * caller's list and copies the legend back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Numerics;
using System.Windows.Forms;

using EVRALIX.EE;

namespace EVRALIX
{
    /// <summary>
    /// Keeps its state in instance fields shared by all handlers; the series field is a scratch
    /// slot that each selection loop overwrites.
    /// </summary>
    public class frmEFDCSeries : Form
    {
        /// <summary>
        /// These numeric values must stay equal to the Tag strings "1" to "5" on the X and Y
        /// toolbar buttons, because the click handlers turn a Tag into an operator with
        /// Convert.ToInt32 and a cast.
        /// </summary>
        public enum MathOperator
        {
            Assignment = 1,
            Addition = 2,
            Subtraction = 3,
            Multiply = 4,
            Division = 5,
        }
        /// <summary>
        /// Working copies bound to lstSeries, so a list index is also an index into this list;
        /// every reorder, delete or filter changes it directly.
        /// </summary>
        private List<EFDCSeries> m_series;
        /// <summary>
        /// Scratch reference that every per-selection loop reassigns, so after a handler it holds
        /// the last selected series it processed.
        /// </summary>
        private EFDCSeries series;
        /// <summary>
        /// Editable copy of the caller's legend; frmChartLegend edits it and cmdOK_Click copies it
        /// back into m_legend_org.
        /// </summary>
        private EVRALIX.EE.ChartLegend m_legend;
        /// <summary>
        /// The caller's legend; when it is null the constructor makes no copy and cmdOK_Click skips
        /// every legend step.
        /// </summary>
        public EVRALIX.EE.ChartLegend m_legend_org;
        /// <summary>
        /// Set by the Symbol getter each time it is read; TitleText_TextChanged assigns this field,
        /// not a fresh getter result, to each series.
        /// </summary>
        private SymbolObject m_symbol;
        /// <summary>
        /// Set by the Style getter each time it is read, with a new Pen built on each read;
        /// TitleText_TextChanged assigns this field as the series line style.
        /// </summary>
        private Pen m_pen;
        /// <summary>
        /// Starts true and no code in this class assigns it again, so the docking branch in
        /// TitleText_TextChanged depends only on the series being visible.
        /// </summary>
        private bool isDocked = true;
        /// <summary>
        /// The caller's list; cmdOK_Click clears it and refills it from the working copies.
        /// </summary>
        public List<EFDCSeries> m_series_org;
        /// <summary>
        /// Guard raised while code sets controls; handlers that test it return at once, so filling
        /// controls does not write the values back into series.
        /// </summary>
        private bool _bInit;
        /// <summary>
        /// Index of the series last loaded by lstSeries_SelectedIndexChanged.
        /// </summary>
        private int index_org = -1;
        /// <summary>
        /// Toggle for Ctrl_A: false means the next call selects all, true means it clears the
        /// selection.
        /// </summary>
        private bool bMemSelect;
        /// <summary>
        /// Trimmed title captured when txtTitle gets focus; txtTitle_Leave renames only the series
        /// whose title still equals it.
        /// </summary>
        private string Text_org = "";
        /// <summary>
        /// When true, the list tooltip and the F2 help text mention the extra keyboard commands.
        /// </summary>
        public bool isCalibrationTool;
        /// <summary>
        /// Builds the designer controls; the main constructor chains here before it copies any
        /// data.
        /// </summary>
        public frmEFDCSeries()
        {
            InitializeComponent();
            this.ShowIcon = false;
        }
        /// <summary>
        /// Copies the legend and the series, counts visible series per axis, fills the fixed combo
        /// items, then binds the list. Nothing here changes the caller's objects except the nSeries
        /// counters on the axes of each series' Parent.
        /// </summary>
        public frmEFDCSeries(List<EVRALIX.EE.EFDCSeries> listseries, EVRALIX.EE.ChartLegend legend, bool isMultiChart = false)
            : this()
        {
            m_series = new List<EFDCSeries>();
            this.m_legend_org = legend;
            if (legend != null)
            {
                // New legend on the same parent, position and dock as the caller's; SetProperties
                // then copies its style, and position and title are set explicitly afterwards.
                m_legend = new EVRALIX.EE.ChartLegend(legend.Parent, new PointF(legend.Location.X, legend.Location.Y), legend.Dock);
                this.m_legend.SetProperties(legend, true, false);
                // With a multi-chart legend, Delete, Up, Down and Legend are disabled. The call
                // sits inside the null check, so without a legend those buttons keep their
                // designer state.
                this.LocRightTop(!isMultiChart);
                m_legend.Left = legend.Left;
                m_legend.Top = legend.Top;
                this.m_legend.Title.Text = legend.Title.Text;
            }
            this.m_series_org = listseries;
            // From here on edits go to these copies; the caller's list is only changed in
            // cmdOK_Click.
            this.m_series = EFDCSeries.CopySeries(listseries);

            // Counts each visible series against the axes it is docked to. The autoscale code
            // reads nSeries == 0 to mean that an axis has no series yet and should take the
            // series' range outright instead of widening.
            foreach (EFDCSeries es in m_series)
            {
                if (es.Parent != null)
                {
                    if (es.Visible)
                    {
                        if (es.YDockType == DockStyle.Right)
                        {
                                es.Parent.RightAxis.nSeries++;
                        }
                        if (es.YDockType == DockStyle.Left)
                        {
                                es.Parent.LeftAxis.nSeries++;
                        }
                        if (es.XDockType == DockStyle.Top)
                        {
                                es.Parent.TopAxis.nSeries++;
                        }
                        if (es.XDockType == DockStyle.Bottom)
                        {
                                es.Parent.BottomAxis.nSeries++;
                        }

                    }
                }
            }
            // InitForm fills cboStyle and binds cboType, which raises their SelectedIndexChanged
            // events; the flag keeps those handlers from writing into series.
            _bInit = true;
            InitForm();
            _bInit = false;
            // The flag is already down here, so the selection event that binding usually raises
            // runs lstSeries_SelectedIndexChanged and loads the first series into the controls.
            this.lstSeries.DataSource = new BindingSource(m_series, null);
            // An empty list returns before the tooltips are attached.
            if (this.lstSeries.Items.Count < 1)
                return;
            this.SetToolTips();
        }
        /// <summary>
        /// Passing false disables the four buttons that change the list or the legend. The default
        /// is false, so a call with no argument disables them.
        /// </summary>
        private void LocRightTop(bool e = false)
        {

            this.cmdDelete.Enabled = e;
            this.cmdMoveup.Enabled = e;
            this.cmdMovedown.Enabled = e;
            this.cmdLegend.Enabled = e;
        }
        /// <summary>
        /// Uses its own ToolTip instance, separate from the designer's toolTip1. The title tooltip
        /// describes composite-format placeholders such as {0} and {0:##,##}.
        /// </summary>
        private void SetToolTips()
        {
            ToolTip aToolTip = new ToolTip();
            aToolTip.SetToolTip(this.txtTitle, "Series Title can be Entered in Column Format\n {0} = Station,\n {1} = Location,\n {2} = Category\n E.g. a Title Format {0:##,##}\nwill be formatted as 10,20");
            aToolTip.SetToolTip(this.cmdMoveup, "Move Selected Series above");
            aToolTip.SetToolTip(this.cmdMovedown, "Move Selected Series below");
            aToolTip.SetToolTip(this.cmdLoadPlot, "Load Plot Template for the Series");
            aToolTip.SetToolTip(this.cmdSavePlot, "Save Plot Template of the Series");
            aToolTip.SetToolTip(this.cmdDelete, "Delete Selected Series");
            aToolTip.SetToolTip(this.chkshow, "Show or Hide Selected Series");
            aToolTip.SetToolTip(this.chkBoxWhisker, "Show Box and Whisker Plots");
            aToolTip.SetToolTip(this.cmdLegend, "Edit Chart Legend");
            aToolTip.SetToolTip(this.chkShowBar, "Show Selected Series as Bars");
            aToolTip.SetToolTip(this.txtInvalidMarker, "Values equal to this Flag are treated as Invalid");
            aToolTip.SetToolTip(this.rbbottomen, "Plot Selected Series against the Bottom Axis");
            aToolTip.SetToolTip(this.rbleften, "Plot Selected Series against the Left Axis");
            aToolTip.SetToolTip(this.rbrighten, "Plot Selected Series against the Right Axis");
            aToolTip.SetToolTip(this.rbtopen, "Plot Selected Series against the Top Axis");
            aToolTip.SetToolTip(this.chkSkipSymb, "Skip Symbols between Points");
            aToolTip.SetToolTip(this.numSkipPts, "Number of Points Skipped between Symbols");

            // Only the calibration variant advertises F2, which matches the extra lines
            // lstSeries_KeyDown adds to the F2 text for it.
            if(isCalibrationTool)
                aToolTip.SetToolTip(this.lstSeries, "Ctrl+A for Select ALL, Ctrl+H or Ctrl+R to Replace, Ctrl+P to Insert before Title, Ctrl+S to Add after Title, F2 for Keyboard Commands");
            else
                aToolTip.SetToolTip(this.lstSeries, "Ctrl+A for Select ALL, Ctrl+H or Ctrl+R to Replace, Ctrl+P to Insert before Title, Ctrl+S to Add after Title");
        }
        #region Read and SHow properties
        /// <summary>
        /// Copies one series into every control. Callers raise _bInit first, so the change events
        /// fired here do not write back; the method itself leaves _bInit false when it ends.
        /// </summary>
        private void ReadProperties(EFDCSeries e)
        {
            // The skip count is capped one below the point count and then clamped. Example: 5
            // points give a Maximum of 4, so a stored SkipPoints of 9 shows as 4.
            numSkipPts.Maximum = e.Points.Count - 1;
            numSkipPts.Value = (e.SkipPoints > this.numSkipPts.Maximum) ? numSkipPts.Maximum : e.SkipPoints;
            chkSkipSymb.Checked = e.IsSkipSymb;
            chkshowline.Checked = e.ShowLine;
            chkshowsymbol.Checked = e.ShowSymbol;
            this.rbTranform.Checked = e.bTranform;
            this.chkShowBar.Checked = e.ShowBar;
            chkUpdatefromAxis.Checked = e.IsUpdatetoAxis;
            txtInvalidMarker.Text = e.InvalidFlag.ToString();
            // The X range is shown against the Bottom axis when the series docks there, and
            // against Top otherwise. With no Parent, axis stays null and raw values are shown.
            ChartAxis axis = null;
            this.txtTitle.Text = e.Title;
            if (e.Parent != null)
            {
                if (e.XDockType == DockStyle.Bottom)
                {
                    axis = e.Parent.BottomAxis;
                }
                else
                {
                    axis = e.Parent.TopAxis;
                }
            }
            if (axis != null && axis.ModelUnits != null)
            {
                // With model units set, the stored min and max are converted to the axis' display
                // units for display only; the series keeps model-unit values.
                this.txtXmin.Text = axis.ModelUnits.ConvertTo(e.Xmin, axis.DisplayUnits).ToString();
                this.txtXmax.Text = axis.ModelUnits.ConvertTo(e.Xmax, axis.DisplayUnits).ToString();
            }
            else
            {
                this.txtXmin.Text = e.Xmin.ToString();
                this.txtXmax.Text = e.Xmax.ToString();
            }
            // axis still holds the X axis from above; with a Parent it is replaced by the Y axis,
            // and any dock other than Left uses the Right axis.
            if (e.Parent != null)
            {
                if (e.YDockType == DockStyle.Left)
                {
                    axis = e.Parent.LeftAxis;
                }
                else
                {
                    axis = e.Parent.RightAxis;
                }
            }
            if (axis != null && axis.ModelUnits != null)
            {
                this.txtYmin.Text = axis.ModelUnits.ConvertTo(e.Ymin, axis.DisplayUnits).ToString();
                this.txtYmax.Text = axis.ModelUnits.ConvertTo(e.Ymax, axis.DisplayUnits).ToString();
            }
            else
            {
                this.txtYmin.Text = e.Ymin.ToString();
                this.txtYmax.Text = e.Ymax.ToString();
            }
            this.chkshow.Checked = e.Visible;
            this.chkBoxWhisker.Checked = e.isBoxW2;
            _bInit = true;
            // Each radio pair is set so that exactly one button is checked. Any Y dock other than
            // Right shows Left, and any X dock other than Top shows Bottom.
            this.rbleften.Checked = e.YDockType != DockStyle.Right;
            this.rbrighten.Checked = e.YDockType == DockStyle.Right;
            this.rbtopen.Checked = e.XDockType == DockStyle.Top;
            this.rbbottomen.Checked = e.XDockType != DockStyle.Top;
            this.txtPoints.Text = e.Points.Count.ToString();
            // Shows the 1-based position of the list's current SelectedIndex, which with several
            // items selected is not necessarily the position of e.
            this.txtPenIndex.Text = (this.lstSeries.SelectedIndex+1).ToString();

            //read symbol properties
            SetSymbolValues(e);
            // Box-and-whisker is offered only when the first point has a rank above 2; an empty
            // point list leaves the checkbox's Enabled state unchanged.
            if (e.Points != null && e.Points.Count > 0)
            {
                chkBoxWhisker.Enabled = (e.Points[0].Rank > 2);
            }
            _bInit = false;
        }
        #endregion
        #region List Box events
        /// <summary>
        /// Ignored during programmatic updates and on an empty list; otherwise loads the focused
        /// series with the guard raised.
        /// </summary>
        private void lstSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bInit || m_series.Count == 0)
                return;
            // A negative index, reported while nothing is selected, falls back to series 0.
            this.index_org = this.lstSeries.SelectedIndex < 0 || this.lstSeries.SelectedIndex > this.m_series.Count ? 0 : this.lstSeries.SelectedIndex;
            if (this.m_series[this.index_org] != null)
            {
                _bInit = true;
                this.ReadProperties(this.m_series[this.index_org]);
                _bInit = false;
            }
        }

        /// <summary>
        /// Writes the editing session back. Because the caller's list is cleared first, its count
        /// is 0 inside the loop, so every working copy is appended. The caller's list ends up
        /// holding the edited copies in their current order: deletions are dropped and filter
        /// results are added.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (_bInit) return;
            this.m_series_org.Clear();
            string str = "";
            for (int i = 0; i < m_series.Count; i++)
            {
                if (i < this.m_series_org.Count)
                {
                    this.m_series_org[i].Title = this.m_series[i].Title;
                    this.m_series_org[i].Set_Properties(this.m_series[i], true, false);
                }
                else
                    this.m_series_org.Add(m_series[i]);
            }
           
            if (this.m_legend_org != null)
            {
                // Rebuilds SeriesIdx with one entry per file path of the legend's parent, so it
                // must run after the list above has been refilled.
                this.m_legend_org.Parent.SeriesIdx = new List<string>();
                

                for (int j = 0; j < this.m_legend_org.Parent.FilePaths.Count; j++)
                {
                    str = "";
                  
                    // Collects the comma-separated, 1-based positions of series loaded from the
                    // same file. Example: FilePaths [a, b] and series paths [a, b, a] give "1,3"
                    // and "2"; a path with no series gives "".
                    for (int i = 0; i < this.m_series.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(this.m_series_org[i].FilePath) && this.m_series_org[i].FilePath == this.m_legend_org.Parent.FilePaths[j])
                        {
                            str += (str == "" ? "" : ",");
                            str += (i + 1).ToString();
                        }
                    }
                    this.m_legend_org.Parent.SeriesIdx.Add(str);
                }
               
                // Copies the legend edited through frmChartLegend back into the caller's legend,
                // including its title text.
                this.m_legend_org.SetProperties(m_legend, true, false);
                this.m_legend_org.Title.Text = this.m_legend.Title.Text;
            }
        }
        /// <summary>
        /// Loads symbol and line controls from a series. The combo indices are cast straight from
        /// enums, so cboType's items must follow SymbolStyle order and cboStyle's five items must
        /// follow DashStyle values 0 to 4.
        /// </summary>
        private void SetSymbolValues(EFDCSeries e)
        {
            if (e.Symbol != null)
            {
                this.numSymbSize.Value = (decimal)e.Symbol.Size;
                this.numOutlineWidth.Value = (decimal)e.Symbol.Outline.Width;
                this.cmdFillColor.Color = e.Symbol.FillColor;
                this.CmdBorderColor.Color = e.Symbol.Outline.Color;
                // Invalidate makes the owner-drawn combo repaint its preview with the new colour
                // and size.
                this.cboType.SelectedIndex = (int)e.Symbol.Style;
                this.cboType.Invalidate();
            }
            if (e.LineStyle != null)
            {
                this.cmdLineColor.Color = e.LineStyle.Color;
                this.cboStyle.SelectedIndex = (int)e.LineStyle.DashStyle;
                numLineWidth.Value = (decimal)e.LineStyle.Width;
                this.cboStyle.Invalidate();
            }
        }
        private void lstSeries_MouseDown(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Opens the series context menu at the cursor on right-button release, except during
        /// programmatic updates.
        /// </summary>
        private void lstSeries_MouseUp(object sender, MouseEventArgs e)
        {
            if (_bInit)
                return;
            if (e.Button == MouseButtons.Right)
                this.cmsSeries.Show(this.lstSeries, new Point(e.X, e.Y));
        }
        #endregion
        #region Change properties
        /// <summary>
        /// Like the handlers that follow, applies one control's value to every selected series and
        /// skips null entries.
        /// </summary>
        private void chkshow_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.Visible = this.chkshow.Checked;
                }
            }
        }
        private void chkShowBar_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.ShowBar = this.chkShowBar.Checked;
                }
            }
        }
        private void chkUpdatefromAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.IsUpdatetoAxis = this.chkUpdatefromAxis.Checked;
                }
            }
        }
        /// <summary>
        /// Pushes the whole set of General-tab values into each selected series. For visible series
        /// it then docks the series to the chosen axes and widens autoscaled axis ranges.
        /// </summary>
        private void TitleText_TextChanged(object sender, EventArgs m)
        {
            int myIndex = 0;
            if (this._bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                myIndex++;
                if (this.series != null)
                {
                    if (myIndex == 0)
                    {
                        series.Title = this.txtTitle.Text;
                        
                    }
                    series.Visible = this.chkshow.Checked;
                    series.bTranform = this.rbTranform.Checked;
                    series.ShowBar = this.chkShowBar.Checked;
                    float Value = -999;
                    // On a failed parse float.TryParse writes 0 into Value, so unparsable text
                    // sets the flag to 0 here. txtInvalidMarker_TextChanged instead keeps the old
                    // flag in that case.
                    float.TryParse(txtInvalidMarker.Text, out Value);
                    series.InvalidFlag = Value;
                    SetTitleModified();
                    // Assigns the cached fields, not new getter results, so every series processed
                    // in this call shares one Pen and one SymbolObject.
                    series.LineStyle = m_pen;
                    SetLineStyle();
                    series.Symbol = m_symbol;
                    series.isBoxW2 = chkBoxWhisker.Checked;
                    // Autoscale widening works like this: the first series on an axis (nSeries 0)
                    // sets MinVal and MaxVal outright, and later ones only extend them. Example:
                    // axis 0..10 with nSeries 2 and a series Ymin -5, Ymax 8 gives -5..10.
                    if (this.isDocked && series.Visible)
                    {
                        if (rbrighten.Checked)
                        {
                            series.YDockType = DockStyle.Right;
                            if (series.Parent.RightAxis.AutoScale)
                            {
                                if (series.Parent.RightAxis.nSeries == 0 || series.Parent.RightAxis.MinVal > series.Ymin)
                                    series.Parent.RightAxis.MinVal = series.Ymin;
                                if (series.Parent.RightAxis.nSeries == 0 || series.Parent.RightAxis.MaxVal < series.Ymax)
                                    series.Parent.RightAxis.MaxVal = series.Ymax;

                                if (series.Parent.RightAxis.nSeries == 0)
                                    series.Parent.RightAxis.nSeries = 1;
                                if (!series.Parent.RightAxis.Title.Visible)
                                    series.Parent.RightAxis.Title.Visible = true;
                            }
                        }
                        else
                        {
                            series.YDockType = DockStyle.Left;
                            if (series.Parent.LeftAxis.AutoScale)
                            {
                                if (series.Parent.LeftAxis.nSeries == 0 || series.Parent.LeftAxis.MinVal > series.Ymin)
                                    series.Parent.LeftAxis.MinVal = series.Ymin;
                                if (series.Parent.LeftAxis.nSeries == 0 || series.Parent.LeftAxis.MaxVal < series.Ymax)
                                    series.Parent.LeftAxis.MaxVal = series.Ymax;

                                if (series.Parent.LeftAxis.nSeries == 0)
                                    series.Parent.LeftAxis.nSeries = 1;
                                if (!series.Parent.LeftAxis.Title.Visible)
                                    series.Parent.LeftAxis.Title.Visible = true;
                            }
                        }
                        if (this.rbtopen.Checked)
                        {
                            series.XDockType = DockStyle.Top;
                            if (series.Parent.TopAxis.AutoScale)
                            {
                                if (series.Parent.TopAxis.nSeries == 0 || series.Parent.TopAxis.MinVal > series.Xmin)
                                    series.Parent.TopAxis.MinVal = series.Xmin;
                                if (series.Parent.TopAxis.nSeries == 0 || series.Parent.TopAxis.MaxVal < series.Xmax)
                                    series.Parent.TopAxis.MaxVal = series.Xmax;

                                if (series.Parent.TopAxis.nSeries == 0)
                                    series.Parent.TopAxis.nSeries = 1;
                                if (!series.Parent.TopAxis.Title.Visible)
                                    series.Parent.TopAxis.Title.Visible = true;
                            }
                        }
                        else
                        {
                            series.XDockType = DockStyle.Bottom;
                            if (series.Parent.BottomAxis.AutoScale)
                            {
                                if (series.Parent.BottomAxis.nSeries == 0 || series.Parent.BottomAxis.MinVal > series.Xmin)
                                    series.Parent.BottomAxis.MinVal = series.Xmin;
                                if (series.Parent.BottomAxis.nSeries == 0 || series.Parent.BottomAxis.MaxVal < series.Xmax)
                                    series.Parent.BottomAxis.MaxVal = series.Xmax;

                                if (series.Parent.BottomAxis.nSeries == 0)
                                    series.Parent.BottomAxis.nSeries = 1;
                                if (!series.Parent.BottomAxis.Title.Visible)
                                    series.Parent.BottomAxis.Title.Visible = true;
                            }
                        }
                        // After docking, the chosen axes are made visible and take their titles
                        // from the series' own axes when the series has them.
                        if (series.YDockType == DockStyle.Left)
                        {
                            series.Parent.LeftAxis.Type = DockStyle.Left;
                            series.Parent.LeftAxis.Visible = true;
                            if (series.YAxis != null)
                                series.Parent.LeftAxis.Title = series.YAxis.Title;
                        }
                        if (series.YDockType == DockStyle.Right)
                        {
                            series.Parent.RightAxis.Type = DockStyle.Right;
                            series.Parent.RightAxis.Visible = true;
                            if (series.YAxis != null)
                                series.Parent.RightAxis.Title = series.YAxis.Title;
                        }
                        if (series.XDockType == DockStyle.Bottom)
                        {
                            series.Parent.BottomAxis.Type = DockStyle.Bottom;
                            series.Parent.BottomAxis.Visible = true;
                            if (series.XAxis != null)
                                series.Parent.BottomAxis.Title = series.XAxis.Title;
                        }
                        if (series.XDockType == DockStyle.Top)
                        {
                            series.Parent.TopAxis.Type = DockStyle.Top;
                            series.Parent.TopAxis.Visible =  true;
                            if (series.XAxis != null)
                                series.Parent.TopAxis.Title = series.XAxis.Title;
                        }
                    }
                }
            }
            _bInit = true;
        }
        private void SetTitleModified()
        {
        }
        private void SetLineStyle()
        {
        }

        private void chkshowline_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.ShowLine = this.chkshowline.Checked;
                }
            }
        }
        private void chkshowsymbol_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.ShowSymbol = this.chkshowsymbol.Checked;
                }
            }
        }
        private void chkBoxWhisker_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.isBoxW2 = this.chkBoxWhisker.Checked;
                }
            }
        }
        /// <summary>
        /// Radio handlers act only on the button that became checked; the event raised for the
        /// button losing its check returns at once. Unlike TitleText_TextChanged, this sets axis
        /// visibility only inside the AutoScale branch.
        /// </summary>
        private void rbtopen_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit || !this.rbtopen.Checked)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.XDockType = DockStyle.Top;
                    if (series.Parent.TopAxis.AutoScale)
                    {
                        if (series.Parent.TopAxis.nSeries == 0 || series.Parent.TopAxis.MinVal > series.Xmin)
                            series.Parent.TopAxis.MinVal = series.Xmin;
                        if (series.Parent.TopAxis.nSeries == 0 || series.Parent.TopAxis.MaxVal < series.Xmax)
                            series.Parent.TopAxis.MaxVal = series.Xmax;

                        if (series.Parent.TopAxis.nSeries == 0)
                            series.Parent.TopAxis.nSeries = 1;
                        if (!series.Parent.TopAxis.Title.Visible)
                            series.Parent.TopAxis.Title.Visible = true;

                        if (!series.Parent.TopAxis.Visible)
                            series.Parent.TopAxis.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as rbtopen_CheckedChanged, applied to the Bottom axis and the X range.
        /// </summary>
        private void rbbottomen_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit || !this.rbbottomen.Checked)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.XDockType = DockStyle.Bottom;
                    if (series.Parent.BottomAxis.AutoScale)
                    {
                        if (series.Parent.BottomAxis.nSeries == 0 || series.Parent.BottomAxis.MinVal > series.Xmin)
                            series.Parent.BottomAxis.MinVal = series.Xmin;
                        if (series.Parent.BottomAxis.nSeries == 0 || series.Parent.BottomAxis.MaxVal < series.Xmax)
                            series.Parent.BottomAxis.MaxVal = series.Xmax;

                        if (series.Parent.BottomAxis.nSeries == 0)
                            series.Parent.BottomAxis.nSeries = 1;
                        if (!series.Parent.BottomAxis.Title.Visible)
                            series.Parent.BottomAxis.Title.Visible = true;

                        if (!series.Parent.BottomAxis.Visible)
                            series.Parent.BottomAxis.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as rbtopen_CheckedChanged, applied to the Left axis and the Y range.
        /// </summary>
        private void rbleften_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit || !this.rbleften.Checked)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.YDockType = DockStyle.Left;
                    if (series.Parent.LeftAxis.AutoScale)
                    {
                        if (series.Parent.LeftAxis.nSeries == 0 || series.Parent.LeftAxis.MinVal > series.Ymin)
                            series.Parent.LeftAxis.MinVal = series.Ymin;
                        if (series.Parent.LeftAxis.nSeries == 0 || series.Parent.LeftAxis.MaxVal < series.Ymax)
                            series.Parent.LeftAxis.MaxVal = series.Ymax;

                        if (series.Parent.LeftAxis.nSeries == 0)
                            series.Parent.LeftAxis.nSeries = 1;
                        if (!series.Parent.LeftAxis.Title.Visible)
                            series.Parent.LeftAxis.Title.Visible = true;
                        if (!series.Parent.LeftAxis.Visible)
                            series.Parent.LeftAxis.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as rbtopen_CheckedChanged, applied to the Right axis and the Y range.
        /// </summary>
        private void rbrighten_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit || !this.rbrighten.Checked)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    this.series.YDockType = DockStyle.Right;
                    if (series.Parent.RightAxis.AutoScale)
                    {
                        if (series.Parent.RightAxis.nSeries == 0 || series.Parent.RightAxis.MinVal > series.Ymin)
                            series.Parent.RightAxis.MinVal = series.Ymin;
                        if (series.Parent.RightAxis.nSeries == 0 || series.Parent.RightAxis.MaxVal < series.Ymax)
                            series.Parent.RightAxis.MaxVal = series.Ymax;

                        if (series.Parent.RightAxis.nSeries == 0)
                            series.Parent.RightAxis.nSeries = 1;
                        if (!series.Parent.RightAxis.Title.Visible)
                            series.Parent.RightAxis.Title.Visible = true;
                        if (!series.Parent.RightAxis.Visible)
                            series.Parent.RightAxis.Visible = true;
                    }
                }
            }
        }
        private void txtInvalidMarker_TextChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                this.series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    float Value = -999;
                    // Only text that parses changes the flag, so a partly typed value such as "-"
                    // leaves each series' previous flag in place.
                    if (float.TryParse(txtInvalidMarker.Text, out Value))
                        this.series.InvalidFlag = Value;
                }
            }
        }
        #endregion
        /// <summary>
        /// Enter renames every selected series to the box text, then rebinds the list so it redraws
        /// the new titles.
        /// </summary>
        private void txtTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (_bInit)
                return;
            if (e.KeyCode == Keys.Return)
            {
                _bInit = true;
                // The selection is saved first because resetting DataSource clears it; it is
                // restored by index after the rebind.
                int[] indices = new int[this.lstSeries.SelectedIndices.Count];
                for (int i = 0; i < indices.Length; i++)
                    indices[i] = this.lstSeries.SelectedIndices[i];
                for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
                {
                    series = this.m_series[this.lstSeries.SelectedIndices[i]];
                    if (this.series != null)
                    {
                        series.Title = this.txtTitle.Text;
                    }
                }
                // Setting DataSource to null and back forces the ListBox to re-read each item's
                // display text. The raised guard keeps the selection events fired here from
                // reloading controls.
                lstSeries.DataSource = null;
                lstSeries.DataSource = this.m_series;
                lstSeries.ClearSelected();
                lstSeries.SelectionMode = SelectionMode.MultiExtended;
                for (int i = 0; i < indices.Length; i++)
                    lstSeries.SelectedIndices.Add(indices[i]);
                _bInit = false;
            }
        }
        /// <summary>
        /// On leaving the title box, only series whose title still equals the text captured on
        /// entry take the new text. Example: with "Flow" and "Temp" selected and "Flow" captured,
        /// only the "Flow" series is renamed.
        /// </summary>
        private void txtTitle_Leave(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            _bInit = true;
            int[] indices = new int[this.lstSeries.SelectedIndices.Count];
            for (int i = 0; i < indices.Length; i++)
                indices[i] = this.lstSeries.SelectedIndices[i];
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    if (this.series.Title.Equals(this.Text_org)) 
                        this.series.Title = this.txtTitle.Text;
                }
            }
            lstSeries.DataSource = null;
            lstSeries.DataSource = this.m_series;
            lstSeries.ClearSelected();
            lstSeries.SelectionMode = SelectionMode.MultiExtended;
            for (int i = 0; i < indices.Length; i++)
                lstSeries.SelectedIndices.Add(indices[i]);
            _bInit = false;
        }
        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
        }
        #region Init coloritem and typelinestyle
        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void InitForm()
        {
            // Item order is load-bearing: index 0 to 4 is cast to DashStyle Solid, Dash, Dot,
            // DashDot and DashDotDot in the handlers and the draw routine.
            cboStyle.Items.Clear();
            cboStyle.Items.Add("Solid line");
            cboStyle.Items.Add("Dash line");
            cboStyle.Items.Add("Dot line");
            cboStyle.Items.Add("Dash dot line");
            cboStyle.Items.Add("Dash dot dot");

            // The colour buttons' handlers are wired once, in InitializeComponent.
            this.cboType.DataSource = Utilities.GetDescriptionOfType(typeof(SymbolStyle));
        }
        #endregion
        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        /// <value>The symbol.</value>
        public SymbolObject Symbol
        {
            // Pushes a symbol into the controls without raising _bInit, so the control change
            // handlers can also copy the values into the selected series.
            set
            {
                if (value != null)
                {
                    this.numSymbSize.Value = (decimal)value.Size;
                    this.numOutlineWidth.Value = (decimal)value.Outline.Width;
                    this.cmdFillColor.Color = value.FillColor;
                    this.CmdBorderColor.Color = value.Outline.Color;
                    this.cboType.SelectedIndex = (int)value.Style;
                    this.cboType.Invalidate();
                }

            }
            // Builds a new SymbolObject from the controls on every read and caches it in m_symbol,
            // which TitleText_TextChanged later assigns to series.
            get
            {
                this.m_symbol = new SymbolObject();
                this.m_symbol.Style = (SymbolStyle)this.cboType.SelectedIndex;
                this.m_symbol.Size = (float)this.numSymbSize.Value;
                this.m_symbol.Outline.Color = this.CmdBorderColor.Color;
                this.m_symbol.Outline.Width = (float)this.numOutlineWidth.Value;
                this.m_symbol.FillColor = this.cmdFillColor.Color;

                return m_symbol;
            }
        }
        /// <summary>
        /// Gets or sets the line style.
        /// </summary>
        /// <value>The line style.</value>
        public Pen Style
        {
            // Pushes a pen's colour, dash style and width into the line controls.
            set
            {
                if (value != null)
                {
                    this.cmdLineColor.Color = value.Color;
                    this.cboStyle.SelectedIndex = (int)value.DashStyle;
                    numLineWidth.Value = (decimal)value.Width;
                    this.cboStyle.Invalidate();
                }
            }
            // Creates a new Pen on every read and caches it in m_pen, replacing the previous
            // reference.
            get
            {
                this.m_pen = new Pen(Color.Blue, 1);
                this.m_pen.Color = this.cmdLineColor.Color;
                this.m_pen.DashStyle = (DashStyle)this.cboStyle.SelectedIndex;
                this.m_pen.Width = (float)this.numLineWidth.Value;
                return m_pen;
            }
        }
        #region Symbol Point Properties
        /// <summary>
        /// Writes into each selected series' existing Symbol object, so a series must already have
        /// a Symbol.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this._bInit == true)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                    this.series.Symbol.Style = (SymbolStyle)this.cboType.SelectedIndex;
            }
        }
        /// <summary>
        /// Repaints the symbol combo so its preview uses the new fill colour, then updates each
        /// selected series' symbol.
        /// </summary>
        private void cmdFillColor_ColorChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            this.cboType.Invalidate();
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (series != null)
                    this.series.Symbol.FillColor = this.cmdFillColor.Color;
            }
        }
        /// <summary>
        /// Repaints the symbol combo so its preview uses the new border colour, then updates each
        /// selected series' symbol outline.
        /// </summary>
        private void CmdBorderColor_ColorChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            this.cboType.Invalidate();
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (series != null)
                    this.series.Symbol.Outline.Color = this.CmdBorderColor.Color;
            }
        }
        /// <summary>
        /// Repaints the symbol combo so its preview uses the new size, then updates each selected
        /// series' symbol size.
        /// </summary>
        private void numSymbSize_ValueChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            this.cboType.Invalidate();
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (series != null)
                    this.series.Symbol.Size = (float)this.numSymbSize.Value;
            }
        }
        /// <summary>
        /// Repaints the symbol combo so its preview uses the new border width, then updates each
        /// selected series' symbol outline width.
        /// </summary>
        private void numOutlineWidth_ValueChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            this.cboType.Invalidate();
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (series != null)
                    this.series.Symbol.Outline.Width = (float)this.numOutlineWidth.Value;
            }
        }
        private void cmdFillColor_Load(object sender, EventArgs e)
        {
        }
        private void CmdBorderColor_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Owner-draws each symbol style with the current colours. The item index is passed as the
        /// style number, and the text starts after the sample.
        /// </summary>
        private void cboType_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            e.DrawBackground();
            Rectangle b = e.Bounds;
            float num = (float)this.numSymbSize.Value;
            SolidBrush solidBrush = new SolidBrush(this.cmdFillColor.Color);
            // Size is capped at 20 and outline width at 5 so the sample fits the row. Example:
            // size 9 puts the shape centre 4.5 px in, and the text starts at Left + 20.
            if (num > 20)
                num = 20;
            float num2 = (float)((this.numOutlineWidth.Value > 5) ? 5 : this.numOutlineWidth.Value);
           
            using (Pen outlinePen = new Pen(this.CmdBorderColor.Color, num2))
                SymbolShape.DrawShape(e.Graphics, outlinePen, solidBrush, e.Index, b.Left + num / 2.0f, b.Top + num / 2.0f, num);
            solidBrush.Dispose();
            System.Windows.Forms.ComboBox lb = (System.Windows.Forms.ComboBox)sender;
            using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(lb.Items[e.Index].ToString(), e.Font, textBrush, e.Bounds.Left + 2 * ((int)num + 1), e.Bounds.Top + 2);
            e.DrawFocusRectangle();
        }
        #endregion
        #region LinestylePoints Properties events
        /// <summary>
        /// Changes the colour of each selected series' existing LineStyle pen; the style combo is
        /// repainted first so its samples use the new colour.
        /// </summary>
        private void Color_ColorChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            this.cboStyle.Invalidate();
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (series != null)
                    series.LineStyle.Color = cmdLineColor.Color;
            }
        }
        /// <summary>
        /// Changes the width of each selected series' existing LineStyle pen; the style combo is
        /// repainted so its samples use the new width.
        /// </summary>
        private void numLineWidth_ValueChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            this.cboStyle.Invalidate();
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (series != null)
                    series.LineStyle.Width = (float)this.numLineWidth.Value;
            }
        }
        private void cboStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            this.cboStyle.Invalidate();
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                // SelectedIndex is -1 while nothing is chosen, and that value is not cast to a
                // DashStyle.
                if (series != null && this.cboStyle.SelectedIndex >= 0)
                    series.LineStyle.DashStyle = (DashStyle)this.cboStyle.SelectedIndex;
            }
        }
        private void cmdLineColor_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Draws a sample line in the left half of the row and the item text in the right half.
        /// Example: a 200 px row draws the line from x 2 to 100 at mid-height and the text from x
        /// 100.
        /// </summary>
        private void cboStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            int index = e.Index;
            if (index < 0)
                return;
            Rectangle newBound = e.Bounds;
            int newLeft = (e.Bounds.Width / 2);
            int _top = newBound.Top + newBound.Height / 2;
            newBound.Width = newLeft;
            System.Windows.Forms.ComboBox lb = (System.Windows.Forms.ComboBox)sender;
            e.DrawBackground();
            if (index >= 0)
            {
                Pen p = new Pen(cmdLineColor.Color, 1);
                p.Width = (float)this.numLineWidth.Value;
                // The item index is used as the DashStyle, which relies on the item order set in
                // InitForm.
                p.DashStyle = (DashStyle)index;
                e.Graphics.DrawLine(p, newBound.Left + 2, _top, newLeft, _top);
                p.Dispose();
            }
            newBound.Offset(newLeft, 0);
            e.Graphics.DrawString(lb.Items[index].ToString(), lb.Font, Brushes.Black, newBound);
            e.DrawFocusRectangle();
        }
        #endregion
        /// <summary>
        /// Wired to chkSkipSymb. The enable lines run before the guard, so the skip-count controls
        /// follow the checkbox even when ReadProperties sets it.
        /// </summary>
        private void NSymbSkip_ValueChanged(object sender, EventArgs e)
        {
            numSkipPts.Enabled = chkSkipSymb.Checked;
            lblSkipPts.Enabled = chkSkipSymb.Checked;
            if (_bInit)
                return;           
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (series != null)
                {
                    series.IsSkipSymb = chkSkipSymb.Checked;
                }
            }
        }
        /// <summary>
        /// Stores the skip count in each selected series; the value was already clamped to the
        /// point count by ReadProperties.
        /// </summary>
        private void numSkipPts_ValueChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (series != null)
                {
                    series.SkipPoints = (int)numSkipPts.Value;                    
                }
            }
        }
        #region Menu Events
        /// <summary>
        /// Applies the operator with the given value to the X or Y values of the points
        /// </summary>
        /// <param name="m_series"></param>
        /// <param name="opt"></param>
        /// <param name="value"></param>
        public static void MathManipulation(EFDCSeries m_series, MathOperator opt, double value, bool bYVal)
        {
            // An empty series returns before the cursor changes.
            if (m_series.Points.Count == 0)
                return;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                double val;
                for (int k = 0; k < m_series.Points.Count; k++)
                {
                    // The coordinate is read by formatting it and parsing it back with ParseDbl,
                    // whose second argument is passed as 0.
                    if (bYVal)
                        val = Utilities.ParseDbl(m_series.Points[k].Y.ToString(),0,"");
                    else
                        val = Utilities.ParseDbl(m_series.Points[k].X.ToString(), 0, "");

                    // Every operator leaves points equal to the series' InvalidFlag unchanged.
                    // Example: InvalidFlag -999, Y values [2, -999, 4] and Addition 1 give [3,
                    // -999, 5]. Division by 0 produces infinity for the valid points.
                    switch (opt)
                    {
                        case MathOperator.Assignment:
                            if (val != m_series.InvalidFlag)
                                val = value;
                            break;
                        case MathOperator.Addition:

                            if (val != m_series.InvalidFlag)
                                val += value;
                            break;
                        case MathOperator.Subtraction:
                            if (val != m_series.InvalidFlag)
                                val -= value;
                            break;
                        case MathOperator.Multiply:
                            if (val != m_series.InvalidFlag)
                                val *= value;
                            break;
                        case MathOperator.Division:
                            if (val != m_series.InvalidFlag)
                                val /= value;
                            break;

                    }
                    // Each point is replaced by a new DataPoint that keeps the other coordinate
                    // unchanged.
                    if(bYVal)
                        m_series.Points[k] = new DataPoint(m_series.Points[k].X, val);
                    else
                        m_series.Points[k] = new DataPoint(val, m_series.Points[k].Y); 
                }
                    // Recomputes the series' range so ReadProperties shows the new extremes; any
                    // exception skips this, is swallowed, and the cursor is still reset.
                    m_series.UpdateMinMax();
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Wired to the five Y buttons; the button Tag selects the operator, and mathOp1 supplies
        /// the operand, which ParseDbl is called on with 0 as its second argument.
        /// </summary>
        private void tsbApplyAssignment_Click(object sender, EventArgs e)
        {
            if (_bInit)
                return;

            MathOperator opt= (MathOperator )Convert.ToInt32(((ToolStripButton)sender).Tag);
            try
            {
                double val = Utilities.ParseDbl(mathOp1.Text, 0, "");
                for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
                {                    
                    series = this.m_series[this.lstSeries.SelectedIndices[i]];
                    if (this.series != null && this.lstSeries.SelectedIndex >= 0)
                        MathManipulation(series, opt, val, true);                   
                }
                // Reloads the focused series with the guard raised so the new range and point
                // count show without writing back.
                if (this.lstSeries.SelectedIndex >= 0)
                {
                    _bInit = true;
                    this.ReadProperties(this.m_series[this.lstSeries.SelectedIndex]);
                    _bInit = false;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Wired to the five X buttons; same steps as the Y handler, using mathOp12 and passing
        /// false so X values change.
        /// </summary>
        private void tsbApplyMultiplier_Click(object sender, EventArgs e)
        {
            if (_bInit)
                return;

            MathOperator opt = (MathOperator)Convert.ToInt32(((ToolStripButton)sender).Tag);
            try
            {
                double val = Utilities.ParseDbl(mathOp12.Text, 0, "");
                for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
                {
                    series = this.m_series[this.lstSeries.SelectedIndices[i]];
                    if (this.series != null && this.lstSeries.SelectedIndex >= 0)
                        MathManipulation(series, opt, val,false);
                }
                // As in the Y handler, the refresh here is gated on the list selection.
                if (this.lstSeries.SelectedIndex >= 0)
                {
                    _bInit = true;
                    this.ReadProperties(this.m_series[this.lstSeries.SelectedIndex]);
                    _bInit = false;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shows the X toolbar when Transform is chosen; both radio buttons are hidden in the
        /// designer.
        /// </summary>
        private void rbTranform_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;

            if (rbTranform.Checked)
                tsCalibTools.Visible = true;
        }

        /// <summary>
        /// Hides the X toolbar when Arithmetic is chosen.
        /// </summary>
        private void rbArithmetic_CheckedChanged(object sender, EventArgs e)
        {
            if (_bInit)
                return;

            if (rbArithmetic.Checked)
                tsCalibTools.Visible = false;

        }
        /// <summary>
        /// Loads a template into the series by position: series i reads the key group "Series" + (i
        /// + 1) from the "Plot Template" section.
        /// </summary>
        private void cmdLoadPlot_Click(object sender, EventArgs e)
        {

            if (_bInit)
                return;
            try
            {
                System.Windows.Forms.OpenFileDialog FileDialog = new System.Windows.Forms.OpenFileDialog();
                FileDialog.Filter = "Plot Template File (*.plt)|*.plt";
                FileDialog.Title = "Load Plot File";
                FileDialog.InitialDirectory = FolderSettings.GetWorkingFolder("");
                FileDialog.ShowDialog(this);
                // The dialog result is not checked; a cancelled dialog leaves FileName empty, and
                // that skips loading.
                if (FileDialog.FileName != "")
                {

                    using (IniFile ini = new IniFile(FileDialog.FileName))
                    {
                        for (int i = 0; i < this.m_series.Count; i++)
                        {
                            m_series[i].ReadIniFile(ini, "Plot Template", "Series" + (i + 1).ToString(), false);
                        }
                    }
                }
            }
            catch (System.Exception ex )
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // The rebind runs even after an error, so the list always redraws titles from the
            // current copies.
            this.lstSeries.DataSource = null;
            this.lstSeries.DataSource = this.m_series;
        }
            /// <summary>
            /// Saves the template as one "[Plot Template]" header followed by one block per series,
            /// named Series1, Series2 and so on in list order, the same names the load handler
            /// reads.
            /// </summary>
            private void cmdSavePlot_Click(object sender, EventArgs e)
        {
            if (_bInit)
                return;

            try
            {
                System.Windows.Forms.SaveFileDialog FileDialog = new System.Windows.Forms.SaveFileDialog();
                FileDialog.Filter = "Plot Template File (*.plt)|*.plt";
                FileDialog.Title = "Save";
                FileDialog.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "EFDC Input Files");
                FileDialog.ShowDialog(this);
                string NAME = "Plot Template";
                if (FileDialog.FileName != "")
                {
                    // The working folder is updated before writing; a write failure is reported by
                    // the inner catch, and a dialog failure by the outer one.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(FileDialog.FileName));
                    try
                    {
                        using (StreamWriter sw = new System.IO.StreamWriter(FileDialog.FileName))
                        {
                            sw.WriteLine("[" + NAME + "]");
                            for (int i = 0; i < this.m_series.Count; i++)
                            {
                                m_series[i].WriteIniFile(sw, "Series" + (i + 1).ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonLib.ShowReadWriteFileError(FileDialog.FileName, ex, true);
                    }
                }
            }
            catch (Exception ex1)
            {
                System.Windows.Forms.MessageBox.Show(ex1.Message, "Error", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
        #region ToolStrip events
        /// <summary>
        /// Deletes the selected series. Objects are collected before removal because removing by
        /// index would shift later indices; for example, deleting positions 1 and 2 in that order
        /// would remove the old position 3.
        /// </summary>
        private void tscCDelete_Click(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            List<EFDCSeries> o = new List<EFDCSeries>();
            for (int i = 0; i < lstSeries.SelectedIndices.Count; i++)
            {
                o.Add(m_series[lstSeries.SelectedIndices[i]]);
            }
            foreach (EFDCSeries es in o)
            {
                m_series.Remove(es);
            }
            this.lstSeries.DataSource = null;
            this.lstSeries.DataSource = this.m_series;
        }
        /// <summary>
        /// Moves each selected series up one place, in ascending index order, then reselects the
        /// items where they ended up.
        /// </summary>
        private void cmdMoveup_Click(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            int[] indices = new int[this.lstSeries.SelectedIndices.Count];
            for (int i = 0; i < indices.Length; i++)
                indices[i] = this.lstSeries.SelectedIndices[i];
            EFDCSeries[] picked = new EFDCSeries[indices.Length];
            for (int i = 0; i < indices.Length; i++)
                picked[i] = m_series[indices[i]];
            for (int i = 0; i < indices.Length; i++)
            {
                var items = picked[i];
                indices[i] = m_series.IndexOf(items);
                m_series.Remove(items);
                // A series already at the top wraps to the bottom. Example: 4 series with the
                // first selected; after removal 3 remain, the index becomes 4, and it is inserted
                // at 3, which is last.
                if (indices[i] < 1)
                    indices[i] = m_series.Count + 1;
                m_series.Insert(indices[i] - 1, items);
                indices[i] = indices[i] - 1;
            }
            // Positions are recomputed from the objects because later moves can shift items that
            // were placed earlier.
            for (int i = 0; i < indices.Length; i++)
                indices[i] = m_series.IndexOf(picked[i]);


            this.lstSeries.DataSource = null;
            this.lstSeries.DataSource = this.m_series;
            this.lstSeries.ClearSelected();
            this.lstSeries.SelectionMode = SelectionMode.MultiExtended;
            for (int i = 0; i < indices.Length; i++)
                this.lstSeries.SelectedIndices.Add(indices[i]);
        }
        /// <summary>
        /// Moves each selected series down one place, in descending index order so lower picks do
        /// not disturb higher ones, then reselects them.
        /// </summary>
        private void cmdMovedown_Click(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            int[] indices = new int[this.lstSeries.SelectedIndices.Count];
            for (int i = 0; i < indices.Length; i++)
                indices[i] = this.lstSeries.SelectedIndices[i];
            EFDCSeries[] picked = new EFDCSeries[indices.Length];
            for (int i = 0; i < indices.Length; i++)
                picked[i] = m_series[indices[i]];
            for (int i = indices.Length - 1; i >= 0; i--)
            {
                var items = picked[i];
                indices[i] = m_series.IndexOf(items);
                m_series.Remove(items);
                // A series already at the bottom wraps to the top. Example: 4 series with the last
                // selected; after removal 3 remain, 3 >= 3 sets -1, and it is inserted at 0.
                if (indices[i] >= m_series.Count)
                    indices[i] = -1;
                m_series.Insert(indices[i] + 1, items);
                indices[i] = indices[i] + 1;
            }
            for (int i = 0; i < indices.Length; i++)
                indices[i] = m_series.IndexOf(picked[i]);
            this.lstSeries.DataSource = null;
            this.lstSeries.DataSource = this.m_series;
            this.lstSeries.ClearSelected();
            this.lstSeries.SelectionMode = SelectionMode.MultiExtended;
           
            for (int i = 0; i < indices.Length; i++)
                this.lstSeries.SelectedIndices.Add(indices[i]);
        }
        #endregion

        /// <summary>
        /// Opens the legend dialog on the working copy m_legend, so changes reach the chart only
        /// through cmdOK_Click.
        /// </summary>
        private void cmdLegend_Click(object sender, EventArgs e)
        {
            if (_bInit)
                return;
            frmChartLegend frm = new frmChartLegend(m_legend);
            Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs an FFT filter on each selected series and appends one new series per result.
        /// Unparsable width text becomes 0; filter type 1 is IIR and 2 is Ideal.
        /// </summary>
        private void cmdFilter_Click(object sender, EventArgs e)
        {
            double minWidth;
            double.TryParse(txtWidth.Text, out minWidth);
            int filterType = IIR_radioButton.Checked ? 1 : 2;
            bool isModified = false;
            for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
            {
                series = this.m_series[this.lstSeries.SelectedIndices[i]];
                if (this.series != null)
                {
                    int n = series.Points.Count;
                    double[] X = new double[n];
                    double[] Y = new double[n];
                    double[] Xnew = null;
                    double[] Ynew = null;
                    for (int j = 0; j < n; j++)
                    {
                        X[j] = series.Points[j].X;
                        Y[j] = series.Points[j].Y;
                    }

                    // FFTFilter returns its result through the out arrays; a null or empty Ynew
                    // adds nothing for that series.
                    new FFTFilter(X, Y, minWidth, filterType, out Xnew, out Ynew);

                    if (Ynew != null && Ynew.Length > 0)
                    {
                        EFDCSeries new_series = new EFDCSeries(series.Parent);
                        new_series.Parent = series.Parent;
                       
                        // The new title is the source title followed by the filter kind and the
                        // raw width text.
                        new_series.Title = string.Format("{0}{1}{2}", series.Title, (IIR_radioButton.Checked ? " IIR(" : " Ideal("), txtWidth.Text);
                        new_series.ShowLine = true;
                        for (int j = 0; j < Ynew.Length; j++)
                        {
                            // Points with an infinite or NaN X, or a NaN Y, are dropped before the
                            // values are narrowed to float.
                            if (double.IsInfinity(Xnew[j]) || double.IsNaN(Xnew[j]) || double.IsNaN(Ynew[j]))
                                continue;
                            new_series.Add((float)Xnew[j], (float)Ynew[j]);
                        }
                        m_series.Add(new_series);
                        isModified = true;
                    }

                }
            }
            // The list is rebound only when at least one series was added, using a BindingSource
            // as the constructor does.
            if (isModified)
            {
                this.lstSeries.DataSource = null;
                this.lstSeries.DataSource = new BindingSource(this.m_series, null);
            }

        }
        /// <summary>
        /// Computes a magnitude spectrum against period for up to 2 * count leading points. T and
        /// Pyy stay null on empty input or when RealFFT2 reports a nonzero status in b.
        /// </summary>
        private void Process(EFDCSeries series, int count, out double[] T, out double[] Pyy)
        {
            T = null;
            Pyy = null;
            if (series == null || series.Points == null || series.Points.Count == 0)
                return;
            byte b = 0;
            int n;
            n = 2 * count;
            if (n > series.Points.Count)
                n = series.Points.Count;

            double[] yimag = null;

            double[] yreal = new double[n];
            double lastX = 0;
            double SumdeltaX = 0;
            for (int i = 0; i < n; i++)
            {
                yreal[i] = series.Points[i].Y;
                if (i > 0)
                    SumdeltaX += series.Points[i].X - lastX;
                lastX = series.Points[i].X;
            }
            // The sample interval is the mean X spacing. Example: X values 0, 10, 20, 30 give
            // SumdeltaX 30, an interval of 10 and a sample rate of 0.1.
            double interval = SumdeltaX / (n - 1);
            double samplefreq = 1 / interval;
            double deltaFreq=1/((double)n);
            AnalysisFFT fft = new AnalysisFFT();
            fft.RealFFT2(n, false, ref yreal, ref yimag, ref b);
           

            if (b == 0)
            {                
                count = yreal.Length;
                T = new double[count];
                Pyy = new double[count];
                for (int i = 0; i < count; i++)
                {
                    // The frequency of bin i is i * samplefreq / n. Example: n = 4 and samplefreq
                    // 0.1 give 0.025 for bin 1, so a period of 40.
                    double freq = i*samplefreq* deltaFreq;
                    T[i] =1/freq;
                    Pyy[i] = Math.Sqrt(yreal[i] * yreal[i] + yimag[i] * yimag[i]);
                }
            }
            
            // The message box is shown whether or not the transform succeeded, and it includes the
            // status byte.
            MessageBox.Show(string.Format("SumdeltaX = {0}sec \nFrequency Sampling Rate = {1}Hz \n{2}", interval, samplefreq, b));
        }
        /// <summary>
        /// Shows the help and cancels the event so the title-bar help button does not switch to the
        /// help cursor.
        /// </summary>
        private void Chart_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
            e.Cancel = true;
        }
        /// <summary>
        /// Handles F1 for the form; marking it handled stops the request from going on to the
        /// parent.
        /// </summary>
        private void Control_Help(object sender, HelpEventArgs e)
        {
            // no more extra window popping up                  
            Control p = (Control)sender;
            CommonLib.ShowHelp(this);
            e.Handled = true; // not calling parent's help event
        }

        private void lblOutlineWidth_Click(object sender, EventArgs e)
        {
        }

        private void lblSkipPts_Click(object sender, EventArgs e)
        {
        }

        private void lblBorderColor_Click(object sender, EventArgs e)
        {
        }

        private void lblFillColor_Click(object sender, EventArgs e)
        {
        }

        private void lblSymbolType_Click(object sender, EventArgs e)
        {
        }

        private void lblLineColor_Click(object sender, EventArgs e)
        {
        }

        private void lblLineStyle_Click(object sender, EventArgs e)
        {
        }

        private void lblPenIndex_Click(object sender, EventArgs e)
        {
        }

        private void lblYRange_Click(object sender, EventArgs e)
        {
        }

        private void lblXRange_Click(object sender, EventArgs e)
        {
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
        }

        private void lblPoints_Click(object sender, EventArgs e)
        {
        }

        private void lblLineWidth_Click(object sender, EventArgs e)
        {
        }

        private void lblInvalid_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles between selecting every item and clearing the selection. It follows its own
        /// flag, not the list's current state, so the first call after a manual full selection
        /// selects again.
        /// </summary>
        private void Ctrl_A(object sender, EventArgs e)
        {
            if (!bMemSelect)
            {
                for (int i = 0; i < this.lstSeries.Items.Count; i++)
                    this.lstSeries.SelectedIndices.Add(i);

            }
            else
                this.lstSeries.ClearSelected();

            bMemSelect = !bMemSelect;
        }

        /// <summary>
        /// Shortcuts fire only when Control is the sole modifier, so Ctrl+Shift+A is ignored; F2
        /// needs no modifier.
        /// </summary>
        private void lstSeries_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.A:
                    if (e.Modifiers == Keys.Control)
                        Ctrl_A(sender, e);
                    break;
                case Keys.H:
                case Keys.R:
                    if (e.Modifiers == Keys.Control)
                        btnSearchNext_Click(sender, e);
                    break;
                case Keys.S:
                    if (e.Modifiers == Keys.Control)
                        enterStringsAfter(sender, e);
                    break;
                case Keys.F2:
                    string Txt = "Keyboard Command:\n";
                    Txt += " Ctrl+A = Select ALL\n";
                    Txt += " Ctrl+H = Replace\n";
                    Txt += " Ctrl+R = Replace\n";
                    Txt += " Ctrl+P = Insert Strings before Titles\n";
                    Txt += " Ctrl+S = Add Strings after Titles\n";
                    if (isCalibrationTool)
                    {
                        Txt += " Right Click = Series Menu\n";
                        Txt += " Enter in Title = Rename Selected Series\n";
                        Txt += " F2 = Keyboard Command\n";
                    }
                    MessageBox.Show(Txt, "Keyboard Command");
                    break;
                case Keys.P:
                    if (e.Modifiers == Keys.Control)
                        enterStringsBefore(sender, e);
                    break;
            }
        }

        /// <summary>
        /// An empty title box leaves the previously captured text in place.
        /// </summary>
        private void txtTitle_Enter(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtTitle.Text))
                Text_org = txtTitle.Text.Trim();
        }

        private void tsmiOptions_Click(object sender, EventArgs e)
        {
            if (_bInit)
                return;
        }
        /// <summary>
        /// Disposes the designer container, which holds the context menu and toolTip1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Find Replace
        /// <summary>
        /// Search and Replace !!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchNext_Click(object sender, EventArgs e)
        {
            // Runs the replace dialog on the list box itself, then rebinds so changed titles
            // redraw, restoring the selection by index.
            if (this._bInit)
                return;

            using (frmReplace frm = new frmReplace(this.lstSeries))
                frm.ShowDialog();
            int[] indices = new int[this.lstSeries.SelectedIndices.Count];
            for (int i = 0; i < indices.Length; i++)
                indices[i] = this.lstSeries.SelectedIndices[i];

            lstSeries.DataSource = null;
            lstSeries.DataSource = this.m_series;
            lstSeries.ClearSelected();
            lstSeries.SelectionMode = SelectionMode.MultiExtended;

            for (int i = 0; i < indices.Length; i++)
                lstSeries.SelectedIndices.Add(indices[i]);
        }

        /// <summary>
        /// Insert Titles Before !
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void enterStringsBefore(object sender, EventArgs e)
        {
            // Prepends the entered text to each selected title. Example: "A_" and "Flow" give
            // "A_Flow". Cancelling leaves the titles unchanged.
            InputBoxResult result = InputBox.Show("Strings to be Inserted", "Insert Strings", "");
            if (result.ReturnCode == DialogResult.OK)
            {
                int[] indices = new int[this.lstSeries.SelectedIndices.Count];
                for (int i = 0; i < indices.Length; i++)
                    indices[i] = this.lstSeries.SelectedIndices[i];
                for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
                {
                    this.m_series[indices[i]].Title = result.Text + this.m_series[indices[i]].Title;
                }
                lstSeries.DataSource = null;
                lstSeries.DataSource = this.m_series;
                lstSeries.ClearSelected();
                lstSeries.SelectionMode = SelectionMode.MultiExtended;

                for (int i = 0; i < indices.Length; i++)
                    lstSeries.SelectedIndices.Add(indices[i]);

            }
        }

        /// <summary>
        /// Insert Titles After !
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void enterStringsAfter(object sender, EventArgs e)
        {
            // Appends the entered text to each selected title. Example: "Flow" and "_obs" give
            // "Flow_obs".
            InputBoxResult result = InputBox.Show("Strings to be Added", "Add Strings", "");
            if (result.ReturnCode == DialogResult.OK)
            {
                int[] indices = new int[this.lstSeries.SelectedIndices.Count];
                for (int i = 0; i < indices.Length; i++)
                    indices[i] = this.lstSeries.SelectedIndices[i];
                for (int i = 0; i < this.lstSeries.SelectedIndices.Count; i++)
                {                   
                    this.m_series[indices[i]].Title = this.m_series[indices[i]].Title + result.Text;

                }
                lstSeries.DataSource = null;
                lstSeries.DataSource = this.m_series;
                lstSeries.ClearSelected();
                lstSeries.SelectionMode = SelectionMode.MultiExtended;

                for (int i = 0; i < indices.Length; i++)
                    lstSeries.SelectedIndices.Add(indices[i]);

            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Container for components that need disposal, such as the context menu and toolTip1;
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ListBox lstSeries;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblXRange;
        private System.Windows.Forms.TextBox txtXmin;
        private System.Windows.Forms.TextBox txtXmax;
        private System.Windows.Forms.TextBox txtYmax;
        private System.Windows.Forms.TextBox txtYmin;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.GroupBox grpStyle;
        private System.Windows.Forms.Button cmdMoveup;
        private System.Windows.Forms.Button cmdMovedown;
        private System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.Label lblPoints;
        private System.Windows.Forms.Label lblYRange;
        private System.Windows.Forms.TextBox txtPoints;
        private System.Windows.Forms.ToolStrip tsCalibTools;
        private System.Windows.Forms.ToolStripLabel tslXValue;
        private System.Windows.Forms.ToolStripTextBox mathOp12;
        private System.Windows.Forms.ToolStripButton tsbAssignX;
        private System.Windows.Forms.ToolStripButton tsbAddX;
        private System.Windows.Forms.ToolStripButton tsbSubtractX;
        private System.Windows.Forms.ToolStripButton tsbMultiplyX;
        private System.Windows.Forms.ToolStripButton tsbDivideX;
        private System.Windows.Forms.ToolStrip tsYTools;
        private System.Windows.Forms.ToolStripLabel tslYValue;
        private System.Windows.Forms.ToolStripTextBox mathOp1;
        private System.Windows.Forms.ToolStripButton tsbAssignY;
        private System.Windows.Forms.ToolStripButton tsbAddY;
        private System.Windows.Forms.ToolStripButton tsbSubtractY;
        private System.Windows.Forms.ToolStripButton tsbMultiplyY;
        private System.Windows.Forms.ToolStripButton tsbDivideY;
        private System.Windows.Forms.RadioButton rbTranform;
        private System.Windows.Forms.RadioButton rbArithmetic;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.GroupBox grpYAxis;
        private System.Windows.Forms.RadioButton rbrighten;
        private System.Windows.Forms.RadioButton rbleften;
        private System.Windows.Forms.CheckBox chkShowBar;
        private System.Windows.Forms.CheckBox chkshow;
        private System.Windows.Forms.GroupBox grpXAxis;
        private System.Windows.Forms.RadioButton rbbottomen;
        private System.Windows.Forms.RadioButton rbtopen;
        private System.Windows.Forms.TextBox txtInvalidMarker;
        private System.Windows.Forms.Label lblInvalid;
        private System.Windows.Forms.TabPage tabMath;
        private System.Windows.Forms.ContextMenuStrip cmsSeries;
        private System.Windows.Forms.ToolStripMenuItem tsmiLoadPlot;
        private System.Windows.Forms.ToolStripMenuItem tsmiSavePlot;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.Button cmdLegend;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblPenIndex;
        private System.Windows.Forms.TextBox txtPenIndex;
        private System.Windows.Forms.NumericUpDown numSkipPts;
        private System.Windows.Forms.CheckBox chkSkipSymb;
        private System.Windows.Forms.Label lblSkipPts;
        private System.Windows.Forms.GroupBox grpLine;
        private ColorBox cmdLineColor;
        private System.Windows.Forms.ComboBox cboStyle;
        private System.Windows.Forms.Label lblLineStyle;
        private System.Windows.Forms.NumericUpDown numLineWidth;
        private System.Windows.Forms.Label lblLineWidth;
        private System.Windows.Forms.Label lblLineColor;
        private System.Windows.Forms.GroupBox grpSymbol;
        private ColorBox CmdBorderColor;
        private ColorBox cmdFillColor;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblSymbolType;
        private System.Windows.Forms.NumericUpDown numOutlineWidth;
        private System.Windows.Forms.NumericUpDown numSymbSize;
        private System.Windows.Forms.Label lblOutlineWidth;
        private System.Windows.Forms.Label lblSymbSize;
        private System.Windows.Forms.Label lblFillColor;
        private System.Windows.Forms.Label lblBorderColor;
        private System.Windows.Forms.CheckBox chkshowline;
        private System.Windows.Forms.CheckBox chkshowsymbol;
        private System.Windows.Forms.Button cmdLoadPlot;
        private System.Windows.Forms.Button cmdSavePlot;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.TabPage tabFilter;
        private System.Windows.Forms.Button cmdFilter;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.RadioButton Ideal_radioButton;
        private System.Windows.Forms.RadioButton IIR_radioButton;
        private System.Windows.Forms.CheckBox chkBoxWhisker;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiInsertBefore;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddAfter;
        private System.Windows.Forms.ToolStripMenuItem tsmiReplace;
        private System.Windows.Forms.CheckBox chkUpdatefromAxis;
        private System.Windows.Forms.ToolStripMenuItem tsmiOptions;

        /// <summary>
        /// Builds and wires the controls. The X buttons call tsbApplyMultiplier_Click and the Y
        /// buttons call tsbApplyAssignment_Click, each carrying an operator number in its Tag.
        /// chkSkipSymb is wired to NSymbSkip_ValueChanged, and IIR is the default filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEFDCSeries));
            this.lbTitle = new System.Windows.Forms.Label();
            this.lstSeries = new System.Windows.Forms.ListBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblXRange = new System.Windows.Forms.Label();
            this.txtXmin = new System.Windows.Forms.TextBox();
            this.txtXmax = new System.Windows.Forms.TextBox();
            this.txtYmax = new System.Windows.Forms.TextBox();
            this.txtYmin = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpStyle = new System.Windows.Forms.GroupBox();
            this.chkshowline = new System.Windows.Forms.CheckBox();
            this.chkshowsymbol = new System.Windows.Forms.CheckBox();
            this.grpSymbol = new System.Windows.Forms.GroupBox();
            this.CmdBorderColor = new ColorBox();
            this.lblSkipPts = new System.Windows.Forms.Label();
            this.numOutlineWidth = new System.Windows.Forms.NumericUpDown();
            this.lblOutlineWidth = new System.Windows.Forms.Label();
            this.cmdFillColor = new ColorBox();
            this.numSkipPts = new System.Windows.Forms.NumericUpDown();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.chkSkipSymb = new System.Windows.Forms.CheckBox();
            this.lblSymbolType = new System.Windows.Forms.Label();
            this.numSymbSize = new System.Windows.Forms.NumericUpDown();
            this.lblSymbSize = new System.Windows.Forms.Label();
            this.lblFillColor = new System.Windows.Forms.Label();
            this.lblBorderColor = new System.Windows.Forms.Label();
            this.grpLine = new System.Windows.Forms.GroupBox();
            this.cmdLineColor = new ColorBox();
            this.cboStyle = new System.Windows.Forms.ComboBox();
            this.lblLineStyle = new System.Windows.Forms.Label();
            this.numLineWidth = new System.Windows.Forms.NumericUpDown();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.lblLineColor = new System.Windows.Forms.Label();
            this.cmdMoveup = new System.Windows.Forms.Button();
            this.cmdMovedown = new System.Windows.Forms.Button();
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.lblPenIndex = new System.Windows.Forms.Label();
            this.txtPenIndex = new System.Windows.Forms.TextBox();
            this.lblPoints = new System.Windows.Forms.Label();
            this.lblYRange = new System.Windows.Forms.Label();
            this.txtPoints = new System.Windows.Forms.TextBox();
            this.tsCalibTools = new System.Windows.Forms.ToolStrip();
            this.tslXValue = new System.Windows.Forms.ToolStripLabel();
            this.mathOp12 = new System.Windows.Forms.ToolStripTextBox();
            this.tsbAssignX = new System.Windows.Forms.ToolStripButton();
            this.tsbAddX = new System.Windows.Forms.ToolStripButton();
            this.tsbSubtractX = new System.Windows.Forms.ToolStripButton();
            this.tsbMultiplyX = new System.Windows.Forms.ToolStripButton();
            this.tsbDivideX = new System.Windows.Forms.ToolStripButton();
            this.tsYTools = new System.Windows.Forms.ToolStrip();
            this.tslYValue = new System.Windows.Forms.ToolStripLabel();
            this.mathOp1 = new System.Windows.Forms.ToolStripTextBox();
            this.tsbAssignY = new System.Windows.Forms.ToolStripButton();
            this.tsbAddY = new System.Windows.Forms.ToolStripButton();
            this.tsbSubtractY = new System.Windows.Forms.ToolStripButton();
            this.tsbMultiplyY = new System.Windows.Forms.ToolStripButton();
            this.tsbDivideY = new System.Windows.Forms.ToolStripButton();
            this.rbTranform = new System.Windows.Forms.RadioButton();
            this.rbArithmetic = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.chkBoxWhisker = new System.Windows.Forms.CheckBox();
            this.cmdLegend = new System.Windows.Forms.Button();
            this.grpYAxis = new System.Windows.Forms.GroupBox();
            this.rbrighten = new System.Windows.Forms.RadioButton();
            this.rbleften = new System.Windows.Forms.RadioButton();
            this.chkUpdatefromAxis = new System.Windows.Forms.CheckBox();
            this.chkShowBar = new System.Windows.Forms.CheckBox();
            this.chkshow = new System.Windows.Forms.CheckBox();
            this.grpXAxis = new System.Windows.Forms.GroupBox();
            this.rbbottomen = new System.Windows.Forms.RadioButton();
            this.rbtopen = new System.Windows.Forms.RadioButton();
            this.txtInvalidMarker = new System.Windows.Forms.TextBox();
            this.lblInvalid = new System.Windows.Forms.Label();
            this.tabMath = new System.Windows.Forms.TabPage();
            this.tabFilter = new System.Windows.Forms.TabPage();
            this.Ideal_radioButton = new System.Windows.Forms.RadioButton();
            this.IIR_radioButton = new System.Windows.Forms.RadioButton();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.cmdFilter = new System.Windows.Forms.Button();
            this.cmsSeries = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLoadPlot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSavePlot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInsertBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmdLoadPlot = new System.Windows.Forms.Button();
            this.cmdSavePlot = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.grpStyle.SuspendLayout();
            this.grpSymbol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOutlineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSkipPts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSymbSize)).BeginInit();
            this.grpLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLineWidth)).BeginInit();
            this.grpInfo.SuspendLayout();
            this.tsCalibTools.SuspendLayout();
            this.tsYTools.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grpYAxis.SuspendLayout();
            this.grpXAxis.SuspendLayout();
            this.tabMath.SuspendLayout();
            this.tabFilter.SuspendLayout();
            this.cmsSeries.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(19, 11);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(86, 17);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Series List:";
            // 
            // lstSeries
            // 
            this.lstSeries.FormattingEnabled = true;
            this.lstSeries.HorizontalScrollbar = true;
            this.lstSeries.ItemHeight = 16;
            this.lstSeries.Location = new System.Drawing.Point(19, 31);
            this.lstSeries.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lstSeries.Name = "lstSeries";
            this.lstSeries.ScrollAlwaysVisible = true;
            this.lstSeries.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSeries.Size = new System.Drawing.Size(284, 276);
            this.lstSeries.TabIndex = 1;
            this.toolTip1.SetToolTip(this.lstSeries, "Right Click for Series Menu, F2 for Keyboard Commands");
            this.lstSeries.SelectedIndexChanged += new System.EventHandler(this.lstSeries_SelectedIndexChanged);
            this.lstSeries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstSeries_KeyDown);
            this.lstSeries.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstSeries_MouseDown);
            this.lstSeries.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstSeries_MouseUp);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(8, 21);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(97, 25);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Title:";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(112, 21);
            this.txtTitle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(309, 22);
            this.txtTitle.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtTitle, "Press Enter to apply the Title to the Selected Series");
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            this.txtTitle.Enter += new System.EventHandler(this.txtTitle_Enter);
            this.txtTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTitle_KeyDown);
            this.txtTitle.Leave += new System.EventHandler(this.txtTitle_Leave);
            // 
            // lblXRange
            // 
            this.lblXRange.Location = new System.Drawing.Point(8, 57);
            this.lblXRange.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblXRange.Name = "lblXRange";
            this.lblXRange.Size = new System.Drawing.Size(97, 25);
            this.lblXRange.TabIndex = 4;
            this.lblXRange.Text = "X Range:";
            this.lblXRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblXRange.Click += new System.EventHandler(this.lblXRange_Click);
            // 
            // txtXmin
            // 
            this.txtXmin.Enabled = false;
            this.txtXmin.Location = new System.Drawing.Point(112, 57);
            this.txtXmin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtXmin.Name = "txtXmin";
            this.txtXmin.ReadOnly = true;
            this.txtXmin.Size = new System.Drawing.Size(148, 22);
            this.txtXmin.TabIndex = 5;
            // 
            // txtXmax
            // 
            this.txtXmax.Enabled = false;
            this.txtXmax.Location = new System.Drawing.Point(273, 57);
            this.txtXmax.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtXmax.Name = "txtXmax";
            this.txtXmax.ReadOnly = true;
            this.txtXmax.Size = new System.Drawing.Size(148, 22);
            this.txtXmax.TabIndex = 6;
            // 
            // txtYmax
            // 
            this.txtYmax.Enabled = false;
            this.txtYmax.Location = new System.Drawing.Point(273, 85);
            this.txtYmax.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtYmax.Name = "txtYmax";
            this.txtYmax.ReadOnly = true;
            this.txtYmax.Size = new System.Drawing.Size(148, 22);
            this.txtYmax.TabIndex = 9;
            // 
            // txtYmin
            // 
            this.txtYmin.Enabled = false;
            this.txtYmin.Location = new System.Drawing.Point(112, 85);
            this.txtYmin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtYmin.Name = "txtYmin";
            this.txtYmin.ReadOnly = true;
            this.txtYmin.Size = new System.Drawing.Size(148, 22);
            this.txtYmin.TabIndex = 8;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(581, 507);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 27);
            this.cmdOK.TabIndex = 35;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(689, 507);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 27);
            this.cmdCancel.TabIndex = 36;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // grpStyle
            // 
            this.grpStyle.Controls.Add(this.chkshowline);
            this.grpStyle.Controls.Add(this.chkshowsymbol);
            this.grpStyle.Controls.Add(this.grpSymbol);
            this.grpStyle.Controls.Add(this.grpLine);
            this.grpStyle.Location = new System.Drawing.Point(391, 167);
            this.grpStyle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpStyle.Name = "grpStyle";
            this.grpStyle.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpStyle.Size = new System.Drawing.Size(465, 327);
            this.grpStyle.TabIndex = 36;
            this.grpStyle.TabStop = false;
            this.grpStyle.Text = "Style";
            // 
            // chkshowline
            // 
            this.chkshowline.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkshowline.Location = new System.Drawing.Point(245, 14);
            this.chkshowline.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkshowline.Name = "chkshowline";
            this.chkshowline.Size = new System.Drawing.Size(199, 25);
            this.chkshowline.TabIndex = 8;
            this.chkshowline.Text = "Show Line";
            this.chkshowline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkshowline.UseVisualStyleBackColor = true;
            this.chkshowline.CheckedChanged += new System.EventHandler(this.chkshowline_CheckedChanged);
            // 
            // chkshowsymbol
            // 
            this.chkshowsymbol.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkshowsymbol.Location = new System.Drawing.Point(221, 124);
            this.chkshowsymbol.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkshowsymbol.Name = "chkshowsymbol";
            this.chkshowsymbol.Size = new System.Drawing.Size(223, 25);
            this.chkshowsymbol.TabIndex = 12;
            this.chkshowsymbol.Text = "Show Symbol";
            this.chkshowsymbol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkshowsymbol.UseVisualStyleBackColor = true;
            this.chkshowsymbol.CheckedChanged += new System.EventHandler(this.chkshowsymbol_CheckedChanged);
            // 
            // grpSymbol
            // 
            this.grpSymbol.Controls.Add(this.CmdBorderColor);
            this.grpSymbol.Controls.Add(this.lblSkipPts);
            this.grpSymbol.Controls.Add(this.numOutlineWidth);
            this.grpSymbol.Controls.Add(this.lblOutlineWidth);
            this.grpSymbol.Controls.Add(this.cmdFillColor);
            this.grpSymbol.Controls.Add(this.numSkipPts);
            this.grpSymbol.Controls.Add(this.cboType);
            this.grpSymbol.Controls.Add(this.chkSkipSymb);
            this.grpSymbol.Controls.Add(this.lblSymbolType);
            this.grpSymbol.Controls.Add(this.numSymbSize);
            this.grpSymbol.Controls.Add(this.lblSymbSize);
            this.grpSymbol.Controls.Add(this.lblFillColor);
            this.grpSymbol.Controls.Add(this.lblBorderColor);
            this.grpSymbol.Location = new System.Drawing.Point(8, 143);
            this.grpSymbol.Margin = new System.Windows.Forms.Padding(0, 0, 3, 2);
            this.grpSymbol.Name = "grpSymbol";
            this.grpSymbol.Padding = new System.Windows.Forms.Padding(0, 0, 3, 2);
            this.grpSymbol.Size = new System.Drawing.Size(433, 156);
            this.grpSymbol.TabIndex = 70;
            this.grpSymbol.TabStop = false;
            this.grpSymbol.Text = "Symbol";
            // 
            // CmdBorderColor
            // 
            this.CmdBorderColor.AnchorSize = new System.Drawing.Size(72, 26);
            this.CmdBorderColor.BackColor = System.Drawing.Color.White;
            this.CmdBorderColor.Color = System.Drawing.Color.White;
            this.CmdBorderColor.DockSide = DropDownControl.DockSideStyle.Left;
            this.CmdBorderColor.Location = new System.Drawing.Point(132, 86);
            this.CmdBorderColor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 4);
            this.CmdBorderColor.Name = "CmdBorderColor";
            this.CmdBorderColor.Size = new System.Drawing.Size(72, 26);
            this.CmdBorderColor.TabIndex = 16;
            this.CmdBorderColor.ColorChanged += new System.EventHandler(this.CmdBorderColor_ColorChanged);
            this.CmdBorderColor.Load += new System.EventHandler(this.CmdBorderColor_Load);
            // 
            // lblSkipPts
            // 
            this.lblSkipPts.Location = new System.Drawing.Point(211, 118);
            this.lblSkipPts.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSkipPts.Name = "lblSkipPts";
            this.lblSkipPts.Size = new System.Drawing.Size(151, 25);
            this.lblSkipPts.TabIndex = 10;
            this.lblSkipPts.Text = "Skip Points:";
            this.lblSkipPts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSkipPts.Click += new System.EventHandler(this.lblSkipPts_Click);
            // 
            // numOutlineWidth
            // 
            this.numOutlineWidth.DecimalPlaces = 1;
            this.numOutlineWidth.Location = new System.Drawing.Point(364, 85);
            this.numOutlineWidth.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numOutlineWidth.Name = "numOutlineWidth";
            this.numOutlineWidth.Size = new System.Drawing.Size(63, 22);
            this.numOutlineWidth.TabIndex = 17;
            this.numOutlineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numOutlineWidth.ValueChanged += new System.EventHandler(this.numOutlineWidth_ValueChanged);
            // 
            // lblOutlineWidth
            // 
            this.lblOutlineWidth.Location = new System.Drawing.Point(209, 85);
            this.lblOutlineWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOutlineWidth.Name = "lblOutlineWidth";
            this.lblOutlineWidth.Size = new System.Drawing.Size(152, 25);
            this.lblOutlineWidth.TabIndex = 60;
            this.lblOutlineWidth.Text = "Border Width:";
            this.lblOutlineWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblOutlineWidth.Click += new System.EventHandler(this.lblOutlineWidth_Click);
            // 
            // cmdFillColor
            // 
            this.cmdFillColor.AnchorSize = new System.Drawing.Size(71, 26);
            this.cmdFillColor.BackColor = System.Drawing.Color.White;
            this.cmdFillColor.Color = System.Drawing.Color.White;
            this.cmdFillColor.DockSide = DropDownControl.DockSideStyle.Left;
            this.cmdFillColor.Location = new System.Drawing.Point(132, 53);
            this.cmdFillColor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 4);
            this.cmdFillColor.Name = "cmdFillColor";
            this.cmdFillColor.Size = new System.Drawing.Size(71, 26);
            this.cmdFillColor.TabIndex = 14;
            this.cmdFillColor.ColorChanged += new System.EventHandler(this.cmdFillColor_ColorChanged);
            this.cmdFillColor.Load += new System.EventHandler(this.cmdFillColor_Load);
            // 
            // numSkipPts
            // 
            this.numSkipPts.Enabled = false;
            this.numSkipPts.Location = new System.Drawing.Point(364, 118);
            this.numSkipPts.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numSkipPts.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numSkipPts.Name = "numSkipPts";
            this.numSkipPts.Size = new System.Drawing.Size(63, 22);
            this.numSkipPts.TabIndex = 19;
            this.numSkipPts.Value = new decimal(new int[] { 9, 0, 0, 0 });
            this.numSkipPts.ValueChanged += new System.EventHandler(this.numSkipPts_ValueChanged);
            // 
            // cboType
            // 
            this.cboType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(132, 20);
            this.cboType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(293, 23);
            this.cboType.TabIndex = 13;
            this.cboType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboType_DrawItem);
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // chkSkipSymb
            // 
            this.chkSkipSymb.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSkipSymb.Location = new System.Drawing.Point(12, 118);
            this.chkSkipSymb.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkSkipSymb.Name = "chkSkipSymb";
            this.chkSkipSymb.Size = new System.Drawing.Size(191, 25);
            this.chkSkipSymb.TabIndex = 18;
            this.chkSkipSymb.Text = "Skip Symbols";
            this.chkSkipSymb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSkipSymb.UseVisualStyleBackColor = true;
            this.chkSkipSymb.CheckedChanged += new System.EventHandler(this.NSymbSkip_ValueChanged);
            // 
            // lblSymbolType
            // 
            this.lblSymbolType.Location = new System.Drawing.Point(4, 20);
            this.lblSymbolType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSymbolType.Name = "lblSymbolType";
            this.lblSymbolType.Size = new System.Drawing.Size(121, 25);
            this.lblSymbolType.TabIndex = 59;
            this.lblSymbolType.Text = "Symbol Type:";
            this.lblSymbolType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSymbolType.Click += new System.EventHandler(this.lblSymbolType_Click);
            // 
            // numSymbSize
            // 
            this.numSymbSize.DecimalPlaces = 1;
            this.numSymbSize.Location = new System.Drawing.Point(364, 53);
            this.numSymbSize.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numSymbSize.Name = "numSymbSize";
            this.numSymbSize.Size = new System.Drawing.Size(63, 22);
            this.numSymbSize.TabIndex = 15;
            this.numSymbSize.Value = new decimal(new int[] { 9, 0, 0, 0 });
            this.numSymbSize.ValueChanged += new System.EventHandler(this.numSymbSize_ValueChanged);
            // 
            // lblSymbSize
            // 
            this.lblSymbSize.Location = new System.Drawing.Point(276, 53);
            this.lblSymbSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSymbSize.Name = "lblSymbSize";
            this.lblSymbSize.Size = new System.Drawing.Size(85, 25);
            this.lblSymbSize.TabIndex = 60;
            this.lblSymbSize.Text = "Size:";
            this.lblSymbSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFillColor
            // 
            this.lblFillColor.Location = new System.Drawing.Point(4, 53);
            this.lblFillColor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFillColor.Name = "lblFillColor";
            this.lblFillColor.Size = new System.Drawing.Size(121, 25);
            this.lblFillColor.TabIndex = 61;
            this.lblFillColor.Text = "Fill Color:";
            this.lblFillColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFillColor.Click += new System.EventHandler(this.lblFillColor_Click);
            // 
            // lblBorderColor
            // 
            this.lblBorderColor.Location = new System.Drawing.Point(4, 86);
            this.lblBorderColor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBorderColor.Name = "lblBorderColor";
            this.lblBorderColor.Size = new System.Drawing.Size(121, 25);
            this.lblBorderColor.TabIndex = 61;
            this.lblBorderColor.Text = "Border Color:";
            this.lblBorderColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBorderColor.Click += new System.EventHandler(this.lblBorderColor_Click);
            // 
            // grpLine
            // 
            this.grpLine.Controls.Add(this.cmdLineColor);
            this.grpLine.Controls.Add(this.cboStyle);
            this.grpLine.Controls.Add(this.lblLineStyle);
            this.grpLine.Controls.Add(this.numLineWidth);
            this.grpLine.Controls.Add(this.lblLineWidth);
            this.grpLine.Controls.Add(this.lblLineColor);
            this.grpLine.Location = new System.Drawing.Point(8, 33);
            this.grpLine.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpLine.Name = "grpLine";
            this.grpLine.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpLine.Size = new System.Drawing.Size(433, 89);
            this.grpLine.TabIndex = 55;
            this.grpLine.TabStop = false;
            this.grpLine.Text = "Line";
            // 
            // cmdLineColor
            // 
            this.cmdLineColor.AnchorSize = new System.Drawing.Size(88, 26);
            this.cmdLineColor.BackColor = System.Drawing.Color.White;
            this.cmdLineColor.Color = System.Drawing.Color.White;
            this.cmdLineColor.DockSide = DropDownControl.DockSideStyle.Left;
            this.cmdLineColor.Location = new System.Drawing.Point(104, 54);
            this.cmdLineColor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 4);
            this.cmdLineColor.Name = "cmdLineColor";
            this.cmdLineColor.Size = new System.Drawing.Size(88, 26);
            this.cmdLineColor.TabIndex = 10;
            this.cmdLineColor.ColorChanged += new System.EventHandler(this.Color_ColorChanged);
            this.cmdLineColor.Load += new System.EventHandler(this.cmdLineColor_Load);
            // 
            // cboStyle
            // 
            this.cboStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStyle.FormattingEnabled = true;
            this.cboStyle.Location = new System.Drawing.Point(104, 23);
            this.cboStyle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboStyle.Name = "cboStyle";
            this.cboStyle.Size = new System.Drawing.Size(275, 23);
            this.cboStyle.TabIndex = 9;
            this.cboStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboStyle_DrawItem);
            this.cboStyle.SelectedIndexChanged += new System.EventHandler(this.cboStyle_SelectedIndexChanged);
            // 
            // lblLineStyle
            // 
            this.lblLineStyle.Location = new System.Drawing.Point(8, 23);
            this.lblLineStyle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLineStyle.Name = "lblLineStyle";
            this.lblLineStyle.Size = new System.Drawing.Size(91, 25);
            this.lblLineStyle.TabIndex = 8;
            this.lblLineStyle.Text = "Line Style:";
            this.lblLineStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLineStyle.Click += new System.EventHandler(this.lblLineStyle_Click);
            // 
            // numLineWidth
            // 
            this.numLineWidth.DecimalPlaces = 1;
            this.numLineWidth.Location = new System.Drawing.Point(317, 54);
            this.numLineWidth.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numLineWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numLineWidth.Name = "numLineWidth";
            this.numLineWidth.Size = new System.Drawing.Size(63, 22);
            this.numLineWidth.TabIndex = 11;
            this.numLineWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numLineWidth.ValueChanged += new System.EventHandler(this.numLineWidth_ValueChanged);
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.Location = new System.Drawing.Point(225, 54);
            this.lblLineWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new System.Drawing.Size(84, 25);
            this.lblLineWidth.TabIndex = 5;
            this.lblLineWidth.Text = "Width:";
            this.lblLineWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLineWidth.Click += new System.EventHandler(this.lblLineWidth_Click);
            // 
            // lblLineColor
            // 
            this.lblLineColor.Location = new System.Drawing.Point(9, 54);
            this.lblLineColor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new System.Drawing.Size(89, 25);
            this.lblLineColor.TabIndex = 3;
            this.lblLineColor.Text = "Line Color:";
            this.lblLineColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLineColor.Click += new System.EventHandler(this.lblLineColor_Click);
            // 
            // cmdMoveup
            // 
            this.cmdMoveup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cmdMoveup.Location = new System.Drawing.Point(321, 161);
            this.cmdMoveup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdMoveup.Name = "cmdMoveup";
            this.cmdMoveup.Size = new System.Drawing.Size(39, 62);
            this.cmdMoveup.TabIndex = 5;
            this.cmdMoveup.Text = "Up";
            this.cmdMoveup.UseVisualStyleBackColor = true;
            this.cmdMoveup.Click += new System.EventHandler(this.cmdMoveup_Click);
            // 
            // cmdMovedown
            // 
            this.cmdMovedown.Location = new System.Drawing.Point(321, 241);
            this.cmdMovedown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdMovedown.Name = "cmdMovedown";
            this.cmdMovedown.Size = new System.Drawing.Size(39, 66);
            this.cmdMovedown.TabIndex = 6;
            this.cmdMovedown.Text = "Dn";
            this.cmdMovedown.UseVisualStyleBackColor = true;
            this.cmdMovedown.Click += new System.EventHandler(this.cmdMovedown_Click);
            // 
            // grpInfo
            // 
            this.grpInfo.Controls.Add(this.lblPenIndex);
            this.grpInfo.Controls.Add(this.txtPenIndex);
            this.grpInfo.Controls.Add(this.lblTitle);
            this.grpInfo.Controls.Add(this.txtTitle);
            this.grpInfo.Controls.Add(this.lblPoints);
            this.grpInfo.Controls.Add(this.lblYRange);
            this.grpInfo.Controls.Add(this.lblXRange);
            this.grpInfo.Controls.Add(this.txtXmin);
            this.grpInfo.Controls.Add(this.txtPoints);
            this.grpInfo.Controls.Add(this.txtYmin);
            this.grpInfo.Controls.Add(this.txtXmax);
            this.grpInfo.Controls.Add(this.txtYmax);
            this.grpInfo.Location = new System.Drawing.Point(391, 11);
            this.grpInfo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpInfo.Size = new System.Drawing.Size(465, 156);
            this.grpInfo.TabIndex = 36;
            this.grpInfo.TabStop = false;
            this.grpInfo.Text = "Series";
            // 
            // lblPenIndex
            // 
            this.lblPenIndex.Location = new System.Drawing.Point(8, 121);
            this.lblPenIndex.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPenIndex.Name = "lblPenIndex";
            this.lblPenIndex.Size = new System.Drawing.Size(97, 25);
            this.lblPenIndex.TabIndex = 10;
            this.lblPenIndex.Text = "Index:";
            this.lblPenIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPenIndex.Click += new System.EventHandler(this.lblPenIndex_Click);
            // 
            // txtPenIndex
            // 
            this.txtPenIndex.Enabled = false;
            this.txtPenIndex.Location = new System.Drawing.Point(112, 121);
            this.txtPenIndex.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPenIndex.Name = "txtPenIndex";
            this.txtPenIndex.ReadOnly = true;
            this.txtPenIndex.Size = new System.Drawing.Size(61, 22);
            this.txtPenIndex.TabIndex = 11;
            // 
            // lblPoints
            // 
            this.lblPoints.Location = new System.Drawing.Point(183, 119);
            this.lblPoints.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPoints.Name = "lblPoints";
            this.lblPoints.Size = new System.Drawing.Size(176, 25);
            this.lblPoints.TabIndex = 4;
            this.lblPoints.Text = "Number of Points:";
            this.lblPoints.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPoints.Click += new System.EventHandler(this.lblPoints_Click);
            // 
            // lblYRange
            // 
            this.lblYRange.Location = new System.Drawing.Point(8, 85);
            this.lblYRange.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblYRange.Name = "lblYRange";
            this.lblYRange.Size = new System.Drawing.Size(97, 25);
            this.lblYRange.TabIndex = 4;
            this.lblYRange.Text = "Y Range:";
            this.lblYRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblYRange.Click += new System.EventHandler(this.lblYRange_Click);
            // 
            // txtPoints
            // 
            this.txtPoints.Enabled = false;
            this.txtPoints.Location = new System.Drawing.Point(360, 119);
            this.txtPoints.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPoints.Name = "txtPoints";
            this.txtPoints.ReadOnly = true;
            this.txtPoints.Size = new System.Drawing.Size(61, 22);
            this.txtPoints.TabIndex = 8;
            // 
            // tsCalibTools
            // 
            this.tsCalibTools.Dock = System.Windows.Forms.DockStyle.None;
            this.tsCalibTools.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsCalibTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslXValue,
            this.mathOp12,
            this.tsbAssignX,
            this.tsbAddX,
            this.tsbSubtractX,
            this.tsbMultiplyX,
            this.tsbDivideX});
            this.tsCalibTools.Location = new System.Drawing.Point(4, 84);
            this.tsCalibTools.Name = "tsCalibTools";
            this.tsCalibTools.Size = new System.Drawing.Size(313, 27);
            this.tsCalibTools.TabIndex = 37;
            this.tsCalibTools.Text = "toolStrip2";
            // 
            // tslXValue
            // 
            this.tslXValue.Name = "tslXValue";
            this.tslXValue.Size = new System.Drawing.Size(61, 24);
            this.tslXValue.Text = "X Value:";
            // 
            // mathOp12
            // 
            this.mathOp12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.mathOp12.Name = "mathOp12";
            this.mathOp12.Size = new System.Drawing.Size(92, 27);
            this.mathOp12.Text = "1";
            this.mathOp12.ToolTipText = "Value applied to the X Values of the Selected Series";
            // 
            // tsbAssignX
            // 
            this.tsbAssignX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAssignX.Image = ((System.Drawing.Image)(resources.GetObject("tsbAssignX.Image")));
            this.tsbAssignX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAssignX.Name = "tsbAssignX";
            this.tsbAssignX.Size = new System.Drawing.Size(29, 24);
            this.tsbAssignX.Tag = "1";
            this.tsbAssignX.Text = "Assign";
            this.tsbAssignX.ToolTipText = "Assign Value to X";
            this.tsbAssignX.Click += new System.EventHandler(this.tsbApplyMultiplier_Click);
            // 
            // tsbAddX
            // 
            this.tsbAddX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddX.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddX.Image")));
            this.tsbAddX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddX.Name = "tsbAddX";
            this.tsbAddX.Size = new System.Drawing.Size(29, 24);
            this.tsbAddX.Tag = "2";
            this.tsbAddX.Text = "Add";
            this.tsbAddX.ToolTipText = "Add Value to X";
            this.tsbAddX.Click += new System.EventHandler(this.tsbApplyMultiplier_Click);
            // 
            // tsbSubtractX
            // 
            this.tsbSubtractX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSubtractX.Image = ((System.Drawing.Image)(resources.GetObject("tsbSubtractX.Image")));
            this.tsbSubtractX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSubtractX.Name = "tsbSubtractX";
            this.tsbSubtractX.Size = new System.Drawing.Size(29, 24);
            this.tsbSubtractX.Tag = "3";
            this.tsbSubtractX.Text = "Subtract";
            this.tsbSubtractX.ToolTipText = "Subtract Value from X";
            this.tsbSubtractX.Click += new System.EventHandler(this.tsbApplyMultiplier_Click);
            // 
            // tsbMultiplyX
            // 
            this.tsbMultiplyX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMultiplyX.Image = ((System.Drawing.Image)(resources.GetObject("tsbMultiplyX.Image")));
            this.tsbMultiplyX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMultiplyX.Name = "tsbMultiplyX";
            this.tsbMultiplyX.Size = new System.Drawing.Size(29, 24);
            this.tsbMultiplyX.Tag = "4";
            this.tsbMultiplyX.Text = "Multiply";
            this.tsbMultiplyX.ToolTipText = "Multiply X by Value";
            this.tsbMultiplyX.Click += new System.EventHandler(this.tsbApplyMultiplier_Click);
            // 
            // tsbDivideX
            // 
            this.tsbDivideX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDivideX.Image = ((System.Drawing.Image)(resources.GetObject("tsbDivideX.Image")));
            this.tsbDivideX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDivideX.Name = "tsbDivideX";
            this.tsbDivideX.Size = new System.Drawing.Size(29, 24);
            this.tsbDivideX.Tag = "5";
            this.tsbDivideX.Text = "Divide";
            this.tsbDivideX.ToolTipText = "Divide X by Value";
            this.tsbDivideX.Click += new System.EventHandler(this.tsbApplyMultiplier_Click);
            // 
            // tsYTools
            // 
            this.tsYTools.Dock = System.Windows.Forms.DockStyle.None;
            this.tsYTools.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsYTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslYValue,
            this.mathOp1,
            this.tsbAssignY,
            this.tsbAddY,
            this.tsbSubtractY,
            this.tsbMultiplyY,
            this.tsbDivideY});
            this.tsYTools.Location = new System.Drawing.Point(4, 37);
            this.tsYTools.Name = "tsYTools";
            this.tsYTools.Size = new System.Drawing.Size(312, 27);
            this.tsYTools.TabIndex = 37;
            this.tsYTools.Text = "toolStrip1";
            // 
            // tslYValue
            // 
            this.tslYValue.Name = "tslYValue";
            this.tslYValue.Size = new System.Drawing.Size(60, 24);
            this.tslYValue.Text = "Y Value:";
            // 
            // mathOp1
            // 
            this.mathOp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.mathOp1.Name = "mathOp1";
            this.mathOp1.Size = new System.Drawing.Size(92, 27);
            this.mathOp1.Text = "1";
            this.mathOp1.ToolTipText = "Value applied to the Y Values of the Selected Series";
            // 
            // tsbAssignY
            // 
            this.tsbAssignY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAssignY.Image = ((System.Drawing.Image)(resources.GetObject("tsbAssignY.Image")));
            this.tsbAssignY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAssignY.Name = "tsbAssignY";
            this.tsbAssignY.Size = new System.Drawing.Size(29, 24);
            this.tsbAssignY.Tag = "1";
            this.tsbAssignY.Text = "Assign";
            this.tsbAssignY.ToolTipText = "Assign Value to Y";
            this.tsbAssignY.Click += new System.EventHandler(this.tsbApplyAssignment_Click);
            // 
            // tsbAddY
            // 
            this.tsbAddY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddY.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddY.Image")));
            this.tsbAddY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddY.Name = "tsbAddY";
            this.tsbAddY.Size = new System.Drawing.Size(29, 24);
            this.tsbAddY.Tag = "2";
            this.tsbAddY.Text = "Add";
            this.tsbAddY.ToolTipText = "Add Value to Y";
            this.tsbAddY.Click += new System.EventHandler(this.tsbApplyAssignment_Click);
            // 
            // tsbSubtractY
            // 
            this.tsbSubtractY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSubtractY.Image = ((System.Drawing.Image)(resources.GetObject("tsbSubtractY.Image")));
            this.tsbSubtractY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSubtractY.Name = "tsbSubtractY";
            this.tsbSubtractY.Size = new System.Drawing.Size(29, 24);
            this.tsbSubtractY.Tag = "3";
            this.tsbSubtractY.Text = "Subtract";
            this.tsbSubtractY.ToolTipText = "Subtract Value from Y";
            this.tsbSubtractY.Click += new System.EventHandler(this.tsbApplyAssignment_Click);
            // 
            // tsbMultiplyY
            // 
            this.tsbMultiplyY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMultiplyY.Image = ((System.Drawing.Image)(resources.GetObject("tsbMultiplyY.Image")));
            this.tsbMultiplyY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMultiplyY.Name = "tsbMultiplyY";
            this.tsbMultiplyY.Size = new System.Drawing.Size(29, 24);
            this.tsbMultiplyY.Tag = "4";
            this.tsbMultiplyY.Text = "Multiply";
            this.tsbMultiplyY.ToolTipText = "Multiply Y by Value";
            this.tsbMultiplyY.Click += new System.EventHandler(this.tsbApplyAssignment_Click);
            // 
            // tsbDivideY
            // 
            this.tsbDivideY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDivideY.Image = ((System.Drawing.Image)(resources.GetObject("tsbDivideY.Image")));
            this.tsbDivideY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDivideY.Name = "tsbDivideY";
            this.tsbDivideY.Size = new System.Drawing.Size(29, 24);
            this.tsbDivideY.Tag = "5";
            this.tsbDivideY.Text = "Divide";
            this.tsbDivideY.ToolTipText = "Divide Y by Value";
            this.tsbDivideY.Click += new System.EventHandler(this.tsbApplyAssignment_Click);
            // 
            // rbTranform
            // 
            this.rbTranform.AutoSize = true;
            this.rbTranform.Location = new System.Drawing.Point(8, 7);
            this.rbTranform.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbTranform.Name = "rbTranform";
            this.rbTranform.Size = new System.Drawing.Size(149, 21);
            this.rbTranform.TabIndex = 29;
            this.rbTranform.TabStop = true;
            this.rbTranform.Text = "Transform";
            this.rbTranform.UseVisualStyleBackColor = true;
            this.rbTranform.Visible = false;
            this.rbTranform.CheckedChanged += new System.EventHandler(this.rbTranform_CheckedChanged);
            // 
            // rbArithmetic
            // 
            this.rbArithmetic.AutoSize = true;
            this.rbArithmetic.Location = new System.Drawing.Point(200, 7);
            this.rbArithmetic.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbArithmetic.Name = "rbArithmetic";
            this.rbArithmetic.Size = new System.Drawing.Size(116, 21);
            this.rbArithmetic.TabIndex = 30;
            this.rbArithmetic.TabStop = true;
            this.rbArithmetic.Text = "Arithmetic";
            this.rbArithmetic.UseVisualStyleBackColor = true;
            this.rbArithmetic.Visible = false;
            this.rbArithmetic.CheckedChanged += new System.EventHandler(this.rbArithmetic_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabMath);
            this.tabControl1.Controls.Add(this.tabFilter);
            this.tabControl1.Location = new System.Drawing.Point(16, 315);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(367, 185);
            this.tabControl1.TabIndex = 38;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.chkBoxWhisker);
            this.tabGeneral.Controls.Add(this.cmdLegend);
            this.tabGeneral.Controls.Add(this.grpYAxis);
            this.tabGeneral.Controls.Add(this.chkUpdatefromAxis);
            this.tabGeneral.Controls.Add(this.chkShowBar);
            this.tabGeneral.Controls.Add(this.chkshow);
            this.tabGeneral.Controls.Add(this.grpXAxis);
            this.tabGeneral.Controls.Add(this.txtInvalidMarker);
            this.tabGeneral.Controls.Add(this.lblInvalid);
            this.tabGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabGeneral.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabGeneral.Size = new System.Drawing.Size(359, 156);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // chkBoxWhisker
            // 
            this.chkBoxWhisker.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBoxWhisker.Location = new System.Drawing.Point(160, 123);
            this.chkBoxWhisker.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkBoxWhisker.Name = "chkBoxWhisker";
            this.chkBoxWhisker.Size = new System.Drawing.Size(187, 21);
            this.chkBoxWhisker.TabIndex = 28;
            this.chkBoxWhisker.Text = "Box and Whisker";
            this.chkBoxWhisker.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkBoxWhisker.UseVisualStyleBackColor = true;
            this.chkBoxWhisker.CheckedChanged += new System.EventHandler(this.chkBoxWhisker_CheckedChanged);
            // 
            // cmdLegend
            // 
            this.cmdLegend.Location = new System.Drawing.Point(8, 31);
            this.cmdLegend.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdLegend.Name = "cmdLegend";
            this.cmdLegend.Size = new System.Drawing.Size(124, 28);
            this.cmdLegend.TabIndex = 23;
            this.cmdLegend.Text = "Legend...";
            this.cmdLegend.UseVisualStyleBackColor = true;
            this.cmdLegend.Click += new System.EventHandler(this.cmdLegend_Click);
            // 
            // grpYAxis
            // 
            this.grpYAxis.Controls.Add(this.rbrighten);
            this.grpYAxis.Controls.Add(this.rbleften);
            this.grpYAxis.Location = new System.Drawing.Point(193, 68);
            this.grpYAxis.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpYAxis.Name = "grpYAxis";
            this.grpYAxis.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpYAxis.Size = new System.Drawing.Size(153, 48);
            this.grpYAxis.TabIndex = 43;
            this.grpYAxis.TabStop = false;
            this.grpYAxis.Text = "Y Axis";
            // 
            // rbrighten
            // 
            this.rbrighten.AutoSize = true;
            this.rbrighten.Location = new System.Drawing.Point(77, 16);
            this.rbrighten.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbrighten.Name = "rbrighten";
            this.rbrighten.Size = new System.Drawing.Size(62, 21);
            this.rbrighten.TabIndex = 27;
            this.rbrighten.TabStop = true;
            this.rbrighten.Text = "Right";
            this.rbrighten.UseVisualStyleBackColor = true;
            this.rbrighten.CheckedChanged += new System.EventHandler(this.rbrighten_CheckedChanged);
            // 
            // rbleften
            // 
            this.rbleften.AutoSize = true;
            this.rbleften.Location = new System.Drawing.Point(8, 16);
            this.rbleften.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbleften.Name = "rbleften";
            this.rbleften.Size = new System.Drawing.Size(53, 21);
            this.rbleften.TabIndex = 26;
            this.rbleften.TabStop = true;
            this.rbleften.Text = "Left";
            this.rbleften.UseVisualStyleBackColor = true;
            this.rbleften.CheckedChanged += new System.EventHandler(this.rbleften_CheckedChanged);
            // 
            // chkUpdatefromAxis
            // 
            this.chkUpdatefromAxis.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUpdatefromAxis.Location = new System.Drawing.Point(8, 122);
            this.chkUpdatefromAxis.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkUpdatefromAxis.Name = "chkUpdatefromAxis";
            this.chkUpdatefromAxis.Size = new System.Drawing.Size(144, 21);
            this.chkUpdatefromAxis.TabIndex = 21;
            this.chkUpdatefromAxis.Text = "Update from Axis";
            this.chkUpdatefromAxis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.chkUpdatefromAxis, "Update the Series from the Axis Settings");
            this.chkUpdatefromAxis.UseVisualStyleBackColor = true;
            this.chkUpdatefromAxis.CheckedChanged += new System.EventHandler(this.chkUpdatefromAxis_CheckedChanged);
            // 
            // chkShowBar
            // 
            this.chkShowBar.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowBar.Location = new System.Drawing.Point(196, 9);
            this.chkShowBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkShowBar.Name = "chkShowBar";
            this.chkShowBar.Size = new System.Drawing.Size(151, 21);
            this.chkShowBar.TabIndex = 21;
            this.chkShowBar.Text = "Show as Bars";
            this.chkShowBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowBar.UseVisualStyleBackColor = true;
            this.chkShowBar.CheckedChanged += new System.EventHandler(this.chkShowBar_CheckedChanged);
            // 
            // chkshow
            // 
            this.chkshow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkshow.Location = new System.Drawing.Point(8, 9);
            this.chkshow.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkshow.Name = "chkshow";
            this.chkshow.Size = new System.Drawing.Size(96, 21);
            this.chkshow.TabIndex = 20;
            this.chkshow.Text = "Visible";
            this.chkshow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkshow.UseVisualStyleBackColor = true;
            this.chkshow.CheckedChanged += new System.EventHandler(this.chkshow_CheckedChanged);
            // 
            // grpXAxis
            // 
            this.grpXAxis.Controls.Add(this.rbbottomen);
            this.grpXAxis.Controls.Add(this.rbtopen);
            this.grpXAxis.Location = new System.Drawing.Point(8, 66);
            this.grpXAxis.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpXAxis.Name = "grpXAxis";
            this.grpXAxis.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpXAxis.Size = new System.Drawing.Size(153, 48);
            this.grpXAxis.TabIndex = 42;
            this.grpXAxis.TabStop = false;
            this.grpXAxis.Text = "X Axis";
            // 
            // rbbottomen
            // 
            this.rbbottomen.AutoSize = true;
            this.rbbottomen.Location = new System.Drawing.Point(75, 17);
            this.rbbottomen.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbbottomen.Name = "rbbottomen";
            this.rbbottomen.Size = new System.Drawing.Size(73, 21);
            this.rbbottomen.TabIndex = 25;
            this.rbbottomen.TabStop = true;
            this.rbbottomen.Text = "Bottom";
            this.rbbottomen.UseVisualStyleBackColor = true;
            this.rbbottomen.CheckedChanged += new System.EventHandler(this.rbbottomen_CheckedChanged);
            // 
            // rbtopen
            // 
            this.rbtopen.AutoSize = true;
            this.rbtopen.Location = new System.Drawing.Point(8, 17);
            this.rbtopen.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbtopen.Name = "rbtopen";
            this.rbtopen.Size = new System.Drawing.Size(54, 21);
            this.rbtopen.TabIndex = 24;
            this.rbtopen.TabStop = true;
            this.rbtopen.Text = "Top";
            this.rbtopen.UseVisualStyleBackColor = true;
            this.rbtopen.CheckedChanged += new System.EventHandler(this.rbtopen_CheckedChanged);
            // 
            // txtInvalidMarker
            // 
            this.txtInvalidMarker.Location = new System.Drawing.Point(276, 33);
            this.txtInvalidMarker.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtInvalidMarker.Name = "txtInvalidMarker";
            this.txtInvalidMarker.Size = new System.Drawing.Size(69, 22);
            this.txtInvalidMarker.TabIndex = 22;
            this.txtInvalidMarker.TextChanged += new System.EventHandler(this.txtInvalidMarker_TextChanged);
            // 
            // lblInvalid
            // 
            this.lblInvalid.Location = new System.Drawing.Point(140, 32);
            this.lblInvalid.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInvalid.Name = "lblInvalid";
            this.lblInvalid.Size = new System.Drawing.Size(111, 25);
            this.lblInvalid.TabIndex = 38;
            this.lblInvalid.Text = "Invalid Flag:";
            this.lblInvalid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblInvalid.Click += new System.EventHandler(this.lblInvalid_Click);
            // 
            // tabMath
            // 
            this.tabMath.Controls.Add(this.rbTranform);
            this.tabMath.Controls.Add(this.tsCalibTools);
            this.tabMath.Controls.Add(this.tsYTools);
            this.tabMath.Controls.Add(this.rbArithmetic);
            this.tabMath.Location = new System.Drawing.Point(4, 25);
            this.tabMath.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabMath.Name = "tabMath";
            this.tabMath.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabMath.Size = new System.Drawing.Size(359, 156);
            this.tabMath.TabIndex = 1;
            this.tabMath.Text = "Math";
            this.tabMath.UseVisualStyleBackColor = true;
            // 
            // tabFilter
            // 
            this.tabFilter.Controls.Add(this.Ideal_radioButton);
            this.tabFilter.Controls.Add(this.IIR_radioButton);
            this.tabFilter.Controls.Add(this.txtWidth);
            this.tabFilter.Controls.Add(this.lblWidth);
            this.tabFilter.Controls.Add(this.cmdFilter);
            this.tabFilter.Location = new System.Drawing.Point(4, 25);
            this.tabFilter.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabFilter.Name = "tabFilter";
            this.tabFilter.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabFilter.Size = new System.Drawing.Size(359, 156);
            this.tabFilter.TabIndex = 2;
            this.tabFilter.Text = "Filter";
            this.tabFilter.UseVisualStyleBackColor = true;
            // 
            // Ideal_radioButton
            // 
            this.Ideal_radioButton.AutoSize = true;
            this.Ideal_radioButton.Location = new System.Drawing.Point(181, 58);
            this.Ideal_radioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Ideal_radioButton.Name = "Ideal_radioButton";
            this.Ideal_radioButton.Size = new System.Drawing.Size(128, 21);
            this.Ideal_radioButton.TabIndex = 33;
            this.Ideal_radioButton.Text = "Ideal Filter";
            this.Ideal_radioButton.UseVisualStyleBackColor = true;
            // 
            // IIR_radioButton
            // 
            this.IIR_radioButton.AutoSize = true;
            this.IIR_radioButton.Checked = true;
            this.IIR_radioButton.Location = new System.Drawing.Point(24, 58);
            this.IIR_radioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.IIR_radioButton.Name = "IIR_radioButton";
            this.IIR_radioButton.Size = new System.Drawing.Size(124, 21);
            this.IIR_radioButton.TabIndex = 32;
            this.IIR_radioButton.TabStop = true;
            this.IIR_radioButton.Text = "IIR Filter";
            this.IIR_radioButton.UseVisualStyleBackColor = true;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(93, 22);
            this.txtWidth.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(79, 22);
            this.txtWidth.TabIndex = 31;
            this.txtWidth.Text = "1";
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(8, 22);
            this.lblWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(77, 25);
            this.lblWidth.TabIndex = 48;
            this.lblWidth.Text = "Width:";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdFilter
            // 
            this.cmdFilter.Location = new System.Drawing.Point(24, 96);
            this.cmdFilter.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdFilter.Name = "cmdFilter";
            this.cmdFilter.Size = new System.Drawing.Size(124, 28);
            this.cmdFilter.TabIndex = 34;
            this.cmdFilter.Text = "Apply Filter";
            this.cmdFilter.UseVisualStyleBackColor = true;
            this.cmdFilter.Click += new System.EventHandler(this.cmdFilter_Click);
            // 
            // cmsSeries
            // 
            this.cmsSeries.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsSeries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLoadPlot,
            this.tsmiSavePlot,
            this.tsmiDelete,
            this.tsmiSelectAll,
            this.tsmiInsertBefore,
            this.tsmiAddAfter,
            this.tsmiReplace,
            this.tsmiOptions});
            this.cmsSeries.Name = "cmsSeries";
            this.cmsSeries.Size = new System.Drawing.Size(279, 224);
            // 
            // tsmiLoadPlot
            // 
            this.tsmiLoadPlot.Name = "tsmiLoadPlot";
            this.tsmiLoadPlot.Size = new System.Drawing.Size(278, 24);
            this.tsmiLoadPlot.Text = "Load Plot Template";
            this.tsmiLoadPlot.Click += new System.EventHandler(this.cmdLoadPlot_Click);
            // 
            // tsmiSavePlot
            // 
            this.tsmiSavePlot.Name = "tsmiSavePlot";
            this.tsmiSavePlot.Size = new System.Drawing.Size(278, 24);
            this.tsmiSavePlot.Text = "Save Plot Template";
            this.tsmiSavePlot.Click += new System.EventHandler(this.cmdSavePlot_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Size = new System.Drawing.Size(278, 24);
            this.tsmiDelete.Text = "Delete Selected Series";
            this.tsmiDelete.Click += new System.EventHandler(this.tscCDelete_Click);
            // 
            // tsmiSelectAll
            // 
            this.tsmiSelectAll.Name = "tsmiSelectAll";
            this.tsmiSelectAll.Size = new System.Drawing.Size(278, 24);
            this.tsmiSelectAll.Text = "Select All";
            this.tsmiSelectAll.Click += new System.EventHandler(this.Ctrl_A);
            // 
            // tsmiInsertBefore
            // 
            this.tsmiInsertBefore.Name = "tsmiInsertBefore";
            this.tsmiInsertBefore.Size = new System.Drawing.Size(278, 24);
            this.tsmiInsertBefore.Text = "Insert Strings before Titles";
            this.tsmiInsertBefore.Click += new System.EventHandler(this.enterStringsBefore);
            // 
            // tsmiAddAfter
            // 
            this.tsmiAddAfter.Name = "tsmiAddAfter";
            this.tsmiAddAfter.Size = new System.Drawing.Size(278, 24);
            this.tsmiAddAfter.Text = "Add Strings after Titles";
            this.tsmiAddAfter.Click += new System.EventHandler(this.enterStringsAfter);
            // 
            // tsmiReplace
            // 
            this.tsmiReplace.Name = "tsmiReplace";
            this.tsmiReplace.Size = new System.Drawing.Size(278, 24);
            this.tsmiReplace.Text = "Find and Replace";
            this.tsmiReplace.Click += new System.EventHandler(this.btnSearchNext_Click);
            // 
            // cmdLoadPlot
            // 
            this.cmdLoadPlot.Location = new System.Drawing.Point(308, 30);
            this.cmdLoadPlot.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdLoadPlot.Name = "cmdLoadPlot";
            this.cmdLoadPlot.Size = new System.Drawing.Size(68, 27);
            this.cmdLoadPlot.TabIndex = 2;
            this.cmdLoadPlot.Text = "Load";
            this.cmdLoadPlot.UseVisualStyleBackColor = true;
            this.cmdLoadPlot.Click += new System.EventHandler(this.cmdLoadPlot_Click);
            // 
            // cmdSavePlot
            // 
            this.cmdSavePlot.Location = new System.Drawing.Point(308, 65);
            this.cmdSavePlot.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdSavePlot.Name = "cmdSavePlot";
            this.cmdSavePlot.Size = new System.Drawing.Size(68, 27);
            this.cmdSavePlot.TabIndex = 3;
            this.cmdSavePlot.Text = "Save";
            this.cmdSavePlot.UseVisualStyleBackColor = true;
            this.cmdSavePlot.Click += new System.EventHandler(this.cmdSavePlot_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(308, 101);
            this.cmdDelete.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(68, 27);
            this.cmdDelete.TabIndex = 4;
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.tscCDelete_Click);
            // 
            // tsmiOptions
            // 
            this.tsmiOptions.Name = "tsmiOptions";
            this.tsmiOptions.Size = new System.Drawing.Size(278, 24);
            this.tsmiOptions.Text = "Options";
            this.tsmiOptions.Click += new System.EventHandler(this.tsmiOptions_Click);
            // 
            // frmEFDCSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 543);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.grpStyle);
            this.Controls.Add(this.grpInfo);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdMovedown);
            this.Controls.Add(this.cmdMoveup);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdSavePlot);
            this.Controls.Add(this.cmdLoadPlot);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lstSeries);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEFDCSeries";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Series Editor";
            this.Text = "Series Editor";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Chart_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Control_Help);
            this.grpStyle.ResumeLayout(false);
            this.grpSymbol.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numOutlineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSkipPts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSymbSize)).EndInit();
            this.grpLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numLineWidth)).EndInit();
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.tsCalibTools.ResumeLayout(false);
            this.tsCalibTools.PerformLayout();
            this.tsYTools.ResumeLayout(false);
            this.tsYTools.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.grpYAxis.ResumeLayout(false);
            this.grpYAxis.PerformLayout();
            this.grpXAxis.ResumeLayout(false);
            this.grpXAxis.PerformLayout();
            this.tabMath.ResumeLayout(false);
            this.tabMath.PerformLayout();
            this.tabFilter.ResumeLayout(false);
            this.tabFilter.PerformLayout();
            this.cmsSeries.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
