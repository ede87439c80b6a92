using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Options of a particle (drifter) layer: name, display, drifter track line, symbols, the
    /// exit and initial positions, background and domain outline; in a profile view also its grid
    /// (isGrid, read by the caller). The layer takes the values only on OK.
    /// </summary>
    public class frmLPTOptions : Form
    {
        private LPTLayer m_layer;
        private TextBox txtName;
        private CheckBox chkVisible;
        private CheckBox chkLegend;
        private CheckBox chkShowExit;
        private CheckBox chkShowIP;
        private CheckBox chkSymbTrack;
        private CheckBox chkDomain;
        private CheckBox chkGrid;
        private TextBox txtScale;
        private LineSettings lineTrack;
        private LineSettings lineDomain;
        private Button cmdBackground;
        private Button cmdOK;
        private Button cmdCancel;

        /// <summary>Whether the profile view shows its grid (only offered for a profile).</summary>
        public bool isGrid;

        public frmLPTOptions(LPTLayer layer, bool isProfile, bool showGrid)
        {
            InitializeComponent();
            m_layer = layer;
            isGrid = showGrid;
            chkGrid.Visible = isProfile;
            chkGrid.Checked = showGrid;
            if (layer == null) return;
            txtName.Text = layer.Name;
            chkVisible.Checked = layer.IsVisible;
            chkLegend.Checked = layer.IsLegendOn;
            chkShowExit.Checked = layer.ShowExit;
            chkShowIP.Checked = layer.ShowIP;
            chkSymbTrack.Checked = layer.UseSymbTrack;
            chkDomain.Checked = layer.IsDomain_Outline;
            txtScale.Text = layer.Scale.ToString();
            if (layer.Style != null) lineTrack.Style = layer.Style;
            if (layer.DomainOutLine != null) lineDomain.Style = layer.DomainOutLine;
            cmdBackground.BackColor = layer.BGColor;
        }

        private void Background_Click(object sender, EventArgs e)
        {
            using (var dlg = new ColorDialog { Color = cmdBackground.BackColor })
                if (dlg.ShowDialog(this) == DialogResult.OK) cmdBackground.BackColor = dlg.Color;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            isGrid = chkGrid.Checked;
            if (m_layer == null) return;
            m_layer.Name = txtName.Text;
            m_layer.IsVisible = chkVisible.Checked;
            m_layer.IsLegendOn = chkLegend.Checked;
            m_layer.ShowExit = chkShowExit.Checked;
            m_layer.ShowIP = chkShowIP.Checked;
            m_layer.UseSymbTrack = chkSymbTrack.Checked;
            m_layer.IsDomain_Outline = chkDomain.Checked;
            m_layer.Scale = Utilities.ParseFlt(txtScale.Text, m_layer.Scale);
            m_layer.Style = lineTrack.Style;
            m_layer.DomainOutLine = lineDomain.Style;
            m_layer.BGColor = cmdBackground.BackColor;
        }

        private void InitializeComponent()
        {
            txtName = new TextBox { Width = 220 };
            chkVisible = new CheckBox { Text = "Show Layer", AutoSize = true };
            chkLegend = new CheckBox { Text = "Show Legend", AutoSize = true };
            chkShowExit = new CheckBox { Text = "Show Exit Positions", AutoSize = true };
            chkShowIP = new CheckBox { Text = "Show Initial Positions", AutoSize = true };
            chkSymbTrack = new CheckBox { Text = "Symbols Along Tracks", AutoSize = true };
            chkDomain = new CheckBox { Text = "Show Domain Outline", AutoSize = true };
            chkGrid = new CheckBox { Text = "Show Grid", AutoSize = true };
            txtScale = new TextBox { Width = 100 };
            lineTrack = new LineSettings { Caption = "Track Line" };
            lineDomain = new LineSettings { Caption = "Domain Outline" };
            cmdBackground = new Button { Text = "Background...", Width = 120 };
            cmdBackground.Click += Background_Click;
            cmdOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            cmdOK.Click += OK_Click;
            cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };

            var table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(8), AutoScroll = true };
            Action<string, Control> row = (label, control) =>
            {
                table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(control);
            };
            row("Name", txtName);
            row("", chkVisible);
            row("", chkLegend);
            row("", chkShowExit);
            row("", chkShowIP);
            row("", chkSymbTrack);
            row("Symbol Scale", txtScale);
            row("", lineTrack);
            row("", chkDomain);
            row("", lineDomain);
            row("", cmdBackground);
            row("", chkGrid);
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOK);
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Text = "Drifter Layer Properties";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 520);
        }
    }
}
