/*
 * Holds vessel track data so it can be saved as JSON and drawn with OpenGL. A ShipTrackFile
 * carries display settings and one ShipTrackData per MMSI, each with ShipTrack runs made of
 * ShipTrackPoint samples. RoundingJsonConverter rounds t to six decimals on write, and members
 * marked JsonIgnore are left out of the JSON. ShipTrack draws its samples either as line segments
 * or as points, in both cases limited to a window of days around a given time; the line form
 * restarts at invalid samples and time gaps.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using Newtonsoft.Json;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Write-only converter that applies only to double values and rounds them before writing. For
    /// example, precision 6 writes 1.23456789 as 1.234568. Reading throws, which CanRead = false
    /// signals to the serializer.
    /// </summary>
    public class RoundingJsonConverter : JsonConverter
    {
        private int _precision;
        private MidpointRounding _rounding;

        /// <summary>
        /// The defaults are two decimals with midpoints rounded away from zero, so 0.125 is written
        /// as 0.13.
        /// </summary>
        public RoundingJsonConverter() : this(2)
        {
        }

        public RoundingJsonConverter(int precision) : this(precision, MidpointRounding.AwayFromZero)
        {
        }

        public RoundingJsonConverter(int precision, MidpointRounding rounding)
        {
            _precision = precision;
            _rounding = rounding;
        }

        public override bool CanRead
        {
            get
            {
                return false;
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(double);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The cast expects a boxed double, which is the only type CanConvert accepts.
            writer.WriteValue(Math.Round((double)value, _precision, _rounding));
        }
    }

    /// <summary>
    /// Ordering, equality and hashing all look at t alone, so two samples with the same t count as
    /// equal even when their positions differ.
    /// </summary>
    public class ShipTrackPoint : IEqualityComparer<ShipTrackPoint>, IComparer<ShipTrackPoint>, IComparable<ShipTrackPoint>
    {
        [JsonIgnore]
        public DateTime UTC { get; set; }
        
        [JsonIgnore]
        public float Lng { get; set; }

        [JsonIgnore]
        public float Lat { get; set; }

        /// <summary>
        /// The 6 is passed to the converter constructor as the precision.
        /// </summary>
        [JsonConverter(typeof(RoundingJsonConverter), 6)]
        [JsonProperty("t")]
        public double t
        {
            get { return m_t; }
            set { m_t = value; }
        }

        [JsonIgnore]
        protected double m_t;

        public double x
        {
            get { return m_x; }
            set { m_x = value; }
        }

        [JsonIgnore]
        protected double m_x;

        public double y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        [JsonIgnore]
        protected double m_y;

        /// <summary>
        /// These public fields go into the JSON under their own names. GetInfo treats n as the
        /// data-source index, s as speed in knots, c as course over ground, h as heading and d as
        /// rate of turn in degrees per second.
        /// </summary>
        public int n;
        public float s;
        public float c;
        public float h;
        public float d;
        public float o;
        public float p;

        [JsonIgnore]
        public float GT { internal get; set; }

        [JsonIgnore]
        public bool IsInterp { internal get; set; }


        /// <summary>
        /// -999 marks unknown speed, course and heading. NaN coordinates keep IsInvalid true until
        /// MoveTo or the x/y setters give the sample a position.
        /// </summary>
        public ShipTrackPoint()
        {
            n = 15;
            s = -999;
            c = -999;
            h = -999;
            p = 0.35f;
            IsInterp = false;
            x = double.NaN;
            y = double.NaN;
            Lng = float.NaN;
            Lat = float.NaN;
        }

        public bool IsInvalid()
        {
            // A coordinate counts as absent if it is NaN or the -999 sentinel.
            return double.IsNaN(x) || double.IsNaN(y) || x == -999 || y == -999;
        }
        public bool IsMissing()
        {
            return double.IsNaN(s) || double.IsNaN(c) || s == -999 || c == -999;
        }

        public Point3D AsPoint3D()
        {
            return new Point3D(x, y, 0);
        }

        public void MoveTo(double _x, double _y)
        {
            x = _x;
            y = _y;
        }

        public bool Equals(ShipTrackPoint pt1, ShipTrackPoint pt2)
        {
            return Compare(pt1, pt2) == 0;
        }

        public int Compare(ShipTrackPoint pt1, ShipTrackPoint pt2)
        {
            return pt1.CompareTo(pt2);
        }

        /// <summary>
        /// Sorts by t ascending. A NaN t compares as equal to every value, because both tests are
        /// false.
        /// </summary>
        public int CompareTo(ShipTrackPoint other)
        {
            if (t < other.t)
            {
                return -1;
            }
            else if (t > other.t)
            {
                return 1;
            }
            return 0;
        }
        #region Proximity

        /// <summary>
        /// Calculate the distance between this point and a given point.
        /// </summary>
        public double Distance(double x, double y)
        {
            // Plain Euclidean distance in the x/y plane, e.g. (3,4) against (0,0) gives 5. The
            // parameters shadow the properties, hence this.x and this.y.
            double dx = this.x - x;
            double dy = this.y - y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Determine whether this point is within tolerance of a given point.
        /// </summary>
        public bool IsCloseTo(double x, double y, float tolerance)
        {
            // The boundary is inclusive: a distance equal to the tolerance counts as close.
            return (Distance(x, y) <= tolerance);
        }

        public int GetHashCode(ShipTrackPoint pt)
        {
            // Hashing t keeps this in step with Equals, since samples with equal t hash alike.
            return pt.t.GetHashCode();
        }

        #endregion Proximity
        public string GetInfo(string info)
        {
            // The array has 17 labels, but the range check below only reaches indices 0 to 15.
            string[] msg = { "超时", "ARPA目标", "ECG目标", "AIS目标", "BEACON目标", "GPS轨迹", "ASTERIX轨迹", "钱江侦查船GPS", "L88轨迹", "ARPA1目标", "丹东发来的GPS轨迹", "机器学习推算的船舶轨迹", "ARPA轨迹", "错误", "错误", "错误", "错误" };
            DateTime gt = UTC;
            // The UTC property fills the GPS UTC slot and the raw t value fills the UTC slot. An n
            // outside 0–15 is shown as a plain number, and the caller's info text goes on the last
            // line.
            return string.Format("GPS UTC: {0}\r\nUTC: {1}\r\n经度: {2:0.00000}\r\n纬度: {3:0.00000}\r\n船速: {4:0.00}节\r\n对地航向: {5:0.0}°\r\n船首向: {6:0.0}°\r\n航向角速度: {7:0.0}°/s\r\n插值: {8}\r\n数据来源:{9} \r\n{10}",
                gt, t, x, y, s, c, h, d, IsInterp?"是":"否", n >= 0 && n < 16 ? msg[n] : n.ToString(), info);
        }
    }

    public class ShipTrack
    {
        public List<ShipTrackPoint> track { get; set; }

        public ShipTrack()
        {
            track = new List<ShipTrackPoint>();
        }

        /// <summary>
        /// gap is in minutes; pastdays and futuredays are in days and bound the display window.
        /// </summary>
        public void DrawLine(Color color, DateTime time, float gap, float pastdays, float futuredays)
        {
            ShipTrackPoint prev = null;
            GL.Color4(color);
            GL.Begin(PrimitiveType.Lines);
            foreach (var thisPoint in track)
            {
                bool inv = thisPoint.IsInvalid();
                // Ending and beginning Lines again stops any segment from crossing an invalid
                // sample or a jump larger than gap. With gap 60, samples 90 minutes apart start a
                // new run. Lines pairs consecutive vertices, so an unpaired vertex left at the
                // restart is dropped.
                if (inv || (prev != null && thisPoint.UTC.Subtract(prev.UTC).TotalMinutes > gap)) // 虚线分割
                {
                    GL.End();
                    GL.Begin(PrimitiveType.Lines);
                }
                if (!inv)
                {
                    // DateTime.MinValue switches the time filter off, so every valid sample is
                    // emitted.
                    if (time > DateTime.MinValue)
                    {
                        // days is positive for samples before time and negative for later ones.
                        // The window is inclusive: futuredays -2 and pastdays 3 keep samples from
                        // two days after time to three days before.
                        var days = time.Subtract(thisPoint.UTC).TotalDays;
                        if (days >= futuredays && days <= pastdays)
                        {
                            GL.Vertex3(thisPoint.x, thisPoint.y, 0.0);
                        }
                    }
                    else
                        GL.Vertex3(thisPoint.x, thisPoint.y, 0.0);
                }
                // prev moves on even past invalid samples, so the next gap check measures from the
                // invalid one.
                prev = thisPoint;
            }
            GL.End();
        }

        /// <summary>
        /// Uses the same window as DrawLine, but has no gap splitting and sets no colour, so the
        /// current GL colour applies.
        /// </summary>
        public void DrawPoints(DateTime time, float pastdays, float futuredays)
        {
            GL.Begin(PrimitiveType.Points);
            foreach (var thisPoint in track)
            {
                bool inv = thisPoint.IsInvalid();
                if (!inv)
                {
                    if (time > DateTime.MinValue)
                    {
                        var days = time.Subtract(thisPoint.UTC).TotalDays;
                        if (days >= futuredays && days <= pastdays)
                        {
                            GL.Vertex3(thisPoint.x, thisPoint.y, 0.0);
                        }
                    }
                    else
                        GL.Vertex3(thisPoint.x, thisPoint.y, 0.0);
                }
            }
            GL.End();
        }


        public int GetHashCode(ShipTrack trk)
        {
            // A null or empty track hashes as 0.0; otherwise the hash comes from the first
            // sample's t.
            return (trk.track != null && trk.track.Count > 0 ? trk.track[0].t : 0.0).GetHashCode();
        }
    }

    /// <summary>
    /// Groups the tracks of one vessel by mmsi. Ship is left out of the JSON.
    /// </summary>
    public class ShipTrackData
    {
        [JsonIgnore]
        public ShipInfo Ship { get; set; }

        public long mmsi { get; set; }

        public List<ShipTrack> ship_tracks { get; set; }

        public ShipTrackData()
        {
            ship_tracks = new List<ShipTrack>();
        }
    }

    /// <summary>
    /// Root JSON document. The JsonIgnore display settings are not saved, so a loaded file gets the
    /// constructor defaults for them.
    /// </summary>
    public class ShipTrackFile
    {
        public string name { get; set; }                                    // name of EFDC file
        public int utm_zone { get; set; }                                   // utm zone of points
        [JsonConverter(typeof(CustomDateTimeConverter))]
        public DateTime base_date { get; set; }                             // 参考日期

        [JsonIgnore]
        public float track_gap { get; set; }                                // gap between lines = 60 分钟
        [JsonIgnore]
        public int show_vessel { get; set; }                                // ship body = 1
        [JsonIgnore]
        public float show_past_days { get; set; }                           // past = 365
        [JsonIgnore]
        public float show_future_days { get; set; }                         // future = 365
        [JsonIgnore]
        public LineStyle past_line { get; set; }                            // past line outer
        [JsonIgnore]
        public LineStyle future_line { get; set; }                          // future line outer

        public List<ShipTrackData> all_ship_tracks { get; set; }            // ship data on all mmsi

        public ShipTrackFile()
        {
            track_gap = 60;
            show_vessel = 1;
            show_past_days = 365;
            show_future_days = 365;
            past_line = new LineStyle();
            future_line = new LineStyle();
            // Style 1 on the future line sets it apart from the past line, which keeps the
            // LineStyle default.
            future_line.style = 1;
            all_ship_tracks = new List<ShipTrackData>();
        }

        public ShipTrackFile(DateTime baseDate, int utmZone) : this()
        {
            base_date = baseDate;
            utm_zone = utmZone;
        }

        /// <summary>
        /// Copies the layer's name, date, zone and display settings, then adds one ShipTrackData
        /// for each ship in the layer's model.
        /// </summary>
        public ShipTrackFile(ShipTrackLayer layer) : this()
        {
            name = layer.Name;
            base_date = layer.BaseDate;
            utm_zone = layer.CoordTrans.PrimaryZone;
            track_gap = layer.Gap;
            show_vessel = layer.ShowVessel ? 1 : 0;
            show_past_days = layer.PastDays;
            show_future_days = layer.FutureDays;
            past_line.SetPen(layer.StylePast);
            future_line.SetPen(layer.StyleFuture);
            foreach (var ship in layer.Model.PropWash.Ships)
            {
                var data = new ShipTrackData();
                data.mmsi = ship.mmsi;
                // This assigns the ship's list reference, so the file and the model share the same
                // track list and changes to one show in the other.
                data.ship_tracks = ship.Tracks;
                all_ship_tracks.Add(data);
            }
        }

    }
}
