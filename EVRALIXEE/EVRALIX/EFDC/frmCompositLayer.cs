using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Combines a result surface with another one (sum, differences, product, ... as ComposeType
    /// lists them) into a new composite layer, which the manager adds. The other surfaces come from
    /// the manager, and from a second manager's when one is given.
    /// </summary>
    public class frmCompositLayer : Form
    {
        private LayerManager m_manager;
        private EE_Surface m_layer;
        private ComboBox cboSecond;
        private ComboBox cboKind;
        private Button cmdOK;
        private Button cmdCancel;

        /// <summary>The layer the composition made (null until OK).</summary>
        public CompositeLayer Result;

        public frmCompositLayer(LayerManager manager, LayerManager other, EE_Surface layer)
        {
            m_manager = manager;
            m_layer = layer;
            InitializeComponent();
            foreach (LayerManager lm in new[] { manager, other })
            {
                if (lm == null) continue;
                foreach (EE_Surface s in lm.Layers.OfType<EE_Surface>())
                    if (s != layer && s.Data != null) cboSecond.Items.Add(s);
            }
            cboSecond.DisplayMember = "Name";
            if (cboSecond.Items.Count > 0) cboSecond.SelectedIndex = 0;
            foreach (ComposeType kind in Enum.GetValues(typeof(ComposeType))) cboKind.Items.Add(kind);
            cboKind.SelectedItem = ComposeType.Subtrahend;
            cmdOK.Enabled = layer != null && cboSecond.Items.Count > 0;
        }

        public void Compose(EE_Surface second, ComposeType kind)
        {
            int id = m_manager != null ? m_manager.Count + 1 : 1;
            Result = new CompositeLayer(id) { Kind = kind };
            Result.AssignData(m_layer, second);
            Result.Name = string.Format("{0} ({1}, {2})", kind, m_layer.Name, second.Name);
            Result.FixedLayer = true;
            if (m_manager != null) m_manager.AddLayer(Result);
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Compose((EE_Surface)cboSecond.SelectedItem, (ComposeType)cboKind.SelectedItem);
        }

        private void InitializeComponent()
        {
            cboSecond = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
            cboKind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
            cboKind.Format += (s, e) => e.Value = Utilities.GetDescription((ComposeType)e.ListItem);
            cmdOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            cmdOK.Click += OK_Click;
            cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };

            var table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(8) };
            table.Controls.Add(new Label { Text = "Secondary Layer", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(cboSecond);
            table.Controls.Add(new Label { Text = "Composition", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(cboKind);
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOK);
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Text = "Composite Layer";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 120);
        }
    }
}
