using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Sets the times that break a comparison period from begin to end into shorter periods, one
    /// time a line; times outside the period are dropped.
    /// </summary>
    public class frmTimeBreaks : Form
    {
        private readonly DateTime m_begin;
        private readonly DateTime m_end;
        private readonly TextBox txtBreaks = new TextBox();

        public List<DateTime> Breaks = new List<DateTime>();

        public frmTimeBreaks(DateTime begin, DateTime end)
        {
            m_begin = begin;
            m_end = end;
            this.Text = "Time Breaks";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = this.MaximizeBox = this.ShowIcon = false;
            this.ClientSize = new System.Drawing.Size(260, 230);

            var label = new Label { Left = 8, Top = 8, Width = 244, Height = 30,
                Text = begin.ToString(StringConstants.FormatDateTime) + " - " + end.ToString(StringConstants.FormatDateTime) };
            txtBreaks.SetBounds(8, 40, 244, 150);
            txtBreaks.Multiline = true;
            txtBreaks.ScrollBars = ScrollBars.Vertical;
            var btnOK = new Button { Text = "OK", Left = 96, Top = 198, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Left = 177, Top = 198, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            this.Controls.AddRange(new Control[] { label, txtBreaks, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Breaks.Clear();
            foreach (var line in txtBreaks.Lines)
            {
                DateTime time;
                if (DateTime.TryParseExact(line.Trim(), StringConstants.FormatDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)
                    && time > m_begin && time < m_end)
                {
                    Breaks.Add(time);
                }
            }
            Breaks.Sort();
        }
    }
}
