using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Edits the velocity arrows of an ADCP layer: pen, scale and arrow head.
    /// </summary>
    public class frmADCPStyle : Form
    {
        private ADCPLayer m_layer;
        private LineSettings lsVector;
        private NumericUpDown numScale, numHeadLength, numHeadWidth;
        private CheckBox chkFilledHead;
        private Button btnOK, btnCancel;

        public frmADCPStyle(ADCPLayer layer)
        {
            m_layer = layer;
            InitializeComponent();
            if (layer.VectorStyle != null) lsVector.Style = layer.VectorStyle;
            numScale.Value = (decimal)Math.Max(0, Math.Min(10000, layer.Scale));
            numHeadLength.Value = (decimal)Math.Max(0, Math.Min(10000, layer.HeadLength));
            numHeadWidth.Value = (decimal)Math.Max(0, Math.Min(10000, layer.HeadWidth));
            chkFilledHead.Checked = layer.FilledHead;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_layer.VectorStyle = lsVector.Style;
            m_layer.Scale = (float)numScale.Value;
            m_layer.HeadLength = (float)numHeadLength.Value;
            m_layer.HeadWidth = (float)numHeadWidth.Value;
            m_layer.FilledHead = chkFilledHead.Checked;
        }

        private NumericUpDown AddRow(string caption, int top)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, top + 4), AutoSize = true });
            NumericUpDown num = new NumericUpDown { Location = new Point(120, top), Width = 90, Maximum = 10000, DecimalPlaces = 2 };
            Controls.Add(num);
            return num;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            lsVector = new LineSettings { Caption = "Arrow line", Location = new Point(10, 10), Name = "lsVector" };
            Controls.Add(lsVector);
            int top = lsVector.Bottom + 8;
            numScale = AddRow("Scale", top);
            numHeadLength = AddRow("Head length", top + 28);
            numHeadWidth = AddRow("Head width", top + 56);
            chkFilledHead = new CheckBox { Text = "Filled head", Location = new Point(10, top + 84), Name = "chkFilledHead" };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(10, top + 114) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(95, top + 114) };
            Controls.AddRange(new Control[] { chkFilledHead, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(Math.Max(lsVector.Right, 220) + 10, btnOK.Bottom + 10);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "ADCP Vector Style";
            ResumeLayout(false);
        }
    }
}
