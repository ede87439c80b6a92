/*
 * Defines two things: a dialog that shows a DataTable in a grid and lets the user map its columns
 * to latitude, longitude and two zone roles through combo boxes, and a map tile that keeps its
 * grid position, zoom, draw bounds and an OpenGL texture built from a bitmap. In the dialog, the
 * constructor fills the combos from the table columns, and the OK click copies the chosen combo
 * indices into FieldIdx for the caller to read. A tile's texture is created by setImage, either
 * directly, from a file through loadImage, or from a drawn placeholder through CreateErrorTile.
 * Draw then maps that texture onto the rectangle set by AssignCoordinate, and DeleteImage frees
 * it. All texture calls need an OpenGL context that is current on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    public class frmShapeAttributes : Form
    {
        /// <summary>
        /// Slots 0 to 3 hold the picks for lat, lon, east zone and north zone. Its length equals
        /// the column count, so a table with fewer than four columns has fewer slots. It stays null
        /// after construction for a table with no columns, and Cancel leaves it as it was.
        /// </summary>
        public int[] FieldIdx;
        /// <summary>
        /// Column names in table order; entry i is combo item i + 1 in every combo.
        /// </summary>
        List<string> fieldNames = new List<string>();
        /// <summary>
        /// Kept so the OK handler can size FieldIdx by the current column count.
        /// </summary>
        private DataTable mytable;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLat;
        private System.Windows.Forms.ComboBox cbLat;
        private System.Windows.Forms.Label lblLon;
        private System.Windows.Forms.ComboBox cbLon;
        private System.Windows.Forms.Label lblZoneE;
        private System.Windows.Forms.ComboBox cbZoneE;
        private System.Windows.Forms.Label lblZoneN;
        private System.Windows.Forms.ComboBox cbZoneN;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgrid;

        public frmShapeAttributes(DataTable dt)
        {
            InitializeComponent();
            this.mytable = dt;

            // The grid shows the rows through the table's default view.
            dgrid.DataSource = dt.DefaultView;
         
            // Index 0 of every combo is "(none)", so combo index n stands for table column n - 1.
            cbLat.Items.Add("(none)");
            cbLon.Items.Add("(none)");
            cbZoneE.Items.Add("(none)");
            cbZoneN.Items.Add("(none)");

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                fieldNames.Add(dt.Columns[i].ToString());
                cbLat.Items.Add(fieldNames[i]);
                cbLon.Items.Add(fieldNames[i]);
                cbZoneE.Items.Add(fieldNames[i]);
                cbZoneN.Items.Add(fieldNames[i]);
            }

            // A combo is enabled only when the table has at least as many columns as its position
            // in the order lat, lon, east zone, north zone.
            cbLat.Enabled = dt.Columns.Count > 0;
            cbLon.Enabled = dt.Columns.Count > 1;
            cbZoneE.Enabled = dt.Columns.Count > 2;
            cbZoneN.Enabled = dt.Columns.Count > 3;

            // With zero columns no SelectedIndex is set, so every combo stays at -1 and FieldIdx
            // is not allocated.
            if (dt.Columns.Count > 0)
            {
                // cbLat starts on item 1, the first table column, while the other combos start on
                // (none).
                cbLat.SelectedIndex = (dt.Columns.Count > 0) ? 1 : 0;
                cbLon.SelectedIndex = 0;
                cbZoneE.SelectedIndex = 0;
                cbZoneN.SelectedIndex = 0;

                FieldIdx = new int[dt.Columns.Count];
            }
        }

        /// <summary>
        /// button1 has DialogResult OK, so the dialog closes after this runs. Example: for columns
        /// A, B, C, picking B for lat, (none) for lon and C for east zone gives FieldIdx = {2, 0,
        /// 3}. There is no slot for north zone because only three columns exist.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The array is rebuilt on each OK click and sized to the column count; it holds combo
            // indices, where 0 means no column was picked.
            this.FieldIdx = new int[this.mytable.Columns.Count];

            if (mytable.Columns.Count > 0)
            {
                FieldIdx[0] = cbLat.SelectedIndex;
            }
            if (mytable.Columns.Count > 1)
            {
                FieldIdx[1] = cbLon.SelectedIndex;
            }
            if (mytable.Columns.Count > 2)
            {
                FieldIdx[2] = cbZoneE.SelectedIndex;
            }
            if (mytable.Columns.Count > 3)
            {
                FieldIdx[3] = cbZoneN.SelectedIndex;
            }
        }

        private void cbLat_SelectedIndexChanged(object sender, EventArgs e)
        {

        }  

        /// <summary>
        /// Standard designer cleanup; base.Dispose also disposes the child controls.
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
        /// Builds a top panel for the combos, a bottom panel for OK and Cancel, and a grid that
        /// fills the rest. The lon and east zone labels and combos are hidden, so only lat and
        /// north zone are visible. groupBox1 is added first, so it is docked last and fills
        /// whatever space the two panels leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLat = new System.Windows.Forms.Label();
            this.cbLat = new System.Windows.Forms.ComboBox();
            this.lblLon = new System.Windows.Forms.Label();
            this.cbLon = new System.Windows.Forms.ComboBox();
            this.lblZoneE = new System.Windows.Forms.Label();
            this.cbZoneE = new System.Windows.Forms.ComboBox();
            this.lblZoneN = new System.Windows.Forms.Label();
            this.cbZoneN = new System.Windows.Forms.ComboBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgrid = new System.Windows.Forms.DataGridView();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrid)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLat
            // 
            this.lblLat.Location = new System.Drawing.Point(10, 10);
            this.lblLat.Name = "";
            this.lblLat.Size = new System.Drawing.Size(65, 20);
            this.lblLat.TabIndex = 1;
            this.lblLat.Text = "";
            this.lblLat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbLat
            // 
            this.cbLat.FormattingEnabled = true;
            this.cbLat.Location = new System.Drawing.Point(81, 10);
            this.cbLat.Name = "";
            this.cbLat.Size = new System.Drawing.Size(90, 21);
            this.cbLat.TabIndex = 2;
            this.cbLat.SelectedIndexChanged += new System.EventHandler(this.cbLat_SelectedIndexChanged);
            // 
            // lblLon
            // 
            this.lblLon.Location = new System.Drawing.Point(341, 10);
            this.lblLon.Name = "";
            this.lblLon.Size = new System.Drawing.Size(69, 20);
            this.lblLon.TabIndex = 5;
            this.lblLon.Text = "";
            this.lblLon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLon.Visible = false;
            // 
            // cbLon
            // 
            this.cbLon.FormattingEnabled = true;
            this.cbLon.Location = new System.Drawing.Point(416, 11);
            this.cbLon.Name = "";
            this.cbLon.Size = new System.Drawing.Size(90, 21);
            this.cbLon.TabIndex = 6;
            this.cbLon.Visible = false;
            // 
            // lblZoneE
            // 
            this.lblZoneE.Location = new System.Drawing.Point(338, 15);
            this.lblZoneE.Name = "";
            this.lblZoneE.Size = new System.Drawing.Size(72, 20);
            this.lblZoneE.TabIndex = 11;
            this.lblZoneE.Text = "";
            this.lblZoneE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblZoneE.Visible = false;
            // 
            // cbZoneE
            // 
            this.cbZoneE.FormattingEnabled = true;
            this.cbZoneE.Location = new System.Drawing.Point(416, 12);
            this.cbZoneE.Name = "";
            this.cbZoneE.Size = new System.Drawing.Size(90, 21);
            this.cbZoneE.TabIndex = 12;
            this.cbZoneE.Visible = false;
            // 
            // lblZoneN
            // 
            this.lblZoneN.Location = new System.Drawing.Point(181, 11);
            this.lblZoneN.Name = "";
            this.lblZoneN.Size = new System.Drawing.Size(58, 20);
            this.lblZoneN.TabIndex = 3;
            this.lblZoneN.Text = "";
            this.lblZoneN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbZoneN
            // 
            this.cbZoneN.FormattingEnabled = true;
            this.cbZoneN.Location = new System.Drawing.Point(245, 11);
            this.cbZoneN.Name = "";
            this.cbZoneN.Size = new System.Drawing.Size(90, 21);
            this.cbZoneN.TabIndex = 4;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.cbZoneN);
            this.panelTop.Controls.Add(this.lblLat);
            this.panelTop.Controls.Add(this.cbLat);
            this.panelTop.Controls.Add(this.lblLon);
            this.panelTop.Controls.Add(this.lblZoneN);
            this.panelTop.Controls.Add(this.cbLon);
            this.panelTop.Controls.Add(this.cbZoneE);
            this.panelTop.Controls.Add(this.lblZoneE);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "";
            this.panelTop.Size = new System.Drawing.Size(509, 40);
            this.panelTop.TabIndex = 6;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Controls.Add(this.button1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 318);
            this.panelBottom.Name = "";
            this.panelBottom.Size = new System.Drawing.Size(509, 35);
            this.panelBottom.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(421, 3);
            this.btnCancel.Name = "";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(338, 3);
            this.button1.Name = "";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgrid);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 40);
            this.groupBox1.Name = "";
            this.groupBox1.Size = new System.Drawing.Size(509, 278);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // dgrid
            // 
            this.dgrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgrid.Location = new System.Drawing.Point(3, 16);
            this.dgrid.Name = "";
            this.dgrid.Size = new System.Drawing.Size(503, 259);
            this.dgrid.TabIndex = 0;
            // 
            // frmShapeAttributes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 353);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.Text = "";
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrid)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// One map tile at column m_xtile, row m_ytile and zoom m_zoom of a TileSource, with
    /// world-space corners for drawing and an OpenGL texture id.
    /// </summary>
    public class Tile
    {
        protected TileSource m_source;
        protected int m_xtile;
        protected int m_ytile;
        protected int m_zoom;
        protected float m_x1;
        protected float m_y1;
        protected float m_x2;
        protected float m_y2;
        /// <summary>
        /// Only the constructor sets this field, and paint draws it. setImage uploads its own
        /// bitmap to GL and leaves this field unchanged.
        /// </summary>
        protected Bitmap m_image;
        protected int m_glid;
        protected bool m_loaded;

        public float[] Bounds
        {
            get
            {
                // A new array is built on each call in the order x1, y1, x2, y2, so callers may
                // change it freely.
                return new float[] { m_x1, m_y1, m_x2, m_y2 };
            }
        }
        

        /// <summary>
        /// Volatile, so a write made on one thread is seen by reads on another thread without a
        /// lock.
        /// </summary>
        public volatile string FileName;
        /// <summary>
        /// Chains with a null image, so paint draws nothing for tiles made this way.
        /// </summary>
        public Tile(TileSource source, int xtile, int ytile, int zoom)
            : this(source, xtile, ytile, zoom, null)
        {
        }

        public Tile(TileSource source, int xtile, int ytile, int zoom, Bitmap image)
        {
            m_glid = -1;
            m_source = source;
            m_xtile = xtile;
            m_ytile = ytile;
            m_zoom = zoom;
            m_image = image;
        }

        /// <summary>
        /// The source receives the arguments in the order zoom, x, y.
        /// </summary>
        public string getUrl()
        {
            return m_source.getTileUrl(m_zoom, m_xtile, m_ytile);
        }

        /// <summary>
        /// The key is "name/zoom/x/y", for example "src/12/2048/1361", or "12/2048/1361" when the
        /// source has no name.
        /// </summary>
        public static string getTileKey(TileSource source, int xtile, int ytile, int zoom)
        {
            if (source.Name != null)
            {
                return string.Format("{0}/{1}/{2}/{3}", source.Name, zoom, xtile, ytile);
            }
            return string.Format("{0}/{1}/{2}", zoom, xtile, ytile);
        }

        /// <summary>
        /// The setter lets callers mark a tile loaded or unloaded regardless of the texture state.
        /// </summary>
        public bool IsLoaded
        {
            get { return m_loaded; }
            set { this.m_loaded = value; }
        }

        /// <summary>
        /// The bitmap is drawn at (x, y) at its own pixel size; width and height do not affect the
        /// result.
        /// </summary>
        public void paint(Graphics g, int x, int y, int width, int height)
        {
            if (m_image == null)
            {
                return;
            }

            g.DrawImage(m_image, x, y, m_image.Width, m_image.Height);
        }

        public void AssignCoordinate(double x1, double y1, double x2, double y2)
        {
            // The doubles are narrowed to float because GL.Vertex2 is given floats in Draw.
            m_x1 = (float)x1;
            m_y1 = (float)y1;
            m_x2 = (float)x2;
            m_y2 = (float)y2;
        }

        /// <summary>
        /// Needs a texture from setImage and corners from AssignCoordinate. Corners that were never
        /// assigned are all 0, which collapses the quad to a point. Any GL exception is swallowed,
        /// so a failed draw leaves no trace.
        /// </summary>
        public void Draw()
        {
            try
            {
                // GenTexture never returns 0 for a real texture, so -1 and 0 both mean there is
                // nothing to bind.
                if (m_glid > 0)
                {
                    OpenTK.Graphics.OpenGL.GL.BindTexture(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, m_glid);
                    OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
                    OpenTK.Graphics.OpenGL.GL.Begin(OpenTK.Graphics.OpenGL.PrimitiveType.Quads);
                    // Texture row 0 is the first bitmap row, so the bitmap's top edge lands on the
                    // m_y1 side of the quad.
                    OpenTK.Graphics.OpenGL.GL.TexCoord2(0, 0); OpenTK.Graphics.OpenGL.GL.Vertex2(m_x1, m_y1);
                    OpenTK.Graphics.OpenGL.GL.TexCoord2(1, 0); OpenTK.Graphics.OpenGL.GL.Vertex2(m_x2, m_y1);
                    OpenTK.Graphics.OpenGL.GL.TexCoord2(1, 1); OpenTK.Graphics.OpenGL.GL.Vertex2(m_x2, m_y2);
                    OpenTK.Graphics.OpenGL.GL.TexCoord2(0, 1); OpenTK.Graphics.OpenGL.GL.Vertex2(m_x1, m_y2);
                    OpenTK.Graphics.OpenGL.GL.End();
                    OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a 256 by 256 white placeholder with a black border. The message is drawn in red
        /// above the middle and the tile's zoom/x/y in black below it, and the result is uploaded
        /// through setImage.
        /// </summary>
        private void CreateErrorTile(string errmsg)
        {
            int BMPSIZE = 256;

            try
            {
                Bitmap bmp = new Bitmap(BMPSIZE, BMPSIZE);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    Font font = new Font("Arial", 10, FontStyle.Regular);
                    SizeF sizeerr = g.MeasureString(errmsg, font);
                    // With BMPSIZE 256, midY is 128; the message ends 2 px above the middle and
                    // the zoom/x/y line starts 2 px below it.
                    float midY = BMPSIZE >> 1;
                    // This centers the text horizontally; a 100 px wide string gives x = (256 -
                    // 100) / 2 = 78.
                    float x = (BMPSIZE - sizeerr.Width) / 2;
                    Rectangle destRect = new Rectangle(0, 0, BMPSIZE, BMPSIZE);

                    g.Clear(Color.White);
                    g.DrawRectangle(Pens.Black, destRect);
                    g.DrawString(errmsg, font, Brushes.Red, x, midY - sizeerr.Height - 2);

                    // errmsg is reused for the second line; for example, zoom 12, x 2048, y 1361
                    // gives "12/2048/1361".
                    errmsg = string.Format("{0}/{1}/{2}", m_zoom, m_xtile, m_ytile);
                    sizeerr = g.MeasureString(errmsg, font);
                    x = (BMPSIZE - sizeerr.Width) / 2;
                    g.DrawString(errmsg, font, Brushes.Black, x, midY + 2);
                    font.Dispose();
                }
                setImage(bmp);
                // setImage marks the tile as loaded, so the error tile is reset here and keeps a
                // texture while IsLoaded stays false.
                m_loaded = false;
            }
            catch { }
        }

        /// <summary>
        /// m_loaded is set before the null check, so a null bitmap leaves the tile counted as
        /// loaded but with no texture.
        /// </summary>
        public void setImage(Bitmap bmp)
        {
            // A value of -1 means there is no texture; Draw and DeleteImage act only when m_glid
            // is above zero.
            m_glid = -1;

            m_loaded = true;
            if (bmp == null)
            {
                return;
            }
            try
            {
                OpenTK.Graphics.OpenGL.TextureTarget target = OpenTK.Graphics.OpenGL.TextureTarget.Texture2D;

                OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
                // GenTexture needs a current GL context; the new id stays bound for the calls that
                // follow.
                m_glid = OpenTK.Graphics.OpenGL.GL.GenTexture();
                OpenTK.Graphics.OpenGL.GL.BindTexture(target, m_glid);
                // Modulate multiplies texels by the current GL color, so that color must be white
                // for the tile to show its own colors.
                OpenTK.Graphics.OpenGL.GL.TexEnv(OpenTK.Graphics.OpenGL.TextureEnvTarget.TextureEnv,
                    OpenTK.Graphics.OpenGL.TextureEnvParameter.TextureEnvMode,
                    (int)OpenTK.Graphics.OpenGL.TextureEnvMode.Modulate);
                // No mipmaps are uploaded, so the minification filter has to be a non-mipmap mode
                // or OpenGL treats the texture as incomplete.
                OpenTK.Graphics.OpenGL.GL.TexParameter(target, OpenTK.Graphics.OpenGL.TextureParameterName.TextureMinFilter,
                    (int)OpenTK.Graphics.OpenGL.TextureMinFilter.Nearest);
                OpenTK.Graphics.OpenGL.GL.TexParameter(target, OpenTK.Graphics.OpenGL.TextureParameterName.TextureMagFilter,
                    (int)OpenTK.Graphics.OpenGL.TextureMagFilter.Nearest);
                // LockBits converts any source pixel format to 32bpp ARGB, so TexImage2D always
                // receives 4 bytes per pixel.
                System.Drawing.Imaging.BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // Format32bppArgb is stored in memory as B,G,R,A bytes on little-endian Windows,
                // so the upload declares Bgra to keep red and blue in place.
                OpenTK.Graphics.OpenGL.GL.TexImage2D(target, 0, OpenTK.Graphics.OpenGL.PixelInternalFormat.Rgba,
                    data.Width, data.Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra,
                    OpenTK.Graphics.OpenGL.PixelType.UnsignedByte, data.Scan0);
                // Unlocking after TexImage2D is safe because GL copies the pixel data during that
                // call.
                bmp.UnlockBits(data);
                OpenTK.Graphics.OpenGL.GL.Disable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
                // GetError reports the oldest pending error flag, which may come from a GL call
                // made before this method.
                OpenTK.Graphics.OpenGL.ErrorCode error = OpenTK.Graphics.OpenGL.GL.GetError();
                if (OpenTK.Graphics.OpenGL.ErrorCode.NoError == error)
                {
                    this.m_loaded = true;
                }
                else
                {
                    this.m_loaded = false;
                    Console.WriteLine(error);
                }
            }
            catch (OutOfMemoryException exmem)
            {
                Console.WriteLine("Insufficient memory. Error: " + exmem.Message);
            }
            finally
            {
                // setImage owns the bitmap it is given and always disposes it, even after a failed
                // upload, so callers must not use it afterwards.
                bmp.Dispose();
            }
        }

        /// <summary>
        /// Must run with the same GL context that created the texture. Resetting the id to -1 makes
        /// Draw skip the tile and makes a second call do nothing. IsLoaded is not changed.
        /// </summary>
        public void DeleteImage()
        {
            if (m_glid > 0)
            {
                OpenTK.Graphics.OpenGL.GL.DeleteTexture(m_glid);
                m_glid = -1;
            }
        }

        /// <summary>
        /// Image.FromFile keeps the file locked until the image is disposed. Copying it into a new
        /// Bitmap lets the using block release the file, while the copy goes to setImage, which
        /// disposes it.
        /// </summary>
        public void loadImage(string path)
        {
            // IsLoaded stays false when the file is missing or unreadable, because any exception
            // is swallowed here.
            this.m_loaded = false;
            try
            {
                using (Image image = Image.FromFile(path))
                if (image != null)
                {
                    setImage(new Bitmap(image));
                }
            }
            catch
            {
            }
        }       
    }
}
