using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX
{
    /// <summary>
    /// Settings of a time-series contour (the colours of a cell's layers over time): the value
    /// range its colour ramp spans and the precision of its legend labels. OK writes them into
    /// the contour; the caller then updates the colour ramp.
    /// </summary>
    public class frmTSContourOptions : Form
    {
        private EE_TSContour m_contour;

        private Label lblMin;
        private TextBox txtMin;
        private Label lblMax;
        private TextBox txtMax;
        private CheckBox chkLabelFixed;
        private NumericUpDown nudLabelPrec;
        private Button btnOK;
        private Button btnCancel;

        public frmTSContourOptions(EE_TSContour contour)
        {
            InitializeComponent();
            m_contour = contour;
            txtMin.Text = contour.sMin.ToString(CultureInfo.CurrentCulture);
            txtMax.Text = contour.sMax.ToString(CultureInfo.CurrentCulture);
            chkLabelFixed.Checked = contour.LabelFixed;
            nudLabelPrec.Value = Math.Max(nudLabelPrec.Minimum, Math.Min(nudLabelPrec.Maximum, contour.LabelPrec));
        }

        /// <summary>A range value that does not parse keeps the contour's value.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            double value;
            if (double.TryParse(txtMin.Text, out value))
                m_contour.sMin = value;
            if (double.TryParse(txtMax.Text, out value))
                m_contour.sMax = value;
            m_contour.LabelFixed = chkLabelFixed.Checked;
            m_contour.LabelPrec = (int)nudLabelPrec.Value;
        }

        private void InitializeComponent()
        {
            lblMin = new Label();
            txtMin = new TextBox();
            lblMax = new Label();
            txtMax = new TextBox();
            chkLabelFixed = new CheckBox();
            nudLabelPrec = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudLabelPrec).BeginInit();
            SuspendLayout();
            lblMin.Text = "Minimum:";
            lblMin.SetBounds(12, 15, 70, 20);
            txtMin.Name = "txtMin";
            txtMin.SetBounds(90, 12, 100, 20);
            lblMax.Text = "Maximum:";
            lblMax.SetBounds(12, 42, 70, 20);
            txtMax.Name = "txtMax";
            txtMax.SetBounds(90, 39, 100, 20);
            chkLabelFixed.Text = "Fixed decimals:";
            chkLabelFixed.SetBounds(12, 68, 110, 20);
            nudLabelPrec.Minimum = 0;
            nudLabelPrec.Maximum = 10;
            nudLabelPrec.SetBounds(130, 67, 60, 20);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(34, 100, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(115, 100, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(204, 136);
            Controls.AddRange(new Control[] { lblMin, txtMin, lblMax, txtMax, chkLabelFixed, nudLabelPrec, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmTSContourOptions";
            Text = "Contour Options";
            ((System.ComponentModel.ISupportInitialize)nudLabelPrec).EndInit();
            ResumeLayout(false);
        }
    }
}
