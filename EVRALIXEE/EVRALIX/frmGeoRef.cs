/*
 * Lets the user georeference raster images by loading rasters, world files or geo files into a
 * list. The user picks control points by clicking the shown picture and typing map coordinates
 * into a grid, and the form fits an affine transform to them and shows each point's residual.
 * m_images backs listBox1, and both are indexed by m_idx. Selecting an entry runs BindImage, which
 * loads the raster through OpenFileRaster and copies the image's stored points into the grid. Grid
 * changes reach the image through ComputeCoefficients, which rebuilds its Affine from the rows
 * before ComputeErrors writes residuals back. Saving writes the selected image's world or geo
 * file, or writes every image into one geo file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Form for georeferencing raster images. Each GeoImage in m_images holds its own control
    /// points and affine fit. The grid only ever shows the points of the image at m_idx.
    /// </summary>
    public class frmGeoRef : Form
    {
        #region Properties
        /// <summary>
        /// The list bound as listBox1's DataSource. Handlers read listBox1.Items[m_idx] and check
        /// the index against m_images.Count, so both must hold the same entries, which is why every
        /// change to the list rebinds the DataSource.
        /// </summary>
        protected List<GeoImage> m_images;
        /// <summary>
        /// The raster now shown in the picture box. OpenFileRaster replaces it and disposes the
        /// previous one, and BindImage and OpenFileWorld read its size.
        /// </summary>
        protected Image m_bitmap;
        /// <summary>
        /// Last mouse position over the picture. Point.Empty stops pictureBox1_Paint from drawing
        /// anything, the point crosses included, until the mouse moves over a shown image.
        /// </summary>
        protected Point m_cursor;
        /// <summary>
        /// Follows listBox1.SelectedIndex. It is forced to -1 when binding fails, which makes
        /// picture clicks and refits do nothing.
        /// </summary>
        protected int m_idx;
        protected DataGridViewRow m_selected;
        /// <summary>
        /// True only while BindImage empties the grid. RowValidated checks it so clearing the rows
        /// does not refit the image from a half-emptied grid.
        /// </summary>
        protected bool m_clearing;
        #endregion

        #region Controls
        private IContainer components;
        private PictureBox pictureBox1;
        private SplitContainer splitContainer1;
        private DataGridView dataGrid;
        private Button buttonExit;
        private Button buttonSelect;
        private Button buttonRemove;
        private Button buttonAdd;
        private Button buttonSave;
        private Button buttonOpen;
        private Button buttonReset;
        /// <summary>
        /// Labelled Compute. Its click refits the selected image from the grid.
        /// </summary>
        private Button button5;
        private Panel panelImages;
        private ListBox listBox1;
        private Panel panelPoints;
        private Button buttonAddImage;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem removeImageToolStripMenuItem;
        private ToolStripMenuItem removeAllToolStripMenuItem;
        private GroupBox groupBoxImages;
        private Panel panelImageButtons;
        private GroupBox groupBoxPoints;
        private Panel panelPointButtons;
        /// <summary>
        /// The five columns are read by position everywhere: cell 0 pixel X, 1 pixel Y, 2 map x, 3
        /// map y, 4 residual.
        /// </summary>
        private DataGridViewTextBoxColumn columnPixelX;
        private DataGridViewTextBoxColumn columnPixelY;
        private DataGridViewTextBoxColumn columnCoordX;
        private DataGridViewTextBoxColumn columnCoordY;
        private DataGridViewTextBoxColumn columnError;
        private Button buttonSaveAll;
        #endregion

        public frmGeoRef()
        {
            m_images = new List<GeoImage>();
            m_cursor = Point.Empty;
            // -1 means no image is selected. Every handler that reads listBox1.Items[m_idx] checks
            // the range first.
            m_idx = -1;
            InitializeComponent();
            // Fills the scroll panel until a raster is opened, when OpenFileRaster resizes the box
            // to the bitmap.
            pictureBox1.Size = splitContainer1.Panel2.ClientSize;
        }

        #region Datagridevents
        /// <summary>
        /// Selects only the newly added row, so the next click on the picture fills that row
        /// instead of adding another one.
        /// </summary>
        private void dataGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            foreach (DataGridViewRow row in dataGrid.SelectedRows)
            {
                row.Selected = false;
            }
            // e.RowIndex is the first of the added rows, so when BindImage adds rows one by one
            // each becomes selected in turn and the last one stays selected.
            dataGrid.Rows[e.RowIndex].Selected = true;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The new row starts empty. RowsAdded selects it, so the next click on the picture
            // writes its pixel cells.
            dataGrid.Rows.Add();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this loop sees at most one row. The fit is not recomputed
            // here, only on the next RowValidated, Compute click or picture click.
            foreach (DataGridViewRow row in dataGrid.SelectedRows)
            {
                // The grid's placeholder row for new input cannot be removed, and Rows.Remove
                // raises an exception for it.
                if (!row.IsNewRow)
                {
                    dataGrid.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// Scrolls the picture so the selected point's pixel sits at the same fraction of the
        /// scroll range. For example, with a range of 1000, a width of 2000 and x = 500, the scroll
        /// value is 250.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            if (dataGrid.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dataGrid.SelectedRows[0];
                // Only the pixel columns are needed to scroll, so map coordinates may still be
                // empty here.
                if (row.Cells[0].Value != null && row.Cells[1].Value != null)
                {
                    // A pixel cell that cannot be parsed counts as 0, which scrolls to the left or
                    // top edge.
                    int x = Utilities.ParseInt(row.Cells[0].Value.ToString(), 0);
                    int y = Utilities.ParseInt(row.Cells[1].Value.ToString(), 0);
                    int width = pictureBox1.Width;
                    int height = pictureBox1.Height;
                    // The product is taken before the division so integer arithmetic does not
                    // round the fraction down to zero first.
                    splitContainer1.Panel2.HorizontalScroll.Value = (splitContainer1.Panel2.HorizontalScroll.Maximum - splitContainer1.Panel2.HorizontalScroll.Minimum) * x / width;
                    splitContainer1.Panel2.VerticalScroll.Value = (splitContainer1.Panel2.VerticalScroll.Maximum - splitContainer1.Panel2.VerticalScroll.Minimum) * y / height;
                }
            }
        }

        /// <summary>
        /// Refits whenever the user leaves an edited row, so the Error column stays in step with
        /// the grid.
        /// </summary>
        private void dataGrid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (m_idx < 0 || m_idx >= m_images.Count || m_clearing)
                return;

            // With the binding current, this is the same object as m_images[m_idx].
            GeoImage image = (GeoImage)listBox1.Items[m_idx];
            ComputeCoefficients(image);
            ComputeErrors(image);
        }

        private void dataGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            CustomDraw.DataGridViewRowID(sender as DataGridView, e);
        }
        #endregion

        #region Buttonevents
        /// <summary>
        /// Refits on demand, the same steps RowValidated runs when a row is left.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (m_idx < 0 || m_idx >= m_images.Count)
                return;

            GeoImage image = (GeoImage)listBox1.Items[m_idx];
            ComputeCoefficients(image);
            ComputeErrors(image);
        }

        /// <summary>
        /// Clears the grid even when no image is selected. The fit is reset only for a valid
        /// selection.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            dataGrid.Rows.Clear();

            if (m_idx < 0 || m_idx >= m_images.Count)
                return;

            GeoImage image = (GeoImage)listBox1.Items[m_idx];
            // Init resets the image's fit, the same call ComputeCoefficients makes before adding
            // rows again.
            image.Affine.Init();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored before the range check, so a cleared selection leaves m_idx at -1.
            m_idx = listBox1.SelectedIndex;
            if (m_idx < 0 || m_idx >= m_images.Count)
                return;

            GeoImage image = (GeoImage)listBox1.Items[m_idx];
            try
            {
                // BindImage returns false when the raster file does not exist. The entry stays in
                // the list but is treated as not selected.
                if (!BindImage(image))
                    m_idx = -1;
            }
            catch (Exception exc)
            {
                m_idx = -1;
                // Covers Image.FromFile failing on a file that exists but cannot be read as an
                // image.
                MessageBox.Show(exc.Message, "Open Raster Files", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


        #region Toolstripevents
        /// <summary>
        /// Accepts rasters and world or geo files in one dialog. Filters 1 and 3 may contain world or
        /// geo files. Filter 2 adds every file as a raster.
        /// </summary>
        private void Open_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "All supported files|*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.gif;*.geo;*.jgw;*.jpgw;*.pgw;*.tfw;*.tifw;*.tiffw|All image files|*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.gif|World files|*.geo;*.jgw;*.jpgw;*.pgw;*.tfw;*.tifw;*.tiffw";
                openFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder("");
                openFileDialog1.Multiselect = true;

                if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (string FileName in openFileDialog1.FileNames)
                    {
                        // Lower-cased so extensions match whatever case the file name uses.
                        string ext = Path.GetExtension(FileName).ToLower();
                        // FilterIndex counts from 1: all supported files, image files only, world
                        // files.
                        if (openFileDialog1.FilterIndex == 1 || openFileDialog1.FilterIndex == 3)
                        { //img or world
                            // Rasters are handled here and skip the next switch through continue.
                            // World and geo files fall through to it. Those helpers add their own
                            // GeoImage entries to m_images.
                            switch (ext)
                            {
                                case ".png":
                                case ".gif":
                                case ".bmp":
                                case ".jpg":
                                case ".jpeg":
                                case ".tif":
                                case ".tiff":
                                    {
                                        GeoImage raster = new GeoImage();
                                        raster.FileName = FileName;
                                        m_images.Add(raster);
                                        continue;
                                    }
                            }
                            // An extension in neither switch adds nothing under filters 1 and 3.
                            switch (ext)
                            {
                                case ".jgw":
                                case ".jpgw":
                                case ".pgw":
                                case ".tfw":
                                case ".tifw":
                                case ".tiffw":
                                    {
                                        // OpenFileWorld also loads the matching raster into the
                                        // picture box. Setting SelectedIndex below then rebinds
                                        // whichever image is first.
                                        OpenFileWorld(FileName);
                                        continue;
                                    }
                                case ".geo":
                                    {
                                        // OpenFileGeo clears the grid before it reads.
                                        OpenFileGeo(FileName);
                                        continue;
                                    }
                            }
                        }
                        else
                        {   //raster only
                            GeoImage image = new GeoImage();
                            image.FileName = FileName;
                            m_images.Add(image);
                        }
                    }

                    // A List<T> raises no change events, so the binding is dropped and set again
                    // to make the list box show the new entries.
                    listBox1.DataSource = null;
                    listBox1.DataSource = m_images;
                    // An empty list after the dialog leaves the old picture and grid as they are.
                    if (listBox1.Items.Count > 0)
                    {
                        // Selecting index 0 raises SelectedIndexChanged, which loads the image and
                        // its points.
                        listBox1.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Open File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            if (listBox1.Items.Count == 0)
                return;

            // The suggested world file extension is taken from the image name, so the dialog
            // offers a matching default.
            string ImgName = (listBox1.SelectedItem as GeoImage).FileName;
            string ext = Utilities.WorldFileExtension(ImgName);
            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "World files|*.jgw;*.jpgw;*.pgw;*.tfw;*.tifw;*.tiffw|Geo files|*.geo";
                // The default name and folder place the world file next to its raster.
                // OpenFileWorld finds a raster that way, by changing the extension in the same
                // folder.
                saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(ImgName);
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(ImgName);
                saveFileDialog1.DefaultExt = ext;

                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Remembered so the next Open dialog starts in this folder.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog1.FileName));

                    // Filter 1 writes the selected image's world file. Filter 2 writes a geo file
                    // for that image only.
                    switch (saveFileDialog1.FilterIndex)
                    {
                        case 1:
                            {
                                (listBox1.SelectedItem as GeoImage).SaveFileWorld(saveFileDialog1.FileName);
                                return;
                            }
                        case 2:
                            {
                                SaveFileGeo(saveFileDialog1.FileName);
                                return;
                            }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Save File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes every loaded image into one geo file, in list order.
        /// </summary>
        private void SaveAll_Click(object sender, EventArgs e)
        {
            if (listBox1.Items.Count == 0)
                return;

            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "Geo files|*.geo";
                // The dialog starts in the selected image's folder, not the working folder.
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName((listBox1.SelectedItem as GeoImage).FileName);

                if (saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog1.FileName));
                    // Any write error is reported inside SaveAllGeo and does not reach this catch.
                    SaveAllGeo(saveFileDialog1.FileName);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Save Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Menuitemevents
        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only rasters can be added here. World and geo files go through Open or drag and
                // drop.
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Multiselect = true;
                openFileDialog1.Filter = "All image files|*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.gif";
                openFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (string FileName in openFileDialog1.FileNames)
                    {
                        GeoImage image = new GeoImage();
                        image.FileName = FileName;
                        m_images.Add(image);
                    }
                    listBox1.DataSource = null;
                    listBox1.DataSource = m_images;
                    // Selects the last file added, which raises SelectedIndexChanged and binds it.
                    listBox1.SelectedIndex = m_images.Count - 1;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Open Raster Files", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// After removing the last entry, the index steps back one so it still points inside the
        /// list.
        /// </summary>
        private void RemoveImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The list box's own selection decides what is removed, not the stored m_idx.
            m_idx = listBox1.SelectedIndex;
            if (m_idx < 0 || m_idx >= m_images.Count)
                return;

            m_images.RemoveAt(m_idx);
            // Removing index 2 of 3 images leaves 2, so m_idx steps back to 1. Removing index 0 of
            // 3 keeps m_idx at 0, which now names the next image.
            if (m_idx >= m_images.Count)
                m_idx--;

            listBox1.DataSource = null;
            // With no images left, the picture and cursor are reset by hand, because no selection
            // event will fire.
            if (m_images.Count > 0)
            {
                listBox1.DataSource = m_images;
                // Selecting m_idx after rebinding shows the image that took the removed one's
                // place, or the new last image.
                listBox1.SelectedIndex = m_idx;
            }
            else
            {
                // An empty cursor also stops pictureBox1_Paint from drawing the point crosses.
                m_cursor = Point.Empty;
                pictureBox1.Image = null;
                pictureBox1.Size = splitContainer1.Panel2.ClientSize;
                pictureBox1.Invalidate();
            }
        }

        private void RemoveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The binding is dropped before the list is cleared so the list box never reads the
            // emptied collection.
            listBox1.DataSource = null;

            m_images.Clear();
            // -1 makes every handler that checks the range do nothing until an image is selected
            // again.
            m_idx = -1;

            dataGrid.Rows.Clear();

            m_cursor = Point.Empty;
            pictureBox1.Image = null;
            // Shrinks the box back to the panel, since it still has the last bitmap's size.
            pictureBox1.Size = splitContainer1.Panel2.ClientSize;
            pictureBox1.Invalidate();
        }
        #endregion

        #region Picturebox
        /// <summary>
        /// Draws a red cross and number for each point, then the cursor crosshair last so it stays
        /// on top.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (m_cursor != Point.Empty)
            {
                Graphics graphics = e.Graphics;
                int x = 0, y = 0;

                // Each arm reaches 10 pixels from the point, so a cross at (50, 80) spans x 40 to
                // 60 and y 70 to 90.
                int half = 10;
                int idx = 0;
                // A pen holds an unmanaged handle, so each one is disposed once its lines are
                // drawn.
                Pen pen = new Pen(Color.Red);
                foreach (DataGridViewRow row in dataGrid.Rows)
                {
                    // Counts every row, including incomplete ones, so each label matches the row's
                    // position in the grid.
                    idx++;
                    if (row.Cells[0].Value != null && row.Cells[1].Value != null)
                    {
                        // An unparsable cell keeps the previous row's value, not zero.
                        x = Utilities.ParseInt(row.Cells[0].Value.ToString(), x);
                        y = Utilities.ParseInt(row.Cells[1].Value.ToString(), y);
                        graphics.DrawLine(pen, x, y - half, x, y + half);
                        graphics.DrawLine(pen, x - half, y, x + half, y);

                        // The label is drawn 4 pixels right of and below the point so it does not
                        // cover the cross.
                        graphics.DrawString(idx.ToString(), this.Font, Brushes.Red, x + 4, y + 4);
                    }
                }

                pen.Dispose();
                pen = new Pen(Color.Black);
                // The black crosshair spans the whole picture box through the mouse position.
                graphics.DrawLine(pen, 0, m_cursor.Y, pictureBox1.Width, m_cursor.Y);
                graphics.DrawLine(pen, m_cursor.X, 0, m_cursor.X, pictureBox1.Height);
                pen.Dispose();

            }
        }

        /// <summary>
        /// A click fills the selected row's pixel cells, or adds a new row when none is selected,
        /// then refits at once.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_idx < 0 || m_idx >= m_images.Count)
                return;

            GeoImage image = (GeoImage)listBox1.Items[m_idx];
            // The box is the bitmap's size and is not scaled, so client coordinates are bitmap
            // pixel coordinates.
            int x = e.X;
            int y = e.Y;
            // With no row selected, a new row is added. RowsAdded selects it, so a second click
            // moves that same point instead of adding another.
            if (dataGrid.SelectedRows.Count == 0)
            {
                // The map cells stay empty, so the fit skips this row until both coordinates are
                // typed in.
                dataGrid.Rows.Add(new object[] { x, y });
            }
            else
            {
                DataGridViewRow row = dataGrid.SelectedRows[0];
                row.Cells[0].Value = x;
                row.Cells[1].Value = y;
            }
            ComputeCoefficients(image);
            ComputeErrors(image);
        }

        /// <summary>
        /// The crosshair is tracked only while an image is shown.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Before any raster is shown, m_cursor stays empty and the paint handler draws
            // nothing.
            if (pictureBox1.Image == null)
                return;

            m_cursor = e.Location;
            pictureBox1.Invalidate();
        }
        #endregion

        /// <summary>
        /// Rebuilds the fit from scratch from every row whose four cells are all filled. Init must
        /// come before the Add calls, and Finalize after all of them.
        /// </summary>
        public void ComputeCoefficients(GeoImage image)
        {
            // Upper-case names hold the pixel position and lower-case names the map position, in
            // the order Affine.Add takes them.
            double X, Y, x, y;
            X = 0;
            Y = 0;
            x = 0;
            y = 0;

            image.Affine.Init();
            foreach (DataGridViewRow row in dataGrid.Rows)
            {
                // Rows missing any of the four values are skipped, and so is the grid's empty
                // new-input row.
                if (row.Cells[0].Value != null && row.Cells[1].Value != null && row.Cells[2].Value != null && row.Cells[3].Value != null)
                {
                    // An unparsable cell falls back to the value from the previous complete row.
                    X = Utilities.ParseDbl(row.Cells[0].Value.ToString(), X);
                    Y = Utilities.ParseDbl(row.Cells[1].Value.ToString(), Y);
                    x = Utilities.ParseDbl(row.Cells[2].Value.ToString(), x);
                    y = Utilities.ParseDbl(row.Cells[3].Value.ToString(), y);

                    // Each complete row adds one point. The fit therefore holds exactly the
                    // complete rows shown in the grid, in grid order.
                    image.Affine.Add(X, Y, x, y);
                }
            }
            image.Affine.Finalize();
        }

        /// <summary>
        /// Writes each complete row's residual into column 4. The residual is the distance, in map
        /// units, between the fitted position of the pixel and the map coordinate the user entered.
        /// For example, a fitted position of (100.5, 200) against an entered (103.5, 204) gives dx
        /// = -3, dy = -4 and an error of 5.
        /// </summary>
        public void ComputeErrors(GeoImage image)
        {
            // X1 and Y1 are the pixel position, x2 and y2 the entered map position, and x1 and y1
            // the map position the fit gives for that pixel.
            int X1, Y1;
            double x2, y2;
            double x1, y1;
            double dx, dy;
            double dist;
            X1 = 0;
            Y1 = 0;
            x2 = 0;
            y2 = 0;
            foreach (DataGridViewRow row in dataGrid.Rows)
            {
                if (row.Cells[0].Value != null && row.Cells[1].Value != null && row.Cells[2].Value != null && row.Cells[3].Value != null)
                {
                    // Pixel columns are read as integers here, while ComputeCoefficients reads
                    // them as doubles.
                    X1 = Utilities.ParseInt(row.Cells[0].Value.ToString(), X1);
                    Y1 = Utilities.ParseInt(row.Cells[1].Value.ToString(), Y1);
                    x2 = Utilities.ParseDbl(row.Cells[2].Value.ToString(), x2);
                    y2 = Utilities.ParseDbl(row.Cells[3].Value.ToString(), y2);

                    // The pixel is passed through the fitted transform, giving where the fit
                    // places this point on the map.
                    x1 = image.Affine.XCoord(X1, Y1);
                    y1 = image.Affine.YCoord(X1, Y1);

                    dx = x1 - x2;
                    dy = y1 - y2;
                    dist = Math.Sqrt(dx * dx + dy * dy);

                    // Stored as a double. The grid's N3 format shows it with three decimals.
                    row.Cells[4].Value = dist;
                }
            }
        }

        /// <summary>
        /// Loads the raster, records its size, and fills the grid from the image's points. Returns
        /// false when the raster file is missing, leaving the grid unchanged.
        /// </summary>
        public bool BindImage(GeoImage image)
        {
            if (!OpenFileRaster(image.FileName))
                return false;

            // Width and height are taken from the loaded bitmap, so they describe the file on
            // disk.
            image.Width = m_bitmap.Width;
            image.Height = m_bitmap.Height;

            // The flag is set only around Clear so that RowValidated does not refit while the rows
            // are being removed.
            m_clearing = true;
            dataGrid.Rows.Clear();
            m_clearing = false;

            // An image with no points is seeded with its four corners, mapped through the current
            // transform. For a 640x480 image these are pixels (0,0), (639,0), (639,479) and
            // (0,479).
            if (image.Affine.Count == 0)
            {
                //for first time add the image corners as 4 sets control points

                double[] XX = { 0, m_bitmap.Width - 1, m_bitmap.Width - 1, 0 };
                double[] YY = { 0, 0, m_bitmap.Height - 1, m_bitmap.Height - 1 };
                double xx, yy;

                for (int i = 0; i < XX.Length; i++)
                {
                    // The corners are mapped through the image's present coefficients, for example
                    // ones read from a world file, so the seeded rows agree with that transform.
                    image.Affine.Transform(XX[i], YY[i], out xx, out yy);
                    // Each corner is stored with the image as well as shown in the grid.
                    image.Affine.Add(XX[i], YY[i], xx, yy);
                    // Each Rows.Add raises RowsAdded, so the last corner (0, Height - 1) ends up
                    // selected and the next picture click overwrites its pixel cells.
                    dataGrid.Rows.Add(new object[] { XX[i], YY[i], xx, yy });
                }
            }
            else
            {
                //show existing control points
                double[,] matrix = image.Affine.Data;
                // Each row of Data holds pixel X, pixel Y, map x and map y, in the grid's column
                // order.
                for (int i = 0; i < image.Affine.Count; i++)
                {
                    dataGrid.Rows.Add(new object[] { matrix[i, 0], matrix[i, 1], matrix[i, 2], matrix[i, 3] });
                }
            }

            return true;
        }


        /// <summary>
        /// Shows the raster at full size. The picture box is resized to the bitmap, so the panel
        /// scrolls instead of scaling the image.
        /// </summary>
        public bool OpenFileRaster(string FileName)
        {
            if (!File.Exists(FileName))
            {
                return false;
            }
            // The old bitmap is disposed only after the box shows the new one, so the box never
            // paints a disposed image. If FromFile throws, m_bitmap and the picture stay
            // unchanged.
            Image old = m_bitmap;
            // Image.FromFile keeps the file open until the image is disposed.
            m_bitmap = Image.FromFile(FileName);
            pictureBox1.Width = m_bitmap.Width;
            pictureBox1.Height = m_bitmap.Height;
            pictureBox1.Image = m_bitmap;
            if (old != null)
                old.Dispose();

            return true;
        }

        /// <summary>
        /// Reads one coefficient per line, up to the number of coefficients. Missing or unparsable
        /// lines keep their default values. The entry is added to the list even when the matching
        /// raster is not found. The return value reports only whether the raster was opened.
        /// </summary>
        public bool OpenFileWorld(string fileName)
        {
            bool ret = false;

            if (!File.Exists(fileName))
            {
                return ret;
            }

            GeoImage gi = new GeoImage();
            try
            {
                // FileShare.ReadWrite lets the file be read while another program has it open.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Lines past the number of coefficients are ignored.
                    for (int i = 0; i < gi.Affine.Coefficients.Length; i++)
                    {
                        if (sr.EndOfStream)
                            break;

                        string str = sr.ReadLine();
                        // World files list D before B, which the coefficients hold the other way round.
                        int c = i == 1 ? 2 : (i == 2 ? 1 : i);
                        gi.Affine.Coefficients[c] = Utilities.ParseDbl(str.Trim(), gi.Affine.Coefficients[c]);
                    }
                }
            }
            catch (Exception exc)
            {
                // After a read error the coefficients parsed so far are kept, and the raster
                // lookup below still runs.
                CommonLib.ShowReadWriteFileError(fileName, exc, true);
            }

            // The raster is looked up next to the world file, using the image extension that
            // matches the world extension.
            string ext = Utilities.ImageFileExtension(fileName);
            // With no matching image extension, no file name is set and no raster is opened, but
            // the entry is still added below.
            if (!String.IsNullOrEmpty(ext))
            {
                gi.FileName = Path.ChangeExtension(fileName, ext);
                ret = OpenFileRaster(Path.ChangeExtension(fileName, ext));
                if (ret)
                {
                    gi.Width = m_bitmap.Width;
                    gi.Height = m_bitmap.Height;
                }
            }

            m_images.Add(gi);
            return ret;
        }

        /// <summary>
        /// Reads a geo file made of "----" sections. Each "---- Image" section becomes one
        /// GeoImage. The grid is cleared first.
        /// </summary>
        public bool OpenFileGeo(string fileName)
        {
            bool ret = false;
            if (!File.Exists(fileName))
            {
                return ret;
            }

            double X1, Y1, x1, y1;
            // These start at 0, so a section with none of these lines and fewer than two KP points
            // adds (0, 0, 0, 0) pairs.
            float fx1 = 0;
            float fy1 = 0;
            float fx2 = 0;
            float fy2 = 0;
            int X1abs = 0;
            int Y1abs = 0;
            int X2abs = 0;
            int Y2abs = 0;

            dataGrid.Rows.Clear();
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // An empty file adds nothing and returns false.
                    if (sr.EndOfStream)
                        return ret;

                    string buf;

                    // The first line is read before the loop. The inner loop stops on the next
                    // "----" line and leaves it in buf, so the outer test sees that section header
                    // without reading another line.
                    buf = sr.ReadLine();
                    while (!sr.EndOfStream)
                    {
                        if (buf.StartsWith("---- Image"))
                        { //image
                            GeoImage image = new GeoImage();

                            // Reads the section's lines until the next header. A line matching
                            // none of the prefixes is skipped.
                            while (!sr.EndOfStream)
                            {
                                buf = sr.ReadLine();
                                if (buf.StartsWith("----"))
                                    break;

                                // The file name is resolved relative to the geo file's folder.
                                if (buf.StartsWith("File name:"))
                                {
                                    // 10 is the length of "File name:". Path.Combine returns fn
                                    // unchanged when it is already a rooted path.
                                    string fn = buf.Substring(10);
                                    if (fn.StartsWith("--"))
                                        fn = fn.Substring(2);

                                    image.FileName = Path.Combine(Path.GetDirectoryName(fileName), fn);
                                }
                                else if (buf.StartsWith("Abs. X1:"))
                                {
                                    // The Abs and Coo fields are declared outside the section
                                    // loop. A section that leaves one out inherits the value from
                                    // the previous section.
                                    X1abs = Utilities.ParseInt(buf.Substring(6), X1abs);
                                }
                                else if (buf.StartsWith("Abs. X2:"))
                                {
                                    X2abs = Utilities.ParseInt(buf.Substring(6), X2abs);
                                }
                                else if (buf.StartsWith("Abs. Y1:"))
                                {
                                    Y1abs = Utilities.ParseInt(buf.Substring(6), Y1abs);
                                }
                                else if (buf.StartsWith("Abs. Y2:"))
                                {
                                    Y2abs = Utilities.ParseInt(buf.Substring(6), Y2abs);
                                }
                                else if (buf.StartsWith("Coo. x1:"))
                                {
                                    fx1 = Utilities.ParseFlt(buf.Substring(6), fx1);
                                }
                                else if (buf.StartsWith("Coo. x2:"))
                                {
                                    fx2 = Utilities.ParseFlt(buf.Substring(6), fx2);
                                }
                                else if (buf.StartsWith("Coo. y1:"))
                                {
                                    fy1 = Utilities.ParseFlt(buf.Substring(6), fy1);
                                }
                                else if (buf.StartsWith("Coo. y2:"))
                                {
                                    fy2 = Utilities.ParseFlt(buf.Substring(6), fy2);
                                }
                                else if (buf.StartsWith("KP"))
                                {
                                    // The text after the first '=' is split on commas into pixel
                                    // X, pixel Y, map x and map y. For example,
                                    // "KP1=10,20,500.5,600.25" adds the point (10, 20) to (500.5,
                                    // 600.25). A line with fewer than four fields throws, which
                                    // ends reading at the catch below, and images already added
                                    // stay in the list.
                                    buf = buf.Substring(buf.IndexOf('=') + 1);
                                    string[] strarr = buf.Split(',');
                                    X1 = Utilities.ParseDbl(strarr[0], 0);
                                    Y1 = Utilities.ParseDbl(strarr[1], 0);
                                    x1 = Utilities.ParseDbl(strarr[2], 0);
                                    y1 = Utilities.ParseDbl(strarr[3], 0);
                                    image.Affine.Add(X1, Y1, x1, y1);
                                }
                            }
                            // When fewer than two KP points were read, the two Abs/Coo pairs are
                            // used as control points.
                            if (image.Affine.Count < 2)
                            {
                                image.Affine.Add(X1abs, Y1abs, fx1, fy1);
                                image.Affine.Add(X2abs, Y2abs, fx2, fy2);
                            }

                            // Finalize runs once, after every point of the section has been added.
                            image.Affine.Finalize();

                            m_images.Add(image);
                        }
                        else
                            buf = sr.ReadLine();
                    }
                }
            }
            catch (Exception exc)
            {
                CommonLib.ShowReadWriteFileError(fileName, exc, true);
            }

            return true;
        }

        /// <summary>
        /// Each image gets a "---- Image NN" header, which is the marker OpenFileGeo looks for when
        /// reading. Numbering starts at 01.
        /// </summary>
        public bool SaveAllGeo(string FileName)
        {
            try
            {
                // StreamWriter overwrites any existing file of that name.
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    sw.WriteLine("---- Header");
                    sw.WriteLine("Amount: {0}", m_images.Count);
                    for (int idx = 0; idx < m_images.Count; idx++)
                    {
                        sw.WriteLine();
                        // The format pads to two digits: the first image is "---- Image 01" and
                        // the twelfth "---- Image 12".
                        sw.WriteLine(string.Format("---- Image {0:00}", idx + 1));
                        // Each image writes its own body into the shared writer, so the section
                        // layout is set by GeoImage.
                        m_images[idx].SaveFileGeo(sw);
                    }
                }
            }
            catch (Exception exc)
            {
                CommonLib.ShowReadWriteFileError(FileName, exc, true);
            }
            return true;
        }

        public bool SaveFileGeo(string FileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    sw.WriteLine("---- Header");
                    // "---- Images" begins with "---- Image", so OpenFileGeo reads this
                    // single-image file as one image section.
                    sw.WriteLine("Monotype432 V18 Georeference");
                    sw.WriteLine();

                    sw.WriteLine("---- Images");
                    (listBox1.SelectedItem as GeoImage).SaveFileGeo(sw);
                }
            }
            catch (Exception exc)
            {
                CommonLib.ShowReadWriteFileError(FileName, exc, true);
            }
            return true;
        }

        #region Drag n Drop
        /// <summary>
        /// Accepts whatever the source offers. Filtering by extension happens in DragDrop.
        /// </summary>
        private void frmGeoRef_DragEnter(object sender, DragEventArgs e)
        {
            // Any effect the source offers is accepted, which also allows drops of data that are
            // not files. DragDrop ignores those.
            e.Effect = e.AllowedEffect;
        }

        private void frmGeoRef_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Files with any extension land here. A non-image file added as a raster fails
                // later in Image.FromFile, and listBox1_SelectedIndexChanged reports that in a
                // message box.
                string[] fileArr = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string FileName in fileArr)
                {
                    string ext = Path.GetExtension(FileName).ToLower();

                    // World and geo files add their own entries. Anything else is added as a
                    // raster without checking its extension.
                    switch (ext)
                    {
                        case ".jgw":
                        case ".jpgw":
                        case ".pgw":
                        case ".tfw":
                        case ".tifw":
                        case ".tiffw":
                            {
                                OpenFileWorld(FileName);
                                continue;
                            }
                        case ".geo":
                            {
                                OpenFileGeo(FileName);
                                continue;
                            }
                    }
                    GeoImage image = new GeoImage();
                    image.FileName = FileName;
                    m_images.Add(image);
                }

                listBox1.DataSource = null;
                listBox1.DataSource = m_images;
                // Selects the last entry, so the most recently dropped file is shown.
                listBox1.SelectedIndex = m_images.Count - 1;
            }
        }
        #endregion

        #region Help events
        private void Help_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the form out of its built-in help mode once the help has been
            // shown.
            CommonLib.ShowHelp(this);
            e.Cancel = true;
        }

        private void Help_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CommonLib.ShowHelp(this);
            // Marking the event handled stops it from going on to parent controls.
            hlpevent.Handled = true;
        }
        #endregion

        #region Keydowns
        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            // The grid's key presses go to a handler shared with other grids, which receives the
            // grid to act on.
            DataGrid.dgvData_KeyDown(sender, e, dataGrid);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a horizontal split whose fixed top panel holds the image list with
        /// its buttons and, docked right, the point grid with its buttons. Below it is a scrolling
        /// panel with the picture box set to AutoSize. The method also wires every handler above,
        /// drag and drop included, to the picture box, the lower panel and the list box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeoRef));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelImages = new System.Windows.Forms.Panel();
            this.groupBoxImages = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelImageButtons = new System.Windows.Forms.Panel();
            this.buttonSaveAll = new System.Windows.Forms.Button();
            this.buttonAddImage = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panelPoints = new System.Windows.Forms.Panel();
            this.groupBoxPoints = new System.Windows.Forms.GroupBox();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.columnPixelX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPixelY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCoordX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCoordY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnError = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelPointButtons = new System.Windows.Forms.Panel();
            this.button5 = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonSelect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelImages.SuspendLayout();
            this.groupBoxImages.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panelImageButtons.SuspendLayout();
            this.panelPoints.SuspendLayout();
            this.groupBoxPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.panelPointButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pictureBox1.Location = new System.Drawing.Point(4, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(825, 470);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmGeoRef_DragDrop);
            this.pictureBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmGeoRef_DragEnter);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.panelImages);
            this.splitContainer1.Panel1.Controls.Add(this.panelPoints);
            this.splitContainer1.Panel1MinSize = 190;
            this.splitContainer1.Panel2.AllowDrop = true;
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.splitContainer1.Panel2.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmGeoRef_DragDrop);
            this.splitContainer1.Panel2.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmGeoRef_DragEnter);
            this.splitContainer1.Panel2MinSize = 250;
            this.splitContainer1.Size = new System.Drawing.Size(834, 609);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 2;
            // 
            // panelImages
            // 
            this.panelImages.Controls.Add(this.groupBoxImages);
            this.panelImages.Controls.Add(this.panelImageButtons);
            this.panelImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImages.Location = new System.Drawing.Point(0, 0);
            this.panelImages.Name = "panelImages";
            this.panelImages.Size = new System.Drawing.Size(407, 200);
            this.panelImages.TabIndex = 1;
            // 
            // groupBoxImages
            // 
            this.groupBoxImages.Controls.Add(this.listBox1);
            this.groupBoxImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxImages.Location = new System.Drawing.Point(0, 0);
            this.groupBoxImages.Name = "groupBoxImages";
            this.groupBoxImages.Size = new System.Drawing.Size(407, 163);
            this.groupBoxImages.TabIndex = 1;
            this.groupBoxImages.TabStop = false;
            this.groupBoxImages.Text = "Images";
            // 
            // listBox1
            // 
            this.listBox1.AllowDrop = true;
            this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(3, 16);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(401, 144);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmGeoRef_DragDrop);
            this.listBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmGeoRef_DragEnter);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.removeImageToolStripMenuItem,
            this.removeAllToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(201, 70);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addToolStripMenuItem.Text = "Add images";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            // 
            // removeImageToolStripMenuItem
            // 
            this.removeImageToolStripMenuItem.Name = "removeImageToolStripMenuItem";
            this.removeImageToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.removeImageToolStripMenuItem.Text = "Remove image";
            this.removeImageToolStripMenuItem.Click += new System.EventHandler(this.RemoveImageToolStripMenuItem_Click);
            // 
            // removeAllToolStripMenuItem
            // 
            this.removeAllToolStripMenuItem.Name = "removeAllToolStripMenuItem";
            this.removeAllToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.removeAllToolStripMenuItem.Text = "Remove all";
            this.removeAllToolStripMenuItem.Click += new System.EventHandler(this.RemoveAllToolStripMenuItem_Click);
            // 
            // panelImageButtons
            // 
            this.panelImageButtons.Controls.Add(this.buttonSaveAll);
            this.panelImageButtons.Controls.Add(this.buttonAddImage);
            this.panelImageButtons.Controls.Add(this.buttonOpen);
            this.panelImageButtons.Controls.Add(this.buttonExit);
            this.panelImageButtons.Controls.Add(this.buttonSave);
            this.panelImageButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelImageButtons.Location = new System.Drawing.Point(0, 163);
            this.panelImageButtons.Name = "panelImageButtons";
            this.panelImageButtons.Size = new System.Drawing.Size(407, 37);
            this.panelImageButtons.TabIndex = 2;
            // 
            // buttonSaveAll
            // 
            this.buttonSaveAll.Location = new System.Drawing.Point(245, 8);
            this.buttonSaveAll.Name = "buttonSaveAll";
            this.buttonSaveAll.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveAll.TabIndex = 4;
            this.buttonSaveAll.Text = "Save all";
            this.buttonSaveAll.UseVisualStyleBackColor = true;
            this.buttonSaveAll.Click += new System.EventHandler(this.SaveAll_Click);
            // 
            // buttonAddImage
            // 
            this.buttonAddImage.Location = new System.Drawing.Point(84, 8);
            this.buttonAddImage.Name = "buttonAddImage";
            this.buttonAddImage.Size = new System.Drawing.Size(75, 23);
            this.buttonAddImage.TabIndex = 2;
            this.buttonAddImage.Text = "Add";
            this.buttonAddImage.UseVisualStyleBackColor = true;
            this.buttonAddImage.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(3, 8);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(75, 23);
            this.buttonOpen.TabIndex = 1;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.Open_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(326, 8);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 5;
            this.buttonExit.Text = "Close";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(164, 8);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.Save_Click);
            // 
            // panelPoints
            // 
            this.panelPoints.Controls.Add(this.groupBoxPoints);
            this.panelPoints.Controls.Add(this.panelPointButtons);
            this.panelPoints.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelPoints.Location = new System.Drawing.Point(407, 0);
            this.panelPoints.Name = "panelPoints";
            this.panelPoints.Size = new System.Drawing.Size(427, 200);
            this.panelPoints.TabIndex = 2;
            // 
            // groupBoxPoints
            // 
            this.groupBoxPoints.Controls.Add(this.dataGrid);
            this.groupBoxPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPoints.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPoints.Name = "groupBoxPoints";
            this.groupBoxPoints.Size = new System.Drawing.Size(427, 165);
            this.groupBoxPoints.TabIndex = 1;
            this.groupBoxPoints.TabStop = false;
            this.groupBoxPoints.Text = "Control points";
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToResizeRows = false;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGrid.ColumnHeadersHeight = 45;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnPixelX,
            this.columnPixelY,
            this.columnCoordX,
            this.columnCoordY,
            this.columnError});
            // Set once the columns are in (Mono sizes each added column against cells its rows do not have yet).
            this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.Format = "N3";
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid.DefaultCellStyle = cellStyle;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(3, 16);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersWidth = 35;
            this.dataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new System.Drawing.Size(421, 146);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGrid_RowPostPaint);
            this.dataGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGrid_RowsAdded);
            this.dataGrid.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_RowValidated);
            this.dataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            // 
            // columnPixelX
            // 
            this.columnPixelX.HeaderText = "Pixel X";
            this.columnPixelX.Name = "columnPixelX";
            this.columnPixelX.Width = 76;
            // 
            // columnPixelY
            // 
            this.columnPixelY.HeaderText = "Pixel Y";
            this.columnPixelY.Name = "columnPixelY";
            this.columnPixelY.Width = 76;
            // 
            // columnCoordX
            // 
            this.columnCoordX.HeaderText = "Coord. X";
            this.columnCoordX.Name = "columnCoordX";
            this.columnCoordX.Width = 75;
            // 
            // columnCoordY
            // 
            this.columnCoordY.HeaderText = "Coord. Y";
            this.columnCoordY.Name = "columnCoordY";
            this.columnCoordY.Width = 75;
            // 
            // columnError
            // 
            this.columnError.HeaderText = "Error";
            this.columnError.Name = "columnError";
            this.columnError.Width = 59;
            // 
            // panelPointButtons
            // 
            this.panelPointButtons.Controls.Add(this.button5);
            this.panelPointButtons.Controls.Add(this.buttonAdd);
            this.panelPointButtons.Controls.Add(this.buttonReset);
            this.panelPointButtons.Controls.Add(this.buttonRemove);
            this.panelPointButtons.Controls.Add(this.buttonSelect);
            this.panelPointButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPointButtons.Location = new System.Drawing.Point(0, 165);
            this.panelPointButtons.Name = "panelPointButtons";
            this.panelPointButtons.Size = new System.Drawing.Size(427, 35);
            this.panelPointButtons.TabIndex = 5;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(332, 6);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 5;
            this.button5.Text = "Compute";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(6, 6);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(170, 6);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 3;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(87, 6);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(251, 6);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelect.TabIndex = 4;
            this.buttonSelect.Text = "Select";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // frmGeoRef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 609);
            this.Controls.Add(this.splitContainer1);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(848, 596);
            this.Name = "frmGeoRef";
            this.Tag = "GeoRef";
            this.Text = "Georeference";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.Help_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Help_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelImages.ResumeLayout(false);
            this.groupBoxImages.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelImageButtons.ResumeLayout(false);
            this.panelPoints.ResumeLayout(false);
            this.groupBoxPoints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.panelPointButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
