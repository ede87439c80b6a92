/*
 * Edits one BedCore and plots the selected layer's grain-size distribution on a panel. The core
 * holds a name, X/Y/Z values and a list of layers, and each layer has thickness, porosity,
 * specific gravity and a table of diameter and percent-finer points. Selecting a layer rebinds the
 * text boxes and the grid. Grid edits go through UpdateGraph, which validates the rows into
 * plotPoints, computes D50 and repaints the panel. The Update button writes the layer back through
 * SaveForm. OK also writes the core's own fields, but only while passingValuesValid is true.
 * Adding, deleting and saving layers all change the BedCore object passed to the constructor, not
 * a copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX
{
    public partial class frmSedBedCores : Form
    {
        /// <summary>
        /// Reference to the caller's object, so every layer change made here is visible through
        /// Core.
        /// </summary>
        private BedCore core;
        private BedSample sample;
        /// <summary>
        /// Points drawn by the paint handler. UpdateGraph and Checkgrd build it from validated grid
        /// rows and sort it by diameter; UpdateForm instead points it at the layer's own list.
        /// </summary>
        private List<SamplePoint> plotPoints;
        /// <summary>
        /// Number of decades on the diameter axis. PlotGrainSizeDistribution resets it to 4 on each
        /// paint and then grows it to fit the largest diameter.
        /// </summary>
        private float maxLogScale = 4;
        private float maxLinScale = 100;
        private SizeF textSize;
        private float ceilingText;
        private float floorText = 0;
        private float sidewallText;
        private float drawWidth;
        private float drawHeight;
        private float logPixelsPerUnit = 1;
        private float linPixelsPerUnit = 1;
        /// <summary>
        /// Holds the bottom margin first, then the pixel row of 0 percent once Update(Rectangle)
        /// finishes.
        /// </summary>
        private float yOffset;
        private float xOffset;
        private float D50 = float.NaN;

        private BindingSource bading = new BindingSource();
        /// <summary>
        /// Gate for OK; the validation steps set it to false, and Checkgrd sets it back to true
        /// once the points pass.
        /// </summary>
        private bool passingValuesValid = true;

        public BedCore Core => this.core;

        public frmSedBedCores(BedCore core)
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            bading.AllowNew = true;

            this.core = core;

            // Fills the controls before sample is chosen. UpdateGraph then reads whatever rows the
            // grid was bound to by that time.
            UpdateList();

            if (this.core != null && this.core.Layers.Count > 0)
            {
                sample = this.core.Layers[0];
            }

            UpdateGraph();
        }

        private void UpdateList()
        {
            if (this.core == null)
            {
                return;
            }

            txtName.Text = this.core.Name;
            // X and Y are shown to five decimals and Z to two, so reading the boxes back in
            // Update() keeps only that precision.
            txtX.Text = this.core.X.ToString("F5");
            txtY.Text = this.core.Y.ToString("F5");
            txtZ.Text = this.core.Z.ToString("F2");

            lblD50.Text = string.Format("D50: {0}", this.core.D50);

            // Binding the list box can raise lbxLayers_SelectedIndexChanged. The grid assignment
            // below then binds straight to the first layer's list instead of through bading.
            lbxLayers.DataSource = this.core.Layers;

            if (lbxLayers.Items.Count > 0)
            {
                lbxLayers.SelectedIndex = 0;

                txtThickness.Text = this.core.Layers[lbxLayers.SelectedIndex].Thickness.ToString("F5");
                txtPorosity.Text = this.core.Layers[lbxLayers.SelectedIndex].Porosity.ToString("F3");
                txtSpecGrav.Text = this.core.Layers[lbxLayers.SelectedIndex].SpecGrav.ToString("F2");

                this.core.Layers[lbxLayers.SelectedIndex].Data.Sort();

                dgrd.DataSource = this.core.Layers[lbxLayers.SelectedIndex].Data;
            }
        }

        private void Update()
        {
            if (this.core == null)
            {
                return;
            }

            // On OK, writes the core's own fields back from the text boxes. A box that fails to
            // parse stores 0, because TryParse sets its out value to 0 on failure.
            this.core.Name = txtName.Text;

            double x;
            double y;
            double z;

            double.TryParse(txtX.Text, out x);
            double.TryParse(txtY.Text, out y);
            double.TryParse(txtZ.Text, out z);

            this.core.X = x;
            this.core.Y = y;
            this.core.Z = z;
        }

        private void UpdateForm()
        {
            if (sample == null)
            {
                return;
            }

            txtThickness.Text = sample.Thickness.ToString("F5");
            txtPorosity.Text = sample.Porosity.ToString("F3");
            txtSpecGrav.Text = sample.SpecGrav.ToString("F2");

            // Replaces the layer's list with a new one sorted by percent finer. plotPoints and
            // bading both refer to that new list, so the drawing follows this order until
            // UpdateGraph rebuilds plotPoints.
            sample.Data = sample.Data.OrderBy(x => x.Passing).ToList();
            plotPoints = sample.Data;

            bading.DataSource = sample.Data;

            dgrd.DataSource = bading;

            // Relies on the designer's two columns being at positions 0 and 1; they bind to
            // Diameter and Passing.
            dgrd.Columns[0].HeaderText = "Particle Diameter (mm)";
            dgrd.Columns[0].Width = 80;
            dgrd.Columns[1].HeaderText = "Distribution (%)";
            dgrd.Columns[1].Width = 60;
        }

        private void SaveForm()
        {
            sample = (BedSample)lbxLayers.SelectedItem;

            if (sample == null)
            {
                return;
            }

            // Failed parses write 0 into the layer. The Update button checks these boxes before it
            // calls this method.
            float.TryParse(txtThickness.Text, out sample.Thickness);
            float.TryParse(txtPorosity.Text, out sample.Porosity);
            float.TryParse(txtSpecGrav.Text, out sample.SpecGrav);

            if (lbxLayers.SelectedIndex != -1)
            {
                core.Layers[lbxLayers.SelectedIndex] = sample;
            }

            // The grid is still bound to the previous list, so its rows stay readable while the
            // new list is filled. Only rows with both cells set are copied, and they keep the
            // grid's row order.
            core.Layers[lbxLayers.SelectedIndex].Data = new List<SamplePoint>();

            for (int i = 0; i < dgrd.RowCount; i++)
            {
                if (dgrd.Rows[i].Cells[0].Value != null && dgrd.Rows[i].Cells[1].Value != null)
                {
                    var point = new SamplePoint();

                    point.Diameter = Utilities.ParseFlt(dgrd.Rows[i].Cells[0].Value.ToString(), point.Diameter, "");
                    point.Passing = Utilities.ParseFlt(dgrd.Rows[i].Cells[1].Value.ToString(), point.Passing, "");

                    core.Layers[lbxLayers.SelectedIndex].Data.Add(point);
                }
            }
        }

        /// <summary>
        /// Order matters here: UpdateForm rebinds the grid to the new layer, and UpdateGraph then
        /// rebuilds plotPoints from those rows, validates them and updates D50.
        /// </summary>
        private void lbxLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            var bedItem = lbxLayers.SelectedItem as BedSample;

            if (bedItem is BedSample)
            {
                sample = (BedSample)lbxLayers.SelectedItem;
                UpdateForm();
                pnlGraph.Invalidate();
                UpdateGraph();
            }
        }

        /// <summary>
        /// Prefers the validated plotPoints and falls back to the layer's raw data only when
        /// plotPoints is null.
        /// </summary>
        private void pnlGraph_Paint(object sender, PaintEventArgs e)
        {
            if (plotPoints != null)
            {
                PlotGrainSizeDistribution(e.Graphics, pnlGraph.ClientRectangle, plotPoints);
            }
            else if (sample != null)
            {
                PlotGrainSizeDistribution(e.Graphics, pnlGraph.ClientRectangle, sample.Data);
            }
        }

        private void Update(Rectangle rect)
        {
            // Margins come from the size of a sample label string. For example, if the text is 13
            // pixels high, ceilingText is 13 / 2 + 2 = 8.5 and the bottom margin is 17. In a
            // 185-pixel panel, drawHeight is then 185 - 8.5 - 17 = 159.5 and the 0 percent row is
            // 168. That puts 100 percent at 168 - 159.5 = 8.5, which is exactly ceilingText.
            textSize = TextRenderer.MeasureText("0.001 10 100", this.Font);
            sidewallText = textSize.Width + 4;
            ceilingText = textSize.Height / 2 + 2;
            floorText = textSize.Width;
            yOffset = textSize.Height + 4;

            drawWidth = rect.Width - sidewallText - floorText;
            drawHeight = rect.Height - ceilingText - yOffset;

            logPixelsPerUnit = drawWidth / maxLogScale;
            // Negative so that larger percentages sit higher on screen, since pixel Y grows
            // downward.
            linPixelsPerUnit = -drawHeight / maxLinScale;

            xOffset = sidewallText;
            yOffset = rect.Height - yOffset;
        }

        // Convert a diameter in millimeters to a position in pixels.
        private float ToLogPixel(float x)
        {
            // A diameter of 1 falls on the left edge and 10^maxLogScale on the right edge. With a
            // drawWidth of 200 and 4 decades, each decade is 50 pixels, so 100 mm lands at xOffset
            // + 100. Values below 1 fall left of the plot area.
            return (float)(logPixelsPerUnit * Math.Log10(x) + xOffset);
        }

        // Convert a percentage passing to a position in pixels.
        private float ToLinPixel(float x)
        {
            return linPixelsPerUnit * x + yOffset;
        }

        private void PlotGrainSizeDistribution(Graphics g, Rectangle rect, List<SamplePoint> plotPoints)
        {
            // A curve needs at least two points; with fewer, nothing is drawn, not even the axes.
            if (plotPoints == null || plotPoints.Count < 2)
            {
                return;
            }

            maxLogScale = 4;

            var maxD = plotPoints.Max(x => x.Diameter);

            var scale = (float)Math.Pow(10, maxLogScale);

            // Adds decades until the axis covers the largest diameter. For example, a largest
            // diameter of 25000 gives 10000 < 25000, so the scale becomes 100000 and maxLogScale
            // becomes 5.
            while (scale < maxD)
            {
                scale *= 10;

                maxLogScale++;
            }

            Update(rect);

            var pen = new Pen(Color.Silver, 1);

            float x0;
            float y0;
            float xStart = sidewallText;
            float x1 = sidewallText + drawWidth;
            float y1;
            float yEnd = ceilingText;
            float yEnd1 = ceilingText + drawHeight;
            float Passing = 1;

            // Light minor lines at 2 to 9 times each power of ten, plus horizontal lines every 5
            // percent from 0 to 95.
            for (int j = 0; j < maxLogScale; j++)
            {
                for (int i = 2; i < 10; i++)
                {
                    x0 = ToLogPixel(i * Passing);

                    g.DrawLine(pen, x0, yEnd, x0, yEnd1);
                }
                Passing = Passing * 10;
            }

            for (int i = 0; i < maxLinScale; i += 5)
            {
                y0 = ToLinPixel(i);

                g.DrawLine(pen, xStart, y0, x1, y0);
            }

            pen.Dispose();
            pen = new Pen(Color.Gray, 1);

            Passing = 1;

            // Major decade lines include the right edge, which is why this loop uses <= and the
            // minor loop does not.
            for (int j = 0; j <= maxLogScale; j++)
            {
                x0 = ToLogPixel(Passing);

                g.DrawLine(pen, x0, yEnd, x0, yEnd1);

                // One label per decade line, indexed by j. The exponent is j - 3.
                string s = "1.0e" + (j - 3).ToString("+0;-0;0") + " ";
                // The "+0;-0;0" format puts a sign on nonzero exponents, so j = 0 gives "1.0e-3"
                // and j = 4 gives "1.0e+1".
                var size = g.MeasureString(s, this.Font);

                g.DrawString(s, this.Font, Brushes.Black, x0 - 4, ceilingText + drawHeight + 2);

                Passing = Passing * 10;
            }

            // Major percent lines every 20 from 0 to 100, each labelled to the left of the plot
            // and centred on its line.
            for (int y = 0; y <= maxLinScale; y += 20)
            {
                y0 = ToLinPixel(y);

                g.DrawLine(pen, xStart, y0, x1, y0);

                string s = string.Format("{0}", y);
                var size = g.MeasureString(s, this.Font);

                g.DrawString(s, this.Font, Brushes.Black, xStart - size.Width - 2, y0 - size.Height / 2);
            }

            pen.Dispose();
            pen = new Pen(Color.Blue, 2);

            x0 = sidewallText;
            y0 = ceilingText;
            bool drawn = false;

            // Points are joined in list order. Points with a diameter of 0 or less are skipped
            // because Log10 of them is not finite. The drawn flag keeps the first kept point from
            // being joined to the top-left corner.
            for (int i = 0; i < plotPoints.Count; i++)
            {
                if (plotPoints[i].Diameter > 0)
                {
                    x1 = ToLogPixel(plotPoints[i].Diameter);
                    y1 = ToLinPixel(plotPoints[i].Passing);

                    if (drawn)
                    {
                        g.DrawLine(pen, x0, y0, x1, y1);
                    }

                    x0 = x1;
                    y0 = y1;
                    drawn = true;

                    // When the curve crosses 50 percent between two points, D50 is found by
                    // straight-line interpolation of ln(diameter) against percent. For example, (1
                    // mm, 40) and (4 mm, 60) give exp(0 + 1.386 / 20 * 10), which is 2 mm. If both
                    // points are at exactly 50, the result is 0/0 = NaN and no circle is drawn.
                    if (i > 0 && plotPoints[i - 1].Passing <= 50 && plotPoints[i].Passing >= 50)
                    {
                        double d0 = Math.Log(plotPoints[i - 1].Diameter);
                        double d1 = Math.Log(plotPoints[i].Diameter);

                        var d50 = Math.Exp(d0 + (d1 - d0) / (plotPoints[i].Passing - plotPoints[i - 1].Passing) * (50 - plotPoints[i - 1].Passing));

                        if (!double.IsNaN(d50))
                        {
                            g.DrawEllipse(Pens.Red, ToLogPixel((float)d50) - 4, ToLinPixel(50) - 4, 8, 8);
                        }
                    }
                }
            }

            pen.Dispose();
        }

        private void newLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.core == null)
            {
                return;
            }

            // The new layer goes at the end, so its index equals the old count.
            var nextLayerInt = this.core.Layers.Count;

            var bedSample = new BedSample(nextLayerInt + 1);

            // The new layer takes the values currently in the text boxes; a failed parse leaves 0.
            float.TryParse(txtThickness.Text, out bedSample.Thickness);
            float.TryParse(txtPorosity.Text, out bedSample.Porosity);
            float.TryParse(txtSpecGrav.Text, out bedSample.SpecGrav);

            this.core.Layers.Add(bedSample);

            txtThickness.Text = "";
            txtPorosity.Text = "";
            txtSpecGrav.Text = "";

            dgrd.DataSource = null;
            // List<T> sends no change notices, so the list box is unbound and rebound to show the
            // added layer. If the new selection raises lbxLayers_SelectedIndexChanged, UpdateForm
            // refills the boxes that were just cleared from the new layer.
            lbxLayers.DataSource = null;
            lbxLayers.DataSource = this.core.Layers;
            lbxLayers.SelectedIndex = nextLayerInt;
        }

        private void deleteLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.core != null && lbxLayers.SelectedIndex >= 0)
            {
                var index = lbxLayers.SelectedIndex;

                this.core.Layers.RemoveAt(index);

                // The selection moves to the layer that took the deleted one's place, or to the
                // last layer. For example, deleting index 2 of 3 selects index 1.
                if (index >= this.core.Layers.Count)
                {
                    index--;
                }

                lbxLayers.DataSource = null;

                // When the last layer is removed, the list box stays unbound. The grid and text
                // boxes keep their old contents.
                if (index >= 0)
                {
                    lbxLayers.DataSource = this.core.Layers;
                    lbxLayers.SelectedIndex = index;
                }
            }
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            var errorString = string.Empty;

            float test;

            // Every failing box adds its own message. Focus ends on the last one that failed,
            // because each Focus call replaces the one before.
            if (!float.TryParse(txtThickness.Text, out test))
            {
                errorString = errorString + "The value for the bed layer thickness is not a valid number" + Environment.NewLine;
                txtThickness.Focus();
            }

            if (!float.TryParse(txtPorosity.Text, out test))
            {
                errorString = errorString + "The value for the bed porosity is not a valid number" + Environment.NewLine;
                txtPorosity.Focus();
            }

            if (!float.TryParse(txtSpecGrav.Text, out test))
            {
                errorString = errorString + "The value for the bed specific gravity is not a valid number" + Environment.NewLine;
                txtSpecGrav.Focus();
            }

            if (errorString != string.Empty)
            {
                MessageBox.Show(errorString);

                passingValuesValid = false;

                return;
            }

            // Checks the plotPoints left by the last UpdateGraph or UpdateForm, not the grid cells
            // as they are now.
            bool check = Checkgrd(0, ref errorString);

            if (check)
            {
                SaveForm();
                pnlGraph.Invalidate();
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Runs the Update button's checks and save only when a layer is selected. With none
            // selected, the flag keeps the value from earlier validation.
            if (lbxLayers.SelectedItem != null)
            {
                buttonUpdate_Click(sender, e);
            }

            if (passingValuesValid)
            {
                Update();

                // Setting DialogResult closes a form shown with ShowDialog. The caller then reads
                // Core.
                DialogResult = DialogResult.OK;
            }
        }

        private void dgrd_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The graph is rebuilt only once both cells of the edited row have a value.
            if (dgrd.Rows[e.RowIndex].Cells[0].Value != null && dgrd.Rows[e.RowIndex].Cells[1].Value != null)
            {
                UpdateGraph();
            }
        }

        /// <summary>
        /// With err &gt; 0, the caller's messages are shown and false is returned. Otherwise the
        /// points, sorted by diameter, must have a percent finer that never decreases. This check
        /// runs on every call with err of 0.
        /// </summary>
        private bool Checkgrd(int err, ref string errorString)
        {
            // This sort stays in plotPoints, so the panel then draws the points in diameter order.
            // For example, diameters 1, 2 and 4 with percents 10, 30 and 25 fail, because 30 > 25.
            plotPoints = plotPoints.OrderBy(x => x.Diameter).ToList();

            if (err > 0)
            {
                MessageBox.Show(errorString);
                pnlGraph.Invalidate();

                return false;
            }
            else
            {
                // only display the warning for one error encountered
                if (err == 0)
                {
                    for (int i = 0; i < plotPoints.Count - 1; i++)
                    {
                        if (plotPoints[i].Passing > plotPoints[i + 1].Passing)
                        {
                            err = err + 1;

                            errorString = errorString + EFDC.Constants.PercentOfFinerInvalid + Environment.NewLine;

                            passingValuesValid = false;

                            break;
                        }
                    }
                }
            }

            if (err > 0)
            {
                MessageBox.Show(errorString);
                pnlGraph.Invalidate();

                return false;
            }

            passingValuesValid = true;

            return true;
        }

        private void UpdateGraph()
        {
            float d = 0;
            float f = 0;
            int err = 0;
            int errs;
            int count = 0;
            string s;
            string errorString = "";

            // Rows with an empty cell are skipped without a message; this includes the grid's
            // new-row placeholder.
            plotPoints = new List<SamplePoint>();

            foreach (DataGridViewRow row in dgrd.Rows)
            {
                errs = 0;

                if (row.Cells[0].Value == null || row.Cells[1].Value == null)
                {
                    continue;
                }

                s = string.Format("Row {0} has issues -{1}", row.Index + 1, Environment.NewLine);

                if (row.Cells[0].Value != null)
                {
                    // A diameter must parse and be above 0, because the plot takes its logarithm.
                    if (!float.TryParse(row.Cells[0].Value.ToString(), out d) || d <= 0)
                    {
                        s += "...bad diameter." + Environment.NewLine;
                        errs += 1;
                    }
                }

                if (row.Cells[1].Value != null)
                {
                    // A percent must parse and lie between 0 and 100, inclusive at both ends.
                    if (!float.TryParse(row.Cells[1].Value.ToString(), out f) || f < 0 || f > 100)
                    {
                        s += "...bad percent." + Environment.NewLine;
                        errs += 1;
                    }
                }

                if (errs == 0)
                {
                    plotPoints.Add(new SamplePoint(d, f));
                    count = count + 1;
                }
                else
                {
                    // Each bad row adds a message with its 1-based row number. These messages are
                    // shown only when at least two good rows exist, because Checkgrd is called
                    // only in that case.
                    errorString = errorString + s + Environment.NewLine;
                    err += 1;
                    passingValuesValid = false;
                }
            }

            if (count > 1)
            {
                if (Checkgrd(err, ref errorString) == false)
                {
                    return;
                }

                plotPoints = plotPoints.OrderBy(x => x.Diameter).ToList();

                // core.D50 is set even when the result is NaN, but the label only changes for a
                // number. With fewer than two good rows, D50 and the label are left as they were.
                D50 = BedSample.GrainSize(plotPoints, 50);

                core.D50 = D50;

                if (!float.IsNaN(D50))
                {
                    lblD50.Text = string.Format("D50: {0}", D50);
                }

                pnlGraph.Invalidate();
            }
        }

        private void bedGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            var columnIndex = e.ColumnIndex;

            if (columnIndex == 0)
            {
                if (dgrd.Rows[e.RowIndex].Cells[0].EditedFormattedValue != null)
                {
                    // Only text that fails float parsing gets a message here; other conversion
                    // errors pass without one. Columns beyond the first two are ignored.
                    if (!float.TryParse(dgrd.Rows[e.RowIndex].Cells[0].EditedFormattedValue.ToString(), out var f))
                    {
                        MessageBox.Show("The particle diameter is less than zero or an invalid number.");

                        dgrd.ClearSelection();

                        dgrd.Rows[e.RowIndex].Cells[0].Selected = true;

                        passingValuesValid = false;

                        e.Cancel = true;
                    }

                }
            }

            if (columnIndex == 1)
            {
                if (dgrd.Rows[e.RowIndex].Cells[1].EditedFormattedValue != null)
                {
                    if (!float.TryParse(dgrd.Rows[e.RowIndex].Cells[1].EditedFormattedValue.ToString(), out var f))
                    {
                        MessageBox.Show(EFDC.Constants.PercentOfFinerInvalid);

                        dgrd.ClearSelection();

                        dgrd.Rows[e.RowIndex].Cells[1].Selected = true;

                        passingValuesValid = false;

                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
