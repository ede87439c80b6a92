using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Options of a result surface (EE_Surface and the layers built on it): name, display, colour
    /// ramp and its range, interpolation and contours, whose style the contour dialog edits. The
    /// layer takes the values only on OK. Opened without a layer it shows the defaults.
    /// </summary>
    public class frmSurfaceOptions : Form
    {
        private EE_Surface m_layer;
        private TextBox txtName;
        private CheckBox chkVisible;
        private CheckBox chkLegend;
        private ColorRampComboBox cboRamp;
        private CheckBox chkReverse;
        private CheckBox chkAutoRange;
        private TextBox txtMin;
        private TextBox txtMax;
        private CheckBox chkInterpolate;
        private CheckBox chkContour;
        private Button cmdContour;
        private Button cmdOK;
        private Button cmdCancel;

        public frmSurfaceOptions() : this(null)
        {
        }

        public frmSurfaceOptions(EE_Surface layer)
        {
            InitializeComponent();
            m_layer = layer;
            ShowValues();
        }

        private void ShowValues()
        {
            cboRamp.BindData(m_layer != null ? m_layer.ColorRamp : null);
            if (m_layer == null) return;
            txtName.Text = m_layer.Name;
            chkVisible.Checked = m_layer.IsVisible;
            chkLegend.Checked = m_layer.IsLegendOn;
            ColorRamp ramp = m_layer.ColorRamp;
            if (ramp != null)
            {
                cboRamp.ColorRamp = ramp;
                chkReverse.Checked = ramp.IsReverse;
                chkAutoRange.Checked = ramp.IsAuto;
                txtMin.Text = ramp.MinValue.ToString();
                txtMax.Text = ramp.MaxValue.ToString();
            }
            chkInterpolate.Checked = m_layer.IsInterpolated;
            chkContour.Checked = m_layer.IsShowContour;
            AutoRange_Changed(null, null);
        }

        private void ReadValues()
        {
            if (m_layer == null) return;
            m_layer.Name = txtName.Text;
            m_layer.IsVisible = chkVisible.Checked;
            m_layer.IsLegendOn = chkLegend.Checked;

            ColorRamp ramp = cboRamp.SelectedItem as ColorRamp ?? m_layer.ColorRamp;
            if (ramp != null)
            {
                // A ramp taken from the list keeps the layer's range settings.
                if (ramp != m_layer.ColorRamp && m_layer.ColorRamp != null)
                {
                    ramp.SetLimits(m_layer.ColorRamp.MinValue, m_layer.ColorRamp.MaxValue);
                    ramp.Opacity = m_layer.ColorRamp.Opacity;
                }
                ramp.IsReverse = chkReverse.Checked;
                ramp.IsAuto = chkAutoRange.Checked;
                if (ramp.IsAuto) ramp.SetLimits(m_layer.MinVal, m_layer.MaxVal);
                else ramp.SetLimits(Utilities.ParseFlt(txtMin.Text, ramp.MinValue), Utilities.ParseFlt(txtMax.Text, ramp.MaxValue));
                m_layer.ColorRamp = ramp;
            }
            m_layer.IsInterpolated = chkInterpolate.Checked;
            m_layer.IsShowContour = chkContour.Checked;
            if (m_layer.Contour != null) m_layer.Contour.ColorRamp = m_layer.ColorRamp;
            // The cells keep their colours in a display list: it is rebuilt with the new ones.
            m_layer.ClearDisplayList();
        }

        private void AutoRange_Changed(object sender, EventArgs e)
        {
            txtMin.Enabled = txtMax.Enabled = !chkAutoRange.Checked;
        }

        private void Contour_Click(object sender, EventArgs e)
        {
            if (m_layer == null) return;
            // The contour is made from the layer's data the first time its style is edited.
            if (m_layer.Contour == null) m_layer.UpdateContours(false);
            using (var dlg = new frmContour(m_layer.Contour))
            {
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK) chkContour.Checked = true;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            ReadValues();
        }

        private void InitializeComponent()
        {
            txtName = new TextBox { Width = 220 };
            chkVisible = new CheckBox { Text = "Show Layer", AutoSize = true };
            chkLegend = new CheckBox { Text = "Show Legend", AutoSize = true };
            cboRamp = new ColorRampComboBox { Width = 220 };
            chkReverse = new CheckBox { Text = "Reverse Colors", AutoSize = true };
            chkAutoRange = new CheckBox { Text = "Automatic Range", AutoSize = true };
            chkAutoRange.CheckedChanged += AutoRange_Changed;
            txtMin = new TextBox { Width = 100 };
            txtMax = new TextBox { Width = 100 };
            chkInterpolate = new CheckBox { Text = "Interpolate Between Cells", AutoSize = true };
            chkContour = new CheckBox { Text = "Show Contours", AutoSize = true };
            cmdContour = new Button { Text = "Contours...", Width = 100 };
            cmdContour.Click += Contour_Click;
            cmdOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            cmdOK.Click += OK_Click;
            cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };

            var table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(8), AutoSize = true };
            Action<string, Control> row = (label, control) =>
            {
                table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(control);
            };
            row("Name", txtName);
            row("", chkVisible);
            row("", chkLegend);
            row("Color Ramp", cboRamp);
            row("", chkReverse);
            row("", chkAutoRange);
            row("Minimum", txtMin);
            row("Maximum", txtMax);
            row("", chkInterpolate);
            row("", chkContour);
            row("", cmdContour);
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOK);

            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Text = "Layer Properties";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 400);
        }
    }
}
