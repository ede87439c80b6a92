using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Axis settings of a chart: title, scale (automatic or a typed range), tick intervals, scale
    /// type, label format and font, grid lines. The charts open it on a double-clicked axis; OK
    /// writes the settings into the axis itself. A date axis takes its dates and date ticks from
    /// the date axis dialog.
    /// </summary>
    public class frmChartAxis : Form
    {
        private BeltaVia m_chart;
        private ChartAxis m_axis;
        private Font m_font;

        private Label lblTitle;
        private TextBox txtTitle;
        private Button btnTitle;
        private CheckBox chkVisible;
        private CheckBox chkAutoScale;
        private Label lblMin;
        private TextBox txtMin;
        private Label lblMax;
        private TextBox txtMax;
        private CheckBox chkAutoMajor;
        private TextBox txtMajor;
        private CheckBox chkAutoMinor;
        private TextBox txtMinor;
        private Label lblScaleType;
        private ComboBox cboScaleType;
        private Label lblFormat;
        private TextBox txtFormat;
        private Button btnFont;
        private CheckBox chkReverse;
        private CheckBox chkGridLine;
        private CheckBox chkZoomable;
        private Button btnDateAxis;
        private Button btnOK;
        private Button btnCancel;

        public frmChartAxis(BeltaVia chart, ChartAxis axis)
        {
            InitializeComponent();
            m_chart = chart;
            m_axis = axis;
            foreach (TransformationType type in Enum.GetValues(typeof(TransformationType)))
                cboScaleType.Items.Add(type);
            if (m_axis != null)
                LoadAxis();
        }

        /// <summary>The axis this dialog edits.</summary>
        public ChartAxis Axis { get { return m_axis; } }

        private void LoadAxis()
        {
            txtTitle.Text = m_axis.Title.Text;
            chkVisible.Checked = m_axis.Visible;
            chkAutoScale.Checked = m_axis.AutoScale;
            txtMin.Text = m_axis.MinVal.ToString(CultureInfo.CurrentCulture);
            txtMax.Text = m_axis.MaxVal.ToString(CultureInfo.CurrentCulture);
            chkAutoMajor.Checked = m_axis.AutoMajor;
            txtMajor.Text = m_axis.MajorInterval.ToString(CultureInfo.CurrentCulture);
            chkAutoMinor.Checked = m_axis.AutoMinor;
            txtMinor.Text = m_axis.MinorInterval.ToString(CultureInfo.CurrentCulture);
            cboScaleType.SelectedItem = m_axis.AxisType;
            txtFormat.Text = m_axis.Format;
            m_font = m_axis.Font;
            chkReverse.Checked = m_axis.Reverse;
            chkGridLine.Checked = m_axis.ShowGridLine;
            chkZoomable.Checked = m_axis.Zoomable;
            UpdateEnabled();
        }

        /// <summary>
        /// Writes the controls into the axis. A typed range or interval that does not parse keeps
        /// the axis value; the range is taken only with automatic scaling off, the intervals only
        /// with their automatic choice off.
        /// </summary>
        private void SaveAxis()
        {
            m_axis.Title.Text = txtTitle.Text;
            m_axis.Visible = chkVisible.Checked;
            m_axis.AxisType = (TransformationType)cboScaleType.SelectedItem;
            m_axis.Reverse = chkReverse.Checked;
            m_axis.ShowGridLine = chkGridLine.Checked;
            m_axis.Zoomable = chkZoomable.Checked;
            m_axis.Format = txtFormat.Text;
            if (m_font != null)
                m_axis.Font = m_font;
            m_axis.AutoScale = chkAutoScale.Checked;
            double value;
            if (!chkAutoScale.Checked && m_axis.AxisType != TransformationType.DateTime)
            {
                if (double.TryParse(txtMin.Text, out value))
                {
                    m_axis.MinVal = value;
                    m_axis.MinView = value;
                }
                if (double.TryParse(txtMax.Text, out value))
                {
                    m_axis.MaxVal = value;
                    m_axis.MaxView = value;
                }
            }
            // The intervals come after the scale: an automatic scale chooses its own intervals.
            m_axis.AutoMajor = chkAutoMajor.Checked;
            m_axis.AutoMinor = chkAutoMinor.Checked;
            if (!chkAutoMajor.Checked && double.TryParse(txtMajor.Text, out value) && value > 0)
                m_axis.MajorInterval = value;
            if (!chkAutoMinor.Checked && double.TryParse(txtMinor.Text, out value) && value > 0)
                m_axis.MinorInterval = value;
            m_axis.UpdateAxis();
        }

        private void UpdateEnabled()
        {
            bool isDate = cboScaleType.SelectedItem is TransformationType && (TransformationType)cboScaleType.SelectedItem == TransformationType.DateTime;
            txtMin.Enabled = txtMax.Enabled = !chkAutoScale.Checked && !isDate;
            txtMajor.Enabled = !chkAutoMajor.Checked;
            txtMinor.Enabled = !chkAutoMinor.Checked;
            btnDateAxis.Enabled = isDate && m_chart != null;
        }

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void btnTitle_Click(object sender, EventArgs e)
        {
            m_axis.Title.Text = txtTitle.Text;
            frmChartTitle dlg = new frmChartTitle(m_axis.Title, "");
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
                txtTitle.Text = m_axis.Title.Text;
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            dlg.Font = m_font;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                m_font = dlg.Font;
        }

        /// <summary>
        /// The date axis dialog writes the dates and date ticks into the axis on its own OK; the
        /// controls here are then read back from the axis.
        /// </summary>
        private void btnDateAxis_Click(object sender, EventArgs e)
        {
            frmDateAxis dlg = new frmDateAxis(m_chart, m_axis);
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
                LoadAxis();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_axis != null)
                SaveAxis();
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            txtTitle = new TextBox();
            btnTitle = new Button();
            chkVisible = new CheckBox();
            chkAutoScale = new CheckBox();
            lblMin = new Label();
            txtMin = new TextBox();
            lblMax = new Label();
            txtMax = new TextBox();
            chkAutoMajor = new CheckBox();
            txtMajor = new TextBox();
            chkAutoMinor = new CheckBox();
            txtMinor = new TextBox();
            lblScaleType = new Label();
            cboScaleType = new ComboBox();
            lblFormat = new Label();
            txtFormat = new TextBox();
            btnFont = new Button();
            chkReverse = new CheckBox();
            chkGridLine = new CheckBox();
            chkZoomable = new CheckBox();
            btnDateAxis = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblTitle.Text = "Title:";
            lblTitle.SetBounds(12, 15, 60, 20);
            txtTitle.Name = "txtTitle";
            txtTitle.SetBounds(80, 12, 230, 20);
            btnTitle.Text = "...";
            btnTitle.SetBounds(316, 11, 30, 22);
            btnTitle.Click += new EventHandler(btnTitle_Click);
            chkVisible.Text = "Visible";
            chkVisible.SetBounds(12, 40, 100, 20);
            chkAutoScale.Name = "chkAutoScale";
            chkAutoScale.Text = "Auto Scale";
            chkAutoScale.SetBounds(12, 65, 100, 20);
            chkAutoScale.CheckedChanged += new EventHandler(chk_CheckedChanged);
            lblMin.Text = "Minimum:";
            lblMin.SetBounds(12, 92, 65, 20);
            txtMin.Name = "txtMin";
            txtMin.SetBounds(80, 89, 90, 20);
            lblMax.Text = "Maximum:";
            lblMax.SetBounds(180, 92, 65, 20);
            txtMax.Name = "txtMax";
            txtMax.SetBounds(250, 89, 96, 20);
            chkAutoMajor.Text = "Auto Major";
            chkAutoMajor.SetBounds(12, 117, 90, 20);
            chkAutoMajor.CheckedChanged += new EventHandler(chk_CheckedChanged);
            txtMajor.Name = "txtMajor";
            txtMajor.SetBounds(105, 116, 65, 20);
            chkAutoMinor.Text = "Auto Minor";
            chkAutoMinor.SetBounds(180, 117, 90, 20);
            chkAutoMinor.CheckedChanged += new EventHandler(chk_CheckedChanged);
            txtMinor.Name = "txtMinor";
            txtMinor.SetBounds(275, 116, 71, 20);
            lblScaleType.Text = "Scale Type:";
            lblScaleType.SetBounds(12, 146, 65, 20);
            cboScaleType.Name = "cboScaleType";
            cboScaleType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboScaleType.SetBounds(80, 143, 120, 21);
            cboScaleType.SelectedIndexChanged += new EventHandler(chk_CheckedChanged);
            btnDateAxis.Text = "Date Axis...";
            btnDateAxis.SetBounds(216, 142, 130, 23);
            btnDateAxis.Click += new EventHandler(btnDateAxis_Click);
            lblFormat.Text = "Format:";
            lblFormat.SetBounds(12, 174, 65, 20);
            txtFormat.Name = "txtFormat";
            txtFormat.SetBounds(80, 171, 120, 20);
            btnFont.Text = "Font >>";
            btnFont.SetBounds(216, 170, 130, 23);
            btnFont.Click += new EventHandler(btnFont_Click);
            chkReverse.Text = "Reverse";
            chkReverse.SetBounds(12, 200, 80, 20);
            chkGridLine.Text = "Grid Lines";
            chkGridLine.SetBounds(100, 200, 90, 20);
            chkZoomable.Text = "Zoomable";
            chkZoomable.SetBounds(200, 200, 90, 20);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(190, 232, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(271, 232, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(360, 268);
            Controls.AddRange(new Control[] { lblTitle, txtTitle, btnTitle, chkVisible, chkAutoScale, lblMin, txtMin, lblMax, txtMax,
                chkAutoMajor, txtMajor, chkAutoMinor, txtMinor, lblScaleType, cboScaleType, btnDateAxis, lblFormat, txtFormat, btnFont,
                chkReverse, chkGridLine, chkZoomable, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmChartAxis";
            Text = "Axis";
            ResumeLayout(false);
        }
    }
}
