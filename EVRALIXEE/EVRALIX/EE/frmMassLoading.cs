using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Output > Chemical Balance: the mass loading report of one constituent (and class) over a
    /// period of model days, computed by MassLoading in the background and shown as a report in the
    /// main window.
    /// </summary>
    public class frmMassLoading : Form
    {
        private static readonly Parameters[] Constituents =
        {
            Parameters.Salinity, Parameters.Temperature, Parameters.Dye, Parameters.SED, Parameters.SND,
            Parameters.Toxics, Parameters.TSS
        };

        private readonly Form m_parent;
        private readonly Model m_model;
        private readonly BackgroundWorker worker = new BackgroundWorker();
        private ComboBox cboParameter;
        private NumericUpDown nudClass, nudBegin, nudEnd;
        private Button btnCompute;

        public frmMassLoading(Form parent, Model model)
        {
            InitializeComponent();
            m_parent = parent;
            m_model = model;
            foreach (Parameters p in Constituents) cboParameter.Items.Add(p);
            cboParameter.SelectedIndex = 0;
            nudBegin.Value = (decimal)model.Timing.TBEGIN;
            nudEnd.Value = (decimal)Math.Max(model.Timing.TBEGIN, model.Timing.TEND);
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        private void btnCompute_Click(object sender, EventArgs e)
        {
            if (worker.IsBusy)
            {
                worker.CancelAsync();
                return;
            }
            MassLoadingArgument argument = new MassLoadingArgument();
            argument.Model = m_model;
            argument.ParId = (Parameters)cboParameter.SelectedItem;
            argument.ClassId = (int)nudClass.Value;
            argument.Time1 = (double)nudBegin.Value;
            argument.Time2 = (double)nudEnd.Value;
            btnCompute.Text = "Cancel";
            Cursor = Cursors.WaitCursor;
            worker.RunWorkerAsync(argument);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            MassLoadingArgument a = (MassLoadingArgument)e.Argument;
            e.Result = MassLoading.ComputeMassLoading(a.Model, a.ParId, a.Time1, a.Time2, a.ClassId, worker, e);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnCompute.Text = "Compute";
            Cursor = Cursors.Default;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (e.Cancelled || string.IsNullOrEmpty(e.Result as string))
                return;
            frmReport report = new frmReport(m_model.RunID, (string)e.Result, m_model.RunID);
            report.MdiParent = m_parent;
            report.Show();
        }

        private NumericUpDown AddField(string text, int row, decimal min, decimal max, int decimals)
        {
            NumericUpDown nud = new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals };
            nud.SetBounds(130, 12 + 28 * row, 120, 20);
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(12, 15 + 28 * row) });
            Controls.Add(nud);
            return nud;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            cboParameter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cboParameter.SetBounds(130, 12, 120, 21);
            Controls.Add(new Label { Text = "Constituent", AutoSize = true, Location = new Point(12, 15) });
            Controls.Add(cboParameter);
            nudClass = AddField("Class (0: all)", 1, 0, 1000, 0);
            nudBegin = AddField("Begin (days)", 2, -1000000, 1000000, 4);
            nudEnd = AddField("End (days)", 3, -1000000, 1000000, 4);
            btnCompute = new Button { Text = "Compute" };
            btnCompute.SetBounds(94, 128, 75, 25);
            btnCompute.Click += new EventHandler(btnCompute_Click);
            Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            btnClose.SetBounds(175, 128, 75, 25);
            btnClose.Click += (s, e) => Close();
            Controls.Add(btnCompute);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ClientSize = new Size(262, 165);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmMassLoading";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Chemical Balance";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
