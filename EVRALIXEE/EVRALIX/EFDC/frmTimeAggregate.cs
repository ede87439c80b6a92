using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Aggregates a result layer over a range of its snapshots (average, sum, minimum, maximum or
    /// time integral of every cell) into a new fixed layer of the same kind, which the manager adds.
    /// </summary>
    public class frmTimeAggregate : Form
    {
        private LayerManager m_manager;
        private EFDC_Layer m_layer;
        private TimeArray m_times;
        private ComboBox cboOption;
        private ComboBox cboStart;
        private ComboBox cboEnd;
        private Button cmdOK;
        private Button cmdCancel;

        /// <summary>The layer the aggregation made (null until OK).</summary>
        public EFDC_Layer Result;

        public frmTimeAggregate(LayerManager manager, EFDC_Layer layer, TimeArray times, object options = null)
        {
            m_manager = manager;
            m_layer = layer;
            m_times = times;
            InitializeComponent();
            foreach (TimeAggregationOption option in Enum.GetValues(typeof(TimeAggregationOption)))
                if (option != TimeAggregationOption.None) cboOption.Items.Add(option);
            cboOption.SelectedIndex = 0;
            int n = times != null ? times.Length : 0;
            for (int i = 0; i < n; i++)
            {
                cboStart.Items.Add(times.GetTimeString(i));
                cboEnd.Items.Add(times.GetTimeString(i));
            }
            if (n > 0) { cboStart.SelectedIndex = 0; cboEnd.SelectedIndex = n - 1; }
            cmdOK.Enabled = n > 0 && layer != null && layer.Parameter != null;
        }

        /// <summary>Model time (days) of a snapshot: the layer's own times, else the time array's.</summary>
        private double TimeOf(int index)
        {
            if (m_layer.Times != null && index < m_layer.Times.Length) return m_layer.Times[index];
            return m_times.GetTimes(m_times.BaseDate)[index];
        }

        public void Aggregate(TimeAggregationOption option, int start, int end)
        {
            var lyrOpts = new LayerOptions(m_layer);
            TimeAggregation[] parts = null;
            for (int t = Math.Min(start, end); t <= Math.Max(start, end); t++)
            {
                float[][] values = m_layer.Parameter.GetPlanViewValues(TimeOf(t), t, lyrOpts);
                if (values == null) continue;
                if (parts == null)
                {
                    parts = new TimeAggregation[values.Length];
                    for (int c = 0; c < values.Length; c++) parts[c] = new TimeAggregation(option, values[c].Length);
                }
                for (int c = 0; c < values.Length && c < parts.Length; c++) parts[c].Aggregate(TimeOf(t), values[c]);
            }
            if (parts == null) return;
            var result = new float[parts.Length][];
            for (int c = 0; c < parts.Length; c++) result[c] = parts[c].Results;

            int id = m_manager != null ? m_manager.Count + 1 : 1;
            if (m_layer is EE_Vector2D)
                Result = new EE_Vector2D(id, m_layer.Model, m_layer.Parameter, result, View3DType.None);
            else
                Result = new EE_Surface(id, m_layer.Model, m_layer.Parameter, result[0], m_layer is EE_Surface && ((EE_Surface)m_layer).IsInterpolated, View3DType.None);
            Result.Name = string.Format("{0} {1} ({2} - {3})", option, m_layer.Name, m_times.GetTimeString(Math.Min(start, end)), m_times.GetTimeString(Math.Max(start, end)));
            Result.FixedLayer = true;
            if (m_manager != null) m_manager.AddLayer(Result);
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Aggregate((TimeAggregationOption)cboOption.SelectedItem, cboStart.SelectedIndex, cboEnd.SelectedIndex);
        }

        private void InitializeComponent()
        {
            cboOption = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            cboStart = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            cboEnd = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            cmdOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            cmdOK.Click += OK_Click;
            cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };

            var table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(8) };
            foreach (var row in new[] { Tuple.Create("Aggregation", (Control)cboOption), Tuple.Create("From", (Control)cboStart), Tuple.Create("To", (Control)cboEnd) })
            {
                table.Controls.Add(new Label { Text = row.Item1, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(row.Item2);
            }
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOK);
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            Text = "Time Aggregate";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 150);
        }
    }
}
