/*
 * Downloads queued map tiles over HTTP, saving each response body to the tile's file and giving
 * the tile a bitmap decoded from the same bytes. DownloadTiles runs one batch under a new
 * CancellationTokenSource kept in a shared field, so cancelOutstandingJobs can stop that batch and
 * empty both job collections. DownloadTilesAsync fetches tiles one at a time through a single
 * HttpClient, and results are reported only to the console.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace EVRALIX
{
    public class TileController
    {
        protected TileSource tileSource;
        /// <summary>
        /// Token source of the running batch, or null when none is running.
        /// </summary>
        CancellationTokenSource cancelSource;
        Dictionary<string, Tile> currentJobs;
        List<Tile> newJobs;
        String user_agent;

        public TileController(TileSource source, TileLayer listener)
        {
            currentJobs = new Dictionary<string, Tile>();
            newJobs = new List<Tile>();
            user_agent = HiddenStrings.CoreStrings.Get(unchecked(1004306901 + -166119206) ^ 838125937);
            tileSource = source;
        }

        public TileSource getTileSource()
        {
            return this.tileSource;
        }

        public  void cancelOutstandingJobs()
        {
            // Cancelling stops the running loop at its next check or ends an in-flight GetAsync.
            if (cancelSource != null) cancelSource.Cancel();
            this.newJobs.Clear();
            this.currentJobs.Clear();
        }

        /// <summary>
        /// Returns at once on an empty queue without creating a token source; being async void,
        /// callers cannot await it, so every exception is caught here.
        /// </summary>
        async public  void DownloadTiles()
        {
            if (newJobs.Count == 0)
            {
                return;
            }

            CancellationTokenSource source = new CancellationTokenSource();
            cancelSource = source;

            try
            {
                await DownloadTilesAsync(source.Token);
                Console.WriteLine(HiddenStrings.CoreStrings.Get(1413307526 ^ 1413227186));
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine(HiddenStrings.CoreStrings.Get(-1904949066 ^ 1251708884 ^ -991020740));
            }
            catch (Exception ex)
            {
                Console.WriteLine(HiddenStrings.CoreStrings.Get(1812863419 ^ 802984910 ^ 1137964285) + ex.Message);
            }
            // Cleared only if no later DownloadTiles call has replaced it, so a newer batch can
            // still be cancelled.
            if (cancelSource == source) cancelSource = null;
            source.Dispose();
        }

        /// <summary>
        /// DownloadFileAsync only starts the transfer, so true means it was started, not finished;
        /// ct is not used.
        /// </summary>
        async private Task<bool> DownloadTileWithWebClientAsync(Tile tile, WebClient client, CancellationToken ct)
        {
        
            bool bRet = false;

            string URL = tile.getUrl();
            string FilePath = tile.FileName;

            client.DownloadFileAsync(new Uri(URL), FilePath);
            bRet = true;

            return bRet;
        }
        async private Task<bool> DownloadTileAsync(Tile tile, HttpClient client, CancellationToken ct)
        {
            bool bRet = false;

            string URL = tile.getUrl();
            string FilePath = tile.FileName;

            // Responses other than 200 OK write no file and set no image, yet the method still
            // returns true.
            using (HttpResponseMessage response = await client.GetAsync(URL, ct))
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream contentStream = await response.Content.ReadAsStreamAsync())
                    {
                        using (Stream stream = File.Open(FilePath, FileMode.Create))
                        {
                            await contentStream.CopyToAsync(stream);
                        }
                        // Copying left the stream at its end, so it is rewound before decoding; a
                        // stream that cannot seek stays at its end.
                        if (contentStream.CanSeek) contentStream.Position = 0;
                        using (Image image = Image.FromStream(contentStream))
                        {
                            // The Bitmap copy lets the tile keep its image after the stream is
                            // disposed.
                            tile.setImage(new Bitmap(image));
                        }
                    }

                }
            }
            bRet = true;

            return bRet;

        }
        async private Task DownloadTilesAsync(CancellationToken ct)
        {
            using (HttpClient _httpClient = new HttpClient())
            {
            // Product token is a looked-up name plus the executing assembly's version, such as
            // 1.0.0.0.
            System.Net.Http.Headers.ProductInfoHeaderValue userAgent = new System.Net.Http.Headers.ProductInfoHeaderValue(HiddenStrings.CoreStrings.Get(54768780 ^ 54708796),
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            _httpClient.DefaultRequestHeaders.UserAgent.Add(userAgent);
            foreach (Tile tile in this.newJobs)
            {
                // Checked before each tile, so a cancel ends the batch without starting another
                // download.
                if (ct.IsCancellationRequested)
                {
                    break;
                }
                await DownloadTileAsync(tile, _httpClient, ct);
            }
            }
        }
    }
}
