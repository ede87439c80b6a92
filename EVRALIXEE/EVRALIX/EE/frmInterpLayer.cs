/*
 * Lets a user rewrite per-cell, per-layer grid values, using a level typed into the form, values
 * interpolated from data files opened as overlays, or vertical profile files, over the whole grid
 * or only inside chosen polygons. A constructor hands the input to PopulateArrays, which fills the
 * cell coordinates and a working copy m_Z that every later step shares. Apply seeds a per-cell
 * buffer from the chosen layer, runs SetValues, InterpolateXYZ or InterpolateProfile, and writes
 * the outcome back into m_Z. The file and polygon lists are built beforehand by the open and
 * remove buttons. OK becomes usable only after an Apply and publishes m_Z through Results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Meant to be shown as a dialog: OK and Cancel both carry dialog results, so either one closes
    /// the form, and only OK also swaps in the working array.
    /// </summary>
    public class frmInterpLayer : Form
    {
        #region Variables
        /// <summary>
        /// Entries from the data-file list, in list order: a path string for each file opened while
        /// the profile source was selected, otherwise a parsed OverlayLayer. Both kinds can sit in
        /// the list together, and the list is the DataSource of lstLayerList.
        /// </summary>
        protected List<Object> m_data = new List<Object>();
        /// <summary>
        /// One FileItem per OverlayLayer in m_data, kept in the same relative order;
        /// btnRemove_Click relies on that order to find which entry to drop.
        /// </summary>
        protected List<EVRALIX.FileItem> m_files = new List<EVRALIX.FileItem>();
        /// <summary>
        /// Polygon overlays from the area list, bound to lstAreaList; they are passed on only when
        /// the polygon extent is selected.
        /// </summary>
        protected List<EVRALIX.OverlayLayer> m_polygons = new List<EVRALIX.OverlayLayer>();

        /// <summary>
        /// Cell centre coordinates, one per cell, in the same order as the rows of m_Z.
        /// </summary>
        protected double[] m_X = null;
        protected double[] m_Y = null;
        /// <summary>
        /// Working values indexed [cell][layer]; Apply writes here and never into the caller's
        /// array directly.
        /// </summary>
        protected float[][] m_Z = null;
        /// <summary>
        /// The array Results hands back; it starts as the caller's array (or m_Z itself) and
        /// becomes m_Z on OK.
        /// </summary>
        protected float[][] m_Z_origin = null;
        protected float[,] m_Z1 = null;

        /// <summary>
        /// Stays null when the form is built from bare coordinates, and Apply then skips the
        /// profile source.
        /// </summary>
        protected EVRALIX.EFDC.Grid m_grid = null;
        /// <summary>
        /// 0, 1 or 2, taken from the Tag of the checked method radio button; it starts at 0,
        /// matching radMethod1, which is checked by default.
        /// </summary>
        protected int m_method = 0;
        /// <summary>
        /// Cell and layer counts set by PopulateArrays; Apply's copy-back loops are bounded by
        /// them.
        /// </summary>
        protected int m_celcnt = 0;
        protected int m_lyrcnt = 0;
        /// <summary>
        /// Quadrant count, neighbour count and power for the interpolation routines; defaults 8, 3
        /// and 3.0, changed through btnOptions_Click.
        /// </summary>
        protected int m_quads = 8;
        protected int m_neighbours = 3;
        protected double m_power = 3.0;
        /// <summary>
        /// Per-cell depth copied from the grid alongside the coordinates.
        /// </summary>
        protected float[] m_depth = null;
        protected bool isZ1;

        private System.ComponentModel.IContainer components = null;
        private GroupBox grpMethod;
        private RadioButton radMethod3;
        private RadioButton radMethod2;
        private RadioButton radMethod1;
        private GroupBox grpSource;
        private TextBox txtLevelZ;
        private RadioButton radSurface;
        private RadioButton radAll;
        private GroupBox grpExtent;
        private RadioButton radPolygons;
        private RadioButton radEntireGrid;
        private GroupBox grpLayers;
        private NumericUpDown numLayer;
        private RadioButton radSingleLayer;
        private RadioButton radAllLayers;
        private Button btnApply;
        private GroupBox grpArea;
        private ListBox lstAreaList;
        private Panel panelArea;
        private Button btnRemoveArea;
        private Button btnOpenArea;
        private Button btnCancel;
        private Button btnOK;
        private RadioButton radLayer;
        private Panel panelTop;
        private Panel panelBottom;
        private Button btnOptions;
        private GroupBox grpProgress;
        private ProgressBar progressBar;
        private GroupBox grpLayer;
        private ListBox lstLayerList;
        private Panel panelLayer;
        private Button btnRemove;
        private Button btnOpenFile;
        #endregion

        #region Methods
        /// <summary>
        /// Every other constructor chains here, so the controls already exist when PopulateArrays
        /// sets numLayer.Maximum. The list fields and option defaults are assigned again here with
        /// the same values as their initialisers.
        /// </summary>
        public frmInterpLayer()
        {
            m_data = new List<Object>();
            m_files = new List<EVRALIX.FileItem>();
            m_polygons = new List<EVRALIX.OverlayLayer>();
            m_quads = 8;
            m_neighbours = 3;
            m_power = 3.0;
            InitializeComponent();

            // Uses the running program's own icon for the window.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            SetToolTips();
        }

        /// <summary>
        /// Z must have one row per grid cell, or the arrays stay empty and Apply does nothing.
        /// </summary>
        public frmInterpLayer(EVRALIX.EFDC.Grid grid, float[][] Z)
            : this()
        {
            // PopulateArrays reads the grid but does not keep it, so it is stored here for the
            // profile source and the polygon test.
            m_grid = grid;
            PopulateArrays(grid, Z);
        }

        public frmInterpLayer(EVRALIX.EFDC.Grid grid, float[,] Z1)
            : this()
        {
            m_grid = grid;
            // Set only by this constructor.
            isZ1 = true;
            PopulateArrays(grid, Z1);
        }

        public frmInterpLayer(double[] X, double[] Y, float[][] Z)
            : this()
        {
            // No grid is kept on this path, so Apply cannot use the profile source.
            PopulateArrays(X, Y, Z);
        }

        /// <summary>
        /// Returns the caller's array until OK copies the working array into it. In the 2D-array
        /// case, the two are the same array from the start.
        /// </summary>
        public float[][] Results
        {
            get { return m_Z_origin; }
        }

        /// <summary>
        /// Same data as Results, but as [layer, cell].
        /// </summary>
        public float[,] ResultsTX
        {
            // Builds a new transposed array on each read; with 4 cells and 5 layers, Results is
            // [4][5] and this is [5,4].
            get { return Array2DTo2D(m_Z_origin); }
        }

        /// <summary>
        /// Transposes [cell][layer] into [layer, cell]. For example, 3 cells with 2 layers become a
        /// [2,3] array with b[1,2] = a[2][1]. The width comes from a[0], so row 0 must exist. Null
        /// rows stay zero.
        /// </summary>
        private float[,] Array2DTo2D(float[][] a)
        {
            // The first dimension is the layer count of row 0 and the second is the number of
            // cells.
            float[,] b = new float[a[0].Length, a.Length];
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != null)
                {
                    for (int j = 0; j < a[i].Length; j++)
                    {
                        b[j, i] = a[i][j];
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Takes a per-cell array of layer values and keeps a private copy in m_Z, so Cancel leaves
        /// the caller's array untouched. Nothing is set up unless Z has exactly one row per grid
        /// cell.
        /// </summary>
        public void PopulateArrays(EVRALIX.EFDC.Grid grid, float[][] Z)
        {
            if (grid == null || Z == null)
                return;

            if (Z.Length != grid.LC)
                return;

            m_celcnt = Z.Length;
            // The layer count is taken from row 0, and every row is copied to that length, so no
            // row may be shorter than row 0.
            m_lyrcnt = Z[0].Length;
            // Caps the 1-based layer spinner at the layer count; its minimum of 1 comes from
            // InitializeComponent.
            numLayer.Maximum = m_lyrcnt;
            m_X = new double[m_celcnt];
            m_Y = new double[m_celcnt];
            m_depth = new float[m_celcnt];
            // Only a reference to the caller's array is kept here; the copying happens in the loop
            // below.
            m_Z_origin = Z;
            m_Z = new float[m_celcnt][];

            for (int i = 0; i < m_celcnt; i++)
            {
                // Row i of Z is taken to belong to grid.Cells[i], so coordinates and depth line up
                // with values by index.
                m_X[i] = grid.Cells[i].Xc;
                m_Y[i] = grid.Cells[i].Yc;
                m_depth[i] = grid.Cells[i].Depth;

                m_Z[i] = new float[m_lyrcnt];

                // Copies m_lyrcnt values from each row, so a row longer than row 0 is cut to that
                // length.
                Array.Copy(Z[i], m_Z[i], m_lyrcnt);
            }
        }

        /// <summary>
        /// Copies a [cell, layer] array into jagged form. Rows past grid.LC are dropped. A null
        /// cell keeps X, Y and depth at 0.
        /// </summary>
        public void PopulateArrays(EVRALIX.EFDC.Grid grid, float[,] Z)
        {
            if (grid == null || Z == null)
                return;

            // Rows of Z are cells and columns are layers.
            m_celcnt = Z.GetLength(0);

            // For example, a [10,4] array on a grid with LC 8 yields 8 cells of 4 layers.
            if (m_celcnt > grid.LC)
                m_celcnt = grid.LC;

            m_lyrcnt = Z.GetLength(1);
            numLayer.Maximum = m_lyrcnt;
            m_X = new double[m_celcnt];
            m_Y = new double[m_celcnt];
            m_depth = new float[m_celcnt];

            for (int i = 0; i < m_celcnt; i++)
            {
                Cell cell = grid.Cells[i];
                if (cell != null)
                {
                    m_X[i] = cell.Xc;
                    m_Y[i] = cell.Yc;
                    m_depth[i] = cell.Depth;
                }
            }
            // Values are copied for every kept cell, even when its grid cell was null.
            m_Z = new float[m_celcnt][];
            for (int i = 0; i < m_celcnt; i++)
            {
                m_Z[i] = new float[m_lyrcnt];
                for (int j = 0; j < m_lyrcnt; j++)
                {
                    m_Z[i][j] = Z[i, j];
                }
            }

            // Here the result and the working copy share one array, so Apply changes Results even
            // without OK.
            m_Z_origin = m_Z;
        }

        /// <summary>
        /// Used without a grid. The cell and layer counts and the spinner maximum are left
        /// unchanged, and coordinates are taken by reference, not copied.
        /// </summary>
        public void PopulateArrays(double[] X, double[] Y, float[][] Z)
        {
            m_X = X;
            m_Y = Y;
            m_Z_origin = Z;
            // Each row keeps its own length, so ragged input stays ragged in the copy.
            m_Z = new float[Z.Length][];

            for (int i = 0; i < Z.Length; i++)
            {
                m_Z[i] = new float[Z[i].Length];
                for (int j = 0; j < Z[i].Length; j++)
                {
                    m_Z[i][j] = Z[i][j];
                }
            }
        }

        /// <summary>
        /// Both extent radios share this handler, so the area list is enabled exactly while the
        /// polygon extent is chosen.
        /// </summary>
        private void AreaChecked(object sender, EventArgs e)
        {
            grpArea.Enabled = radPolygons.Checked;
        }

        /// <summary>
        /// The profile source always works on all layers, so the single-layer choice is forced off
        /// and disabled while it is selected.
        /// </summary>
        private void MethodChecked(object sender, EventArgs e)
        {
            // The file list is usable for the surface and profile sources only; the constant-level
            // source reads no files.
            grpLayer.Enabled = radSurface.Checked || radLayer.Checked;
            if (radLayer.Checked)
            {
                radAllLayers.Checked = true;
                radSingleLayer.Enabled = false;
                numLayer.Enabled = false;
            }
            else
            {
                radSingleLayer.Enabled = true;
                numLayer.Enabled = true;
            }
        }

        private void RadioChecked(object sender, EventArgs e)
        {
            // Tag holds the method number as text: "0", "1" or "2".
            m_method = Convert.ToInt32(((RadioButton)sender).Tag);
        }

        /// <summary>
        /// Selected files are stored according to the source chosen when they are opened; entries
        /// added earlier keep their form if the source changes later.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Open profile data file";
                dlg.Filter = "DAT Files (*.dat)|*.dat|All Files (*.*)|*.*";
                dlg.FilterIndex = 1;
                // Several files can be picked at once, and the dialog starts in the shared working
                // folder.
                dlg.Multiselect = true;
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // In profile mode only the path is stored. For scattered files, the parsed
                    // overlay goes to m_data and the path goes to m_files, so both lists grow
                    // together.
                    foreach (string s in dlg.FileNames)
                    {
                        if (radLayer.Checked)
                            m_data.Add(s);
                        else
                        {
                            // The overlay number is one more than the current entry count, string
                            // entries included, so the first entry in an empty list gets 1.
                            OverlayLayer layer = new OverlayLayer(m_data.Count + 1, false);
                            // The overlay is read before either list is touched, so a file that
                            // throws adds nothing to m_data or m_files and the two stay paired;
                            // the catch below then shows the message, and later files in the same
                            // selection are not opened.
                            layer.ReadFromFile(s, true);
                            m_data.Add(layer);
                            m_files.Add(new FileItem(s));
                        }
                    }

                    // Clearing DataSource first makes the list box rebind. Assigning the same list
                    // instance again would not refresh it.
                    lstLayerList.DataSource = null;
                    lstLayerList.DataSource = m_data;

                    // Remembers the folder of the first selected file for the next dialog.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                }
            }
            catch (Exception exception) { MessageBox.Show(exception.Message, "EFDC_Explorer", MessageBoxButtons.OK, MessageBoxIcon.Stop); }
        }

        /// <summary>
        /// Reads each selected polygon file into an overlay and appends it; the same file can be
        /// added more than once.
        /// </summary>
        private void btnOpenArea_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Open an polygon fill area file";
                dlg.Filter = "Polygon Files (*.pol)|*.pol|All Files (*.*)|*.*";
                dlg.FilterIndex = 1;
                dlg.Multiselect = true;
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string s in dlg.FileNames)
                    {
                        // Numbered from the current polygon count, so the first area gets 1.
                        OverlayLayer layer = new OverlayLayer(m_polygons.Count + 1, false);
                        layer.ReadFromFile(s, true);
                        m_polygons.Add(layer);
                    }

                    lstAreaList.DataSource = null;
                    lstAreaList.DataSource = m_polygons;

                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "EFDC_Explorer", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Walks the selected indices from last to first, so earlier indices stay valid as
            // items are removed.
            for (int i = lstLayerList.SelectedIndices.Count - 1; i >= 0; i--)
            {
                int index = lstLayerList.SelectedIndices[i];
                if (this.m_data[index] is OverlayLayer)
                    this.m_files.RemoveAt(this.m_data.Take(index).Count(o => o is OverlayLayer));
                this.m_data.RemoveAt(index);
            }

            lstLayerList.DataSource = null;
            lstLayerList.DataSource = m_data;
            lstLayerList.Refresh();
        }

        /// <summary>
        /// Removes the selected areas from the last index to the first, for the same reason as
        /// btnRemove_Click, then rebinds the list.
        /// </summary>
        private void btnRemoveArea_Click(object sender, EventArgs e)
        {
            for (int i = lstAreaList.SelectedIndices.Count - 1; i >= 0; i--)
            {
                int index = lstAreaList.SelectedIndices[i];
                this.m_polygons.RemoveAt(index);
            }

            lstAreaList.DataSource = null;
            lstAreaList.DataSource = m_polygons;
            lstAreaList.Refresh();
        }

        /// <summary>
        /// Runs the chosen source over the chosen layer and area, writing into the working copy
        /// m_Z. The caller's array only changes on OK, or at once when it came in as a 2D array,
        /// because then m_Z_origin and m_Z are the same array.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored both on the early return below and at the normal end.
            this.Cursor = Cursors.WaitCursor;

            float level = 0;
            // If the text does not parse, TryParse leaves level at 0, so a blank or bad entry
            // fills with zero.
            float.TryParse(txtLevelZ.Text, out level);
            // With "all layers", layer 0 seeds the input values, and the result is later copied to
            // every layer. With a single layer, the 1-based spinner value becomes a 0-based index,
            // so layer 3 is index 2.
            int layer = radAllLayers.Checked ? 0 : (int)numLayer.Value - 1;

            // Nothing was populated, so Apply does nothing and OK stays disabled.
            if (m_Z == null)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            // One value per cell, for the layer chosen above.
            float[] data = new float[m_Z.Length];

            // Seeds data from the current layer, so cells outside the polygons keep their values
            // when the routines only write inside them.
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = m_Z[i][layer];
            }

            Stopwatch stopWatch = new Stopwatch();

            // The constant source shows its own count and time inside SetValues.
            if (radAll.Checked)
                SetValues(data, level);
            else if (radSurface.Checked)
            {
                stopWatch.Start();
                // Passed by ref, so the routine may write into the array or replace it, and the
                // copy-back below reads whichever array data then refers to.
                InterpolateXYZ(ref data, level);
                stopWatch.Stop();
                // The count shown is the total number of cells, not how many were written.
                MessageBox.Show(string.Format("{0} cells interpolated\nElapsed Time : {1}", m_Z.Length, stopWatch.Elapsed), EE_Config.ApplicationName());
            }
            else if (m_grid != null)
            {
                stopWatch.Start();
                InterpolateProfile();
                stopWatch.Stop();
                MessageBox.Show(string.Format("{0} cells interpolated\nElapsed Time : {1}", m_Z.Length, stopWatch.Elapsed), EE_Config.ApplicationName());
            }

            // The profile source writes straight into m_Z, layer by layer. Only the constant and
            // surface sources go through data and need copying back here.
            if (!radLayer.Checked)
            {
                // For example, with 3 layers and data[i] = 5, the cell's row becomes {5, 5, 5}, so
                // every layer takes the value computed from layer 0.
                if (radAllLayers.Checked)
                {
                    for (int i = 0; i < m_celcnt; i++)
                    {
                        for (int j = 0; j < m_lyrcnt; j++)
                        {
                            m_Z[i][j] = data[i];
                        }
                    }
                }
                else
                {
                    // Only the chosen layer index is overwritten; other layers keep their values.
                    for (int i = 0; i < m_celcnt; i++)
                    {
                        m_Z[i][layer] = data[i];
                    }
                }
            }
            // OK stays disabled until Apply has run at least once.
            btnOK.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Copies the reference, so Results then returns the working array itself; the OK
            // dialog result closes the form afterwards.
            m_Z_origin = m_Z;
        }
        #endregion


        #region Interpolation methods
        /// <summary>
        /// Fills the given values with the constant level. Layers is null unless the polygon extent
        /// is chosen. Method tags 1 and 2 pass codes 2 and 1 to SetValue, in that order.
        /// </summary>
        public List<int> SetValues(float[] Z, float level)
        {
            List<int> results = null;
            List<EVRALIX.OverlayLayer> Layers = radPolygons.Checked ? m_polygons : null;
            Stopwatch stopWatch = new Stopwatch();
            float dAllK = 1;

            stopWatch.Start();

            switch (m_method)
            {
                case 0:
                    results = Interpolation2D.SetValue(m_X, m_Y, ref Z, Layers, progressBar, level, 0);
                    break;
                case 1:
                    results = Interpolation2D.SetValue(m_X, m_Y, ref Z, Layers, progressBar, level, 2);
                    break;
                case 2:
                    results = Interpolation2D.SetValue(m_X, m_Y, ref Z, Layers, progressBar, level, 1);
                    break;
            }
            stopWatch.Stop();

            // Reports the size of the list returned by SetValue as the interpolated cell count,
            // with the elapsed time.
            MessageBox.Show(string.Format("{0} cells interpolated\nElapsed Time : {1}", results.Count, stopWatch.Elapsed), EE_Config.ApplicationName());

            return results;
        }

        /// <summary>
        /// Method tag 0 interpolates the scattered files in m_files, using the quadrant, neighbour
        /// and power settings. Tags 1 and 2 fall back to SetValue with the level, as in SetValues.
        /// </summary>
        public List<int> InterpolateXYZ(ref float[] data, float level)
        {
            List<int> results = null;
            List<EVRALIX.OverlayLayer> Layers = radPolygons.Checked ? m_polygons : null;

            switch (m_method)
            {
                case 0:
                    // Method 0 passes the grid, the file list m_files and the three option values;
                    // the parsed overlays in m_data are not passed here.
                    results = global::Interpolations.Interpolate(m_grid, ref data, m_files, Layers, progressBar, m_quads, m_neighbours, m_power);
                    break;
                case 1:
                    results = Interpolation2D.SetValue(m_X, m_Y, ref data, Layers, progressBar, level, 2);
                    break;
                case 2:
                    results = Interpolation2D.SetValue(m_X, m_Y, ref data, Layers, progressBar, level, 1);
                    break;
            }
            return results;
        }

        /// <summary>
        /// Kept alongside InterpolateProfile. It loops profiles first and matches them to the cell
        /// that contains them, with no polygon filter, and fills every layer of every cell.
        /// </summary>
        public void InterpolateProfileOld()
        {
            if (m_Z.Length < 0)
                return;
            // The layer count comes from row 0.
            int len = m_Z[0].Length;
            VerticalProfileData data = new VerticalProfileData();

            foreach (string s in m_data)
            {
                data.ReadFromFile(s);
            }

            // Find profiles that are located within a cell
            data.ClearUses();
            // Profile-major: each profile is assigned to the first cell found to contain it, and
            // later cells are not checked for that profile.
            foreach (VerticalProfile profile in data.Profiles)
            {
                foreach (Cell cell in this.m_grid.Cells)
                {
                    if (cell.Contains(profile.X, profile.Y, false))
                    {
                        // Same IGRIDV split as in InterpolateProfile.
                        if (m_grid.IGRIDV == 0)
                        {
                            data.AddUses(profile, this.m_grid, cell.ID - 1, cell.Depth);
                            break;
                        }
                        data.AddUses(profile, this.m_grid, cell, this.m_grid.KC);
                        break;
                    }
                }
            }
            // Runs once, after every AddUses call and before any Interpolate call.
            data.PrepareUses();

            // Writes every layer index from 0 up, with no range filter and no KL limit.
            for (int i = 0; i < this.m_celcnt; i++)
            {
                for (int j = 0; j < len; j++)
                {
                    m_Z[i][j] = data.Interpolate(m_X[i], m_Y[i], j, m_power, m_neighbours);
                }
            }
        }

        /// <summary>
        /// Returns one flag per grid cell: true when the cell centre lies inside any polyline of
        /// any overlay, so the areas are combined. If no overlay holds a polyline, every cell is
        /// flagged, and the whole grid is used.
        /// </summary>
        private bool[] GetRange(List<OverlayLayer> overlayLayers)
        {
            bool[] isInside = new bool[m_grid.Cells.Count];
            // Starts every cell as outside, so only cells found inside a polyline are set to true
            // below.
            isInside = Enumerable.Repeat(false, m_grid.Cells.Count).ToArray();

            // Becomes true once any polyline is seen, whether or not any cell lies inside it.
            bool firstPoly = false;

            if (overlayLayers != null)
            {
                foreach (EVRALIX.OverlayLayer layer in overlayLayers)
                {
                    foreach (object o in layer.Objects)
                    {
                        if (o is EVRALIX.Polyline3D)
                        {
                            if (!firstPoly)
                            {
                                firstPoly = true;
                            }

                            EVRALIX.Polyline3D poly3D = o as EVRALIX.Polyline3D;

                            for (int j = 0; j < m_grid.Cells.Count; j++)
                            {
                                // Tests the cell centre, not its outline, so a cell partly covered
                                // by a polygon counts only when its centre falls inside.
                                if (EVRALIX.PointInPolygon.CrossingsTest(new EVRALIX.Point3D(m_X[j], m_Y[j], 0.0), poly3D.Points, false))
                                    isInside[j] = true;
                            }
                        }
                    }
                }
            }

            if (!firstPoly) //Outside if block covers Selection layers all checked off scenario
            {
                // For example, with the entire-grid extent (a null list), or with the polygon
                // extent and an empty area list, every cell is in range.
                isInside = Enumerable.Repeat(true, m_grid.Cells.Count).ToArray();
            }

            return isInside;
        }

        /// <summary>
        /// Reads every path in m_data as a vertical profile file. The loop reads only the string
        /// items, so overlay objects added when another source was selected are skipped.
        /// </summary>
        public void InterpolateProfile()
        {
            if (m_Z.Length < 0)
                return;

            // The layer count comes from row 0, so every cell is taken to have that many layers.
            int len = m_Z[0].Length;
            VerticalProfileData data = new VerticalProfileData();

            foreach (string s in m_data.OfType<string>())
            {
                data.ReadFromFile(s);
            }

            List<EVRALIX.OverlayLayer> Layers = radPolygons.Checked ? m_polygons : null;
            // With the entire-grid extent, GetRange receives null and marks every cell.
            bool[] isInside = GetRange(Layers);

            int i = 0;

            // Find profiles that are located within a cell
            data.ClearUses();
            // Cell-major: each cell takes the first listed profile that lies inside it and stops
            // there, so a cell holding two profiles registers only the first.
            foreach (Cell cell in this.m_grid.Cells)
            {
                foreach (VerticalProfile profile in data.Profiles)
                {
                    if (cell.Contains(profile.X, profile.Y, false))
                    {
                        // When IGRIDV is 0, the cell is passed by 0-based index with its depth.
                        // Otherwise the cell itself is passed together with KC.
                        if (m_grid.IGRIDV == 0)
                        {
                            data.AddUses(profile, this.m_grid, cell.ID - 1, cell.Depth);
                            break;
                        }
                        data.AddUses(profile, this.m_grid, cell, this.m_grid.KC);
                        break;
                    }
                }
            }

            // Runs once, after all AddUses calls and before any Interpolate call.
            data.PrepareUses();

            // Cells outside the selected areas keep every layer unchanged.
            for (i = 0; i < this.m_celcnt; i++)
            {
                if (!isInside[i])
                    continue;
                // Starts at the cell's KL (1-based, so KL-1 as an index). Layers beneath it keep
                // their earlier values.
                for (int j = this.m_grid.Cells[i].KL - 1; j < len; j++)
                {
                    // Each value is computed at the cell centre for layer index j, with the
                    // current power and neighbour settings.
                    m_Z[i][j] = data.Interpolate(m_X[i], m_Y[i], j, m_power, m_neighbours);
                }
            }

        }
        #endregion

        /// <summary>
        /// Same body as SingleLayerChecked; both radios fire CheckedChanged on a switch, and either
        /// way the spinner follows the single-layer choice.
        /// </summary>
        private void AllLayersChecked(object sender, EventArgs e)
        {
            numLayer.Enabled = radSingleLayer.Checked;
        }

        private void SingleLayerChecked(object sender, EventArgs e)
        {
            numLayer.Enabled = radSingleLayer.Checked;
        }

        /// <summary>
        /// Passes the three settings to frmOptionView through the shared GenOpts fields and reads
        /// them back from the same Def array after OK; Cancel leaves them unchanged.
        /// </summary>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            int count = 3;
            EVRALIX.EE_General.GenOpts.Caption = "";
            // The arrays are sized to the option count, so Prompt, Def and DefToolTips each hold
            // three entries.
            EVRALIX.EE_General.GenOpts.nOpts = count;
            EVRALIX.EE_General.GenOpts.Prompt = new string[count];
            EVRALIX.EE_General.GenOpts.Def = new string[count];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[count];
            EVRALIX.EE_General.GenOpts.Prompt[0] = "";
            EVRALIX.EE_General.GenOpts.Def[0] = m_power.ToString();
            EVRALIX.EE_General.GenOpts.Prompt[1] = "";
            EVRALIX.EE_General.GenOpts.Def[1] = m_neighbours.ToString();
            EVRALIX.EE_General.GenOpts.Prompt[2] = "";
            EVRALIX.EE_General.GenOpts.Def[2] = m_quads.ToString();

            EVRALIX.frmOptionView frm = new EVRALIX.frmOptionView(null);
            // Centres the options form over this one.
            EVRALIX.Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // Def[0..2] map to power, neighbours and quadrants, in the order they were filled
                // above. A value that does not parse keeps the field's previous value.
                m_power = Utilities.ParseDbl(EVRALIX.EE_General.GenOpts.Def[0], m_power);
                m_neighbours = Utilities.ParseInt(EVRALIX.EE_General.GenOpts.Def[1], m_neighbours);
                m_quads = Utilities.ParseInt(EVRALIX.EE_General.GenOpts.Def[2], m_quads);
            }
            // ShowDialog does not dispose the form, so it is disposed here.
            frm.Dispose();
        }

        /// <summary>
        /// A single ToolTip instance serves every listed control.
        /// </summary>
        private void SetToolTips()
        {
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(radEntireGrid, "");
            toolTip.SetToolTip(radPolygons, "");
            toolTip.SetToolTip(radAll, "");
            toolTip.SetToolTip(txtLevelZ, "");
            toolTip.SetToolTip(radAllLayers, "");
            toolTip.SetToolTip(radSingleLayer, "");
            toolTip.SetToolTip(radLayer, "");
            toolTip.SetToolTip(radSurface, "");
            toolTip.SetToolTip(radMethod1, "");
            toolTip.SetToolTip(radMethod2, "");
            toolTip.SetToolTip(radMethod3, "");
            toolTip.SetToolTip(lstAreaList, "");
            toolTip.SetToolTip(btnOpenArea, "");
            toolTip.SetToolTip(btnRemoveArea, "");
            toolTip.SetToolTip(lstLayerList, "");
            toolTip.SetToolTip(btnOpenFile, "");
            toolTip.SetToolTip(btnRemove, "");
            toolTip.SetToolTip(btnApply, "");
            toolTip.SetToolTip(btnOK, "");
            toolTip.SetToolTip(btnCancel, "");
            toolTip.SetToolTip(btnOptions, "");
        }

        /// <summary>
        /// Disposes the designer components, then the base form.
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
        /// Builds the layout and wires the handlers. By default the constant source, the entire
        /// grid, all layers and method 0 are checked; the area and file lists start disabled; OK
        /// starts disabled; and Enter runs Apply through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpMethod = new System.Windows.Forms.GroupBox();
            this.btnOptions = new System.Windows.Forms.Button();
            this.radMethod3 = new System.Windows.Forms.RadioButton();
            this.radMethod2 = new System.Windows.Forms.RadioButton();
            this.radMethod1 = new System.Windows.Forms.RadioButton();
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.radLayer = new System.Windows.Forms.RadioButton();
            this.txtLevelZ = new System.Windows.Forms.TextBox();
            this.radSurface = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.grpExtent = new System.Windows.Forms.GroupBox();
            this.radPolygons = new System.Windows.Forms.RadioButton();
            this.radEntireGrid = new System.Windows.Forms.RadioButton();
            this.grpLayers = new System.Windows.Forms.GroupBox();
            this.numLayer = new System.Windows.Forms.NumericUpDown();
            this.radSingleLayer = new System.Windows.Forms.RadioButton();
            this.radAllLayers = new System.Windows.Forms.RadioButton();
            this.btnApply = new System.Windows.Forms.Button();
            this.grpArea = new System.Windows.Forms.GroupBox();
            this.lstAreaList = new System.Windows.Forms.ListBox();
            this.panelArea = new System.Windows.Forms.Panel();
            this.btnRemoveArea = new System.Windows.Forms.Button();
            this.btnOpenArea = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.grpProgress = new System.Windows.Forms.GroupBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.grpLayer = new System.Windows.Forms.GroupBox();
            this.lstLayerList = new System.Windows.Forms.ListBox();
            this.panelLayer = new System.Windows.Forms.Panel();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.grpMethod.SuspendLayout();
            this.grpSource.SuspendLayout();
            this.grpExtent.SuspendLayout();
            this.grpLayers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLayer)).BeginInit();
            this.grpArea.SuspendLayout();
            this.panelArea.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.grpProgress.SuspendLayout();
            this.grpLayer.SuspendLayout();
            this.panelLayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMethod
            // 
            this.grpMethod.Controls.Add(this.btnOptions);
            this.grpMethod.Controls.Add(this.radMethod3);
            this.grpMethod.Controls.Add(this.radMethod2);
            this.grpMethod.Controls.Add(this.radMethod1);
            this.grpMethod.Location = new System.Drawing.Point(223, 78);
            this.grpMethod.Name = "grpMethod";
            this.grpMethod.Size = new System.Drawing.Size(226, 88);
            this.grpMethod.TabIndex = 4;
            this.grpMethod.TabStop = false;
            this.grpMethod.Text = "";
            // 
            // btnOptions
            // 
            this.btnOptions.Location = new System.Drawing.Point(163, 18);
            this.btnOptions.Margin = new System.Windows.Forms.Padding(2);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(58, 22);
            this.btnOptions.TabIndex = 4;
            this.btnOptions.Text = "";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // radMethod3
            // 
            this.radMethod3.AutoSize = true;
            this.radMethod3.Location = new System.Drawing.Point(10, 65);
            this.radMethod3.Name = "radMethod3";
            this.radMethod3.Size = new System.Drawing.Size(95, 17);
            this.radMethod3.TabIndex = 3;
            this.radMethod3.Tag = "2";
            this.radMethod3.Text = "";
            this.radMethod3.UseVisualStyleBackColor = true;
            this.radMethod3.CheckedChanged += new System.EventHandler(this.RadioChecked);
            // 
            // radMethod2
            // 
            this.radMethod2.AutoSize = true;
            this.radMethod2.Location = new System.Drawing.Point(10, 42);
            this.radMethod2.Name = "radMethod2";
            this.radMethod2.Size = new System.Drawing.Size(98, 17);
            this.radMethod2.TabIndex = 2;
            this.radMethod2.Tag = "1";
            this.radMethod2.Text = "";
            this.radMethod2.UseVisualStyleBackColor = true;
            this.radMethod2.CheckedChanged += new System.EventHandler(this.RadioChecked);
            // 
            // radMethod1
            // 
            this.radMethod1.AutoSize = true;
            this.radMethod1.Checked = true;
            this.radMethod1.Location = new System.Drawing.Point(10, 19);
            this.radMethod1.Name = "radMethod1";
            this.radMethod1.Size = new System.Drawing.Size(88, 17);
            this.radMethod1.TabIndex = 1;
            this.radMethod1.TabStop = true;
            this.radMethod1.Tag = "0";
            this.radMethod1.Text = "";
            this.radMethod1.UseVisualStyleBackColor = true;
            this.radMethod1.CheckedChanged += new System.EventHandler(this.RadioChecked);
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.radLayer);
            this.grpSource.Controls.Add(this.txtLevelZ);
            this.grpSource.Controls.Add(this.radSurface);
            this.grpSource.Controls.Add(this.radAll);
            this.grpSource.Location = new System.Drawing.Point(3, 80);
            this.grpSource.Name = "grpSource";
            this.grpSource.Size = new System.Drawing.Size(214, 88);
            this.grpSource.TabIndex = 3;
            this.grpSource.TabStop = false;
            this.grpSource.Text = "";
            // 
            // radLayer
            // 
            this.radLayer.AutoSize = true;
            this.radLayer.Location = new System.Drawing.Point(10, 65);
            this.radLayer.Name = "radLayer";
            this.radLayer.Size = new System.Drawing.Size(106, 17);
            this.radLayer.TabIndex = 3;
            this.radLayer.Tag = "2";
            this.radLayer.Text = "";
            this.radLayer.UseVisualStyleBackColor = true;
            this.radLayer.CheckedChanged += new System.EventHandler(this.MethodChecked);
            // 
            // txtLevelZ
            // 
            this.txtLevelZ.Location = new System.Drawing.Point(138, 16);
            this.txtLevelZ.Name = "txtLevelZ";
            this.txtLevelZ.Size = new System.Drawing.Size(70, 20);
            this.txtLevelZ.TabIndex = 4;
            this.txtLevelZ.Text = "";
            this.txtLevelZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // radSurface
            // 
            this.radSurface.AutoSize = true;
            this.radSurface.Location = new System.Drawing.Point(10, 42);
            this.radSurface.Name = "radSurface";
            this.radSurface.Size = new System.Drawing.Size(141, 17);
            this.radSurface.TabIndex = 2;
            this.radSurface.Tag = "1";
            this.radSurface.Text = "";
            this.radSurface.UseVisualStyleBackColor = true;
            this.radSurface.CheckedChanged += new System.EventHandler(this.MethodChecked);
            // 
            // radAll
            // 
            this.radAll.AutoSize = true;
            this.radAll.Checked = true;
            this.radAll.Location = new System.Drawing.Point(10, 19);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(67, 17);
            this.radAll.TabIndex = 1;
            this.radAll.TabStop = true;
            this.radAll.Tag = "0";
            this.radAll.Text = "";
            this.radAll.UseVisualStyleBackColor = true;
            this.radAll.CheckedChanged += new System.EventHandler(this.MethodChecked);
            // 
            // grpExtent
            // 
            this.grpExtent.Controls.Add(this.radPolygons);
            this.grpExtent.Controls.Add(this.radEntireGrid);
            this.grpExtent.Location = new System.Drawing.Point(3, 5);
            this.grpExtent.Name = "grpExtent";
            this.grpExtent.Size = new System.Drawing.Size(214, 69);
            this.grpExtent.TabIndex = 1;
            this.grpExtent.TabStop = false;
            this.grpExtent.Text = "";
            // 
            // radPolygons
            // 
            this.radPolygons.AutoSize = true;
            this.radPolygons.Location = new System.Drawing.Point(10, 42);
            this.radPolygons.Name = "radPolygons";
            this.radPolygons.Size = new System.Drawing.Size(165, 17);
            this.radPolygons.TabIndex = 2;
            this.radPolygons.Tag = "1";
            this.radPolygons.Text = "";
            this.radPolygons.UseVisualStyleBackColor = true;
            this.radPolygons.CheckedChanged += new System.EventHandler(this.AreaChecked);
            // 
            // radEntireGrid
            // 
            this.radEntireGrid.AutoSize = true;
            this.radEntireGrid.Checked = true;
            this.radEntireGrid.Location = new System.Drawing.Point(10, 19);
            this.radEntireGrid.Name = "radEntireGrid";
            this.radEntireGrid.Size = new System.Drawing.Size(80, 17);
            this.radEntireGrid.TabIndex = 1;
            this.radEntireGrid.TabStop = true;
            this.radEntireGrid.Tag = "0";
            this.radEntireGrid.Text = "";
            this.radEntireGrid.UseVisualStyleBackColor = true;
            this.radEntireGrid.CheckedChanged += new System.EventHandler(this.AreaChecked);
            // 
            // grpLayers
            // 
            this.grpLayers.Controls.Add(this.numLayer);
            this.grpLayers.Controls.Add(this.radSingleLayer);
            this.grpLayers.Controls.Add(this.radAllLayers);
            this.grpLayers.Location = new System.Drawing.Point(223, 3);
            this.grpLayers.Name = "grpLayers";
            this.grpLayers.Size = new System.Drawing.Size(226, 69);
            this.grpLayers.TabIndex = 2;
            this.grpLayers.TabStop = false;
            this.grpLayers.Text = "";
            // 
            // numLayer
            // 
            this.numLayer.Location = new System.Drawing.Point(160, 40);
            this.numLayer.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numLayer.Name = "numLayer";
            this.numLayer.Size = new System.Drawing.Size(60, 20);
            this.numLayer.TabIndex = 3;
            this.numLayer.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // radSingleLayer
            // 
            this.radSingleLayer.AutoSize = true;
            this.radSingleLayer.Location = new System.Drawing.Point(10, 42);
            this.radSingleLayer.Name = "radSingleLayer";
            this.radSingleLayer.Size = new System.Drawing.Size(123, 17);
            this.radSingleLayer.TabIndex = 2;
            this.radSingleLayer.Tag = "0";
            this.radSingleLayer.Text = "";
            this.radSingleLayer.UseVisualStyleBackColor = true;
            this.radSingleLayer.CheckedChanged += new System.EventHandler(this.SingleLayerChecked);
            // 
            // radAllLayers
            // 
            this.radAllLayers.AutoSize = true;
            this.radAllLayers.Checked = true;
            this.radAllLayers.Location = new System.Drawing.Point(10, 19);
            this.radAllLayers.Name = "radAllLayers";
            this.radAllLayers.Size = new System.Drawing.Size(88, 17);
            this.radAllLayers.TabIndex = 1;
            this.radAllLayers.TabStop = true;
            this.radAllLayers.Tag = "0";
            this.radAllLayers.Text = "";
            this.radAllLayers.UseVisualStyleBackColor = true;
            this.radAllLayers.CheckedChanged += new System.EventHandler(this.AllLayersChecked);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(115, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 44;
            this.btnApply.Text = "";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // grpArea
            // 
            this.grpArea.Controls.Add(this.lstAreaList);
            this.grpArea.Controls.Add(this.panelArea);
            this.grpArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpArea.Enabled = false;
            this.grpArea.Location = new System.Drawing.Point(0, 176);
            this.grpArea.Name = "grpArea";
            this.grpArea.Size = new System.Drawing.Size(461, 111);
            this.grpArea.TabIndex = 33;
            this.grpArea.TabStop = false;
            this.grpArea.Text = "";
            // 
            // lstAreaList
            // 
            this.lstAreaList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAreaList.FormattingEnabled = true;
            this.lstAreaList.Location = new System.Drawing.Point(3, 16);
            this.lstAreaList.Name = "lstAreaList";
            this.lstAreaList.Size = new System.Drawing.Size(455, 63);
            this.lstAreaList.TabIndex = 6;
            // 
            // panelArea
            // 
            this.panelArea.Controls.Add(this.btnRemoveArea);
            this.panelArea.Controls.Add(this.btnOpenArea);
            this.panelArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelArea.Location = new System.Drawing.Point(3, 79);
            this.panelArea.Name = "panelArea";
            this.panelArea.Size = new System.Drawing.Size(455, 29);
            this.panelArea.TabIndex = 7;
            // 
            // btnRemoveArea
            // 
            this.btnRemoveArea.Location = new System.Drawing.Point(101, 3);
            this.btnRemoveArea.Name = "btnRemoveArea";
            this.btnRemoveArea.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveArea.TabIndex = 8;
            this.btnRemoveArea.Text = "";
            this.btnRemoveArea.UseVisualStyleBackColor = true;
            this.btnRemoveArea.Click += new System.EventHandler(this.btnRemoveArea_Click);
            // 
            // btnOpenArea
            // 
            this.btnOpenArea.Location = new System.Drawing.Point(7, 3);
            this.btnOpenArea.Name = "btnOpenArea";
            this.btnOpenArea.Size = new System.Drawing.Size(75, 23);
            this.btnOpenArea.TabIndex = 7;
            this.btnOpenArea.Text = "";
            this.btnOpenArea.UseVisualStyleBackColor = true;
            this.btnOpenArea.Click += new System.EventHandler(this.btnOpenArea_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(311, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 46;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(217, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 45;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.grpExtent);
            this.panelTop.Controls.Add(this.grpSource);
            this.panelTop.Controls.Add(this.grpMethod);
            this.panelTop.Controls.Add(this.grpLayers);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(2);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(461, 176);
            this.panelTop.TabIndex = 32;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Controls.Add(this.btnApply);
            this.panelBottom.Controls.Add(this.btnOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 461);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(2);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(461, 29);
            this.panelBottom.TabIndex = 52;
            // 
            // grpProgress
            // 
            this.grpProgress.Controls.Add(this.progressBar);
            this.grpProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpProgress.Location = new System.Drawing.Point(0, 424);
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.Size = new System.Drawing.Size(461, 37);
            this.grpProgress.TabIndex = 49;
            this.grpProgress.TabStop = false;
            this.grpProgress.Text = "";
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(3, 16);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(455, 18);
            this.progressBar.TabIndex = 0;
            // 
            // grpLayer
            // 
            this.grpLayer.Controls.Add(this.lstLayerList);
            this.grpLayer.Controls.Add(this.panelLayer);
            this.grpLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLayer.Enabled = false;
            this.grpLayer.Location = new System.Drawing.Point(0, 287);
            this.grpLayer.Name = "grpLayer";
            this.grpLayer.Size = new System.Drawing.Size(461, 137);
            this.grpLayer.TabIndex = 34;
            this.grpLayer.TabStop = false;
            this.grpLayer.Text = "";
            // 
            // lstLayerList
            // 
            this.lstLayerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLayerList.FormattingEnabled = true;
            this.lstLayerList.Location = new System.Drawing.Point(3, 16);
            this.lstLayerList.Name = "lstLayerList";
            this.lstLayerList.Size = new System.Drawing.Size(455, 89);
            this.lstLayerList.TabIndex = 8;
            // 
            // panelLayer
            // 
            this.panelLayer.Controls.Add(this.btnRemove);
            this.panelLayer.Controls.Add(this.btnOpenFile);
            this.panelLayer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLayer.Location = new System.Drawing.Point(3, 105);
            this.panelLayer.Name = "panelLayer";
            this.panelLayer.Size = new System.Drawing.Size(455, 29);
            this.panelLayer.TabIndex = 9;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(101, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 10;
            this.btnRemove.Text = "";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(7, 3);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFile.TabIndex = 9;
            this.btnOpenFile.Text = "";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // frmInterpLayer
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 490);
            this.Controls.Add(this.grpLayer);
            this.Controls.Add(this.grpArea);
            this.Controls.Add(this.grpProgress);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInterpLayer";
            this.Text = "";
            this.grpMethod.ResumeLayout(false);
            this.grpMethod.PerformLayout();
            this.grpSource.ResumeLayout(false);
            this.grpSource.PerformLayout();
            this.grpExtent.ResumeLayout(false);
            this.grpExtent.PerformLayout();
            this.grpLayers.ResumeLayout(false);
            this.grpLayers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLayer)).EndInit();
            this.grpArea.ResumeLayout(false);
            this.panelArea.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.grpProgress.ResumeLayout(false);
            this.grpLayer.ResumeLayout(false);
            this.panelLayer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
