using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace EVRALIX
{
    public class TileLayer : Layer
    {
        protected TileSource m_tileSource;

        protected int m_zoom;

        protected int m_width;

        protected int m_height;

        protected int m_zone; // the UTM zone used if this in a UTM layer

        protected Single m_angle;

        protected bool m_isUTM;

        // Used to cancel the outstanding downloads
        CancellationTokenSource cts;

        // store the tile that added
        Dictionary<string, Tile> UsedDictile;

        // store the list of Tiles to get a image
        Dictionary<string, Tile> Dictiles;

        List<Tile> Listilestodown;

        // Zoom range:
        public static int MAX_ZOOM = 24;
        public static int MIN_ZOOM = 0;
        public static bool ZoomReverseWheel = true;
        public static string CachePath = $".\\Data\\Images";

        protected PointF m_center; // center of view in projected coordinates

        // directions of the spiral path (right, down, left, up)
        private static PointF[] table = new PointF[]
        {
            new PointF(1f, 0f),
            new PointF(0f, 1f),
            new PointF(-1f, 0f),
            new PointF(0f, -1f)
        };

        protected bool m_viewChanged;

        protected bool m_scrollWrapEnabled;

        public TileSource TileSource
        {
            get{ return m_tileSource; }
            set { m_tileSource = value; }
        }

        // Gets or sets whether to use a UTM map projection.
        // Provides a conveninet wrapper around the m_isUTM member.
        public int UTMZone
        {
            get{ return m_zone; }
            set  {
                m_zone = value;
                m_isUTM = (value > 0);
            }
        }

        // Gets or sets the rotation angle of the view.
        public float Angle
        {
            get { return m_angle; }
            set { m_angle = value; }
        }

        // Get the minimum zoom level
        public int MinZoom
        {
            get { return m_tileSource.MinZoom; }
        }

        // Get the maximum zoom level
        public int MaxZoom
        {
            get { return m_tileSource.MaxZoom; }
        }

        // Constructor.
        public TileLayer(Viewer viewer, int UTMZone, int id, bool isView3D = false) : base(id)
        {
            if (DebugHelper.DebugMode)
                DebugHelper.WriteLine("TileLayer::TileLayer");
            // The flag is set again from the zone two lines below; a zone of 0 or less means web
            // Mercator.
            m_isUTM = true;
            m_viewer = viewer;
            m_isView3D = isView3D;
            m_width = viewer.Viewport.Width;
            m_height = viewer.Viewport.Height;
            m_zone = UTMZone;
            m_isUTM = (UTMZone > 0);
            
            SetTileSource(TileSourceType.ESRI_Imagery);

            UsedDictile = new Dictionary<string, Tile>();
            Listilestodown = new List<Tile>();
            Dictiles = new Dictionary<string, Tile>();
            // The primary zone is only set for a UTM layer, so a non-UTM layer keeps the
            // transformer's own zone.
            if (m_isUTM)
                m_coordtran.PrimaryZone = m_zone;

            InitContexMenu();
        }

        public void SetTileSource(TileSourceType id)
        {
            switch(id)
            {
                case TileSourceType.ESRI_Imagery:
                default:
                    m_tileSource = new EsriTileSource.Imagery();
                    break;
                case TileSourceType.ESRI_Ocean:
                    m_tileSource = new EsriTileSource.Ocean();
                    break;
                case TileSourceType.ESRI_Street:
                    m_tileSource = new EsriTileSource.Street();
                    break;
                case TileSourceType.ESRI_Terrain:
                    m_tileSource = new EsriTileSource.Terrain();
                    break;
                case TileSourceType.ESRI_Topo:
                    m_tileSource = new EsriTileSource.Topo();
                    break;
                case TileSourceType.OSM_Carto:
                    m_tileSource = new OsmTileSource.Mapnik();
                    break;
                case TileSourceType.OSM_Transport:
                    m_tileSource = new OsmTileSource.TransportMap(); 
                    break;
            }
        }

        // Set a new map view center and zoom level.
        // If the zoom level is different, the display is cleared.
        // Next the tiles missing from the cache are downloaded.
        public void UpdateView(PointF _center, int _zoom, int zone)
        {
            // Pending downloads are cancelled and the queue emptied first, so tiles from the old
            // view are not fetched after the view moves.
            cancelOutstandingJobs();

            // Only a zoom change drops the loaded tile images; a pan keeps them cached in
            // UsedDictile.
            if (m_zoom != _zoom)
            {
                Dictiles.Clear();
                Clearlisttile(); // clear the information on the image
            }

            m_center = _center;
            m_zoom = _zoom;
            m_zone = zone;
            m_coordtran.PrimaryZone = m_zone;

            // Centre, zoom and zone are stored even while hidden, so the view is current when the
            // layer is shown again.
            if (!m_visible) return;
            UpdateTiles();
            DownloadTiles();
        }

        // Set a new map view center and update the list of visible tiles.
        public void UpdateView(PointF _center)
        {
            // This overload does not cancel or start downloads; tiles it adds to the queue wait
            // for the next call that runs DownloadTiles.
            m_center = _center;

            if (!m_visible) return;
            UpdateTiles();
        }

        // Update the current view
        public void UpdateView()
        {
            cancelOutstandingJobs();

            // update the list of tiles to display
            Dictiles.Clear();
            UpdateTiles();
            DownloadTiles();
        }

        public override void ReDraw()
        {
            base.ReDraw();
        }

        // Draws the visible tiles from the cache.
        public void Draw()
        {
            if (!m_visible) return;
            DrawTiles();
        }

        public void Clearlisttile()
        {
            // Images of every tile ever used are freed, not just the visible ones, because a zoom
            // change makes all of them stale.
            foreach (var key in UsedDictile) // foreach all the images of tiles
            {
                Tile t = UsedDictile[key.Key];
                if (t != null)
                {
                    t.DeleteImage(); // delete all the images
                }
            }
            UsedDictile.Clear();
        }

        public void DrawTiles()
        {
            // exit if the tiles can not be used because the zoom level is too small or too large
            if (m_zoom < m_tileSource.MinZoom || m_zoom > m_tileSource.MaxZoom)
                return;

            foreach (var key in Dictiles) // foreach all the images of tiles
            {
                Tile t = Dictiles[key.Key];
                if (t != null)
                {
                    t.Draw();
                }
            }
        }

        public void UpdateTiles()
        {
          // exit if the tiles can not be used because the zoom level is too small or too large
          if ((m_zoom < m_tileSource.MinZoom || m_zoom > m_tileSource.MaxZoom))
          {
            // remove the tiles from the dictionary
            UsedDictile.Clear();
            // remobe the tiles which will be downloaded
            Listilestodown.Clear();
            return;
          }

          int NumUserdtile = UsedDictile.Count(); // number of tiles used
          int dir = 0; // up
          int tilesizeLoaded = m_tileSource.TileSize; // tile size

          // Integer division and remainder split the projected centre into a tile index and a
          // pixel offset inside that tile. Example with 256-pixel tiles: X 1000 gives tile 3,
          // offset 232.
          int tileX = (int)(m_center.X / tilesizeLoaded); // tile x coordinate
          int tileY = (int)(m_center.Y / tilesizeLoaded); // tile y coordinate
          int offsetX = (int)(m_center.X % tilesizeLoaded); // offset in x axis
          int offsetY = (int)(m_center.Y % tilesizeLoaded); // offset in y axis


          int viewSizeX = m_viewer.Viewport.Width; // width of the view
          int viewSizeY = m_viewer.Viewport.Height; // height of the view
          int viewX = viewSizeX / 2; // x position = center of the image
          int viewY = viewSizeY / 2; // y position = center of the image

          Tile t = new Tile(m_tileSource, tileX, tileY, m_zoom);

          // convert world coordinate of the focus tile to UTM coordinate
          ConvertXYtoUTM(tileX, tileY, m_zoom, t);

          // convert UTM coordinate to screen coordinate
          PointF ScreenBotOr = m_viewer.WorldToScreen(new Point3D(t.Bounds[0] * m_viewer.Scale.X, t.Bounds[1] * m_viewer.Scale.Y, 0));
          PointF ScreenTopLe = m_viewer.WorldToScreen(new Point3D(t.Bounds[2] * m_viewer.Scale.X, t.Bounds[3] * m_viewer.Scale.Y, 0));

          // factor of tile zoom (tile size)
          float fdistileX = ScreenTopLe.X - ScreenBotOr.X;
          float fdistileY = ScreenTopLe.Y - ScreenBotOr.Y;

          // position on screen X coordinate for first tileX, tileY
          float posX = ScreenBotOr.X;
          // position on screen Y coordinate for first tileX, tileY
          float posY = ScreenBotOr.Y;

          // coordinate of the tile in UTM
          int start_X = offsetX;
          int start_Y = offsetY;
          int stoptileX = tilesizeLoaded - offsetX;
          int stoptileY = tilesizeLoaded - offsetY;

          bool boolstart = start_X < stoptileX;

          // determine the direction of iteration according to the position of the focus tile
          dir = start_Y < stoptileY ? boolstart ? 2 : 3 : boolstart ? 1 : 0; 

          // factor of tile zoom level (tile size) when draw view 3D
          float fixselectordSpanX = -fdistileX;
          float fixselectordSpanY = -fdistileY;

          // size of the screen
          float width = viewSizeX;
          float height = viewSizeY;

          // draw view 3D (rotate, screenshot)
          if (m_angle != 0)
          {
            // choose the size of the screen
            int max_widthorheight = viewSizeX > viewSizeY ? viewSizeX : viewSizeY; // choose the longest edge of the screen

            // galculate size of square which can fit the screen when rotate
            width = max_widthorheight * 1.3f;
            height = max_widthorheight * 1.3f;

            // calculate the position of the tile
            fixselectordSpanX = -width * 0.55f;
            fixselectordSpanY = -height * 0.55f;
          }

          // size of map based on the zoom level
          int maxxytilenum = (1 << m_zoom);

          // initi boolean to determine if you need to continue drawing the tiles (at the zones with small distirbute of tiles)
          bool isDisplay = true;
          // initi number of tiles which are drawn while looping 
          int numberDrawn = 0;

          int sizetable = 0;
          // The spiral stops after a full round of four runs in which no tile fell inside the
          // screen bounds, so the loop ends once every ring is off screen.
          while (isDisplay)
          {
            isDisplay = false;
            // loop in a spiral path to draw tiles (++, -+, --, +-)
            for (int regionScreen = 0; regionScreen < 4; regionScreen++)
            {
              // The run length grows by one every second turn, so the walk traces runs of
              // 1,1,2,2,3,3... tiles and covers rings around the centre tile outward.
              if (regionScreen % 2 == 0)
                numberDrawn += 1;

              for (int nbiteration = 0; nbiteration < numberDrawn; nbiteration++)
              {
                // check if we have to draw that tile
                if ((fixselectordSpanX <= posX && posX <= width) &&
                    (fixselectordSpanY <= posY && posY <= height))
                {
                  // draw the tile when scroll
                  if (m_scrollWrapEnabled)
                  {
                    // Wraps negative and out-of-range column numbers into 0..2^zoom-1. Example at
                    // zoom 2 (4 columns): tileX -1 gives (-1 % 4 + 4) % 4 = 3.
                    int tilexwrap = (tileX % maxxytilenum + maxxytilenum) % maxxytilenum;
                    getTile(tilexwrap, tileY, m_zoom, fdistileX, fdistileY, posX, posY);
                  }
                  // draw the tile when click and drag map (no scroll)
                  else
                  {
                    getTile(tileX, tileY, m_zoom, fdistileX, fdistileY, posX, posY);
                  }
                  isDisplay = true; // draw the tile (may not exist in pripheral of the image)
                }

                PointF dX = table[dir];
                // go to the next position
                posX += dX.X * fdistileX;
                posY += dX.Y * fdistileY;

                // Increment to the next tile and continue
                tileX += (int)dX.X;
                tileY += (int)dX.Y;
              }
              dir = (dir + 1) % table.Length;
            }
          }
          
          // The full map width in pixels at this zoom. Example: 256-pixel tiles at zoom 3 give 256
          // << 3 = 2048.
          sizetable = tilesizeLoaded << m_zoom;

          if (m_scrollWrapEnabled)
          {
            // With wrapping on, the centre is kept within one map width so it does not grow
            // without bound while scrolling.
            m_center.X = m_center.X % sizetable; // position of the center x
          }
        }

        // get the tiles at the defined position, if the tiles are not loaded -> add to the list to download
        public Tile getTile(int tilex, int tiley, int zoom, float disX, float disY, float posX, float posY)
        {
          int maxxytilenum = (1 << zoom);
          // Rows and columns outside 0..2^zoom-1 do not exist at this zoom, so nothing is cached
          // or queued and null is returned; callers here ignore the result.
          if (tilex < 0 || tilex >= maxxytilenum || tiley < 0 || tiley >= maxxytilenum)
          {
            return null;
          }
          // find the tile in dictionary
          Tile Maptile;
          string tileNameKey = Tile.getTileKey(m_tileSource, tilex, tiley, zoom);
          // A tile already in UsedDictile is reused and only its placement is recomputed, so its
          // loaded image survives a pan.
          if (UsedDictile.ContainsKey(tileNameKey))
          {
            // get the tile information -> the list of display tiles
            Maptile = UsedDictile[tileNameKey];
            // convert pixel to UTM coordinate
            ConvertPixeltoUTM(posX, posY, disX, disY, Maptile);
          }
          else
          {
            Maptile = new Tile(m_tileSource, tilex, tiley, zoom);
            ConvertPixeltoUTM(posX, posY, disX, disY, Maptile);
            UsedDictile.Add(tileNameKey, Maptile);
          }
          if (!Dictiles.ContainsKey(tileNameKey))
          {
            Dictiles.Add(tileNameKey, Maptile);
          }
          // if the tile is not loaded, add to the list to download
          if (!Maptile.IsLoaded)
          {
            // determine the extension file name
            string extension = !string.IsNullOrEmpty(m_tileSource.Extension) ? m_tileSource.Extension : m_tileSource.FileExtension;
            // set path of the image in cache
            Maptile.FileName = Path.ChangeExtension(Path.Combine(CachePath, tileNameKey), extension); // foler + tile name 
            string foldertile = Path.GetDirectoryName(Maptile.FileName);
            // The cache folder is created before any download writes into it, since File.Open with
            // FileMode.Create does not create folders.
            if (!Directory.Exists(foldertile)) // if not exist (maybe tile was deleted before)
              Directory.CreateDirectory(foldertile); // create one
            // if exist the file
            if (File.Exists(Maptile.FileName))
              Maptile.loadImage(Maptile.FileName); // load image (image will be displayed when there is one)
            // if not loaded and not the list to download -> add to the list
            if (!Maptile.IsLoaded && !Listilestodown.Contains(Maptile))
              Listilestodown.Add(Maptile);
          }
          return Maptile;
        }

        //convert pixel to world coordinate -> UTM 
        public void ConvertPixeltoUTM(float posX, float posY, float disX, float disY, Tile tile)
        {
          // convert pixel to UTM coordinate
          PointF ptOr = new PointF(posX, posY);
          PointF ptEn = new PointF(posX + disX, posY + disY);

          Point3D a = m_viewer.ScreenToWorld(ptOr);
          Point3D b = m_viewer.ScreenToWorld(ptEn);
          // read the utm coordinate
          double leftUTMX = a.X, leftUTMY = a.Y, rightUTMX = b.X, rightUTMY = b.Y;
          // save to tile class to get information when draw tile
          tile.AssignCoordinate(leftUTMX, leftUTMY, rightUTMX, rightUTMY);
        }

        // convert a tile from XY to Pseudo-web mape UTM coordinate
        public void ConvertXYtoUTM(int m_xtile, int m_ytile, int m_zoom, Tile tile)
        {
          // Tile corners use a fixed 256-pixel tile regardless of the source's TileSize.
          float mapLeftX = OsmMercator.xToLon(m_xtile * 256, m_zoom);
          float mapTopY = OsmMercator.yToLat(m_ytile * 256, m_zoom);
          float mapRightX = OsmMercator.xToLon((m_xtile + 1) * 256, m_zoom);
          float mapBottomY = OsmMercator.yToLat((m_ytile + 1) * 256, m_zoom);
          double leftUTMX, rightUTMX, leftUTMY, rightUTMY;
          // if the tile is UTM -> convert tile of the screen Pseudo-mercator to UTM
          if (m_isUTM)
          { // convert tile Pseudo_mercator to UTM 
            m_coordtran.Primary.Project(mapLeftX, mapTopY, out leftUTMX, out leftUTMY);
            m_coordtran.Primary.Project(mapRightX, mapBottomY, out rightUTMX, out rightUTMY);
          }
          else // else tile of the screen is pseudo-mercator (because this tile get information directly from the server)
          {
            leftUTMX = mapLeftX;
            leftUTMY = mapTopY;
            rightUTMX = mapRightX;
            rightUTMY = mapBottomY;
          }
          // save to tile class to get information when draw tile
          tile.AssignCoordinate(leftUTMX, leftUTMY, rightUTMX, rightUTMY);
        }

        // Cancel all outstanding tile downloads.
        public void  cancelOutstandingJobs()
        {
            if (cts != null)
                cts.Cancel();
            Listilestodown.Clear();   
        }

        // Download and add to cache all missing tiles.
        public async void DownloadTiles()
        {
            if (Listilestodown.Count > 0)
            {
                // A new token source is made for each batch, so cancelOutstandingJobs affects only
                // the batch in progress.
                CancellationTokenSource source = new CancellationTokenSource();
                cts = source;

                // Cancellation and any download failure are both caught here, because an exception
                // escaping an async void method cannot be caught by the caller.
                try
                {
                    await HandleDownloadAsync(source.Token);
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception)
                {
                }
                // Cleared so a later cancel does not act on a finished batch.
                if (cts == source)
                    cts = null;
            }
        }

        // Async function to download missing tiles.
        private async Task HandleDownloadAsync(CancellationToken ct)
        {
            // TLS 1.2 is set process-wide before each batch because the tile servers are reached
            // over HTTPS.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Create an HTTP client object
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue
                    (new System.Net.Http.Headers.ProductHeaderValue("EVRALIXContentDownloader", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString())) {});

                // Iterate through the download list.
                foreach (Tile t in Listilestodown.ToList())
                {
                    // Checked between tiles so a cancel stops the batch without starting another
                    // request.
                    if (ct.IsCancellationRequested)
                        break;

                    // download a tile
                    try
                    {
                        await TileDownloadAsync(t, client, ct);
                    }
                    catch (Exception ex) when (!ct.IsCancellationRequested)
                    {
                        if (DebugHelper.DebugMode)
                            DebugHelper.WriteLine("TileLayer::HandleDownloadAsync " + ex.Message);
                        continue;
                    }
                    t.Draw();
                }
            }
        }

        // Helper method to download a single tile.
        private async Task<bool> TileDownloadAsync(Tile tile, HttpClient client, CancellationToken ct)
        {
            // Get the URL for the specified tile
            string uri = tile.getUrl();
            string localPath = tile.FileName;

            using (System.Net.Http.HttpResponseMessage message = await client.GetAsync(uri, ct))
            {
                // download the tile from the server
                if (message.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (System.IO.Stream input = await message.Content.ReadAsStreamAsync())
                    {
                        // The file is written first, then the stream is rewound where possible so
                        // the same bytes can be decoded into the image.
                        using (Stream output = File.Open(localPath, FileMode.Create))
                            await input.CopyToAsync(output);
                        if (input.CanSeek)
                            input.Position = 0;
                        using (Image image = Image.FromStream(input))
                        {
                            // The image is copied into a new Bitmap so it does not depend on the
                            // response stream that is disposed next.
                            tile.setImage(new Bitmap(image));
                        }
                        tile.IsLoaded = true;
                    }
                    // Listeners are told to repaint after each tile arrives, not just once the
                    // batch ends.
                    if (Invalidated != null)
                        Invalidated(this, null);
                }
            }
            return true;
        }

        //Evennement
        public EventHandler Moved;
        public EventHandler Zoomed;
        public EventHandler Invalidated;

        #region Context Menu

        // Initialise the context menu and return it.
        // Each child class wants to populate this with items and handlers of its own.
        public override ContextMenu InitContexMenu()
        {
            // Set the standard menu items
            m_menu = new ContextMenu();
            AddMenuItem("Change tile source...", new System.EventHandler(ChangePropertiesClick));
            AddMenuItem("Zoom level", new System.EventHandler(ZoomLevelClick));
            return (m_menu);
        }

        // The context menu handler for the change tile source menu item click.
        public override void ChangePropertiesClick(System.Object sender, System.EventArgs e)
        {
            frmBackgroundSettings f = new frmBackgroundSettings(this);
            f.ShowDialog();

            if (f.DialogResult == DialogResult.OK)
            {
                IsReDrawn = false;
                m_manager.RefreshData();
                OnPropertiesChanged(this, e);
            }
        }

        // The context menu handler for the change zoom level
        public void ZoomLevelClick(System.Object sender, System.EventArgs e)
        {
            MessageBox.Show("Source: " + m_tileSource.ToString() + "\n" +
                string.Format("Zoom level = {0}\nRange = [{1},{2}]\nZone = {3}\nWidth = {4}\nHeight = {5}\nCenterX = {6:F2}\nCenterY = {7:F2}",
                              m_zoom,
                              m_tileSource.MinZoom,
                              m_tileSource.MaxZoom,
                              m_zone,
                              m_width,
                              m_height,
                              m_center.X,
                              m_center.Y)
                    );
        }
        #endregion

        #region load and save files

        // display information of current Tile layer
        public override String GetInfo()
        {
            return String.Format("   Tile Source: {0}",
                                   m_tileSource.ToString());
        }

        // Writes the layer settings to the ini file.
        // Overrides the base class method.
        public override void WriteIniFile(StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section); // write current visible
            fo.WriteLine("Type={0}", LayerType.Online);
            fo.WriteLine("Name={0}", Name); // name
            // The source is stored as its numeric id; SetTileSource maps unknown ids to ESRI
            // imagery on reading.
            fo.WriteLine("Tile Source={0}", (int)m_tileSource.Id);
            fo.WriteLine("UTM={0}", m_isUTM); // UTM or slippy tile
            fo.WriteLine("Zone={0}", m_zone); // UTM zone 
            fo.WriteLine("Visible={0}", m_visible); // current visible
            fo.WriteLine("Angle={0}", m_angle);
        }

        // Override the base class read function to read the values required
        // by this class.
        public override void ReadIniFile(IniFile fi, string Section)
        {
            base.ReadIniFile(fi, Section); // read current visible

            Name = fi.ReadString(Section, "Name", "");
            // An unreadable tile source id leaves the current source in place instead of aborting
            // the read.
            try
            {
                int id = fi.ReadInteger(Section, "Tile Source", 0);
                this.SetTileSource((TileSourceType)id);
            }
            catch { }
            // These keys default to not UTM and zone 0, while ReadSection defaults UTM to true.
            m_isUTM = fi.ReadBoolean(Section, "UTM", false);
            m_zone = fi.ReadInteger(Section, "Zone", 0);
            m_visible = fi.ReadBoolean(Section, "Visible", false);
            m_angle = (float)fi.ReadFloat(Section, "Angle", 0);
            this.ReDraw();
        }

        public override void WriteSection(string FileName, string Section)
        {
            IniFile fi = new IniFile(FileName);
            fi.WriteString(Section, "Type", "Online");
            fi.WriteString(Section, "Name", Name); // name
            fi.WriteInteger(Section, "Tile Source", (int)m_tileSource.Id);
            fi.WriteBoolean(Section, "UTM", m_isUTM); // UTM or slippy tile
            fi.WriteInteger(Section, "Zone", m_zone); // UTM zone
            fi.Flush(); // write to file
        }

        public override void ReadSection(string FileName, string Section)
        {
            IniFile fi = new IniFile(FileName);
            base.ReadIniFile(fi, Section); // read current visible
            Name = fi.ReadString(Section, "Name", "");
            int id = fi.ReadInteger(Section, "Tile Source", 0);
            this.SetTileSource((TileSourceType)id);
            m_isUTM = fi.ReadBoolean(Section, "UTM", true);
            m_zone = fi.ReadInteger(Section, "Zone", 0);
            fi = null; // free fi
        }
        #endregion

        #region Serialization

        // Create a new tile layer from a JSON string
        public static TileLayer FromJSON(Viewer viewer, JObject obj)
        {
            int i = 0;

            // The layer is built without a zone first, so the JSON values below override the
            // defaults.
            TileLayer l = new TileLayer(viewer, 0, 0);
            l.Type = LayerType.Online;

            if (obj.ContainsKey("Name"))
            {
                l.Name = obj["Name"].ToString();
            }
            if (obj.ContainsKey("Tile Source"))
            {
                int id;
                if (Int32.TryParse(obj["Tile Source"].ToString(), out id))
                {
                    l.SetTileSource((TileSourceType)id);
                }
            }
            if (obj.ContainsKey("UTM"))
            {
                // UTM is stored as 1 or 0; any other number turns it off.
                if (Int32.TryParse(obj["UTM"].ToString(), out i)) { l.m_isUTM = (i == 1); }
            }
            if (obj.ContainsKey("Zone"))
            {
                // Going through UTMZone, so m_isUTM becomes true exactly when the zone is
                // positive, overriding the UTM key.
                if (Int32.TryParse(obj["Zone"].ToString(), out i)) { l.UTMZone = i; }
            }
            return l;
        }

        public JObject ToJSON()
        {
            JObject obj = new JObject();
            obj["Name"] = Name;
            obj["Type"] = "Online";
            obj["Tile Source"] = (int)m_tileSource.Id;
            obj["UTM"] = m_isUTM == true ? 1 : 0;
            obj["Zone"] = m_zone;
            obj["Bounds"] = m_bounds.ToJSON();
            return obj;
        }
        #endregion
    }
}
