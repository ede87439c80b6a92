using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Number of rows and columns of the charts on a page (the calibration profile plot opens it
    /// from its layout button).
    /// </summary>
    public class frmSeriesLayout : Form
    {
        private Label lblRows;
        private NumericUpDown nudRows;
        private Label lblCols;
        private NumericUpDown nudCols;
        private Button btnOK;
        private Button btnCancel;

        public frmSeriesLayout(int rows, int cols)
        {
            InitializeComponent();
            nudRows.Value = Math.Max(nudRows.Minimum, Math.Min(nudRows.Maximum, rows));
            nudCols.Value = Math.Max(nudCols.Minimum, Math.Min(nudCols.Maximum, cols));
        }

        public int Rows { get { return (int)nudRows.Value; } }

        public int Cols { get { return (int)nudCols.Value; } }

        private void InitializeComponent()
        {
            lblRows = new Label();
            nudRows = new NumericUpDown();
            lblCols = new Label();
            nudCols = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudRows).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudCols).BeginInit();
            SuspendLayout();
            lblRows.Text = "Rows:";
            lblRows.SetBounds(12, 15, 60, 20);
            nudRows.Name = "nudRows";
            nudRows.Minimum = 1;
            nudRows.Maximum = 10;
            nudRows.SetBounds(80, 12, 60, 20);
            lblCols.Text = "Columns:";
            lblCols.SetBounds(12, 45, 60, 20);
            nudCols.Name = "nudCols";
            nudCols.Minimum = 1;
            nudCols.Maximum = 10;
            nudCols.SetBounds(80, 42, 60, 20);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(12, 78, 75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(93, 78, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(182, 114);
            Controls.AddRange(new Control[] { lblRows, nudRows, lblCols, nudCols, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmSeriesLayout";
            Text = "Layout";
            ((System.ComponentModel.ISupportInitialize)nudRows).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudCols).EndInit();
            ResumeLayout(false);
        }
    }
}
