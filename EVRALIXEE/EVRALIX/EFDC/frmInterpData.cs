/*
 * Builds a dialog that gathers X/Y/Z points from the checked scatter and overlay layers,
 * interpolates a value at each target cell centre, and writes it into the chosen surface layer's
 * data and the matching model parameter's initial conditions. The constructor fills the target
 * combo and source grid, then sets the Selection/All choice from whether a non-empty selection was
 * passed. Pressing Interpolate copies the points into parallel arrays and calls
 * PerformInterpolation once per cell, sharing running min/max through ref parameters. Method and
 * search radius can be changed through the options dialog beforehand. Afterwards the colour ramp
 * may be widened and an F5 key press is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Dialog that writes interpolated values from checked scatter and overlay layers into a
    /// surface layer's cells and pushes each value into the model's initial conditions.
    /// </summary>
    public class frmInterpData : Form
    {

        /// <summary>
        /// Target surface. It is replaced by the combo box selection each time Interpolate is
        /// pressed, and PerformInterpolation reads it for data, options and parameter ID.
        /// </summary>
        EE_Surface _Layer;
        /// <summary>
        /// Optional selection from the caller. It may be null, in which case only the all-cells
        /// branch can run.
        /// </summary>
        Selection _Selection = null;
        /// <summary>
        /// Passed unchanged to Interpolation2D.Interpolate_XYZ as its method argument. It starts at
        /// 3 and can be changed in the options dialog.
        /// </summary>
        int _IMethod = 3;
        /// <summary>
        /// Passed unchanged to Interpolate_XYZ as the search radius. It starts at 3.
        /// </summary>
        double _SearchRadius = 3;

        #region Windows Designer Variables

        private IContainer components;
        private Label label1;
        private ComboBox cmbFilter;
        private GroupBox groupBox1;
        private DataGridView filesGridView;
        private GroupBox groupBox2;
        private Button btnOptions;
        private RadioButton rad_Sel;
        private RadioButton rad_All;
        private Button btnInterpolate;
        private Button btnCancel;
        private DataGridViewTextBoxColumn _Name;
        private DataGridViewCheckBoxColumn _Interpolate;
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because BindLayers and the radio setup below touch
        /// controls it creates.
        /// </summary>
        public frmInterpData(EE_Surface layer, LayerManager layers, Selection selection = null)
        {
            InitializeComponent();

            _Layer = layer;
            _Selection = selection;

            // Fills the combo and grid before the radio buttons are set. With no source layers, a
            // message is shown here, during construction.
            BindLayers(layer, layers);

            // Options
            if (_Selection != null && _Selection.Count > 0)
            {
                rad_Sel.Checked = true;
                rad_All.Checked = false;
                rad_Sel.Enabled = true;
                rad_All.Enabled = true;
            }
            else
            {
                rad_Sel.Checked = false;
                rad_All.Checked = true;
                rad_Sel.Enabled = false;
                rad_All.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the combo from every EE_Surface and collects scatter and overlay layers, in the
        /// manager's order, as grid rows. If the passed layer is not among the surfaces, nothing is
        /// preselected, and Interpolate later returns without doing anything.
        /// </summary>
        public void BindLayers(EE_Surface layer, LayerManager layers)
        {
            int count = 0;
            cmbFilter.Items.Clear();
            // Renumbering runs before the layers are enumerated, so the items and rows show the
            // refreshed numbering.
            layers.RenumberLayers();
            List<object> lyrs = new List<object>();
            foreach (object obj in layers)
            {
                if (obj is EE_Surface)
                {
                    // Only surfaces are offered as targets, and the one passed in is preselected.
                    int it = cmbFilter.Items.Add((EE_Surface)obj);
                    if (layer == obj)
                        cmbFilter.SelectedIndex = it;
                }
                else if (obj is ScatterLayer)
                {
                    lyrs.Add(obj);
                }
                else if (obj is OverlayLayer)
                {
                    lyrs.Add(obj);
                }
            }
            count = lyrs.Count;
            // With no source layers, the grid is left with no rows and Interpolate cannot be
            // pressed.
            btnInterpolate.Enabled = (count > 0);
            if (count <= 0)
            {
                MessageBox.Show("No Scatter Or Overlay layers found.");
                return;
            }

            // Column 0 holds the layer object itself and column 1 holds its include flag, which
            // starts checked.
            filesGridView.RowCount = count;
            for (int i = 0; i < count; i++)
            {
                DataGridViewRow row = filesGridView.Rows[i];
                row.Cells[0].Value = lyrs[i];
                row.Cells[1].Value = true;
            }
        }

        /// <summary>
        /// Because btnInterpolate has DialogResult OK, a modal dialog closes once this handler
        /// returns, whatever the outcome.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Run by the Interpolate button. It returns without doing anything when no surface is
            // selected.
            if (cmbFilter.SelectedItem is EE_Surface == false)
                return;

            // Stored in the field because PerformInterpolation reads _Layer rather than taking the
            // surface as a parameter.
            _Layer = (EE_Surface)cmbFilter.SelectedItem;

            this.Cursor = Cursors.WaitCursor;

            // Points from all checked layers are concatenated, and duplicates are kept.
            List<Point3D> points = new List<Point3D>();

            foreach (DataGridViewRow row in filesGridView.Rows)
            {
                // The cast relies on column 1 being the checkbox column set up in
                // InitializeComponent.
                DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)row.Cells[1];
                // A null check value counts as unchecked.
                if (chk.Value != null)
                {
                    if ((bool)chk.Value)
                    {
                        if (row.Cells[0].Value is ScatterLayer)
                        {
                            ScatterLayer scatter = ((ScatterLayer)row.Cells[0].Value);
                            foreach (Point3D p in scatter.Objects)
                            {
                                points.Add(p);
                            }
                        }
                        else if (row.Cells[0].Value is OverlayLayer)
                        {
                            OverlayLayer overlay = ((OverlayLayer)row.Cells[0].Value);
                            // Only polyline vertices and loose points feed the interpolation.
                            // Other overlay objects are ignored.
                            foreach (Object o in overlay.Objects)
                            {
                                if (o is Polyline3D)
                                {
                                    foreach (Point3D p in (o as Polyline3D).Points)
                                    {
                                        points.Add(p);
                                    }
                                }
                                else if (o is Point3D)
                                {
                                    points.Add(o as Point3D);
                                }
                            }
                        }
                    }
                }
            }

            bool res = true;

            // With no points from the checked layers, nothing runs and no message is shown.
            if (points.Count > 0)
            {

                // Parallel arrays: index i refers to the same point in xsp, ysp and cps.
                double[] xsp = new double[points.Count];
                double[] ysp = new double[points.Count];
                float[] cps = new float[points.Count];

                for (int i = 0; i < points.Count; i++)
                {
                    xsp[i] = points[i].X;
                    ysp[i] = points[i].Y;
                    // Z is narrowed to float to match the layer data.
                    cps[i] = (float)points[i].Z;
                }

                // min and max start from the current ramp limits, so the ramp can only widen. For
                // example, with limits 0..10 and one cell interpolated to 12, the new limits are
                // 0..12.
                float min = _Layer.ColorRamp.MinValue;
                float max = _Layer.ColorRamp.MaxValue;
                // Counts only cells that PerformInterpolation completed. A failing cell is not
                // counted.
                int numInt = 0;

                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();

                // The selection branch needs both the radio button and a non-null selection.
                // Non-Cell objects in the selection are skipped and not counted.
                if (rad_Sel.Checked == true && _Selection != null)
                {
                    foreach (object obj in _Selection.Objects)
                    {
                        if (obj is Cell)
                        {
                            Cell c = obj as Cell;
                            // Selected cells are addressed by ID - 1, while the full-grid branch
                            // uses the position in Grid.Cells, so cell IDs are expected to be
                            // 1-based and follow Cells order.
                            int index = c.ID - 1;
                            res = PerformInterpolation(_Layer.Model, c, index, ref xsp, ref ysp, ref cps, ref min, ref max);
                            // Stopping here keeps the cells already written, along with their
                            // updated initial conditions, but skips SetLimits and reports failure.
                            if (res == false)
                                break;
                            numInt += 1;
                        }
                    }
                }
                else
                {
                    Model model = _Layer.Model;
                    Grid grid = model.Grid;
                    // Index i is both the grid position and the data index. For example, a
                    // 100-cell grid writes Data[0] through Data[99].
                    for (int i = 0; i < grid.Cells.Count; i++)
                    {
                        Cell c = grid.Cells[i];
                        res = PerformInterpolation(model, c, i, ref xsp, ref ysp, ref cps, ref min, ref max);
                        if (res == false)
                            break;
                        numInt += 1;
                    }
                }

                sw.Stop();

                if (res == true)
                {
                    // Limits are applied only when every cell succeeded.
                    _Layer.ColorRamp.SetLimits(min, max);
                    MessageBox.Show(string.Format("{0} Point(s) Interpolated.\nElapsed Time = {1}", numInt, sw.Elapsed));
                }
                else 
                    MessageBox.Show("Interpolation Not Successful.");
            }

            this.Cursor = Cursors.Default;

            // Force F5 to refresh layers screen
            System.Windows.Forms.SendKeys.Send("{F5}");
        }

        /// <summary>
        /// Interpolates one cell, stores the result in _Layer.Data[i], updates min/max, then pushes
        /// the value into the parameter's initial conditions. It returns false when TimeIdx is
        /// nonzero or the parameter is missing. In the second case, the data value and min/max are
        /// already changed before false is returned.
        /// </summary>
        private bool PerformInterpolation(Model model, Cell c, int i, ref double[] xsp, ref double[] ysp, ref float[] cps, ref float min, ref float max)
        {

            // Checked on every cell, so a nonzero TimeIdx fails on the first cell, the loop breaks
            // and no data is written.
            if (_Layer.TimeIdx != 0)
            {
                MessageBox.Show("TimeIdx Must Be 0.");
                return false;
            }

            // Both options are passed with index i to UpdateCellIC below.
            int ClassOpt = _Layer.ClassOption;
            int LayerOpt = _Layer.LayerOption;

            // The cell centre is interpolated from all points. The cell's current value is passed
            // in along with the radius and method.
            _Layer.Data[i] = Interpolation2D.Interpolate_XYZ(c.Xc, c.Yc, xsp, ysp, cps, _Layer.Data[i],
                _SearchRadius, _IMethod);

            // Water depth values never widen the colour ramp limits.
            if (_Layer.Parameter.ID != Parameters.WaterDepth)
            {
                // For example, with limits 0..10, a value of -2 lowers min to -2 and leaves max at
                // 10.
                if (min > _Layer.Data[i])
                    min = _Layer.Data[i];
                if (max < _Layer.Data[i])
                    max = _Layer.Data[i];
            }

            // The lookup uses the surface's parameter ID, so the target surface decides which
            // initial conditions are changed.
            Parameter.Parameter p = model.GetParameter(_Layer.Parameter.ID);
            if (p != null)
            {
                p.UpdateCellIC(_Layer.Data[i], ClassOpt, i, LayerOpt);
                return true;
            }
            else
            {
                MessageBox.Show("Parameter Not Found.");
                return false;
            }
        }

        /// <summary>
        /// Fills the shared static EE_General.GenOpts with two prompts and the current values as
        /// defaults, shows frmOptionView, and reads the edited Def strings back. Any earlier
        /// GenOpts contents are overwritten.
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            // Record 0 holds the method and record 1 holds the search radius. The order must match
            // the reads after OK.
            const int RecordCnt = 2;
            EE_General.GenOpts.Caption = "Interpolation Options";
            EE_General.GenOpts.nOpts = RecordCnt;

            EE_General.GenOpts.Prompt = new string[RecordCnt];
            EE_General.GenOpts.Def = new string[RecordCnt];
            EE_General.GenOpts.DefToolTips = new string[RecordCnt];

            // What Interpolation Method?
            EE_General.GenOpts.Prompt[0] = "What Interpolation Method?";
            EE_General.GenOpts.Def[0] = _IMethod.ToString();

            // Point Search Radius?
            EE_General.GenOpts.Prompt[1] = "Point Search Radius?";
            EE_General.GenOpts.Def[1] = _SearchRadius.ToString();



            // View the general options dialog
            using (frmOptionView GenOptsView = new frmOptionView(null))
            if (GenOptsView.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Text that does not parse keeps the old method or radius.
                int method;
                // For example, entering "abc" for the method leaves _IMethod at its previous
                // value, such as 3.
                if (int.TryParse(EE_General.GenOpts.Def[0], out method))
                    _IMethod = method;
                double radius;
                if (double.TryParse(EE_General.GenOpts.Def[1], out radius))
                    _SearchRadius = radius;
            }
        }

        /// <summary>
        /// Releases the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Only btnOptions.Click and btnInterpolate.Click get
        /// handlers here. The combo's SelectedIndexChanged event is not subscribed, so changing the
        /// target matters only on the next Interpolate press.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.filesGridView = new System.Windows.Forms.DataGridView();
            this._Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Interpolate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnOptions = new System.Windows.Forms.Button();
            this.rad_Sel = new System.Windows.Forms.RadioButton();
            this.rad_All = new System.Windows.Forms.RadioButton();
            this.btnInterpolate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Target Layer:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Location = new System.Drawing.Point(112, 16);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(201, 21);
            this.cmbFilter.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.filesGridView);
            this.groupBox1.Location = new System.Drawing.Point(15, 43);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(327, 195);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scatter Layer(s)";
            // 
            // filesGridView
            // 
            this.filesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.filesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._Name,
            this._Interpolate});
            this.filesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filesGridView.Location = new System.Drawing.Point(3, 16);
            this.filesGridView.Name = "filesGridView";
            this.filesGridView.RowHeadersWidth = 72;
            this.filesGridView.Size = new System.Drawing.Size(321, 176);
            this.filesGridView.TabIndex = 0;
            // 
            // _Name
            // 
            this._Name.HeaderText = "Name";
            this._Name.MinimumWidth = 9;
            this._Name.Name = "_Name";
            this._Name.Width = 180;
            // 
            // _Interpolate
            // 
            this._Interpolate.HeaderText = "Interpolate?";
            this._Interpolate.MinimumWidth = 9;
            this._Interpolate.Name = "_Interpolate";
            this._Interpolate.Width = 50;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnOptions);
            this.groupBox2.Controls.Add(this.rad_All);
            this.groupBox2.Controls.Add(this.rad_Sel);
            this.groupBox2.Location = new System.Drawing.Point(15, 244);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(327, 49);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Options";
            // 
            // btnOptions
            // 
            this.btnOptions.Location = new System.Drawing.Point(236, 16);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(86, 23);
            this.btnOptions.TabIndex = 2;
            this.btnOptions.Text = "Interp Options..";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // rad_Sel
            // 
            this.rad_Sel.AutoSize = true;
            this.rad_Sel.Location = new System.Drawing.Point(6, 19);
            this.rad_Sel.Name = "rad_Sel";
            this.rad_Sel.Size = new System.Drawing.Size(92, 17);
            this.rad_Sel.TabIndex = 0;
            this.rad_Sel.Text = "Selection";
            this.rad_Sel.UseVisualStyleBackColor = true;
            // 
            // rad_All
            // 
            this.rad_All.AutoSize = true;
            this.rad_All.Checked = true;
            this.rad_All.Location = new System.Drawing.Point(123, 19);
            this.rad_All.Name = "rad_All";
            this.rad_All.Size = new System.Drawing.Size(83, 17);
            this.rad_All.TabIndex = 1;
            this.rad_All.TabStop = true;
            this.rad_All.Text = "All Elements";
            this.rad_All.UseVisualStyleBackColor = true;
            // 
            // btnInterpolate
            // 
            this.btnInterpolate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnInterpolate.Location = new System.Drawing.Point(153, 297);
            this.btnInterpolate.Name = "btnInterpolate";
            this.btnInterpolate.Size = new System.Drawing.Size(75, 23);
            this.btnInterpolate.TabIndex = 4;
            this.btnInterpolate.Text = "Interpolate";
            this.btnInterpolate.UseVisualStyleBackColor = true;
            this.btnInterpolate.Click += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(251, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmInterpData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 328);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnInterpolate);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbFilter);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInterpData";
            this.Text = "Interpolate Data";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
