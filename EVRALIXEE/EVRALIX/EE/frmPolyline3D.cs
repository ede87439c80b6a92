using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// River-mile options of a polyline (2D view, river miles tool): the label interval, the
    /// factor from map units to miles and the mile at the first point.
    /// </summary>
    public class frmPolyline3D : Form
    {
        private TextBox txtInterval;
        private TextBox txtFactor;
        private TextBox txtOffset;

        public double Interval { get; private set; } = 1.0;
        public double Factor { get; private set; } = 0.001;
        public double Offset { get; private set; }

        /// <param name="decimals">Decimal places shown for the values.</param>
        /// <param name="start">The mile at the polyline's first point.</param>
        public frmPolyline3D(Polyline3D polyline, int decimals, double start)
        {
            Offset = start;
            Text = "River Miles";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(260, 130);
            string f = "F" + decimals;
            txtInterval = AddRow("Label Interval:", Interval.ToString(f, CultureInfo.InvariantCulture), 12);
            txtFactor = AddRow("Map Units to Miles:", Factor.ToString("G6", CultureInfo.InvariantCulture), 40);
            txtOffset = AddRow("Start Mile:", Offset.ToString(f, CultureInfo.InvariantCulture), 68);
            Button btnOK = new Button { Text = "OK", Location = new Point(92, 98), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(173, 98), Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private TextBox AddRow(string label, string value, int y)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
            TextBox t = new TextBox { Location = new Point(130, y), Width = 118, Text = value };
            Controls.Add(t);
            return t;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double interval, factor, offset;
            if (!double.TryParse(txtInterval.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out interval) || interval <= 0
                || !double.TryParse(txtFactor.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out factor) || factor <= 0
                || !double.TryParse(txtOffset.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out offset))
            {
                MessageBox.Show(this, "Enter a positive interval and factor, and a start mile.", Text);
                return;
            }
            Interval = interval;
            Factor = factor;
            Offset = offset;
            DialogResult = DialogResult.OK;
        }
    }
}
