/*
 * Lets the user pick tidal constituents, checks them against the model's record length, fits
 * harmonics to each grid cell's water-surface series and sends the amplitude and phase grids to
 * the 2D view as layers. The constructor builds the controls, binds the catalogue and the selected
 * list, and reads the run timing. The add, search, preset and import buttons change m_tides, the
 * one list that lbxComponents shows. OK recomputes the record length, revalidates every selected
 * constituent, then calls Compute to fill m_data and ViewOutput to wrap it in layers. Each edit
 * sets DataSource to null and then back, so the list box shows the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace EVRALIX.EE
{
    /// <summary>
    /// Class object to compute co-tidal charts
    /// </summary>
    public class frmCoTidalChart : Form
    {
        /// <summary>
        /// View that receives the volume built in ViewOutput.
        /// </summary>
        protected frmView2D m_form;
        protected EFDC.Model m_model;
        /// <summary>
        /// Holds 2 * (constituents + 1) rows of one value per cell: row 0 is SigmaAs, row 1 is
        /// percent energy, and rows 2j+2 and 2j+3 are the amplitude and phase of constituent j.
        /// With 3 constituents there are 8 rows.
        /// </summary>
        protected float[][] m_data;
        /// <summary>
        /// The list bound to lbxComponents. An import replaces it with another list rather than
        /// filling it.
        /// </summary>
        protected List<Constituent> m_tides;
        protected EFDC.EE_Surface m_layer;
        protected DateTime m_basedate;
        protected double m_begin;
        protected double m_end;
        /// <summary>
        /// Record length in days used by CheckConstituent. It is set from the model timing at bind
        /// time and overwritten in btnOK_Click from the displayed period.
        /// </summary>
        protected double m_length;
        /// <summary>
        /// True only after Compute has filled every cell. Any early return leaves it false.
        /// </summary>
        protected bool m_ready;

        private IContainer components = null;
        private GroupBox grpPeriod;
        private GroupBox grpMethod;
        private RadioButton rbnDown;
        private RadioButton rbnUp;
        private TextBox txtDerivedEnd;
        private TextBox txtDerivedStart;
        private Label lblEnd;
        private Label lblStart;
        private Button btn2;
        private Button btn1;
        private Button btn;
        private Button btnFind;
        private Button btnSearch;
        private TextBox txtSearch;
        private Label lblSearch;
        private Button btnClear;
        private Button btnCancel;
        private Button btnRemove;
        private Button btnImport;
        private Button btnOK;
        private Button btnAdd;
        private GroupBox grpComponents;
        private ListBox lbxComponents;
        private GroupBox grpTides;
        private ListBox lbxTides;
        private Button btnExport;

        /// <summary>
        /// Default constructor method
        /// </summary>
        /// <param name="form"></param>
        /// <param name="model"></param>
        /// <param name="tides"></param>
        public frmCoTidalChart(frmView2D form, EFDC.Model model, List<Constituent> tides = null)
            : base()
        {
            // Must run before BindData, which writes to the list boxes and text boxes it creates.
            InitializeComponent();

            m_form = form;
            m_model = model;
            m_tides = tides;

            BindData();

            SetupUX();
        }

        public void BindData()
        {
            TideHarmonics.LabelID = 3;
            lbxTides.DataSource = TideHarmonics.Tides;

            // A null list from the caller becomes an empty one, so later Count, Add and Clear
            // calls always have a list.
            m_tides = m_tides ?? new List<Constituent>();
            lbxComponents.DataSource = m_tides;

            // With no model, the timing fields keep their defaults and the period boxes stay
            // empty.
            if (m_model != null)
            {
                m_basedate = m_model.Timing.DateBase;
                m_begin = m_model.Timing.TBEGIN;
                m_end = m_model.Timing.TEND;
                m_length = m_model.Timing.Length;
                txtDerivedStart.Text = m_model.Timing.DateBegin.ToString(StringConstants.FormatDateTime);
                txtDerivedEnd.Text = m_model.Timing.DateEnd.ToString(StringConstants.FormatDateTime);
            }
        }

        /// <param name="tide"></param>
        /// <returns></returns>
        public bool CheckConstituent(Constituent tide)
        {
            // The distinctness test against the selected list runs only when the length test
            // passed. Each failure raises check, but error keeps only the last message. With two
            // clashes the box shows "(2)" and names the second clash.
            string error = String.Empty;
            int check = 0;

            if (tide.CheckLength(m_length) == false)
            {
                error = String.Format("({0}) - the tidal component: {1} cycle length is too large for the available model data", ++check, tide.Name);
            }

            if (check == 0)
            {
                for (var i = 0; i < m_tides.Count; i++)
                {
                    if (tide.CheckTides(m_tides[i], m_length) == false)
                    {
                        error = String.Format("({0}) - the tidal component: {1} cycle length is not distinct from: {2}", ++check, tide.Name, m_tides[i].Name);
                    }
                }
            }

            if (check > 0)
            {
                MessageBox.Show(error);
                return false;
            }

            return true;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button1_Click(object sender, EventArgs e)
        {
            // The binding is detached while items are added and restored afterwards, so the list
            // box shows the new contents. Items already present or failing CheckConstituent are
            // skipped.
            lbxComponents.DataSource = null;

            foreach (Constituent o in lbxTides.SelectedItems)
            {
                if (m_tides.IndexOf(o) < 0 && CheckConstituent(o))
                    m_tides.Add(o);
            }

            lbxComponents.DataSource = m_tides;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button1_Click_1(object sender, EventArgs e)
        {
            // Indices are removed from highest to lowest so that earlier removals don't shift the
            // ones still pending. With {1, 3} selected, 3 goes first, then 1.
            List<int> selectedIndices = new List<int>(lbxComponents.SelectedIndices.Cast<int>());
            selectedIndices.Sort((i, j) => j.CompareTo(i));

            foreach (int idx in selectedIndices)
            {
                m_tides.RemoveAt(idx);
            }

            lbxComponents.DataSource = null;
            lbxComponents.DataSource = m_tides;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // The binding stays null until an add or import binds the list again.
            lbxComponents.DataSource = null;
            m_tides.Clear();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                var tofd = new OpenFileDialog();
                tofd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
                tofd.InitialDirectory = FolderSettings.GetWorkingFolder(string.Empty);
                if (tofd.ShowDialog(this) == DialogResult.OK)
                {
                    var results = TidalAnalysis.ImportFromFile(tofd.FileName);
                    if (results != null && results.Count > 0)
                    {
                        // Only the first imported result's constituents are used, and they replace
                        // m_tides. They aren't checked here; btnOK_Click checks them.
                        m_tides = results[0].Tides;
                        lbxComponents.DataSource = null;
                        lbxComponents.DataSource = m_tides;
                    }
                    // The folder is remembered whenever the dialog returns OK, even if the file
                    // yielded no results.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(tofd.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Nothing is offered for export while the selection is empty.
            if (m_tides.Count < 1)
                return;

            var tofd = new SaveFileDialog();
            tofd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            tofd.InitialDirectory = FolderSettings.GetWorkingFolder(string.Empty);
            if (tofd.ShowDialog(this) == DialogResult.OK)
            {
                TidalAnalysis.ExportToFile(m_tides, tofd.FileName, string.Empty, 0d, 0d);
                FolderSettings.SetWorkingFolder(Path.GetDirectoryName(tofd.FileName));
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The input is upper-cased and compared with trimmed catalogue names, which are not
            // upper-cased. The Tag tells the two buttons apart: btnSearch ("0") only highlights
            // the match, and btnFind ("1") also adds it after validation.
            string name = txtSearch.Text;
            if (string.IsNullOrEmpty(name) == true)
                return;

            name = name.ToUpper();

            var item = (from t in TideHarmonics.Tides
                        where t.Name.Trim() == name
                        select t).FirstOrDefault();

            if (item == null)
                return;

            int idx = lbxTides.Items.IndexOf(item);
            if (idx < 0)
                return;

            if (Convert.ToInt16((sender as Button).Tag) > 0 && m_tides.IndexOf(item) < 0 && CheckConstituent(item) == true)
            {
                lbxComponents.DataSource = null;
                m_tides.Add(item);
                lbxComponents.DataSource = m_tides;
            }

            lbxTides.SelectedItems.Clear();
            try
            {
                // A failure to set the selection is ignored, so the search ends silently.
                lbxTides.SelectedIndex = idx;
            }
            catch { };
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, EventArgs e)
        {
            int[] idxs = null;

            // Tags "1", "2" and "3" come from btn, btn1 and btn2. The numbers below are positions
            // in the catalogue list box. Presets skip CheckConstituent, so btnOK_Click checks them
            // later. Any other tag leaves idxs null and does nothing.
            int o = Convert.ToInt16((sender as Button).Tag);
            switch (o)
            {
                case (1): //diurnal O1 K1 P1 Q1
                    idxs = new int[] { 3, 5, 25, 29 };
                    break;

                case (2): //semi-diurnal N2 K2 M2 S2
                    idxs = new int[] { 0, 1, 2, 34 };
                    break;

                case (3): //major M2 S2 O1 K1 N2 P1 K2 Q1 MU2 NU2 L2
                    idxs = new int[] { 0, 1, 2, 3, 5, 10, 12, 25, 29, 32, 34 };
                    break;
            }
            if (idxs != null)
            {
                lbxComponents.DataSource = null;
                foreach (int i in idxs)
                {
                    Constituent t = (Constituent)lbxTides.Items[i];
                    if (m_tides.IndexOf(t) < 0)
                        m_tides.Add(t);
                }
                lbxComponents.DataSource = m_tides;
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            DateTime start_date, end_date;
            start_date = new DateTime();
            end_date = new DateTime();

            // A date that fails to parse leaves the default DateTime.
            DateTime.TryParse(txtDerivedStart.Text, out start_date);
            DateTime.TryParse(txtDerivedEnd.Text, out end_date);
            // Length in days from start to end, rounded to 6 decimals. A span of 30 days and 12
            // hours gives 30.5.
            m_length = Math.Round(end_date.Subtract(start_date).TotalDays, 6); //doing this is not the same as just using the last time value in the model

            bool valid = true;
            for (var i = 0; i < lbxComponents.Items.Count; i++)
            {
                // Each constituent is selected in turn, so the one that fails stays highlighted
                // while its message shows. The loop stops at the first failure.
                lbxComponents.ClearSelected();
                lbxComponents.SelectedIndex = i;

                Constituent t = (Constituent)lbxComponents.Items[i];
                if (CheckConstituent(t) == false)
                {
                    valid = false;
                    break;
                }
            }

            // Nothing is computed when the selection is empty or any check failed.
            if (valid == true && m_tides.Count > 0)
            {
                Compute();

                ViewOutput();
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Method to compute co-tidal constituents
        /// </summary>
        public void Compute()
        {
            // Cleared first so that every early return below leaves it false.
            m_ready = false;

            if (m_model == null || m_model.Results == null || m_model.Results.IsOutputWSReady == false)
                return;

            var times = m_model.Results.OutputWS.Times;
            if (times == null || times.Length == 0)
            {
                // Times are read from the output file when none are cached yet.
                times = m_model.Results.OutputWS.ReadTimes(true, null);
            }

            if (times == null)
                return;

            int numtimes = times.Length;
            if (numtimes == 0)
                return;

            // h[n][i] is the water depth of cell i at snapshot n.
            var h = new float[numtimes][];
            for (var n = 0; n < numtimes; n++)
            {
                h[n] = m_model.Results.GetWaterDepth(times[n], n, null, false);
            }

            int numtides = m_tides.Count;

            int numcells = m_model.Grid.LC;
            // A fresh, zeroed array each run, laid out as described on m_data.
            m_data = new float[2 * (numtides + 1)][];
            for (var k = 0; k < 2 * (numtides + 1); k++)
            {
                m_data[k] = new float[numcells];
                Array.Clear(m_data[k], 0, numcells);
            }

            List<Constituent>[] allconsts = new List<Constituent>[numcells];
            // Cells are processed in parallel. Iteration i writes only allconsts[i] and column i
            // of each m_data row, so no two iterations write the same element.
            System.Threading.Tasks.Parallel.For(0, numcells, (i) =>
            {
                EFDC.Cell c = m_model.Grid.Cells[i];

                var ser = new EFDCSeries();
                for (var n = 0; n < numtimes; n++)
                {
                    // Only wet snapshots (depth above HOFF) enter the series, so a cell that is
                    // dry for part of the run has fewer points. Each value is bottom elevation
                    // plus depth, the water-surface elevation.
                    if (h[n][i] > m_model.HOFF)
                    {
                        ser.Add(m_model.Results.Times[n], c.BELV + h[n][i]);
                    }
                }

                // Each cell gets its own deep copy of the selected constituents, because the
                // analysis writes amplitude and phase into the objects it is given.
                allconsts[i] = EVRALIX.Utilities.DeepClone(m_tides);
                double SigmaAs = 0;
                TidalAnalysis.ComputeHarmonics(allconsts[i], ser, ref SigmaAs);

                double percentenergy = 0;
                TidalAnalysis.ComputeError(allconsts[i], ser, string.Empty, SigmaAs, ref percentenergy);

                // Row 0 gets SigmaAs from ComputeHarmonics and row 1 gets percentenergy from
                // ComputeError, which uses SigmaAs.
                m_data[0][i] = (float)SigmaAs;
                m_data[1][i] = (float)percentenergy;

                for (var j = 0; j < numtides; j++)
                {
                    // For constituent j = 1 the amplitude goes to row 4 and the phase to row 5.
                    m_data[(2 * (j + 1))][i] = (float)allconsts[i][j].Amplitude;
                    m_data[(2 * (j + 1)) + 1][i] = (float)allconsts[i][j].Phase;
                }
            });

            m_ready = true;
        }

        public void ViewOutput()
        {
            // Layers match m_data row for row. Every layer is given its own index as its data row,
            // and each is named after its constituent.
            var count = m_tides.Count;

            //color scheme
            ColorRamp color1 = new ColorRamp();

            // Phase layers use an angular ramp fixed at 0 to 360 so its colours cover the full
            // circle. Amplitude and summary layers share the default ramp.
            ColorRamp color2 = new AngularColorScheme();
            color2.SetLimits(0, 360);
            color2.IsAuto = false;

            var p = new EFDC.Parameter.TidalAmplitude(m_model);
            var q = new EFDC.Parameter.WaterElevation(m_model);
            var layers = new EFDC_Layer[2 * (count + 1)];
            layers[0] = new EFDC_Layer(0, m_model, p, "Depth Integrated Co-Tidal");
            layers[0].ColorRamp = color1;
            layers[1] = new EFDC_Layer(1, m_model, p, "Depth Integrated Co-Tidal Variance");
            layers[1].ColorRamp = color1;
            for (var k = 0; k < count; k++)
            {
                layers[(2 * (k + 1))] = new EFDC_Layer(2 * (k + 1), m_model, p, m_tides[k].Name.Trim() + " - Amplitude");
                layers[(2 * (k + 1))].ColorRamp = color1;
                layers[(2 * (k + 1)) + 1] = new EFDC_Layer(2 * (k + 1) + 1, m_model, q, m_tides[k].Name.Trim() + " - Phase");
                layers[(2 * (k + 1)) + 1].ColorRamp = color2;
            }

            // The volume carries m_data and the layer array, and it starts on layer 0 and time
            // index 0 with the legend shown.
            var v = new EFDC.EE_Volume(0, m_model, p, null, null, m_data, true, 0, layers);
            v.FixedLayer = true;
            v.LayerOption = 0;
            v.FixedTime = false;
            v.TimeIdx = 0;
            v.IsLegendOn = true; //default the legend to on
            m_form.AddLayer(v);
        }

        private void lbxComponents_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void SetupUX()
        {
            // One tooltip object serves every control on the form.
            var t = new ToolTip();
            t.SetToolTip(rbnUp, "Line Intersections");
            t.SetToolTip(rbnDown, "Cell Centers");
            t.SetToolTip(lbxTides, "Available Constituents");
            t.SetToolTip(lbxComponents, "Selected Constituents");
            t.SetToolTip(btn, "Add Diurnal Constituents");
            t.SetToolTip(btn1, "Add Semi-Diurnal Constituents");
            t.SetToolTip(btn2, "Add Harmonic Constituents");
            t.SetToolTip(btnAdd, "Add Selected Constituent");
            t.SetToolTip(btnRemove, "Remove Selected Constituent");
            t.SetToolTip(btnClear, "Clear all Selected Constituents");
            t.SetToolTip(txtSearch, "Lookup Constituent by Name");
            t.SetToolTip(btnSearch, "Locate Constituent by Name");
            t.SetToolTip(btnFind, "Build a list of Constituents for this Difference Equation");
            t.SetToolTip(btnImport, "Import List of from TAPPY Output File");
            t.SetToolTip(btnExport, "Export List of Constituents to Text File");
            t.SetToolTip(btnOK, "Compute Co-Tidal Constituents");
        }

        /// <summary>
        /// Releases the designer components container before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Tag strings set here drive btn_Click and btnSearch_Click. Both
        /// method radio buttons are disabled, and the period text boxes are read-only displays.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCoTidalChart));
            grpMethod = new GroupBox();
            rbnDown = new RadioButton();
            rbnUp = new RadioButton();
            grpPeriod = new GroupBox();
            txtDerivedEnd = new TextBox();
            txtDerivedStart = new TextBox();
            lblEnd = new Label();
            lblStart = new Label();
            btn2 = new Button();
            btn1 = new Button();
            btn = new Button();
            btnFind = new Button();
            btnSearch = new Button();
            txtSearch = new TextBox();
            lblSearch = new Label();
            btnClear = new Button();
            btnCancel = new Button();
            btnRemove = new Button();
            btnImport = new Button();
            btnOK = new Button();
            btnAdd = new Button();
            grpComponents = new GroupBox();
            lbxComponents = new ListBox();
            grpTides = new GroupBox();
            lbxTides = new ListBox();
            btnExport = new Button();
            grpMethod.SuspendLayout();
            grpPeriod.SuspendLayout();
            grpComponents.SuspendLayout();
            grpTides.SuspendLayout();
            SuspendLayout();

            grpMethod.Controls.Add(rbnDown);
            grpMethod.Controls.Add(rbnUp);
            grpMethod.Location = new Point(9, 3);
            grpMethod.Name = "grpMethod";
            grpMethod.Size = new Size(390, 48);
            grpMethod.TabIndex = 0;
            grpMethod.TabStop = false;
            grpMethod.Text = "Method";

            rbnDown.AutoSize = true;
            rbnDown.Enabled = false;
            rbnDown.Location = new Point(185, 19);
            rbnDown.Name = "rbnDown";
            rbnDown.Size = new Size(114, 17);
            rbnDown.TabIndex = 1;
            rbnDown.Text = "Cell Centers";
            rbnDown.UseVisualStyleBackColor = true;

            rbnUp.AutoSize = true;
            rbnUp.Checked = true;
            rbnUp.Enabled = false;
            rbnUp.Location = new Point(18, 19);
            rbnUp.Name = "rbnUp";
            rbnUp.Size = new Size(83, 17);
            rbnUp.TabIndex = 0;
            rbnUp.TabStop = true;
            rbnUp.Text = "Intersections";
            rbnUp.UseVisualStyleBackColor = true;

            grpPeriod.Controls.Add(txtDerivedEnd);
            grpPeriod.Controls.Add(txtDerivedStart);
            grpPeriod.Controls.Add(lblEnd);
            grpPeriod.Controls.Add(lblStart);
            grpPeriod.Location = new Point(9, 57);
            grpPeriod.Name = "grpPeriod";
            grpPeriod.Size = new Size(390, 51);
            grpPeriod.TabIndex = 1;
            grpPeriod.TabStop = false;
            grpPeriod.Text = "Analysis Period";

            txtDerivedEnd.Enabled = false;
            txtDerivedEnd.Location = new Point(239, 17);
            txtDerivedEnd.Name = "txtDerivedEnd";
            txtDerivedEnd.Size = new Size(110, 20);
            txtDerivedEnd.TabIndex = 4;

            txtDerivedStart.Enabled = false;
            txtDerivedStart.Location = new Point(68, 18);
            txtDerivedStart.Name = "txtDerivedStart";
            txtDerivedStart.Size = new Size(110, 20);
            txtDerivedStart.TabIndex = 2;

            lblEnd.Location = new Point(192, 17);
            lblEnd.Name = "lblEnd";
            lblEnd.Size = new Size(42, 20);
            lblEnd.TabIndex = 3;
            lblEnd.Text = "End:";
            lblEnd.TextAlign = ContentAlignment.MiddleRight;

            lblStart.Location = new Point(2, 18);
            lblStart.Name = "lblStart";
            lblStart.Size = new Size(65, 20);
            lblStart.TabIndex = 1;
            lblStart.Text = "Start:";
            lblStart.TextAlign = ContentAlignment.MiddleRight;

            btn2.Location = new Point(183, 188);
            btn2.Name = "btn2";
            btn2.Size = new Size(34, 23);
            btn2.TabIndex = 5;
            btn2.Tag = "3";
            btn2.Text = "M";
            btn2.UseVisualStyleBackColor = true;
            btn2.Click += new EventHandler(btn_Click);

            btn1.Location = new Point(183, 159);
            btn1.Name = "btn1";
            btn1.Size = new Size(34, 23);
            btn1.TabIndex = 4;
            btn1.Tag = "2";
            btn1.Text = "SD";
            btn1.UseVisualStyleBackColor = true;
            btn1.Click += new EventHandler(btn_Click);

            btn.Location = new Point(183, 130);
            btn.Name = "btn";
            btn.Size = new Size(34, 23);
            btn.TabIndex = 3;
            btn.Tag = "1";
            btn.Text = "D";
            btn.UseVisualStyleBackColor = true;
            btn.Click += new EventHandler(btn_Click);

            btnFind.Image = Properties.Resources.search_add;
            btnFind.Location = new Point(106, 357);
            btnFind.Name = "btnFind";
            btnFind.Size = new Size(25, 23);
            btnFind.TabIndex = 12;
            btnFind.Tag = "1";
            btnFind.UseVisualStyleBackColor = true;
            btnFind.Click += new EventHandler(btnSearch_Click);

            btnSearch.Image = Properties.Resources.zoom;
            btnSearch.Location = new Point(75, 357);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(25, 23);
            btnSearch.TabIndex = 11;
            btnSearch.Tag = "0";
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += new EventHandler(btnSearch_Click);

            txtSearch.Location = new Point(9, 359);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(61, 20);
            txtSearch.TabIndex = 10;

            lblSearch.AutoSize = true;
            lblSearch.Location = new Point(7, 343);
            lblSearch.Name = "lblSearch";
            lblSearch.Size = new Size(44, 13);
            lblSearch.TabIndex = 9;
            lblSearch.Text = "Search:";

            btnClear.Image = Properties.Resources._751;
            btnClear.Location = new Point(183, 295);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(34, 27);
            btnClear.TabIndex = 8;
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += new EventHandler(btnClear_Click);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(321, 360);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 16;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            btnRemove.Image = Properties.Resources._147;
            btnRemove.Location = new Point(183, 266);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(34, 27);
            btnRemove.TabIndex = 7;
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += new EventHandler(Button1_Click_1);

            btnImport.Location = new Point(226, 328);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(75, 23);
            btnImport.TabIndex = 13;
            btnImport.Text = "Import";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += new EventHandler(btnImport_Click);

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(226, 360);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 15;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnAdd.Image = Properties.Resources._148;
            btnAdd.Location = new Point(183, 233);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(34, 27);
            btnAdd.TabIndex = 6;
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(Button1_Click);

            grpComponents.Controls.Add(lbxComponents);
            grpComponents.Location = new Point(223, 114);
            grpComponents.Name = "grpComponents";
            grpComponents.Size = new Size(176, 208);
            grpComponents.TabIndex = 9;
            grpComponents.TabStop = false;
            grpComponents.Text = "Selected Constituents";

            lbxComponents.Dock = DockStyle.Fill;
            lbxComponents.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbxComponents.FormattingEnabled = true;
            lbxComponents.ItemHeight = 14;
            lbxComponents.Location = new Point(3, 16);
            lbxComponents.Name = "lbxComponents";
            lbxComponents.SelectionMode = SelectionMode.MultiExtended;
            lbxComponents.Size = new Size(170, 189);
            lbxComponents.TabIndex = 0;
            lbxComponents.SelectedIndexChanged += new EventHandler(lbxComponents_SelectedIndexChanged);

            grpTides.Controls.Add(lbxTides);
            grpTides.Location = new Point(9, 114);
            grpTides.Name = "grpTides";
            grpTides.Size = new Size(168, 226);
            grpTides.TabIndex = 2;
            grpTides.TabStop = false;
            grpTides.Text = "Available Constituents";

            lbxTides.Dock = DockStyle.Fill;
            lbxTides.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbxTides.FormattingEnabled = true;
            lbxTides.ItemHeight = 14;
            lbxTides.Location = new Point(3, 16);
            lbxTides.Name = "lbxTides";
            lbxTides.SelectionMode = SelectionMode.MultiExtended;
            lbxTides.Size = new Size(162, 207);
            lbxTides.TabIndex = 0;

            btnExport.Location = new Point(321, 328);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(75, 23);
            btnExport.TabIndex = 14;
            btnExport.Text = "Export";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += new EventHandler(btnExport_Click);

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(418, 388);
            Controls.Add(btn2);
            Controls.Add(btn1);
            Controls.Add(grpPeriod);
            Controls.Add(btn);
            Controls.Add(grpMethod);
            Controls.Add(btnFind);
            Controls.Add(grpTides);
            Controls.Add(btnSearch);
            Controls.Add(grpComponents);
            Controls.Add(txtSearch);
            Controls.Add(btnAdd);
            Controls.Add(lblSearch);
            Controls.Add(btnOK);
            Controls.Add(btnClear);
            Controls.Add(btnExport);
            Controls.Add(btnImport);
            Controls.Add(btnCancel);
            Controls.Add(btnRemove);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCoTidalChart";
            Text = "Co-Tidal Chart";
            grpMethod.ResumeLayout(false);
            grpMethod.PerformLayout();
            grpPeriod.ResumeLayout(false);
            grpPeriod.PerformLayout();
            grpComponents.ResumeLayout(false);
            grpTides.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
