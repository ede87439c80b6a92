/*
 * Handles the chart window's toolbar and menu actions: resizing axis and legend fonts one point at
 * a time, toggling the grid, switching the window between framed and borderless, and moving
 * between station groups. Font handlers replace each Font object with a new one of the same name
 * and style but a new size. Each then invalidates the chart, and for legend changes also
 * picLegend, so the change is repainted. Most font handlers then log a code through TrackLogs
 * chosen by the chart type. The station box turns a one-based typed number into a zero-based
 * GroupIdx within Groups, raises OncurStation, and refreshes the window caption.
 */
using EVRALIX.EE;
using EVRALIX.EFDC;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    public partial class frmPlotEEChart : Form
    {
        /// <summary>
        /// Grows the title and tick-label fonts of all four axes by one point, with no upper limit.
        /// Chart types other than the three checked log nothing.
        /// </summary>
        public void btnIncreaseAxisFonts_Click(object sender, EventArgs e)
        {
            int incAmount = 1;

            this.UpdateFontAxis(this.EEChart1.RightAxis, incAmount);
            this.UpdateFontAxis(this.EEChart1.LeftAxis, incAmount);
            this.UpdateFontAxis(this.EEChart1.BottomAxis, incAmount);
            this.UpdateFontAxis(this.EEChart1.TopAxis, incAmount);

            EEChart1.Invalidate();

            if (Type == ChartType.TimeSeries)
            {
                TrackLogs.InsertCode(28002, "");
            }
            else if (Type == ChartType.VerticalProfile)
            {
                TrackLogs.InsertCode(32001, "");
            }
            else if (Type == ChartType.LongitudinalProfile)
            {
                TrackLogs.InsertCode(36002, "");
            }
        }

        /// <summary>
        /// Passes -1 to the same routine. UpdateFontAxis skips any font that would reach zero, so
        /// repeated clicks stop shrinking it.
        /// </summary>
        public void btndecreaseAxisFonts_Click(object sender, EventArgs e)
        {
            int incAmount = -1;

            this.UpdateFontAxis(this.EEChart1.RightAxis, incAmount);
            this.UpdateFontAxis(this.EEChart1.LeftAxis, incAmount);
            this.UpdateFontAxis(this.EEChart1.BottomAxis, incAmount);
            this.UpdateFontAxis(this.EEChart1.TopAxis, incAmount);

            EEChart1.Invalidate();

            if (Type == ChartType.TimeSeries)
            {
                TrackLogs.InsertCode(28003, "");
            }
            else if (Type == ChartType.VerticalProfile)
            {
                TrackLogs.InsertCode(32002, "");
            }
            else if (Type == ChartType.LongitudinalProfile)
            {
                TrackLogs.InsertCode(36003, "");
            }
        }

        /// <summary>
        /// size is a signed change added to the current size, not a target size. Title and labels
        /// are checked separately, so only one may change. With title 1, labels 8 and a change of
        /// -1, the title stays 1 and the labels become 7.
        /// </summary>
        public void UpdateFontAxis(ChartAxis axis, float size)
        {
            if ((axis.Title.Font.Size + size) > 0)
            {
                // Font size cannot be changed in place, so a new Font is built. The number is
                // always read as points, whatever unit the old font used.
                axis.Title.Font = new Font(
                    axis.Title.Font.Name,
                    axis.Title.Font.Size + size,
                    axis.Title.Font.Style,
                    GraphicsUnit.Point);
            }
            if ((axis.Font.Size + size) > 0)
            {
                axis.Font = new Font(
                    axis.Font.Name,
                    axis.Font.Size + size,
                    axis.Font.Style,
                    GraphicsUnit.Point);
            }
        }

        /// <summary>
        /// Enlarges the legend body, title and subtitle by one point each, without a cap. Both the
        /// chart legend and the separate legend picture box are repainted.
        /// </summary>
        public void btnincreaseLegendFonts_Click(object sender, EventArgs e)
        {
            Font f = EEChart1.Legend.Font;
            EEChart1.Legend.Font = new Font(f.Name, f.Size + 1, f.Style, GraphicsUnit.Point);

            f = EEChart1.Legend.Title.Font;
            EEChart1.Legend.Title.Font = new Font(f.Name, f.Size + 1, f.Style, GraphicsUnit.Point);

            f = EEChart1.Legend.SubTitle.Font;
            EEChart1.Legend.SubTitle.Font = new Font(f.Name, f.Size + 1, f.Style, GraphicsUnit.Point);

            EEChart1.Legend.Invalidate();
            this.picLegend.Invalidate();

            if (this.Type == ChartType.TimeSeries)
            {
                TrackLogs.InsertCode(28004, "");
            }
            else if (this.Type == ChartType.VerticalProfile)
            {
                TrackLogs.InsertCode(32003, "");
            }
            else if (Type == ChartType.LongitudinalProfile)
            {
                TrackLogs.InsertCode(36004, "");
            }
        }

        /// <summary>
        /// A font at or under 1 point stops the shrink, so sizes never reach zero; one already
        /// between 1 and 2 points can still end below 1.
        /// </summary>
        public void btndecreaseLegendFonts_Click(object sender, EventArgs e)
        {
            Font f = EEChart1.Legend.Font;
            // An early return also skips the repaint and the log. With legend 9 and title 1, the
            // legend becomes 8, the title and subtitle stay unchanged, and nothing is redrawn.
            if (f.Size <= 1) { return; }
            EEChart1.Legend.Font = new Font(f.Name, f.Size - 1, f.Style, GraphicsUnit.Point);

            f = EEChart1.Legend.Title.Font;
            if (f.Size <= 1) { return; }
            EEChart1.Legend.Title.Font = new Font(f.Name, f.Size - 1, f.Style, GraphicsUnit.Point);

            f = EEChart1.Legend.SubTitle.Font;
            if (f.Size <= 1) { return; }
            EEChart1.Legend.SubTitle.Font = new Font(f.Name, f.Size - 1, f.Style, GraphicsUnit.Point);

            EEChart1.Legend.Invalidate();
            this.picLegend.Invalidate();

            if (this.Type == ChartType.TimeSeries)
            {
                TrackLogs.InsertCode(28005, "");
            }
            else if (this.Type == ChartType.VerticalProfile)
            {
                TrackLogs.InsertCode(32004, "");
            }
            else if (Type == ChartType.LongitudinalProfile)
            {
                TrackLogs.InsertCode(36005, "");
            }
        }

        /// <summary>
        /// Both this handler and btnOpen_Click only forward to loadLayoutToolStripMenuItem_Click.
        /// </summary>
        private void loadLayoutToolStripMenuItem_Clicks(object sender, EventArgs e)
        {
            loadLayoutToolStripMenuItem_Click(sender, e);
        }

        protected void btnOpen_Click(object sender, EventArgs e)
        {
            loadLayoutToolStripMenuItem_Click(sender, e);
        }

        /// <summary>The view menu's Hide item hides the chart window.</summary>
        protected void plotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Hide();
        }

        protected virtual void frmPlotEEChart_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Do nothing
        }

        private void closeToolStripMenuItem_Clicks(object sender, EventArgs e)
        {
            // OnClose is raised before Close, so listeners still see the form open.
            if (OnClose != null)
            {
                OnClose(this, e);
            }
            Close();
        }

        public void frmPlotEEChart_MouseDown(object sender, MouseEventArgs e)
        {
            Activate();
        }

        private void toolStripDropDownButton1_ButtonClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the window caption. It starts with a fixed caption, adds the run ID when a model
        /// is set, and adds a one-based position only when there is more than one group. GroupIdx 2
        /// of 5 groups gives "|3/5".
        /// </summary>
        public override string ToString()
        {
            string s = "图形说明";

            if (m_model != null)
            {
                s += "|RunID|" + m_model.RunID;
            }
            if (Groups != null && Groups.Count > 1)
            {
                s += string.Format("|{0}/{1}", GroupIdx + 1, Groups.Count);
            }
            return s;

        }

        public void txtCurStation_Leave(object sender, EventArgs e)
        {
            // A failed parse sets GroupIdx to 0, and the decrement then gives -1, which is clamped
            // to 0. Typing "4" selects index 3. A number above the group count selects the last
            // group.
            int.TryParse(this.txtCurStation.Text, out GroupIdx);
            GroupIdx--;
            if (GroupIdx < 0) { GroupIdx = 0; }
            if (GroupIdx > Groups.Count - 1) { GroupIdx = Groups.Count - 1; }

            // Listeners run before the chart, legend and caption are refreshed, so the repaint
            // reflects whatever they change.
            if (OncurStation != null)
            {
                OncurStation(this, e);
            }

            EEChart1.Invalidate();
            this.picLegend.Invalidate();
            Text = ToString();
        }

        private void txtCurStation_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return applies the typed station at once, the same as leaving the box.
            if (e.KeyCode == Keys.Return)
            {
                this.txtCurStation_Leave(sender, e);
            }
        }

        /// <summary>
        /// The paging handlers here are virtual with empty bodies, so they do nothing unless a
        /// derived form overrides them.
        /// </summary>
        public virtual void btnNextInterval_Click(object sender, EventArgs e)
        {
            // Do nothing
        }

        public virtual void btnPreviousInterval_Click(object sender, EventArgs e)
        {
            // Do nothing
        }

        public virtual void txtCurPage_Leave(object sender, EventArgs e)
        {
            // Do nothing
        }

        private void txtCurPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtCurPage_Leave(sender, e);
            }
        }

        public void btnShowGrid_Click(object sender, EventArgs e)
        {
            // Flips grid visibility and repaints the chart.
            EEChart1.ShowGrid = !EEChart1.ShowGrid;
            EEChart1.Invalidate();
        }

        public void ChangeFormStyle(bool show)
        {
            // true restores a sizable frame with the time control and status strip shown. false
            // removes the frame and hides both.
            this.FormBorderStyle = show ? System.Windows.Forms.FormBorderStyle.Sizable : System.Windows.Forms.FormBorderStyle.None;
            this.timeControl1.Visible = show;
            this.statusStrip1.Visible = show;
        }

    }
}
