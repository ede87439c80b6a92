using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Legend settings of a chart: title, visibility, number of columns, sample line length, font
    /// and colours. The charts open it on a double-clicked legend and the series dialogs from their
    /// legend button; OK writes the settings into the legend itself.
    /// </summary>
    public class frmChartLegend : Form
    {
        private ChartLegend m_legend;
        private Font m_font;

        private Label lblTitle;
        private TextBox txtTitle;
        private Button btnTitle;
        private CheckBox chkVisible;
        private Label lblColumns;
        private NumericUpDown nudColumns;
        private Label lblLineLength;
        private NumericUpDown nudLineLength;
        private Button btnFont;
        private Label lblTextColor;
        private ColorBox cbTextColor;
        private Label lblBgColor;
        private ColorBox cbBgColor;
        private Button btnOK;
        private Button btnCancel;

        public frmChartLegend(ChartLegend legend)
        {
            InitializeComponent();
            m_legend = legend;
            if (m_legend != null)
            {
                txtTitle.Text = m_legend.Title.Text;
                chkVisible.Checked = m_legend.Visible;
                nudColumns.Value = Math.Max(nudColumns.Minimum, Math.Min(nudColumns.Maximum, m_legend.ColumnCount));
                nudLineLength.Value = (decimal)Math.Max((float)nudLineLength.Minimum, Math.Min((float)nudLineLength.Maximum, m_legend.LineLength));
                m_font = m_legend.Font;
                cbTextColor.Color = m_legend.TextColor;
                cbBgColor.Color = m_legend.BgColor;
            }
        }

        private void btnTitle_Click(object sender, EventArgs e)
        {
            m_legend.Title.Text = txtTitle.Text;
            frmChartTitle dlg = new frmChartTitle(m_legend.Title, "");
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
                txtTitle.Text = m_legend.Title.Text;
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            dlg.Font = m_font;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                m_font = dlg.Font;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_legend == null)
                return;
            m_legend.Title.Text = txtTitle.Text;
            m_legend.Visible = chkVisible.Checked;
            m_legend.ColumnCount = (int)nudColumns.Value;
            m_legend.LineLength = (float)nudLineLength.Value;
            if (m_font != null)
                m_legend.Font = m_font;
            m_legend.TextColor = cbTextColor.Color;
            m_legend.BgColor = cbBgColor.Color;
            m_legend.UpdateSize();
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            txtTitle = new TextBox();
            btnTitle = new Button();
            chkVisible = new CheckBox();
            lblColumns = new Label();
            nudColumns = new NumericUpDown();
            lblLineLength = new Label();
            nudLineLength = new NumericUpDown();
            btnFont = new Button();
            lblTextColor = new Label();
            cbTextColor = new ColorBox();
            lblBgColor = new Label();
            cbBgColor = new ColorBox();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudColumns).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudLineLength).BeginInit();
            SuspendLayout();
            lblTitle.Text = "Title:";
            lblTitle.SetBounds(12, 15, 70, 20);
            txtTitle.Name = "txtTitle";
            txtTitle.SetBounds(90, 12, 190, 20);
            btnTitle.Text = "...";
            btnTitle.SetBounds(286, 11, 30, 22);
            btnTitle.Click += new EventHandler(btnTitle_Click);
            chkVisible.Name = "chkVisible";
            chkVisible.Text = "Visible";
            chkVisible.SetBounds(12, 40, 100, 20);
            lblColumns.Text = "Columns:";
            lblColumns.SetBounds(12, 70, 70, 20);
            nudColumns.Name = "nudColumns";
            nudColumns.Minimum = 1;
            nudColumns.Maximum = 20;
            nudColumns.SetBounds(90, 68, 60, 20);
            lblLineLength.Text = "Line length:";
            lblLineLength.SetBounds(160, 70, 70, 20);
            nudLineLength.Minimum = 0;
            nudLineLength.Maximum = 500;
            nudLineLength.SetBounds(236, 68, 80, 20);
            btnFont.Text = "Font >>";
            btnFont.SetBounds(12, 98, 80, 23);
            btnFont.Click += new EventHandler(btnFont_Click);
            lblTextColor.Text = "Text:";
            lblTextColor.SetBounds(110, 102, 40, 20);
            cbTextColor.SetBounds(150, 99, 44, 21);
            lblBgColor.Text = "Fill:";
            lblBgColor.SetBounds(220, 102, 40, 20);
            cbBgColor.SetBounds(260, 99, 44, 21);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(160, 136, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(241, 136, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(330, 172);
            Controls.AddRange(new Control[] { lblTitle, txtTitle, btnTitle, chkVisible, lblColumns, nudColumns, lblLineLength, nudLineLength,
                btnFont, lblTextColor, cbTextColor, lblBgColor, cbBgColor, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmChartLegend";
            Text = "Legend";
            ((System.ComponentModel.ISupportInitialize)nudColumns).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudLineLength).EndInit();
            ResumeLayout(false);
        }
    }
}
