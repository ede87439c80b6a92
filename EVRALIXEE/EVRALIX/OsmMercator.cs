/*
 * Converts between latitude/longitude and Web Mercator pixel coordinates for square tiles,
 * measures great-circle distance, and picks a center and zoom that fit a bounding box into a view.
 * All methods are static and share one static tile size. The int constructor overwrites that size
 * for every caller. Pixel conversions scale by getMaxPixels, the world width at a zoom.
 * BestMapView unprojects UTM bounds when a zone is given, compares degrees per pixel on both axes,
 * and returns the center as pixel coordinates from lonToX and latToY.
 */
using System;
using System.Linq;

namespace EVRALIX
{
    public class OsmMercator
    {
        public static int DEFAUL_TILE_SIZE = 256;
        public static double MAX_LAT = 85.05112877980659;
        public static double MIN_LAT = -85.05112877980659;
        public static double EARTH_RADIUS = 6378137;
        public static OsmMercator MERCATOR_256 = new OsmMercator();

        /// <summary>
        /// Static, so constructing an OsmMercator with a size changes the result of every method,
        /// including calls reached through MERCATOR_256.
        /// </summary>
        static long tileSize = DEFAUL_TILE_SIZE;

        public OsmMercator()
        {
        }
        public OsmMercator(int _tileSize)
        {
            tileSize = _tileSize;
        }

        /// <summary>
        /// Pixels per radian of longitude, the world width over 2π; with 256-pixel tiles at zoom 0
        /// this is about 40.74.
        /// </summary>
        public static double radius(int aZoomlevel)
        {
            //should be radius in _pixels_
            return tileSize * (1 << (aZoomlevel))/(2*Math.PI);
        }
        /// <summary>
        /// World width and height in pixels, tileSize times 2^zoom; the shift is done in int, so
        /// zoom 0 to 30 give that power of two.
        /// </summary>
        public static long getMaxPixels(int aZoomlevel)
        {
            return tileSize * (1 << (aZoomlevel));
        }

        public static long falseEasting(int aZoomlevel)
        {
            return (getMaxPixels(aZoomlevel) / 2);
        }
        /// <summary>
        /// Adding this to a pixel y puts the equator at zero; it is -128 at zoom 0 with 256-pixel
        /// tiles.
        /// </summary>
        public static long falseNorthing(int aZoomlevel)
        {
            return -1 * (getMaxPixels(aZoomlevel) / 2);
        }
        /// <summary>
        /// Both pixel points pass through yToLat and xToLon first, so the distance carries float
        /// precision.
        /// </summary>
        public static double getDistance(long x1, long y1, long x2, long y2, int zoomLevel)
        {
            float aLat1 = yToLat(y1, zoomLevel);
            float aLon1 = xToLon(x1, zoomLevel);
            float aLat2 = yToLat(y2, zoomLevel);
            float aLon2 = xToLon(x2, zoomLevel);
            return getDistance(aLat1, aLon1, aLat2, aLon2);
        }
        public static double getDistance(float la1, float lo1, float la2, float lo2)
        {
            double p1X = toRadians(la1);
            double p1Y = toRadians(lo1);
            double p2X = toRadians(la2);
            double p2Y = toRadians(lo2);
            // Spherical law of cosines; rounding can push the sum just past 1 for nearly equal
            // points, and the clamp keeps Acos from returning NaN.
            double distance = Math.Acos(Math.Max(-1.0, Math.Min(1.0, Math.Sin(p1X) * Math.Sin(p2X) +
                    Math.Cos(p1X) * Math.Cos(p2X) * Math.Cos((p2Y - p1Y)))));
            return EARTH_RADIUS * distance; // Distance in Meters
        }
        public static double lonToX(double aLongitude, int aZoomlevel)
        {
            long maxPixels = getMaxPixels(aZoomlevel);
            // Linear in longitude: 0 degrees at zoom 0 maps to 256*180/360 = 128; only the upper
            // end is capped.
            return Math.Min(maxPixels * (aLongitude + 180) / 360, maxPixels);
        }
        public static float latToY(float aLat, int aZoomlevel)
        {
            // Clamping keeps sinLatitude below 1; at ±90 degrees the log below would divide by
            // zero.
            if (aLat < MIN_LAT)
            {
                aLat = (float)MIN_LAT;
            }
            else if (aLat > MAX_LAT)
            {
                aLat = (float) MAX_LAT;
            }
            double sinLatitude = Math.Sin(toRadians(aLat));
            double latitudeY = Math.Log((1 + sinLatitude) / (1 - sinLatitude));
            double maxPixels = getMaxPixels(aZoomlevel);
            // Latitude 0 gives log(1) = 0 and y = maxPixels/2; the result is capped at maxPixels -
            // 1.
            return (float)Math.Min(maxPixels * (0.5 - latitudeY / (4 * Math.PI)), (maxPixels - 1));
        }
        public static float xToLon(long aX, int aZoomlevel)
        {
            return (float)(360d * aX / getMaxPixels(aZoomlevel) - 180d);
        }
        public static float yToLat(long aY, int aZoomlevel)
        {
            // Inverse of latToY: y = 0 at zoom 0 gives exponent π and atan(e^π) ≈ 1.528, so -85.05
            // degrees, which the sign flip below makes 85.05.
            float aLat = (float) (Math.PI / 2 - 2 * Math.Atan(Math.Exp(-1.0 * (aY + falseNorthing(aZoomlevel)) / radius(aZoomlevel))));
            return -1f * toDegrees(aLat);
        }
        public static float toRadians(float value)
        {
            return (float)(value * Math.PI /180.0);
        }

        public static float toDegrees(float value)
        {
            return (float)(value * 180f / Math.PI);
        }
        /// <summary>
        /// 根据当前用于显示的图片的大小 图片的UTM范围 估算中心经纬度和显示级别
        /// </summary>
        /// <param name="bound_XY">数据在UTM坐标系下的Bounding</param>
        /// <param name="mapWidth">地图显示区域的大小 像素值</param>
        /// <param name="mapHeight">地图显示区域的大小 像素值</param>
        /// <param name="UTMZone">数据的UTM分带信息</param>
        /// <param name="padding">预留的边界大小 </param>
        /// <param name="tileSize">显示用的tile的大小 像素值</param>
        /// <param name="centerLat">最佳视角中心纬度</param>
        /// <param name="centerLon">最佳视角中心经度</param>
        /// <param name="zoom">最佳视角级别相对于屏幕中心点</param>
        public static void BestMapView(double[] bound_XY, double mapWidth, double mapHeight, int UTMZone, int padding, int tileSize,
            out double centerLat, out double centerLon, out int zoom)
        {
            double[] bound_lat_lon = new double[4];
            // Fewer than four values yields the fallback center 0,0 and zoom 1.
            if (bound_XY == null || bound_XY.Length < 4)
            {
                centerLat = 0;
                centerLon = 0;
                zoom = 1;
                return;
            }
            // Zone 0 means the bounds are already degrees; either way slots 0 and 2 are then read
            // as longitudes and 1 and 3 as latitudes.
            if (UTMZone != 0)
            {
                Projection projection = new Projection() { Zone = UTMZone };
                projection.Unproject(bound_XY[0], bound_XY[1], out bound_lat_lon[0], out bound_lat_lon[1]);
                projection.Unproject(bound_XY[2], bound_XY[3], out bound_lat_lon[2], out bound_lat_lon[3]);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    bound_lat_lon[i] = bound_XY[i];
                }
            }

            double dLon;
            // An east edge not above the west edge is taken as crossing ±180: west 170, east -170
            // gives dLon 20 and center (0 + 360) % 360 - 180 = -180. Equal edges give a 360-degree
            // span.
            if (bound_lat_lon[2] > bound_lat_lon[0])
            {
                dLon = bound_lat_lon[2] - bound_lat_lon[0];
                centerLon = (bound_lat_lon[2] + bound_lat_lon[0]) / 2;
            }
            else
            {
                dLon = 360 - (bound_lat_lon[0] - bound_lat_lon[2]);
                centerLon = ((bound_lat_lon[2] + bound_lat_lon[0]) / 2 + 360) % 360 - 180;
            }
            // ln((sin φ + 1)/cos φ) is the Mercator ordinate of a latitude; averaging the two and
            // mapping back with atan(sinh) centers the view in projected space rather than in
            // degrees.
            double westSine = Math.Log((Math.Sin(bound_lat_lon[1] * Math.PI / 180) + 1) / Math.Cos(bound_lat_lon[1] * Math.PI / 180));
            double eastSine =  Math.Log((Math.Sin(bound_lat_lon[3] * Math.PI / 180) + 1) / Math.Cos(bound_lat_lon[3] * Math.PI / 180));
            double dSin = (eastSine + westSine) / 2;
            centerLat = Math.Atan(Math.Sinh(dSin)) * 180 / Math.PI;
            // Degrees of longitude per pixel across the width left after padding on both sides.
            double z0 = dLon / ((mapWidth - padding * 2));
            double y0 = Math.Log(Math.Tan(Math.PI * (0.25 + centerLat / 360)));
            double y1 = Math.Log(Math.Tan(Math.PI * (0.25 + bound_lat_lon[3] / 360)));
            // Scale 2^zoom at which the span from the center to the slot-3 latitude fills half the
            // height minus padding; tileZ turns it into degrees per pixel so both axes compare.
            double z1 = (mapHeight * 0.5 - padding) / (tileSize / (2 * Math.PI) * (y1 - y0));

            double tileZ = 360 / (z1 * tileSize);
            // The larger degrees per pixel marks the tighter axis; dLon 90 on 512 pixels without
            // padding gives 0.1758 and log2(360/(0.1758*256)) = 3. Rounding to nearest can pick a
            // level past the fit.
            double numberZ = Math.Max(z0, tileZ);
            double ptZ = Math.Log(360 / (numberZ * tileSize), 2);
            zoom = (int)Math.Round(ptZ);
            // The out values become pixel y and x at the chosen zoom, scaled by the shared static
            // tile size, not the tileSize parameter.
            centerLat =  OsmMercator.latToY((float)centerLat, zoom);
            centerLon = OsmMercator.lonToX((float)centerLon, zoom);
        }
    }
}
