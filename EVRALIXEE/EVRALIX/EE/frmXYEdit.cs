/*
 * Provides a dialog for editing a list of X-Y pairs in a two-column grid and previewing them as a
 * line chart on a panel. The input string "x,y;x,y" fills both the grid and the point list in the
 * constructor. Grid edits, key presses and row removal rebuild the list from the grid and repaint
 * the panel, where Draw measures margins through Update and maps values through ScaleX and ScaleY.
 * OK turns the kept points back into the same "x,y;x,y" text in Result, and ExportImage saves the
 * panel as a PNG.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace EVRALIX.EE
{
    public class frmXYEdit : System.Windows.Forms.Form
    {
        private IContainer components;
        private GroupBox groupBox3;
        private Panel pnXY;
        private GroupBox groupBox8;
        private DataGridView dgvXY;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        /// <summary>
        /// Holds the text built by the OK button; it stays empty when the dialog is cancelled.
        /// </summary>
        public string Result
        {
            get => result;
            set => result = value;
        }
        public List<Point3D> Data
        {
            get => data;
            set => data = value;
        }

        private string input;
        private List<EVRALIX.Point3D> data;
        /// <summary>
        /// Number of tick intervals on the X axis, so the axis shows this count plus one ticks;
        /// Draw resets it to 5 on every paint.
        /// </summary>
        private float numberofXticksize = 5f;
        private float numberofYticksize = 5f;
        private System.Drawing.SizeF legendMaxSize;
        private float LeftMargin;
        private float BottomMargin;
        private float legendMinWidth;
        private float minheight;
        private float dataWidth;
        private float dataHeight;
        /// <summary>
        /// Pixels per tick interval, set by Update; yscale is negative so larger values are drawn
        /// higher up.
        /// </summary>
        private float xscale = 1f;
        private float yscale = 1f;
        private float graphleftmargin;
        private float graphupmargin;
        private Button btCancel;
        private Button btOK;
        private Button btRemove;
        private string result = "";
        private EVRALIX.EFDC.Model model;
        private Button btAdd;
        private bool flatXWarned;

        public frmXYEdit(EVRALIX.EFDC.Model model, string input)
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.model = model;
            this.input = input;
            dgvXY.Rows.Clear();

            // An empty or null input leaves data null and adds 30 blank rows, so nothing is
            // plotted until edits rebuild the list.
            if (!string.IsNullOrEmpty(input))
            {
                var xyPairs = input.Split(';');

                for (int i = 0; i < xyPairs.Length; i++)
                    dgvXY.Rows.Add();

                data = new List<Point3D>();

                for (int i = 0; i < xyPairs.Length; i++)
                {
                    var xy = new EVRALIX.Point3D();

                    // Each pair must contain a comma, since parts[1] is read; the grid keeps the
                    // raw text while data holds the parsed numbers.
                    var parts = xyPairs[i].Split(',');
                    xy.X = EVRALIX.Utilities.ParseDbl(parts[0], xy.X);
                    xy.Y = EVRALIX.Utilities.ParseDbl(parts[1], xy.Y);

                    dgvXY.Rows[i].Cells[0].Value = parts[0];
                    dgvXY.Rows[i].Cells[1].Value = parts[1];

                    data.Add(xy);
                }
                pnXY.Invalidate();
            }
            else
            {
                for (int i = 0; i < 30; i++)
                {
                    dgvXY.Rows.Add();
                }
            }
        }

        /// <summary>
        /// Rewrites the grid from data, resizing it to exactly one row per point; an empty list
        /// clears every row.
        /// </summary>
        private void LoadTable()
        {
            if (data.Count == 0)
            {
                dgvXY.Rows.Clear();
                return;
            }

            dgvXY.RowCount = data.Count;

            for (int i = 0; i < data.Count; i++)
            {
                dgvXY.Rows[i].Cells[0].Value = data[i].X;
                dgvXY.Rows[i].Cells[1].Value = data[i].Y;
            }
        }

        private void dgvXY_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var x = 0f;
            var y = 0f;
            var errorCount = 0;
            var validPointCount = 0;

            var msg = "";
            // The whole list is rebuilt from every row on each edit, so removed or changed rows
            // never leave stale points behind.
            data = new List<Point3D>();

            foreach (DataGridViewRow row in dgvXY.Rows)
            {
                // Counts invalid coordinates in this row; a row with a null cell is not an error
                // and adds no point.
                if (row.Cells[0].Value == null || row.Cells[1].Value == null) continue;
                var z = 0;
                var rowmsg = "Location #" + (row.Index + 1) + ": ";
                if (!float.TryParse(row.Cells[0].Value.ToString(), out x))
                {
                    rowmsg += "X-coordinate is not valid";
                    z++;
                }
                if (!float.TryParse(row.Cells[1].Value.ToString(), out y))
                {
                    rowmsg += "; Y-coordinate is not valid";
                    z++;
                }
                if (z == 0)
                {
                    var pt = new Point3D(x, y, 0);
                    // A point already in the list, as List.Contains judges it, is skipped and not
                    // counted, so duplicate rows plot once.
                    if (!data.Contains(pt))
                    {
                        data.Add(pt);
                        validPointCount++;
                    }
                }
                else
                {
                    msg = msg + rowmsg + "\n";
                    errorCount++;
                }
            }
            // Any invalid row shows one message listing all bad rows and skips the repaint; with
            // no errors the panel is repainted only when there are at least two distinct points to
            // join.
            if (msg != string.Empty)
            {
                MessageBox.Show(msg);
            }
            else if (validPointCount > 1)
            {
                pnXY.Invalidate();
            }
        }
        private void pnXY_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Draw(e.Graphics, pnXY.ClientRectangle, data);
        }

        /// <summary>
        /// Sizes the plot area from the measured width of the largest X value. For a 30x13 pixel
        /// label on a 313x293 panel: LeftMargin 34, dataWidth 313-34-30 = 249, dataHeight
        /// 293-8.5-17 = 267.5, xscale 49.8, yscale -53.5 and graphupmargin 276.
        /// </summary>
        private void Update(Rectangle rect)
        {
            var maxwidth = data.Max(item => (float)item.X);

            legendMaxSize = System.Windows.Forms.TextRenderer.MeasureText(maxwidth.ToString(), this.Font);
            LeftMargin = legendMaxSize.Width + 4f;
            BottomMargin = legendMaxSize.Height / 2 + 2f;
            legendMinWidth = legendMaxSize.Width;
            minheight = legendMaxSize.Height + 4f;

            // Calculate width and height of data area
            dataWidth = ((rect.Width - LeftMargin) - legendMinWidth);
            dataHeight = ((rect.Height -  BottomMargin) - minheight);

            // Calculate scaling factors
            xscale = (dataWidth) / numberofXticksize;
            yscale = -(dataHeight) / numberofYticksize;

            graphleftmargin = LeftMargin;
            // Tick index 0 lands on graphupmargin and tick 5 on graphupmargin + 5*yscale, which
            // equals BottomMargin, the top of the grid.
            graphupmargin = rect.Height - minheight;
        }

        // Functions to scale data values for display.
        float ScaleX(float x)
        {
            // x is measured in tick intervals, not data units, so 0 maps to the left margin and 5
            // to its right end.
            return (float)(xscale * x + graphleftmargin);
        }

        float ScaleY(float y)
        {
            return (yscale * y + graphupmargin);
        }

        private void Draw(System.Drawing.Graphics e, System.Drawing.Rectangle graphRect, List<Point3D> data)
        {
            // A line needs at least two points; a null list appears after an empty input.
            if ((data == null) || (data.Count < 2))
            {
                return;
            }

            numberofXticksize = 5;

            float gindex = 0;
            float hindex = 0;
            float x0 = 0;
            float x1 = 0;
            float y1 = 0;
            float y0 = 0;

            System.Drawing.SizeF newSize;

            var xmin = data.Min(item => (float)item.X);
            var xmax = data.Max(item => (float)item.X);
            var f2min = data.Min(item => (float)item.Y);
            var f2max = data.Max(item => (float)item.Y);

            float deltaX = (xmax - xmin) / 5;
            float deltaF2 = (f2max - f2min) / 5;

            Update(graphRect);

            x0 = LeftMargin;
            x1 = LeftMargin + dataWidth;
            y0 = BottomMargin;
            y1 = BottomMargin + dataHeight;

            System.Drawing.Pen dashedpen = new Pen(Color.Gray, 1);

            // Draw X ticks.
            for (int tickIndex = 0; tickIndex <= numberofXticksize; tickIndex++)
            {
                float valuex = xmin + tickIndex * deltaX;
                // Gridlines and the series are shifted 8 pixels right together, so they stay
                // aligned with each other.
                gindex = ScaleX(tickIndex);
                e.DrawLine(dashedpen, gindex + 8, y0, gindex + 8, y1); // Vertical grid line

                // Labels are rounded to whole numbers, so a range narrower than the tick spacing
                // shows repeated labels.
                string xmin_label = string.Format("{0:N0}", valuex);
                newSize =  e.MeasureString(xmin_label, this.Font);
                e.DrawString(xmin_label, this.Font, System.Drawing.Brushes.Black, gindex - 4f, BottomMargin + dataHeight + 2f);
            }

            // Draw Y ticks.
            for (int j = 0; j <= numberofYticksize; j++)
            {
                float valuey = f2min + j * deltaF2;
                hindex = ScaleY(j);
                e.DrawLine(dashedpen, x0 + 8, hindex, x1 + 8, hindex); // Horizontal grid line

                string ymin_label = string.Format("{0:N0}", valuey);
                newSize =  e.MeasureString(ymin_label, this.Font);
                e.DrawString(ymin_label, this.Font, System.Drawing.Brushes.Black, x0 - newSize.Width + 7, hindex - newSize.Height / 2);
            }

            // Plot the X series.
            System.Drawing.Pen SeriesPen = new System.Drawing.Pen(Color.Blue, 2);

            // Both deltas are data units per tick interval; with xmin 0 and xmax 10 a point at X 4
            // sits (4-0)/2 = 2 intervals in.
            var deltaX0 = (xmax - xmin) / numberofXticksize;
            var deltaY0 = (f2max - f2min) / numberofYticksize;
            // All equal Y values would divide by zero, so they are drawn along the bottom gridline
            // instead.
            if (deltaY0 == 0) deltaY0 = 1;
            if (deltaX0 == 0)
            {
                dashedpen.Dispose();
                SeriesPen.Dispose();
                // The flag stops the warning from reappearing on every repaint while X has no
                // range; the next successful draw clears it.
                if (!flatXWarned)
                {
                    flatXWarned = true;
                    MessageBox.Show("Develoment restriction",
                         EE_Config.ApplicationName(),
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Warning);
                }
                return;
            }
            flatXWarned = false;

            {
                // Points are joined in list order, not sorted by X, so the line follows the grid
                // row order.
                float scaleOfX = ((float)(data[0].X - xmin) / deltaX0);
                float scaleOfF2 = ((float)(data[0].Y - f2min) / deltaY0);

                x0 = ScaleX(scaleOfX);
                y0 = ScaleY(scaleOfF2);

                for (int i = 1; i < data.Count; i++)
                {
                    scaleOfX = ((float)(data[i].X - xmin) / deltaX0);
                    scaleOfF2 = ((float)(data[i].Y - f2min) / deltaY0);

                    x1 = ScaleX(scaleOfX);
                    y1 = ScaleY(scaleOfF2);

                    e.DrawLine(SeriesPen, x0 + 8, y0, x1 + 8, y1);

                    x0 = x1;
                    y0 = y1;
                }
            }
            dashedpen.Dispose();
            SeriesPen.Dispose();
        }


        private void btRemove_Click(object sender, EventArgs e)
        {
            if (dgvXY.SelectedCells.Count > 0)
            {
                // The selected grid row is removed and data is rebuilt from the remaining rows.
                if (data != null && !dgvXY.Rows[dgvXY.SelectedCells[0].RowIndex].IsNewRow)
                {
                    dgvXY.Rows.RemoveAt(dgvXY.SelectedCells[0].RowIndex);
                    GetNewValues();
                    // LoadTable then rewrites the grid from the rebuilt list, turning cell text
                    // into parsed numbers and dropping rows with an empty cell.
                    LoadTable();
                }
            }
        }
        private void btAdd_Click(object sender, EventArgs e)
        {
            dgvXY.Rows.Add();
        }

        /// <summary>
        /// Unlike the edit handler, rows are not deduplicated, and a cell that fails to parse
        /// leaves that coordinate at the Point3D default instead of rejecting the row.
        /// </summary>
        private void GetNewValues()
        {
            data = new List<Point3D>();

            for (int i = 0; i < dgvXY.RowCount; i++)
            {
                // Do not add empty row to the array
                if (dgvXY.Rows[i].Cells[0].Value != null && dgvXY.Rows[i].Cells[1].Value != null)
                {
                    var lam = new Point3D();

                    if (double.TryParse(dgvXY.Rows[i].Cells[0].Value.ToString(), out double _))
                    {
                        lam.X = EVRALIX.Utilities.ParseDbl(dgvXY.Rows[i].Cells[0].Value.ToString(), lam.X);
                    }
                    if (double.TryParse(dgvXY.Rows[i].Cells[1].Value.ToString(), out double _))
                    {
                        lam.Y = EVRALIX.Utilities.ParseDbl(dgvXY.Rows[i].Cells[1].Value.ToString(), lam.Y);
                    }

                    data.Add(lam);
                }
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // The points GetNewValues keeps from the rows are joined with ';', so the result reads
            // "x,y;x,y", and nothing is appended when there are none. result is appended to, not
            // reset, so clicking OK again after the first time repeats the pairs.
            GetNewValues();
            result += string.Join(";", data.Select(p => $"{p.X},{p.Y}"));
        }

        /// <summary>
        /// Wired to the grid's KeyDown: the shared grid key handling runs first, then the list is
        /// rebuilt and the chart redrawn.
        /// </summary>
        private void pnXY_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvXY);
            GetNewValues();
            pnXY.Invalidate();
        }

        /// <summary>
        /// Writes "_&lt;filename&gt;.png" into the model's Export folder, creating it first, and
        /// captures the panel at its current size.
        /// </summary>
        public void ExportImage(string filename)
        {
            var xyname = $"_{filename}.png";
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(model.WorkPath, "Export")))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(model.WorkPath, "Export"));
            }
            var fn = System.IO.Path.Combine(model.WorkPath, "Export", xyname);

            // The bitmap is disposed by the using block after saving; an existing file of the same
            // name is overwritten by Save.
            using (System.Drawing.Bitmap objBitmap = new System.Drawing.Bitmap(pnXY.Width, pnXY.Height))
            {
                pnXY.DrawToBitmap(objBitmap, new System.Drawing.Rectangle(0, 0, pnXY.Width, pnXY.Height));
                objBitmap.Save(fn, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when called from Dispose; the base class always
            // runs afterwards.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            groupBox3 = new System.Windows.Forms.GroupBox();
            pnXY = new System.Windows.Forms.Panel();
            groupBox8 = new System.Windows.Forms.GroupBox();
            dgvXY = new System.Windows.Forms.DataGridView();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btCancel = new System.Windows.Forms.Button();
            btOK = new System.Windows.Forms.Button();
            btRemove = new System.Windows.Forms.Button();
            btAdd = new System.Windows.Forms.Button();
            groupBox3.SuspendLayout();
            groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvXY).BeginInit();
            SuspendLayout();
            //
            // groupBox3
            //
            groupBox3.Controls.Add(pnXY);
            groupBox3.Location = new System.Drawing.Point(208, 12);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(319, 312);
            groupBox3.TabIndex = 9;
            groupBox3.TabStop = false;
            //
            // pnXY
            //
            pnXY.Dock = System.Windows.Forms.DockStyle.Fill;
            pnXY.Location = new System.Drawing.Point(3, 16);
            pnXY.Name = "pnXY";
            pnXY.Size = new System.Drawing.Size(313, 293);
            pnXY.TabIndex = 0;
            pnXY.Paint += new System.Windows.Forms.PaintEventHandler(pnXY_Paint);
            //
            // groupBox8
            //
            groupBox8.Controls.Add(dgvXY);
            groupBox8.Location = new System.Drawing.Point(12, 12);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(190, 315);
            groupBox8.TabIndex = 8;
            groupBox8.TabStop = false;
            //
            // dgvXY
            //
            dgvXY.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvXY.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column1, Column2 });
            // Sized once its columns are in (Mono sizes each added column against cells its rows do not have yet).
            dgvXY.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgvXY.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvXY.Location = new System.Drawing.Point(3, 16);
            dgvXY.Name = "dgvXY";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvXY.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvXY.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvXY.Size = new System.Drawing.Size(184, 296);
            dgvXY.TabIndex = 0;
            dgvXY.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvXY_CellEndEdit);
            dgvXY.KeyDown += new System.Windows.Forms.KeyEventHandler(pnXY_KeyDown);
            //
            // Column1
            //
            Column1.HeaderText = "X";
            Column1.Name = "Column1";
            Column1.Width = 39;
            //
            // Column2
            //
            Column2.DataPropertyName = "NObsPts";
            Column2.HeaderText = "Y";
            Column2.Name = "Column2";
            Column2.Width = 39;
            //
            // btCancel
            //
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.Location = new System.Drawing.Point(449, 336);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(75, 23);
            btCancel.TabIndex = 39;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            //
            // btOK
            //
            btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btOK.Location = new System.Drawing.Point(355, 336);
            btOK.Name = "btOK";
            btOK.Size = new System.Drawing.Size(75, 23);
            btOK.TabIndex = 38;
            btOK.Text = "OK";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += new System.EventHandler(btOK_Click);
            //
            // btRemove
            //
            btRemove.Location = new System.Drawing.Point(124, 336);
            btRemove.Name = "btRemove";
            btRemove.Size = new System.Drawing.Size(75, 23);
            btRemove.TabIndex = 38;
            btRemove.Text = "Remove";
            btRemove.UseVisualStyleBackColor = true;
            btRemove.Click += new System.EventHandler(btRemove_Click);
            //
            // btAdd
            //
            btAdd.Location = new System.Drawing.Point(30, 336);
            btAdd.Name = "btAdd";
            btAdd.Size = new System.Drawing.Size(75, 23);
            btAdd.TabIndex = 38;
            btAdd.Text = "Add";
            btAdd.UseVisualStyleBackColor = true;
            btAdd.Visible = false;
            btAdd.Click += new System.EventHandler(btAdd_Click);
            //
            // frmXYEdit
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(536, 371);
            Controls.Add(btCancel);
            Controls.Add(btAdd);
            Controls.Add(btRemove);
            Controls.Add(btOK);
            Controls.Add(groupBox3);
            Controls.Add(groupBox8);
            Name = "frmXYEdit";
            Text = "X-Y Editor";
            groupBox3.ResumeLayout(false);
            groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvXY).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
