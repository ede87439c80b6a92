/*
 * Edits one bed core: its name and X/Y/Z location, its list of layers, and, for the selected
 * layer, its thickness, porosity, specific gravity and grain-size table. The table is drawn as a
 * gradation curve on a log-diameter axis. Choosing a layer in the list loads its values into the
 * text boxes and binds the grid to the layer's Data list. Editing a grid cell rebuilds a separate
 * point list, computes D50 and repaints. Each paint runs Update before any ToScreenX or ToScreenY
 * call, because those read the scale and offset fields that Update sets. Layer text boxes are
 * written back only by Apply and core fields only by OK, but Add and Remove change bedCore.Layers
 * at once, so Cancel does not undo them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmSedBedCores : Form
    {
        private float offsetX;
        private Button btnApply;
        private Button btnRemove;
        private Button btnAdd;
        private DataGridViewTextBoxColumn colDiameter;
        private Button btnCancel;
        private Button btnOk;
        private DataGridViewTextBoxColumn colPB;
        private ListBox lsbLayers;
        private Label lblLayers;
        private Panel pnlGraph;
        private GroupBox grpGraph;
        private DataGridViewTextBoxColumn colPassing;
        private DataGridView dgvSZ;
        private GroupBox grpSizeDistrib;
        private DataGridViewTextBoxColumn colSD;
        private Label lblTH;
        private TextBox txtTH;
        private Label lblPOR;
        private TextBox txtPOR;
        private Label lblSG;
        private TextBox txtSG;
        private GroupBox grpLayer;
        private Label lblName;
        private TextBox txtName;
        private Label lblX;
        private TextBox txtX;
        private Label lblY;
        private TextBox txtY;
        private Label lblZ;
        private TextBox txtZ;
        private GroupBox gbxBedCoreLocation;
        private Label lblD50;
        /// <summary>
        /// NaN until a cell edit computes a value; the label is rewritten only when the result is
        /// not NaN.
        /// </summary>
        private float d50;
        private float offsetY;
        private float plotWidth;
        private float scaleX;
        private float marginLeft;
        /// <summary>
        /// Number of powers of ten on the x axis. Each paint resets it to 4 and widens it until the
        /// largest diameter fits.
        /// </summary>
        private float decades;
        private SizeF labelSize;
        private float marginRight;
        private float marginBottom;
        private float scaleY;
        private float plotHeight;
        private float marginTop;
        /// <summary>
        /// Points the graph draws. Loading a layer sets it to that layer's Data; after a cell edit
        /// it is a new list built from the grid rows.
        /// </summary>
        private List<SamplePoint> samplePoints;
        private BindingSource bindingSource;

        /// <summary>
        /// The y axis spans 0 to this percentage.
        /// </summary>
        private float passingRange;

        private BedCore bedCore;

        private BedSample currentLayer;

        private IContainer components;

        public frmSedBedCores(BedCore core)
        {
            decades = 4f;
            passingRange = 100f;
            scaleX = 1f;
            scaleY = 1f;
            d50 = float.NaN;
            bindingSource = new BindingSource();
            // Must run before LoadCore, which writes into the controls it creates.
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            bindingSource.AllowNew = true;
            bedCore = core;
            LoadCore();
            // Makes the first layer current for painting; its text boxes and grid are filled only
            // through lsbLayers_SelectedIndexChanged.
            if (bedCore != null && bedCore.Layers.Count > 0)
            {
                currentLayer = bedCore.Layers[0];
            }
        }

        /// <summary>
        /// With a null core the controls stay empty. The format shows at least one decimal and up
        /// to twelve more, so 5 becomes "5.0" and 1.25 stays "1.25".
        /// </summary>
        private void LoadCore()
        {
            if (bedCore == null)
            {
                return;
            }
            txtName.Text = bedCore.Name;
            txtX.Text = bedCore.X.ToString("0.0###########");
            txtY.Text = bedCore.Y.ToString("0.0###########");
            txtZ.Text = bedCore.Z.ToString("0.0###########");
            lsbLayers.DataSource = bedCore.Layers;
            if (lsbLayers.Items.Count > 0)
            {
                lsbLayers.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// double.TryParse sets its result to 0 on failure, so text that does not parse stores a
        /// coordinate of 0 rather than keeping the old value.
        /// </summary>
        private void SaveCore()
        {
            if (bedCore == null)
            {
                return;
            }
            bedCore.Name = txtName.Text;
            double result = 0.0;
            double result2 = 0.0;
            double result3 = 0.0;
            double.TryParse(txtX.Text, out result);
            double.TryParse(txtY.Text, out result2);
            double.TryParse(txtZ.Text, out result3);
            bedCore.X = result;
            bedCore.Y = result2;
            bedCore.Z = result3;
        }

        /// <summary>
        /// The second format section, ";-#", writes negative values with no decimal places.
        /// </summary>
        private void LoadLayer()
        {
            if (currentLayer == null)
            {
                return;
            }
            txtTH.Text = currentLayer.Thickness.ToString("0.0###########;-#");
            txtPOR.Text = currentLayer.Porosity.ToString("0.0###########;-#");
            txtSG.Text = currentLayer.SpecGrav.ToString("0.0###########;-#");
            samplePoints = currentLayer.Data;
            bindingSource.DataSource = currentLayer.Data;
            dgvSZ.DataSource = bindingSource;
            dgvSZ.Columns[0].HeaderText = "Diam, mm";
            dgvSZ.Columns[0].Width = 60;
            dgvSZ.Columns[1].HeaderText = "Passing, %";
            dgvSZ.Columns[1].Width = 80;
        }

        /// <summary>
        /// TryParse writes straight into the layer's fields, so text that does not parse sets that
        /// field to 0 instead of keeping its value.
        /// </summary>
        private void SaveLayer()
        {
            if (currentLayer != null)
            {
                float.TryParse(txtTH.Text, out currentLayer.Thickness);
                float.TryParse(txtPOR.Text, out currentLayer.Porosity);
                float.TryParse(txtSG.Text, out currentLayer.SpecGrav);
            }
        }

        /// <summary>
        /// A selection that is not a BedSample, such as none while the list is rebound, leaves the
        /// current layer as it was.
        /// </summary>
        private void lsbLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lsbLayers.SelectedItem is BedSample)
            {
                currentLayer = (BedSample)lsbLayers.SelectedItem;
                LoadLayer();
                pnlGraph.Invalidate();
            }
        }

        /// <summary>
        /// Points from the latest grid edit take priority over the layer's stored Data.
        /// </summary>
        private void pnlGraph_Paint(object sender, PaintEventArgs e)
        {
            if (samplePoints != null)
            {
                DrawGradation(e.Graphics, pnlGraph.ClientRectangle, samplePoints);
            }
            else if (currentLayer != null)
            {
                DrawGradation(e.Graphics, pnlGraph.ClientRectangle, currentLayer.Data);
            }
        }

        /// <summary>
        /// Margins are sized from a sample label's measured text. scaleY is negative so a higher
        /// passing value plots higher on screen. If the label is 13 pixels high and the panel 185,
        /// then marginTop is 8.5, marginBottom 17, plotHeight 159.5 and offsetY 168, so 0 % maps to
        /// y 168 and 100 % to y 8.5.
        /// </summary>
        private void Update(Rectangle rect)
        {
            labelSize = TextRenderer.MeasureText("100.0, -100.0", Font);
            marginLeft = labelSize.Width + 4f;
            marginTop = labelSize.Height / 2f + 2f;
            marginRight = labelSize.Width;
            marginBottom = labelSize.Height + 4f;
            plotWidth = (float)rect.Width - marginLeft - marginRight;
            plotHeight = (float)rect.Height - marginTop - marginBottom;
            scaleX = plotWidth / decades;
            scaleY = (0f - plotHeight) / passingRange;
            offsetX = marginLeft;
            offsetY = (float)rect.Height - marginBottom;
        }

        /// <summary>
        /// 1 mm lands at the left edge of the plot and each power of ten moves right by scaleX. A
        /// diameter of zero gives negative infinity and a negative one gives NaN, which is why
        /// DrawGradation skips diameters that are not positive.
        /// </summary>
        private float ToScreenX(float diameter)
        {
            return (float)(scaleX * Math.Log10(diameter) + offsetX);
        }

        private float ToScreenY(float passing)
        {
            return scaleY * passing + offsetY;
        }

        /// <summary>
        /// With fewer than two points nothing is drawn, not even the grid.
        /// </summary>
        private void DrawGradation(Graphics g, Rectangle rect, List<SamplePoint> points)
        {
            if (points == null || points.Count < 2)
            {
                return;
            }
            decades = 4f;
            float maxDiameter = points.Max((SamplePoint p) => p.Diameter);
            // Starting at 10^4, one decade is added while the limit is below the largest diameter.
            // For a maximum of 25000, 10000 < 25000 raises decades to 5, and the next limit,
            // 100000, stops the loop, so the axis runs from 1 to 1E5.
            for (float limit = (float)Math.Pow(10.0, decades); limit < maxDiameter; limit *= 10f)
            {
                decades += 1f;
            }
            Update(rect);
            Pen pen = new Pen(Color.Silver, 1f);
            float left = marginLeft;
            float right = marginLeft + plotWidth;
            float top = marginTop;
            float bottom = marginTop + plotHeight;
            float decadeValue = 1f;
            // Light minor lines at 2 through 9 times each power of ten.
            for (int i = 0; i < decades; i++)
            {
                for (int j = 2; j < 10; j++)
                {
                    float x = ToScreenX((float)j * decadeValue);
                    g.DrawLine(pen, x, top, x, bottom);
                }
                decadeValue *= 10f;
            }
            // Light lines every 5 % from 0 to 95; the 100 % line comes from the major loop below.
            for (int k = 0; k < passingRange; k += 5)
            {
                float y = ToScreenY(k);
                g.DrawLine(pen, left, y, right, y);
            }
            pen.Dispose();
            pen = new Pen(Color.Gray, 1f);
            decadeValue = 1f;
            for (int i = 0; i <= decades; i++)
            {
                float x = ToScreenX(decadeValue);
                g.DrawLine(pen, x, top, x, bottom);
                // The exponent digit is taken from the string by index, so the labels read 1E0,
                // 1E1 and so on.
                string text = string.Concat("1E", "0123456789"[i].ToString(), "");
                SizeF textSize = g.MeasureString(text, Font);
                g.DrawString(text, Font, Brushes.Black, x - 4f, marginTop + plotHeight + 2f);
                decadeValue *= 10f;
            }
            // Darker lines every 20 %, each labelled to the left of the plot and centred
            // vertically on its line.
            for (int m = 0; m <= passingRange; m += 20)
            {
                float y = ToScreenY(m);
                g.DrawLine(pen, left, y, right, y);
                string text = $"{m}";
                SizeF textSize = g.MeasureString(text, Font);
                g.DrawString(text, Font, Brushes.Black, left - textSize.Width - 2f, y - textSize.Height / 2f);
            }
            pen.Dispose();
            pen = new Pen(Color.Blue, 2f);
            // The start values are never drawn from; a segment is only drawn once a previous point
            // was plotted.
            float prevX = marginLeft;
            bool hasPrev = false;
            float prevY = marginTop;
            // Points are joined in list order. Points with a diameter of zero or less are skipped
            // without breaking the line.
            for (int n = 0; n < points.Count; n++)
            {
                if (points[n].Diameter > 0f)
                {
                    float x = ToScreenX(points[n].Diameter);
                    float y = ToScreenY(points[n].Passing);
                    if (hasPrev)
                    {
                        g.DrawLine(pen, prevX, prevY, x, y);
                    }
                    prevX = x;
                    prevY = y;
                    hasPrev = true;
                    // Each rising step that crosses 50 % gets a red marker, so a curve that
                    // crosses 50 % more than once is marked more than once.
                    if (n > 0 && points[n - 1].Passing <= 50f && points[n].Passing >= 50f && points[n].Passing > points[n - 1].Passing)
                    {
                        double logLower = Math.Log(points[n - 1].Diameter);
                        double logUpper = Math.Log(points[n].Diameter);
                        // The median is interpolated linearly in log(diameter) against passing.
                        // For 0.1 mm at 40 % and 1 mm at 60 %, the result is exp(ln 0.1 + ln 10 /
                        // 20 * 10) = 0.316 mm. Pairs with equal passing values are skipped, since
                        // they would make the divisor zero.
                        double median = Math.Exp(logLower + (logUpper - logLower) / (points[n].Passing - points[n - 1].Passing) * (50f - points[n - 1].Passing));
                        g.DrawEllipse(Pens.Red, ToScreenX((float)median) - 4f, ToScreenY(50f) - 4f, 8f, 8f);
                    }
                }
            }
            pen.Dispose();
        }

        /// <summary>
        /// Resetting DataSource to null and then back makes the list box show the added layer.
        /// Selecting the new index then loads it through the selection handler.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (bedCore != null)
            {
                int count = bedCore.Layers.Count;
                BedSample item = new BedSample(count + 1);
                bedCore.Layers.Add(item);
                lsbLayers.DataSource = null;
                lsbLayers.DataSource = bedCore.Layers;
                lsbLayers.SelectedIndex = count;
            }
        }

        /// <summary>
        /// Removing the last entry moves the selection back one: with three layers, removing index
        /// 2 selects index 1. If the list becomes empty, DataSource stays null and the list box is
        /// blank.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (bedCore != null && lsbLayers.SelectedIndex >= 0)
            {
                int index = lsbLayers.SelectedIndex;
                bedCore.Layers.RemoveAt(index);
                if (index >= bedCore.Layers.Count)
                {
                    index--;
                }
                lsbLayers.DataSource = null;
                if (index >= 0)
                {
                    lsbLayers.DataSource = bedCore.Layers;
                    lsbLayers.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// This is the only place the layer text boxes are saved, so switching layers without Apply
        /// discards changes made in them.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveLayer();
            pnlGraph.Invalidate();
        }

        /// <summary>
        /// The button's DialogResult closes the form. Only the name and coordinates are saved here,
        /// not the layer fields.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveCore();
        }

        /// <summary>
        /// Rows whose diameter converts to zero or less are left out. The sorted list drives the
        /// graph, and BedSample.GrainSize interpolates D50 from it.
        /// </summary>
        private void dgvSZ_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            samplePoints = new List<SamplePoint>();
            foreach (DataGridViewRow row in dgvSZ.Rows)
            {
                float diameter = Convert.ToSingle(row.Cells[0].Value);
                float passing = Convert.ToSingle(row.Cells[1].Value);
                if (diameter > 0f)
                {
                    samplePoints.Add(new SamplePoint(diameter, passing));
                }
            }
            samplePoints.Sort();
            d50 = (float)BedSample.GrainSize(samplePoints, 50f);
            if (!float.IsNaN(d50))
            {
                lblD50.Text = $"D50 = {d50} mm.";
            }
            pnlGraph.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Connects the grid's CellEndEdit, the panel's Paint, the list's SelectedIndexChanged and
        /// the button Click handlers. Cancel has no handler and closes the form only through its
        /// DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            gbxBedCoreLocation = new GroupBox();
            txtZ = new TextBox();
            lblZ = new Label();
            txtY = new TextBox();
            lblY = new Label();
            txtX = new TextBox();
            lblX = new Label();
            txtName = new TextBox();
            lblName = new Label();
            grpLayer = new GroupBox();
            txtSG = new TextBox();
            lblSG = new Label();
            txtPOR = new TextBox();
            lblPOR = new Label();
            txtTH = new TextBox();
            lblTH = new Label();
            grpSizeDistrib = new GroupBox();
            dgvSZ = new DataGridView();
            colSD = new DataGridViewTextBoxColumn();
            colPB = new DataGridViewTextBoxColumn();
            grpGraph = new GroupBox();
            pnlGraph = new Panel();
            lblLayers = new Label();
            lsbLayers = new ListBox();
            btnOk = new Button();
            btnCancel = new Button();
            btnAdd = new Button();
            btnRemove = new Button();
            btnApply = new Button();
            colDiameter = new DataGridViewTextBoxColumn();
            colPassing = new DataGridViewTextBoxColumn();
            lblD50 = new Label();
            gbxBedCoreLocation.SuspendLayout();
            grpLayer.SuspendLayout();
            grpSizeDistrib.SuspendLayout();
            ((ISupportInitialize)dgvSZ).BeginInit();
            grpGraph.SuspendLayout();
            base.SuspendLayout();
            gbxBedCoreLocation.Controls.Add(txtZ);
            gbxBedCoreLocation.Controls.Add(lblZ);
            gbxBedCoreLocation.Controls.Add(txtY);
            gbxBedCoreLocation.Controls.Add(lblY);
            gbxBedCoreLocation.Controls.Add(txtX);
            gbxBedCoreLocation.Controls.Add(lblX);
            gbxBedCoreLocation.Controls.Add(txtName);
            gbxBedCoreLocation.Controls.Add(lblName);
            gbxBedCoreLocation.Location = new System.Drawing.Point(12, 12);
            gbxBedCoreLocation.Name = "gbxBedCoreLocation";
            gbxBedCoreLocation.Size = new System.Drawing.Size(180, 127);
            gbxBedCoreLocation.TabIndex = 0;
            gbxBedCoreLocation.TabStop = false;
            gbxBedCoreLocation.Text = "Location";
            txtZ.Location = new System.Drawing.Point(66, 97);
            txtZ.Name = "txtZ";
            txtZ.Size = new System.Drawing.Size(100, 20);
            txtZ.TabIndex = 7;
            lblZ.Location = new System.Drawing.Point(9, 97);
            lblZ.Name = "label7";
            lblZ.Size = new System.Drawing.Size(56, 20);
            lblZ.TabIndex = 6;
            lblZ.Text = "Z:";
            lblZ.TextAlign = ContentAlignment.MiddleRight;
            txtY.Location = new System.Drawing.Point(66, 71);
            txtY.Name = "txtY";
            txtY.Size = new System.Drawing.Size(100, 20);
            txtY.TabIndex = 5;
            lblY.Location = new System.Drawing.Point(6, 71);
            lblY.Name = "label8";
            lblY.Size = new System.Drawing.Size(59, 20);
            lblY.TabIndex = 4;
            lblY.Text = "Y:";
            lblY.TextAlign = ContentAlignment.MiddleRight;
            txtX.Location = new System.Drawing.Point(66, 45);
            txtX.Name = "txtX";
            txtX.Size = new System.Drawing.Size(100, 20);
            txtX.TabIndex = 3;
            lblX.Location = new System.Drawing.Point(9, 45);
            lblX.Name = "label9";
            lblX.Size = new System.Drawing.Size(56, 20);
            lblX.TabIndex = 2;
            lblX.Text = "X:";
            lblX.TextAlign = ContentAlignment.MiddleRight;
            txtName.Location = new System.Drawing.Point(66, 19);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(100, 20);
            txtName.TabIndex = 1;
            lblName.Location = new System.Drawing.Point(6, 19);
            lblName.Name = "label10";
            lblName.Size = new System.Drawing.Size(59, 20);
            lblName.TabIndex = 0;
            lblName.Text = "Name:";
            lblName.TextAlign = ContentAlignment.MiddleRight;
            grpLayer.Controls.Add(txtSG);
            grpLayer.Controls.Add(lblSG);
            grpLayer.Controls.Add(txtPOR);
            grpLayer.Controls.Add(lblPOR);
            grpLayer.Controls.Add(txtTH);
            grpLayer.Controls.Add(lblTH);
            grpLayer.Location = new System.Drawing.Point(311, 13);
            grpLayer.Name = "grpLayer";
            grpLayer.Size = new System.Drawing.Size(234, 100);
            grpLayer.TabIndex = 3;
            grpLayer.TabStop = false;
            grpLayer.Text = "Layer";
            txtSG.Location = new System.Drawing.Point(136, 71);
            txtSG.Name = "txtSG";
            txtSG.Size = new System.Drawing.Size(92, 20);
            txtSG.TabIndex = 5;
            lblSG.Location = new System.Drawing.Point(9, 71);
            lblSG.Name = "label5";
            lblSG.Size = new System.Drawing.Size(121, 20);
            lblSG.TabIndex = 4;
            lblSG.Text = "Specific gravity:";
            lblSG.TextAlign = ContentAlignment.MiddleRight;
            txtPOR.Location = new System.Drawing.Point(136, 45);
            txtPOR.Name = "txtPOR";
            txtPOR.Size = new System.Drawing.Size(92, 20);
            txtPOR.TabIndex = 3;
            lblPOR.Location = new System.Drawing.Point(6, 45);
            lblPOR.Name = "label4";
            lblPOR.Size = new System.Drawing.Size(124, 20);
            lblPOR.TabIndex = 2;
            lblPOR.Text = "Porosity, %:";
            lblPOR.TextAlign = ContentAlignment.MiddleRight;
            txtTH.Location = new System.Drawing.Point(136, 19);
            txtTH.Name = "txtTH";
            txtTH.Size = new System.Drawing.Size(92, 20);
            txtTH.TabIndex = 1;
            lblTH.Location = new System.Drawing.Point(12, 19);
            lblTH.Name = "label3";
            lblTH.Size = new System.Drawing.Size(118, 20);
            lblTH.TabIndex = 0;
            lblTH.Text = "Thickness, m:";
            lblTH.TextAlign = ContentAlignment.MiddleRight;
            grpSizeDistrib.Controls.Add(dgvSZ);
            grpSizeDistrib.Location = new System.Drawing.Point(12, 145);
            grpSizeDistrib.Name = "grpSizeDistrib";
            grpSizeDistrib.Size = new System.Drawing.Size(180, 204);
            grpSizeDistrib.TabIndex = 7;
            grpSizeDistrib.TabStop = false;
            grpSizeDistrib.Text = "Size Distribution";
            dgvSZ.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgvSZ.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSZ.Columns.Add(colSD);
            dgvSZ.Columns.Add(colPB);
            dgvSZ.Dock = DockStyle.Fill;
            dgvSZ.Location = new System.Drawing.Point(3, 16);
            dgvSZ.Name = "dgvSZ";
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = SystemColors.Control;
            defaultCellStyle.Font = new System.Drawing.Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = SystemColors.WindowText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvSZ.RowHeadersDefaultCellStyle = defaultCellStyle;
            dgvSZ.Size = new System.Drawing.Size(174, 185);
            dgvSZ.TabIndex = 1;
            dgvSZ.CellEndEdit += new DataGridViewCellEventHandler(dgvSZ_CellEndEdit);
            colSD.DataPropertyName = "Diameter";
            colSD.HeaderText = "Diameter";
            colSD.Name = "colSD";
            colSD.Width = 75;
            colPB.DataPropertyName = "Passing";
            colPB.HeaderText = "Passing";
            colPB.Name = "colPB";
            colPB.Width = 86;
            grpGraph.Controls.Add(pnlGraph);
            grpGraph.Location = new System.Drawing.Point(206, 145);
            grpGraph.Name = "grpGraph";
            grpGraph.Size = new System.Drawing.Size(319, 204);
            grpGraph.TabIndex = 8;
            grpGraph.TabStop = false;
            grpGraph.Text = "Graph";
            pnlGraph.Dock = DockStyle.Fill;
            pnlGraph.Location = new System.Drawing.Point(3, 16);
            pnlGraph.Name = "pnlGraph";
            pnlGraph.Size = new System.Drawing.Size(313, 185);
            pnlGraph.TabIndex = 0;
            pnlGraph.Paint += new PaintEventHandler(pnlGraph_Paint);
            lblLayers.AutoSize = true;
            lblLayers.Location = new System.Drawing.Point(207, 13);
            lblLayers.Name = "label6";
            lblLayers.Size = new System.Drawing.Size(83, 13);
            lblLayers.TabIndex = 1;
            lblLayers.Text = "Sediment Bed:";
            lsbLayers.FormattingEnabled = true;
            lsbLayers.Location = new System.Drawing.Point(206, 31);
            lsbLayers.Name = "lsbLayers";
            lsbLayers.Size = new System.Drawing.Size(99, 82);
            lsbLayers.TabIndex = 2;
            lsbLayers.SelectedIndexChanged += new EventHandler(lsbLayers_SelectedIndexChanged);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(311, 360);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 10;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(450, 360);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnAdd.Location = new System.Drawing.Point(215, 116);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(75, 23);
            btnAdd.TabIndex = 4;
            btnAdd.Text = "Add";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnRemove.Location = new System.Drawing.Point(347, 116);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(75, 23);
            btnRemove.TabIndex = 5;
            btnRemove.Text = "Remove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += new EventHandler(btnRemove_Click);
            btnApply.Location = new System.Drawing.Point(464, 119);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(75, 23);
            btnApply.TabIndex = 6;
            btnApply.Text = "Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += new EventHandler(btnApply_Click);
            colDiameter.DataPropertyName = "Diameter";
            colDiameter.HeaderText = "Diameter";
            colDiameter.Name = "Diameter";
            colDiameter.Width = 60;
            colPassing.DataPropertyName = "Passing";
            colPassing.HeaderText = "Passing";
            colPassing.Name = "Passing";
            colPassing.Width = 50;
            lblD50.AutoSize = true;
            lblD50.Location = new System.Drawing.Point(38, 360);
            lblD50.Name = "label1";
            lblD50.Size = new System.Drawing.Size(93, 13);
            lblD50.TabIndex = 9;
            lblD50.Text = "Size distribution:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(567, 398);
            base.Controls.Add(btnApply);
            base.Controls.Add(btnRemove);
            base.Controls.Add(btnAdd);
            base.Controls.Add(btnCancel);
            base.Controls.Add(btnOk);
            base.Controls.Add(lsbLayers);
            base.Controls.Add(lblLayers);
            base.Controls.Add(lblD50);
            base.Controls.Add(grpGraph);
            base.Controls.Add(grpSizeDistrib);
            base.Controls.Add(grpLayer);
            base.Controls.Add(gbxBedCoreLocation);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "BedCoresDialog";
            Text = "Sediment Bed Cores";
            gbxBedCoreLocation.ResumeLayout(false);
            gbxBedCoreLocation.PerformLayout();
            grpLayer.ResumeLayout(false);
            grpLayer.PerformLayout();
            grpSizeDistrib.ResumeLayout(false);
            ((ISupportInitialize)dgvSZ).EndInit();
            grpGraph.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
