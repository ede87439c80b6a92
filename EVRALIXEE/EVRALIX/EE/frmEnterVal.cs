using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Asks the data-series forms for one value, by m_frmType: the total flow of a boundary group
    /// (totalFlow), the rounding of a breakpoint thinning (val), or, on an import, the layer of
    /// the series the imported column goes to (lyr, 1..lyr as given; 0 for every layer).
    /// </summary>
    public class frmEnterVal : Form
    {
        public FormTemplateType m_frmType = FormTemplateType.ImportDataLayer;
        public float totalFlow;
        public float val;
        public DataSeriesType type;
        public int lyr;

        private Label lblValue;
        private TextBox txtValue;
        private NumericUpDown nudLayer;
        private Button btnOK;
        private Button btnCancel;

        public frmEnterVal()
        {
            InitializeComponent();
        }

        private void frmEnterVal_Load(object sender, EventArgs e)
        {
            bool isLayer = m_frmType == FormTemplateType.ImportDataLayer;
            nudLayer.Visible = isLayer;
            txtValue.Visible = !isLayer;
            if (isLayer)
            {
                lblValue.Text = "Layer (0 = all):";
                nudLayer.Maximum = Math.Max(0, lyr);
                nudLayer.Value = 0;
                Text = "Import to Layer";
            }
            else if (m_frmType == FormTemplateType.TotalFlow)
            {
                lblValue.Text = "Total flow:";
                txtValue.Text = totalFlow.ToString(CultureInfo.CurrentCulture);
                Text = "Total Flow";
            }
            else
            {
                lblValue.Text = "Value:";
                txtValue.Text = val.ToString(CultureInfo.CurrentCulture);
                Text = m_frmType == FormTemplateType.RoundingOptionForBreakpoint ? "Breakpoint Rounding" : "Enter Value";
            }
        }

        /// <summary>A value that does not parse keeps the dialog open.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_frmType == FormTemplateType.ImportDataLayer)
            {
                lyr = (int)nudLayer.Value;
                return;
            }
            float value;
            if (!float.TryParse(txtValue.Text, out value))
            {
                DialogResult = DialogResult.None;
                txtValue.Focus();
                return;
            }
            if (m_frmType == FormTemplateType.TotalFlow)
                totalFlow = value;
            else
                val = value;
        }

        private void InitializeComponent()
        {
            lblValue = new Label();
            txtValue = new TextBox();
            nudLayer = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudLayer).BeginInit();
            SuspendLayout();
            lblValue.SetBounds(12, 15, 100, 20);
            txtValue.Name = "txtValue";
            txtValue.SetBounds(116, 12, 100, 20);
            nudLayer.Name = "nudLayer";
            nudLayer.SetBounds(116, 12, 60, 20);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(60, 46, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(141, 46, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(230, 82);
            Controls.AddRange(new Control[] { lblValue, txtValue, nudLayer, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmEnterVal";
            Load += new EventHandler(frmEnterVal_Load);
            ((System.ComponentModel.ISupportInitialize)nudLayer).EndInit();
            ResumeLayout(false);
        }
    }
}
