using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;



namespace EVRALIX
{
    /// <summary>
    /// Class for track point that holds the basic tracking data i.e. time (in seconds),
    /// longitude, latitude, X and Y (Projected X and Y coordinates in meter)
    /// </summary>
    public class TrackPoint
    {
        double _time;
        double _lon;
        double _lat;
        double _x;
        double _y;

        [JsonProperty("time")]
        [Category("Properties")]
        [Description("Time")]
        public double Time { get => _time; set => _time = value; }

        [JsonProperty("lon")]
        [Category("Properties")]
        [Description("Lon")]
        public double Lon { get => _lon; set => _lon = value; }

        [JsonProperty("lat")]
        [Category("Properties")]
        [Description("Lat")]
        public double Lat { get => _lat; set => _lat = value; }

        [JsonProperty("x")]
        [Category("Properties")]
        [Description("X")]
        public double X { get => _x; set => _x = value; }

        [JsonProperty("y")]
        [Category("Properties")]
        [Description("Y")]
        public double Y { get => _y; set => _y = value; }

        /// <summary>Constructor</summary>
        public TrackPoint()
        {
            // Lon, lat, X and Y start at -999 as an "unset" marker, while Time starts at 0.
            _lon = _lat = _x = _y = -999;
        }

    }


    /// <summary>
    /// Class that holds a track or path as series of tracking points in a list
    /// </summary>
    /// <typeparam name="T">Subclass of TrackPoint</typeparam>
    public class Track<T> where T : TrackPoint, new()
    {
        string _id;
        string _name;
        double _startTime;
        double _endTime;
        List<T> _points;


        [JsonProperty("id")]
        [Category("Properties")]
        [Description("ID")]
        public string ID { get => _id; set => _id = value; }

        [JsonProperty("name")]
        [Category("Properties")]
        [Description("Name")]
        public string Name { get => _name; set => _name = value; }

        [JsonProperty("start")]
        [Category("Properties")]
        [Description("StartTime")]
        public double StartTime { get => _startTime; set => _startTime = value; }

        [JsonProperty("end")]
        [Category("Properties")]
        [Description("EndTime")]
        public double EndTime { get => _endTime; set => _endTime = value; }

        [JsonProperty("points")]
        [Category("Properties")]
        [Description("Points")]
        public List<T> Points { get => _points; set => _points = value; }

        
        /// <summary>Constructor</summary>
        public Track()
        {
            Points = new List<T>();
        }


        /// <summary>Add a node to the track and update start and end time if needed</summary>
        /// <param name="point">Node object</param>
        public virtual void Add(T point)
        {
            Points.Add(point);
            int size = Points.Count;

            // Always true, because a point was just added.
            if (size > 0)
            {
                // StartTime takes the first point's time on the first add, and later only drops
                // to an earlier first-point time.
                if (size == 1 || StartTime > Points[0].Time)
                    StartTime = Points[0].Time;

                // EndTime takes the last point's time on the first add, and later only rises to a
                // later last-point time.
                if (size == 1 || EndTime < Points[size - 1].Time)
                    EndTime = Points[size - 1].Time;
            }
        }


        /// <summary>Project longitude-latitudes of the points to projected UTM coordinates</summary>
        /// <param name="utmZone">Target UTM zone number</param>
        public virtual void Process(int utmZone)
        {
            // Tracks with fewer than two points are neither projected nor have their times
            // updated.
            if (Points == null || Points.Count < 2)
                return;

            double xk, yk;
            Projection projection = new Projection();
            projection.Zone = utmZone;

            int count = Points.Count;
            for (int i = 0; i < count; i++)
            {
                T p = Points[i];
                projection.Project(p.Lon, p.Lat, out xk, out yk);
                p.X = xk;
                p.Y = yk;

                // StartTime and EndTime start from the first point, then StartTime can only fall
                // to an earlier point time and EndTime can only rise to a later one.
                if (i == 0 || StartTime > p.Time)
                    StartTime = p.Time;

                if (i == 0 || EndTime < p.Time)
                    EndTime = p.Time;
            }
        }


        /// <summary>Linearly interpolate line between tracking points in the track</summary>
        /// <param name="time">Query time (in seconds)</param>
        /// <returns>New node within this track</returns>
        public virtual T Interpolate(double time)
        {
            double deltaT, ratio;
            double lon, lat;
            double x, y;
            T p = null;
            int count = Points.Count;
            // Assumes points are sorted by ascending time. The first segment whose [t1, t2] holds
            // the query time wins, so a time shared by two segments takes the earlier one.
            for (int i = 0; i < count - 1; i++)
            {
                if (time >= Points[i].Time && time <= Points[i + 1].Time)
                {
                    T p1 = Points[i];
                    T p2 = Points[i + 1];
                    deltaT = p2.Time - p1.Time;
                    // Two points with the same time would divide by zero, so the midpoint is used
                    // instead. Example: t1 = 10, t2 = 20 and time 15 give a ratio of 0.5.
                    ratio = Math.Abs(deltaT) > 1E-9 ? (time - p1.Time) / deltaT : 0.5;
                    lon = p1.Lon + (p2.Lon - p1.Lon) * ratio;
                    lat = p1.Lat + (p2.Lat - p1.Lat) * ratio;
                    x = p1.X + (p2.X - p1.X) * ratio;
                    y = p1.Y + (p2.Y - p1.Y) * ratio;

                    p = new T
                    {
                        Time = time,
                        Lon = lon,
                        Lat = lat,
                        X = x,
                        Y = y
                    };
                    break;
                }
            }

            // Null when the time is outside the track's range or the track has fewer than two
            // points.
            return p;
        }


        /// <summary>Override of the base class</summary>
        /// <returns>Name of this track</returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
