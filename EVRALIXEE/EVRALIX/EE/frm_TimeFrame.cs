using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The time frames of a view or plot: small time-series charts of the model's water level or
    /// flow series drawn on the view, each showing its series from Begin to End (days). Frames are
    /// added, removed and set here; the view lays them out again after OK.
    /// </summary>
    public class frm_TimeFrame : Form
    {
        private readonly Model m_model;
        private readonly List<TimeFrame> m_frames;
        private readonly List<EFDC_DataSeries> m_series = new List<EFDC_DataSeries>();
        private bool m_showing;
        private ListBox lstFrames;
        private ComboBox cboSeries;
        private NumericUpDown nudBegin, nudEnd;
        private CheckBox chkBorder;

        public frm_TimeFrame(Form view, Model model, List<TimeFrame> frames, TimeFrame selected)
        {
            InitializeComponent();
            Text = "Time Frames - " + view.Text;
            m_model = model;
            m_frames = frames;
            foreach (EFDC_DataSeries series in model.PSER) m_series.Add(series);
            foreach (EFDC_DataSeries series in model.QSER) m_series.Add(series);
            foreach (EFDC_DataSeries series in m_series) cboSeries.Items.Add(series.Name);
            foreach (TimeFrame frame in frames) lstFrames.Items.Add(Title(frame));
            int index = selected == null ? 0 : frames.IndexOf(selected);
            if (index >= 0 && index < lstFrames.Items.Count) lstFrames.SelectedIndex = index;
            ShowFrame(this, EventArgs.Empty);
        }

        private string Title(TimeFrame frame)
        {
            return string.IsNullOrEmpty(frame.ID) ? "Time Frame " + (m_frames.IndexOf(frame) + 1) : frame.ID;
        }

        private TimeFrame Selected
        {
            get { return lstFrames.SelectedIndex < 0 ? null : m_frames[lstFrames.SelectedIndex]; }
        }

        private void ShowFrame(object sender, EventArgs e)
        {
            TimeFrame frame = Selected;
            m_showing = true;
            foreach (Control control in new Control[] { cboSeries, nudBegin, nudEnd, chkBorder })
                control.Enabled = frame != null;
            if (frame != null)
            {
                nudBegin.Value = (decimal)Math.Max((double)nudBegin.Minimum, Math.Min((double)nudBegin.Maximum, frame.Begin));
                nudEnd.Value = (decimal)Math.Max((double)nudEnd.Minimum, Math.Min((double)nudEnd.Maximum, frame.End));
                chkBorder.Checked = frame.IsShowBorder;
                cboSeries.SelectedIndex = -1;
            }
            m_showing = false;
        }

        private void FrameChanged(object sender, EventArgs e)
        {
            TimeFrame frame = Selected;
            if (frame == null || m_showing) return;
            frame.Begin = (double)nudBegin.Value;
            frame.End = (double)nudEnd.Value;
            frame.IsShowBorder = chkBorder.Checked;
            if (sender == cboSeries && cboSeries.SelectedIndex >= 0)
            {
                EFDC_DataSeries series = m_series[cboSeries.SelectedIndex];
                frame.ID = series.Name;
                frame.AssignData(series);
                lstFrames.Items[lstFrames.SelectedIndex] = Title(frame);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            TimeFrame frame = new TimeFrame(m_model);
            frame.Begin = m_model.Timing.TBEGIN;
            frame.End = m_model.Timing.TEND;
            m_frames.Add(frame);
            lstFrames.Items.Add(Title(frame));
            lstFrames.SelectedIndex = lstFrames.Items.Count - 1;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = lstFrames.SelectedIndex;
            if (index < 0) return;
            m_frames.RemoveAt(index);
            lstFrames.Items.RemoveAt(index);
            if (lstFrames.Items.Count > 0) lstFrames.SelectedIndex = Math.Min(index, lstFrames.Items.Count - 1);
            ShowFrame(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            lstFrames = new ListBox();
            cboSeries = new ComboBox();
            nudBegin = new NumericUpDown();
            nudEnd = new NumericUpDown();
            chkBorder = new CheckBox();
            Button btnAdd = new Button { Text = "Add" };
            Button btnRemove = new Button { Text = "Remove" };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            SuspendLayout();
            lstFrames.SetBounds(12, 12, 180, 160);
            lstFrames.SelectedIndexChanged += new EventHandler(ShowFrame);
            btnAdd.SetBounds(12, 178, 85, 25);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnRemove.SetBounds(107, 178, 85, 25);
            btnRemove.Click += new EventHandler(btnRemove_Click);
            Controls.Add(new Label { Text = "Series", AutoSize = true, Location = new Point(205, 15) });
            cboSeries.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSeries.SetBounds(260, 12, 160, 21);
            cboSeries.SelectedIndexChanged += new EventHandler(FrameChanged);
            Controls.Add(new Label { Text = "Begin (days)", AutoSize = true, Location = new Point(205, 45) });
            Controls.Add(new Label { Text = "End (days)", AutoSize = true, Location = new Point(205, 73) });
            foreach (NumericUpDown nud in new[] { nudBegin, nudEnd })
            {
                nud.DecimalPlaces = 4;
                nud.Minimum = -1000000;
                nud.Maximum = 1000000;
                nud.ValueChanged += new EventHandler(FrameChanged);
            }
            nudBegin.SetBounds(300, 42, 120, 20);
            nudEnd.SetBounds(300, 70, 120, 20);
            chkBorder.Text = "Show border";
            chkBorder.SetBounds(205, 98, 150, 20);
            chkBorder.CheckedChanged += new EventHandler(FrameChanged);
            btnOK.SetBounds(264, 178, 75, 25);
            btnCancel.SetBounds(345, 178, 75, 25);
            Controls.AddRange(new Control[] { lstFrames, btnAdd, btnRemove, cboSeries, nudBegin, nudEnd, chkBorder, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(432, 215);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frm_TimeFrame";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
