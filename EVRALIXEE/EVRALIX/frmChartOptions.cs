using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Chart settings: the two titles, legend, grid, box and marker display, background colour,
    /// and the axes, each edited through the axis dialog. OK writes the settings into the chart;
    /// EditedAxis is the axis chosen last, whose settings the callers keep as their axis template.
    /// </summary>
    public class frmChartOptions : Form
    {
        private BeltaVia m_chart;
        private ChartAxis[] m_axes;

        private Label lblMainTitle;
        private TextBox txtMainTitle;
        private CheckBox chkMainTitle;
        private Label lblSubTitle;
        private TextBox txtSubTitle;
        private CheckBox chkSubTitle;
        private CheckBox chkLegend;
        private CheckBox chkShowGrid;
        private CheckBox chkShowBox;
        private CheckBox chkShowMarker;
        private Label lblBackColor;
        private ColorBox cbBackColor;
        private Label lblAxis;
        private ComboBox cboAxis;
        private Button btnAxis;
        private Button btnOK;
        private Button btnCancel;

        public frmChartOptions(BeltaVia chart)
        {
            InitializeComponent();
            m_chart = chart;
            m_axes = new ChartAxis[] { chart.BottomAxis, chart.LeftAxis, chart.RightAxis, chart.TopAxis };
            cboAxis.Items.AddRange(new object[] { "Bottom Axis", "Left Axis", "Right Axis", "Top Axis" });
            cboAxis.SelectedIndex = 0;
            txtMainTitle.Text = chart.MainTitle.Text;
            chkMainTitle.Checked = chart.MainTitle.Visible;
            txtSubTitle.Text = chart.SubTitle.Text;
            chkSubTitle.Checked = chart.SubTitle.Visible;
            chkLegend.Checked = chart.Legend != null && chart.Legend.Visible;
            chkShowGrid.Checked = chart.ShowGrid;
            chkShowBox.Checked = chart.ShowBox;
            chkShowMarker.Checked = chart.ShowMarker;
            cbBackColor.Color = chart.BackgroundColor;
        }

        /// <summary>The axis chosen last in the axis list (the bottom axis until another is chosen).</summary>
        public ChartAxis EditedAxis
        {
            get { return m_axes[Math.Max(0, cboAxis.SelectedIndex)]; }
        }

        private void btnAxis_Click(object sender, EventArgs e)
        {
            frmChartAxis dlg = new frmChartAxis(m_chart, EditedAxis);
            Utilities.SetControlCenter(this, dlg);
            dlg.ShowDialog(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_chart.MainTitle.Text = txtMainTitle.Text;
            m_chart.MainTitle.Visible = chkMainTitle.Checked;
            m_chart.SubTitle.Text = txtSubTitle.Text;
            m_chart.SubTitle.Visible = chkSubTitle.Checked;
            if (m_chart.Legend != null)
                m_chart.Legend.Visible = chkLegend.Checked;
            m_chart.ShowGrid = chkShowGrid.Checked;
            m_chart.ShowBox = chkShowBox.Checked;
            m_chart.ShowMarker = chkShowMarker.Checked;
            m_chart.BackgroundColor = cbBackColor.Color;
        }

        private void InitializeComponent()
        {
            lblMainTitle = new Label();
            txtMainTitle = new TextBox();
            chkMainTitle = new CheckBox();
            lblSubTitle = new Label();
            txtSubTitle = new TextBox();
            chkSubTitle = new CheckBox();
            chkLegend = new CheckBox();
            chkShowGrid = new CheckBox();
            chkShowBox = new CheckBox();
            chkShowMarker = new CheckBox();
            lblBackColor = new Label();
            cbBackColor = new ColorBox();
            lblAxis = new Label();
            cboAxis = new ComboBox();
            btnAxis = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblMainTitle.Text = "Title:";
            lblMainTitle.SetBounds(12, 15, 60, 20);
            txtMainTitle.Name = "txtMainTitle";
            txtMainTitle.SetBounds(80, 12, 200, 20);
            chkMainTitle.Text = "Visible";
            chkMainTitle.SetBounds(290, 13, 70, 20);
            lblSubTitle.Text = "Subtitle:";
            lblSubTitle.SetBounds(12, 42, 60, 20);
            txtSubTitle.Name = "txtSubTitle";
            txtSubTitle.SetBounds(80, 39, 200, 20);
            chkSubTitle.Text = "Visible";
            chkSubTitle.SetBounds(290, 40, 70, 20);
            chkLegend.Name = "chkLegend";
            chkLegend.Text = "Legend";
            chkLegend.SetBounds(12, 70, 80, 20);
            chkShowGrid.Name = "chkShowGrid";
            chkShowGrid.Text = "Grid";
            chkShowGrid.SetBounds(100, 70, 70, 20);
            chkShowBox.Text = "Box";
            chkShowBox.SetBounds(180, 70, 60, 20);
            chkShowMarker.Text = "Markers";
            chkShowMarker.SetBounds(250, 70, 80, 20);
            lblBackColor.Text = "Background:";
            lblBackColor.SetBounds(12, 100, 80, 20);
            cbBackColor.SetBounds(100, 97, 44, 21);
            lblAxis.Text = "Axis:";
            lblAxis.SetBounds(12, 132, 60, 20);
            cboAxis.Name = "cboAxis";
            cboAxis.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAxis.SetBounds(80, 129, 150, 21);
            btnAxis.Text = "Axis...";
            btnAxis.SetBounds(240, 128, 90, 23);
            btnAxis.Click += new EventHandler(btnAxis_Click);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(174, 166, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(255, 166, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(370, 202);
            Controls.AddRange(new Control[] { lblMainTitle, txtMainTitle, chkMainTitle, lblSubTitle, txtSubTitle, chkSubTitle, chkLegend,
                chkShowGrid, chkShowBox, chkShowMarker, lblBackColor, cbBackColor, lblAxis, cboAxis, btnAxis, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmChartOptions";
            Text = "Chart Options";
            ResumeLayout(false);
        }
    }
}
