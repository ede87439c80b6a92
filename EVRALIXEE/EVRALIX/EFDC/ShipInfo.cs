/*
 * Holds one vessel's particulars and its recorded tracks, and provides the editing, resampling,
 * hit-testing and OpenGL drawing that work on those tracks. Tracks is a list of ShipTrack, each
 * holding an ordered list of ShipTrackPoint whose t is a time in days, compared with hours in
 * Split and with days since a base date in GetPosition. Preparation steps repair points in place
 * (Interpolate, ComputeHeadingSpeed), repartition the list (Split, BreakTrack, Clean) and restore
 * order (Sort). Shape builds a five-vertex hull outline that Draw, Draw3D and IsInside share. Only
 * the public fields not marked JsonIgnore are serialized.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// JSON date converter that formats and parses dates with StringConstants.FormatDateTime
    /// instead of the ISO pattern used by its base class.
    /// </summary>
    public class CustomDateTimeConverter : IsoDateTimeConverter
    {
        public CustomDateTimeConverter() : base()
        {
            DateTimeFormat = StringConstants.FormatDateTime;
        }


    }

    /// <summary>
    /// One vessel: the serialized particulars first, then the runtime track data and drawing state.
    /// Several editing methods change Tracks and its points in place, so other holders of the same
    /// ShipTrack objects see the changes.
    /// </summary>
    public class ShipInfo
    {
        //------------------------ Properties ------------------
        public long mmsi; // ship ID from Automatic Identification System (AIS)
        public string IMO;  // The IMO number consists of a 7-digit identifier. It’s a 'permanent ship ID'.
        public string USCG; // The U.S. Coast Guard (USCG) is responsible for enforcing vessel safety and security regulations in U.S. ports and waterways.
        public string name;
        public string call_sign;       // ship.call_sign 
        public string type;            // ship.type 
        public string year_built;      // ship.year_built
        public float length;           // ship.length
        public float beam;             // ship.beam
        public float hull_depth;       // ship.hull_depth 
        public float gross_tonnage;    // ship.gross_tonnage 
        public float net_tonnage;      // ship.net_tonnage 
        public float max_rps;          // ship.max_rps
        public float max_power;        // ship.max_power 
        public float max_draft;        // ship.max_draft
        public float min_draft;        // ship.min_draft
        public float ais_to_stern;     // ship.ais_to_stern
        public float dist_from_stern;  // ship.dist_from_stern 
        public float dist_between_props; // ship.dist_between_props
        public float prop_offset;      // ship.prop_offset 
        public int num_props;        // ship.num_props 
        public int num_blades;       // ship.num_blades 
        public float ducted;           // ship.ducted 
        public float thrust_coeff;     // ship.thrust_coeff
        public float prop_diam;        // ship.prop_diam 
        public float prop_hub_diam;    // ship.prop_hub_diam 
        public float blade_area_ratio; // ship.blade_area_ratio
        public float pitch_ratio;      // ship.pitch_ratio  
        public float freq_out;      // ship.freq_out 
        public int active_flag;     // ship.active_flag  
        /// <summary>
        /// Count of entries in fixed_cells and fixed_frac; NewFixedCells sets all three together.
        /// </summary>
        public int num_fixed_cells;  // num_fixed_cells
        public int[] fixed_cells;     // fixed_cells  
        public float[] fixed_frac;    // fixed_frac 
                                      // -----------------------------
        [JsonIgnore()]
        public List<ShipTrack> Tracks; // The ship tracks (time series)
        /// <summary>
        /// Fields marked JsonIgnore keep the values the constructor gives them when a ship is
        /// deserialized, so a loaded ship starts with an empty track list and the default pens.
        /// </summary>
        [JsonIgnore()]
        public ShipTrackLayer Parent; // The parent layer
        [JsonIgnore()]
        public Pen StylePast = null;
        [JsonIgnore()]
        public Pen StyleFuture = null;

        // these are not saved
        [JsonIgnore()]
        public Double[] Times;                               // Computed time array
        [JsonIgnore()]
        public int Index;                                    // an index for sorting
        [JsonIgnore()]
        public bool isMeshOut;


        /// <summary>
        /// -999 marks an unknown value; Shape and Draw3D treat any value that is not positive as
        /// missing and use their own defaults.
        /// </summary>
        public ShipInfo()
        {
            // set default values
            mmsi = 0;
            IMO = "";
            USCG = "";
            name = "";
            call_sign = "";
            type = "";
            year_built = "";
            length = -999f;
            beam = -999f;
            hull_depth = -999f;
            gross_tonnage = -999f;
            net_tonnage = -999f;
            max_rps = -999f;
            max_power = -999f;
            max_draft = -999f;
            min_draft = -999f;
            ais_to_stern = -999f;
            dist_from_stern = -999f;
            dist_between_props = -999f;
            prop_offset = -999f;
            ducted = -999f;
            // Unlike the other physical fields, thrust_coeff gets a usable default of 0.45 rather
            // than the -999 marker.
            thrust_coeff = 0.45f;
            prop_diam = -999f;
            prop_hub_diam = -999f;
            blade_area_ratio = -999f;
            pitch_ratio = -999f;
            active_flag = 1;

            // Past track points are drawn with a solid black pen and future points with a dashed
            // silver pen.
            Tracks = new List<ShipTrack>();
            StylePast = new Pen(Color.Black);
            StyleFuture = new Pen(Color.Silver);
            StyleFuture.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        }

        /// <summary>
        /// Replaces both per-cell arrays with zero-filled arrays of length num and discards any
        /// earlier contents. A num of 0 gives empty arrays, and a negative num makes the array
        /// allocation throw.
        /// </summary>
        public void NewFixedCells(int num)
        {
            num_fixed_cells = num;
            fixed_cells = new int[num];
            fixed_frac = new float[num];
        }

        /// <summary>
        /// Copies every field from ship into this instance. Tracks, Times and the two fixed-cell
        /// arrays are deep-cloned, so later edits to this ship's points leave the source unchanged.
        /// Parent and both pens are assigned by reference and stay shared.
        /// </summary>
        public void GetProperties(ShipInfo ship)
        {
            mmsi = ship.mmsi;
            IMO = ship.IMO;
            USCG = ship.USCG;
            name = ship.name;
            call_sign = ship.call_sign;
            type = ship.type;
            year_built = ship.year_built;
            length = ship.length; 
            beam = ship.beam; 
            hull_depth = ship.hull_depth;
            gross_tonnage = ship.gross_tonnage;
            net_tonnage = ship.net_tonnage;
            max_rps = ship.max_rps;
            max_power = ship.max_power;
            max_draft = ship.max_draft;
            min_draft = ship.min_draft;
            ais_to_stern = ship.ais_to_stern;
            dist_from_stern = ship.dist_from_stern;
            dist_between_props = ship.dist_between_props;
            prop_offset = ship.prop_offset;
            freq_out = ship.freq_out;
            num_props = ship.num_props;
            num_blades = ship.num_blades;
            ducted = ship.ducted;
            thrust_coeff = ship.thrust_coeff;
            prop_diam = ship.prop_diam;
            prop_hub_diam = ship.prop_hub_diam;
            blade_area_ratio = ship.blade_area_ratio;
            pitch_ratio = ship.pitch_ratio;
            active_flag = ship.active_flag;
            Tracks = DeepCopyByExpressionTrees.DeepClone(ship.Tracks, null);
            Times = DeepCopyByExpressionTrees.DeepClone(ship.Times, null);
            // Parent and the pens are shared, not cloned, so a style change on one ship also shows
            // on its copy.
            Parent = ship.Parent;
            StyleFuture = ship.StyleFuture;
            StylePast = ship.StylePast;
            Index = ship.Index;
            isMeshOut = ship.isMeshOut;
            num_fixed_cells  = ship.num_fixed_cells;
            fixed_cells      = DeepCopyByExpressionTrees.DeepClone(ship.fixed_cells, null);
            fixed_frac       = DeepCopyByExpressionTrees.DeepClone(ship.fixed_frac, null);
        }

        /// <summary>
        /// Returns the track state interpolated at time, or null. Tracks are searched in list order
        /// and the first segment whose end times enclose the time is used. When two segments share
        /// a boundary time, the earlier one is chosen. If that segment has an invalid endpoint, the
        /// method returns null at once and does not try the later tracks.
        /// </summary>
        public ShipTrackPoint GetPosition(DateTime time, DateTime baseDate)
        {
            ShipTrackPoint sp = null;
            if (Tracks == null)
            {
                return sp;
            }
            // Track times are days since baseDate, so the query time is converted the same way
            // before it is compared.
            var timevalue = time.Subtract(baseDate).TotalDays;

            foreach (var trk in Tracks)
            {
                var track = new List<ShipTrackPoint>();
                track = trk.track;
                var trkCount = track.Count;
                if (trkCount >= 2)
                {
                    // This checks the whole track span first, so a time outside it skips the
                    // segment scan. Tracks with fewer than two points cannot enclose any time.
                    if ((timevalue >= track[0].t) && (timevalue <= track[trkCount - 1].t))
                    {
                        for (int i = 0; i < trkCount - 1; i++)
                        {
                            if ((timevalue >= track[i].t) && (timevalue <= track[i + 1].t))
                            {
                                ShipTrackPoint p1, p2;
                                p1 = track[i];
                                p2 = track[i + 1];
                                if (p1.IsInvalid() || p2.IsInvalid())
                                {
                                    return sp;
                                }

                                var deltaT = p2.t - p1.t;
                                // s is the fraction of the way through the segment. For example,
                                // p1.t=10, p2.t=10.5 and a query time of 10.125 give s=0.25. A gap
                                // below 1e-9 days would divide by almost zero, so the midpoint 0.5
                                // is used instead.
                                var s = (float)(deltaT > 1.0E-9 ? (timevalue - p1.t) / deltaT : 0.5);
                                sp = new ShipTrackPoint();
                                // The private Interpolate leaves t and UTC untouched, so they are
                                // set here from the query.
                                sp.t = timevalue;
                                sp.UTC = time;
                                Interpolate(ref sp, p1, p2, s);
                                return sp;
                            }
                        }
                    }
                }
            }
            return sp;
        }

        /// <summary>
        /// Merges the points of every track, in track order, into one list. It then interpolates
        /// the point attribute p at timevalue and reports true only when the result is exactly 0.0.
        /// A list with fewer than two points, or a time outside the first and last point times,
        /// gives false.
        /// </summary>
        public bool IsPowerOn(double timevalue)
        {
            List<ShipTrackPoint> list = new List<ShipTrackPoint>();
            foreach (var trk in Tracks)
            {
                list.AddRange(trk.track);
            }
            // Distinct removes repeated entries according to the point type's equality. The merged
            // list is not re-sorted, so it relies on the tracks already being in time order.
            list = list.Distinct().ToList();
            var trkCount = list.Count;

            int i = 0;
            if (trkCount < 2)
            {
                return false;
            }
            if ((timevalue >= list[0].t) && (timevalue <= list[trkCount - 1].t))
            {
                i = 0;
                for (; i < trkCount; i++)
                {
                    // The loop stops at the first point that lies more than 1e-6 days after
                    // timevalue. If no point does, i ends at trkCount.
                    var delta = list[i].t - timevalue;
                    if (delta > 1.0E-6)
                    {
                        break;
                    }
                }

                // The loop stops at the first point later than the time by more than 1e-6 days, so
                // that point is the segment end; clamping keeps i - 1 a valid index.
                if (i > trkCount - 1)
                {
                    i = trkCount - 1;
                }
                if (i < 1)
                {
                    i = 1;
                }

                // Example: points with p=0 at t=1 and p=100 at t=2 and a query time of 1.5
                // interpolate to 50, so the result is false. Points with p=0 at both ends give
                // true.
                var deltaT = list[i].t - list[i - 1].t;

                double p = 0.0;
                // If the two times run backwards, deltaT is negative, p stays 0.0 and the method
                // reports true.
                if (deltaT >= 0)
                {
                    p = list[i - 1].p + (list[i].p - list[i - 1].p) * (timevalue - list[i - 1].t) / deltaT;
                }

                return p == 0.0;
            }
            return false;
        }

        /// <summary>
        /// Linear blend: t=0 returns p1 and t=1 returns p2. Values outside 0..1 extrapolate along
        /// the same line, which the extrapolation branch of Interpolate(bool) depends on.
        /// </summary>
        double Lerp(double p1, double p2, double t)
        {
            return p1 + t * (p2 - p1);
        }

        /// <summary>
        /// Blends two compass angles in degrees by interpolating their sine and cosine, so the
        /// blend follows the short way round. For example, 350 and 10 at t=0.5 give sin 0 and cos
        /// 0.985, so the result is 0 rather than the 180 that plain averaging would give. The
        /// result lies in [0, 360).
        /// </summary>
        double LerpAngle(double goal1, double goal2, double t)
        {
            goal1 = goal1 * Math.PI / 180.0;
            goal2 = goal2 * Math.PI / 180.0;

            double y = Lerp(Math.Sin(goal1), Math.Sin(goal2), t);
            double x = Lerp(Math.Cos(goal1), Math.Cos(goal2), t);
            var angle = Math.Atan2(y, x) * 180.0 / Math.PI;
            // Atan2 returns (-180, 180], so negative angles are shifted into [0, 360).
            if (angle < 0)
            {
                angle = angle + 360.0;
            }
            return angle;
        }

        /// <summary>
        /// Fills the position, speed, d and GT of sp by linear blending, and fills course c and
        /// heading h with angle-aware blending. t, UTC and the other fields are left for the caller
        /// to set.
        /// </summary>
        void Interpolate(ref ShipTrackPoint sp, ShipTrackPoint p1, ShipTrackPoint p2, double t)
        {
            sp.x = (float)Lerp(p1.x, p2.x, t);
            sp.y = (float)Lerp(p1.y, p2.y, t);
            sp.Lng = (float)Lerp(p1.Lng, p2.Lng, t);
            sp.Lat = (float)Lerp(p1.Lat, p2.Lat, t);
            sp.s = (float)Lerp(p1.s, p2.s, t);
            sp.c = (float)LerpAngle(p1.c, p2.c, t);
            sp.h = (float)LerpAngle(p1.h, p2.h, t);
            sp.d = (float)Lerp(p1.d, p2.d, t);
            sp.GT = (float)Lerp(p1.GT, p2.GT, t);
        }

        /// <summary>
        /// Repairs invalid points in every track that has at least two valid ones, where valid
        /// means t is not NaN and IsInvalid is false. Interior gaps are always filled. Leading and
        /// trailing runs are filled by linear extrapolation only when extrapolated is true. Points
        /// with a NaN time are never changed, because no blend fraction can be computed for them.
        /// Returns how many points were rewritten.
        /// </summary>
        public int Interpolate(bool extrapolated = false)
        {
            double goal;
            ShipTrackPoint tp, prevPt, nextPt;

            int nCountModified = 0;

            foreach (var trk in Tracks)
            {
                // find first and last valid points
                int numValid = 0, firstValid = -1, lastValid = -1;
                for (int i = 0; i < trk.track.Count; i++)
                {
                    tp = trk.track[i];
                    // This finds the first and last valid indices and the count of valid points.
                    // Interior filling runs only between these two indices.
                    if (!(double.IsNaN(tp.t) || tp.IsInvalid()))
                    {
                        if (firstValid < 0)
                        {
                            firstValid = i;
                        }
                        lastValid = i;
                        numValid++;
                    }

                }
                if (numValid >= 2)
                {
                    // fill in the internal invalid points first
                    for (int i = firstValid; i <= lastValid; i++)
                    {
                        tp = trk.track[i];
                        // Only points that have a time but are flagged invalid are repaired.
                        if (double.IsNaN(tp.t) || !tp.IsInvalid())
                        {
                            continue;
                        }

                        // Scanning upward and keeping the last match gives the nearest valid point
                        // before i. The downward scan below likewise ends on the nearest valid
                        // point after i.
                        prevPt = null;
                        for (int j = 0; j < i; j++)
                        {
                            if (!trk.track[j].IsInvalid())
                            {
                                prevPt = trk.track[j];
                            }
                        }
                        nextPt = null;
                        for (int k = lastValid; k > i; k--)
                        {
                            if (!trk.track[k].IsInvalid())
                            {
                                nextPt = trk.track[k];
                            }
                        }

                        // The fraction comes from the point's own time. For example, neighbours at
                        // t=1 and t=3 with tp.t=1.5 give goal=0.25.
                        goal = (tp.t - prevPt.t) / (nextPt.t - prevPt.t);
                        Interpolate(ref tp, prevPt, nextPt, goal);
                        nCountModified++;
                    }


                    // now extrapolate the beginning and ending points
                    if (extrapolated && firstValid > 0)
                    {
                        // Leading invalid points are extrapolated backwards along the line through
                        // the first two valid points. For example, valid times 2 and 3 and tp.t=1
                        // give goal=-1.
                        prevPt = trk.track[firstValid];
                        nextPt = null;
                        for (int j = firstValid + 1; j <= lastValid; j++)
                        {
                            tp = trk.track[j];
                            if (!double.IsNaN(tp.t) && !tp.IsInvalid())
                            {
                                nextPt = tp;
                                break;
                            }
                        }

                        for (int i = 0; i < firstValid; i++)
                        {
                            tp = trk.track[i];
                            if (double.IsNaN(tp.t) || !tp.IsInvalid())
                            {
                                continue;
                            }

                            goal = (tp.t - prevPt.t) / (nextPt.t - prevPt.t);
                            Interpolate(ref tp, prevPt, nextPt, goal);

                            nCountModified++;
                        }
                    }
                    // Trailing points use the last two valid points, with prevPt being the earlier
                    // of them. For example, times 5 and 6 and tp.t=7 give goal=2, which places the
                    // point one more step beyond the last valid one.
                    if (extrapolated && lastValid < trk.track.Count - 1)
                    {

                        nextPt = trk.track[lastValid];
                        prevPt = null;
                        for (int j = lastValid - 1; j >= firstValid; j--)
                        {
                            tp = trk.track[j];
                            if (!double.IsNaN(tp.t) && !tp.IsInvalid())
                            {
                                prevPt = tp;
                                break;
                            }
                        }

                        for (int i = lastValid + 1; i < trk.track.Count; i++)
                        {
                            tp = trk.track[i];
                            if (double.IsNaN(tp.t) || !tp.IsInvalid())
                            {
                                continue;
                            }

                            goal = (tp.t - prevPt.t) / (nextPt.t - prevPt.t);
                            Interpolate(ref tp, prevPt, nextPt, goal);

                            nCountModified++;
                        }
                    }
                }
            }

            return nCountModified;
        }

        /// <summary>
        /// Derives speed, heading and course from the positions of neighbouring points. A point is
        /// processed only when its speed or course is NaN or -999, unless overwrite is set. Within
        /// a processed point, each of s, h and c is written only if it is missing or overwrite is
        /// set. Returns the number of points changed. Tracks with fewer than two points are
        /// skipped.
        /// </summary>
        public int ComputeHeadingSpeed(bool overwrite = false)
        {
            double t, dX, dY, d;
            bool bModified;
            ShipTrackPoint p;

            int nCountModified = 0;
            int nCountHighSpeed = 0;

            foreach (var trk in Tracks)
            {
                if (trk.track.Count >= 2)
                {
                    for (int i = 0; i < trk.track.Count; i++)
                    {
                        p = trk.track[i];

                        if ((float.IsNaN(p.s) || p.s == -999f || float.IsNaN(p.c) || p.c == -999f) || overwrite)
                        {
                            // Each point uses a forward difference to the next point. The last
                            // point has no next point, so it uses a backward difference to the one
                            // before.
                            if (i == trk.track.Count - 1)
                            {
                                t = p.t - trk.track[i - 1].t;
                                dX = p.x - trk.track[i - 1].x;
                                dY = p.y - trk.track[i - 1].y;
                            }
                            else
                            {
                                t = trk.track[i + 1].t - p.t;
                                dX = trk.track[i + 1].x - p.x;
                                dY = trk.track[i + 1].y - p.y;
                            }

                            bModified = false;
                            if ((float.IsNaN(p.s) || p.s == -999f) || overwrite)
                            {
                                // t is in days, so multiplying by 86400 converts it to seconds.
                                // Two points with equal times give an infinite speed when they are
                                // apart, or NaN when they coincide.
                                d = Math.Sqrt(dX * dX + dY * dY);
                                p.s = (float)(d / (24.0 * 3600 * t)); // knots
                                if (p.s > 15)
                                {
                                    nCountHighSpeed++;
                                }
                                bModified = true;
                            }
                            if ((float.IsNaN(p.h) || p.h == -999f) || overwrite)
                            {
                                // Atan2 measures counterclockwise from +x. Subtracting from 90
                                // turns that into a bearing measured clockwise from +y. For
                                // example, dX=0 and dY=1 give h=0, and dX=1 and dY=0 give h=90.
                                // Results are wrapped into [0, 360).
                                p.h = 90f - (float)(Math.Atan2(dY, dX) * 180 / Math.PI);
                                if (p.h < 0)
                                {
                                    p.h += 360;
                                }
                                bModified = true;
                            }
                            if ((float.IsNaN(p.c) || p.c == -999f) || overwrite)
                            {
                                // A missing course takes the heading value as it stands after the
                                // step above.
                                p.c = p.h;
                                bModified = true;
                            }

                            if (bModified)
                            {
                                nCountModified+=1;
                            }
                        }
                    }
                }
            }

            return nCountModified;
        }

        /// <summary>
        /// Cuts trk at index j. Points j onward move to a new track appended to Tracks, and the
        /// original keeps points 0..j-1 plus a deep copy of point j, so both parts share the break
        /// point. For example, 10 points and j=5 leave 6 points in trk and put 5 in the new track.
        /// Returns 1 if it cut and 0 otherwise.
        /// </summary>
        public int BreakTrack(ShipTrack trk, int j)
        {
            int nCountModified = 0;
            int i = 0;

            ShipTrackPoint tp = null;
            // Cutting requires j between 3 and Count-2. This leaves at least four points in the
            // first part and at least two in the second.
            if ((trk.track.Count > 2) && (j > 2) && (j < trk.track.Count - 1))
            {
                ShipTrack trk2 = new ShipTrack();
                var tempTrack = trk.track.GetRange(j, trk.track.Count - j);

                // The copy of point j is cloned, so editing the end of the first part does not
                // move the start of the new track.
                tp = DeepCopyByExpressionTrees.DeepClone(trk.track[j], null);

                if (tempTrack.Count > 0)
                {
                    trk2.track.AddRange(tempTrack);
                    Tracks.Add(trk2);

                    trk.track.RemoveRange(j, trk.track.Count - j);
                    trk.track.Add(tp);

                    nCountModified+=1;
                }
            }

            // Every track in the ship with fewer than two points is then dropped, including tracks
            // this call did not touch.
            for (i = Tracks.Count - 1; i >= 0; i--)
            {
                if (Tracks[i].track.Count < 2)
                {
                    Tracks.RemoveAt(i);
                }
            }

            return nCountModified;
        }

        
        /// <summary>
        /// Splits tracks wherever consecutive points are separated by at least interval hours or at
        /// least distance planar units. A criterion that is zero or negative is disabled, and the
        /// method returns 0 when both are disabled. Returns the number of cuts made.
        /// </summary>
        public int Split(double interval, double distance)
        {
            int nCountModified = 0;

            if((interval <= 0) && (distance <= 0))
            {
                return nCountModified;
            }

            double t, dX, dY;
            int i;

            // Tracks.Count is read on every pass, so the tracks appended by a cut are scanned and
            // can be split again.
            for (i = 0; i < Tracks.Count; i++)
            {
                ShipTrack trk = Tracks[i];

                for (int j = 0; j < trk.track.Count - 1; j++)
                {
                    if (j < 0)
                    {
                        continue;
                    }

                    t = trk.track[j + 1].t - trk.track[j].t;
                    dX = trk.track[j + 1].x - trk.track[j].x;
                    dY = trk.track[j + 1].y - trk.track[j].y;

                    
                    // t is in days, so 24*t compares the gap in hours. For example, times 0, 0.1
                    // and 0.5 with a 6-hour interval give gaps of 2.4 h, which is kept, and 9.6 h,
                    // which is cut.
                    if ((interval > 0 && (24.0 * t >= interval)) || (distance > 0 && Math.Sqrt(dX * dX + dY * dY) >= distance))
                    {
                        ShipTrack trk2 = new ShipTrack();
                        var tempTrack = trk.track.GetRange(j + 1, trk.track.Count - j - 1);
                        if (tempTrack.Count > 0)
                        {
                            trk2.track.AddRange(tempTrack);
                            Tracks.Add(trk2);

                            // After the tail is removed, Count becomes j+1, so the inner loop ends
                            // for this track. The tail is scanned later as its own track.
                            trk.track.RemoveRange(j + 1, trk.track.Count - j - 1);
                            nCountModified+=1;
                        }
                    }
                }
            }

            // Tracks left with a single point, such as an isolated fix after a long gap, are
            // removed here.
            for (i = Tracks.Count - 1; i >= 0; i--)
            {
                if (Tracks[i].track.Count < 2)
                {
                    Tracks.RemoveAt(i);
                }
            }

            return nCountModified;
        }     

        /// <summary>
        /// Masks track points against polygons in two passes. The first pass invalidates points by
        /// the crossing test. The second pass inserts an invalid marker point wherever a segment
        /// between two valid points crosses a polygon boundary, so drawing and lookup do not bridge
        /// the crossing.
        /// </summary>
        public void Clean(List<Polyline3D> polygons, bool keepInside = true)
        {
            foreach (var trk in Tracks)
            {

                // Each parallel iteration writes only its own point, so no locking is needed.
                Parallel.ForEach<ShipTrackPoint>(trk.track, (pt) => {

                    // With keepInside false the test is inverted, so points inside the polygons
                    // are invalidated.
                    bool inside = PointInPolygon.CrossingsTest(pt.x, pt.y, polygons, false) == keepInside;
                    if (!inside)
                    {
                        pt.x = double.NaN;
                        pt.y = double.NaN;
                        pt.Lng = -999f;
                        pt.Lat = -999f;
                    }
                });
            }

            List<ShipTrack>.Enumerator enumerator;
            Polyline3D polyline;
            ConcurrentBag<ShipTrackPoint> track;

            // Each polygon rebuilds every track in turn, so markers from earlier polygons are
            // carried into later passes.
            for(int iPoly = 0; iPoly < polygons.Count; iPoly++)
            {
                
                polyline = polygons[iPoly];

                enumerator = Tracks.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    
                    ShipTrack trk = enumerator.Current;
                    // Parallel.For adds points from several threads at once, so a thread-safe
                    // ConcurrentBag collects them. The first point is added once here because the
                    // loop adds only the second point of each pair.
                    track = new ConcurrentBag<ShipTrackPoint>();
                    track.Add(trk.track[0]);

                    Parallel.For(0, trk.track.Count - 1, (k) =>
                    {
                        ShipTrackPoint ptOld = trk.track[k];
                        ShipTrackPoint ptNew = trk.track[k + 1];
                        if (!ptOld.IsInvalid() && !ptNew.IsInvalid())
                        {
                            Point3D end1 = ptOld.AsPoint3D();
                            Point3D end2 = ptNew.AsPoint3D();
                            // A non-negative result from Intersect is treated as a crossing of
                            // this segment.
                            if (polyline.Intersect(end1, end2, true) >= 0)
                            {
                                // The marker takes the midpoint of the two UTC times, averaged as
                                // OLE Automation dates. It uses the same NaN and -999 values that
                                // the first pass writes into removed points.
                                track.Add(new ShipTrackPoint()
                                {
                                    UTC = DateTime.FromOADate((ptOld.UTC.ToOADate() + ptNew.UTC.ToOADate()) / 2),
                                    Lng = -999f,
                                    Lat = -999f,
                                    x = double.NaN,
                                    y = double.NaN
                                });
                            }
                        }

                        track.Add(ptNew);
                    });

                    trk.track.Clear();
                    trk.track.AddRange(track);

                    // ConcurrentBag hands items back in no fixed order, so the rebuilt list must
                    // be re-sorted before anything walks it in sequence.
                    Sort();
                }
            }
        }

        /// <summary>
        /// Orders each track with List.Sort and the point type's default comparer, so
        /// ShipTrackPoint has to be comparable.
        /// </summary>
        public void Sort()
        {
            foreach (var trk in Tracks)
            {
                trk.track.Sort();
            }
        }

        /// <summary>
        /// Draws every track with at least two points as polylines in one colour, then draws every
        /// valid point of every track as a 4-pixel dot. It needs a current OpenGL context.
        /// </summary>
        public void Draw(Color color)
        {            
            GL.Color3(color);
            foreach (var trk in Tracks)
            {
                if (trk.track.Count >= 2)
                {
                    var numVert = 0;
                    GL.Begin(PrimitiveType.LineStrip);
                    foreach (var pt in trk.track)
                    {

                        var hasInvalid = pt.IsInvalid();
                        // An invalid point ends the current line strip and starts a new one, so
                        // the line is not drawn across gaps. Each Begin is still matched by an
                        // End.
                        if (hasInvalid)
                        {
                            GL.End();
                            GL.Begin(PrimitiveType.LineStrip);  // start a new line segment
                            numVert = 0;
                        }

                        if (!hasInvalid)
                        {
                            GL.Vertex3(pt.x, pt.y, 0);
                            numVert++;
                        }
                    }
                    GL.End();
                }
            }

            // Now plot the points
            GL.PointSize(4);
            // Points are drawn for all tracks, including ones too short for a line.
            GL.Begin(PrimitiveType.Points);
            foreach (var trk in Tracks)
            {
                foreach (var pt in trk.track)
                {
                    if (!pt.IsInvalid())
                    {
                        GL.Vertex3(pt.x, pt.y, 0);

                    }
                }
            }
            GL.End();
            
        }


        // Simplified ship shape (without pusher barge).
        public void Draw(Viewer viewer, ShipTrackPoint pt, Color outline, Color fill, float level = 0f)
        {
            // Shape returns null for a null or invalid point, so callers must pass a valid point.
            // The fill starts at vertex C and wraps round to B, tracing the same cyclic order as
            // the outline below.
            var p = Shape(pt, level);
            GL.Color3(fill);
            GL.Begin(PrimitiveType.Polygon);
            viewer.Vertex(p[1].X, p[1].Y, 0.0);
            for (int i = 2; i <= 4; i++)
            {
                viewer.Vertex(p[i].X, p[i].Y, 0.0);
            }
            viewer.Vertex(p[0].X, p[0].Y, 0.0);
            GL.End();

            GL.Color3(outline);
            GL.Begin(PrimitiveType.LineLoop);
            for (int i = 0; i <= 4; i++)
            {
                viewer.Vertex(p[i].X, p[i].Y, 0.0);
            }
            GL.End();
        }


        /// <summary>
        /// Extrudes the Shape outline into a prism, filled in one colour and outlined at the top.
        /// Nothing is drawn for a null or invalid point.
        /// </summary>
        public void Draw3D(Viewer viewer, Model model, ShipTrackPoint pt, Color outline, Color fill, float level = 0f)
        {
            if (pt == null || pt.IsInvalid())
            {
                return;
            }

            // The draft comes from the point's d, or 3 if d is not positive. The hull height is
            // hull_depth, or 1.5 times the draft when hull_depth is not positive.
            float size = 3.0f;
            float depth_vessel = pt.d > 0 ? pt.d : size;
            float depth_barge = 1.5f * depth_vessel;
            float hull_depth_in = hull_depth > 0 ? hull_depth : depth_barge;
            // The hull bottom sits one draft below level. For example, d=4 with hull_depth unset
            // gives zBottom=level-4 and zTop=level+2.
            float zBottom = level - depth_vessel;
            float zTop = zBottom + hull_depth_in;
            var p = Shape(pt, level);
            GL.Color3(fill);
            //draw top polygon
            GL.Begin(PrimitiveType.Polygon);
            // ii % 5 maps 1..5 to vertices C, D, E, F, B, which is the same ring as the outline.
            for (int ii = 1; ii <= 5; ii++)
            {
                Vector3 p1 = p[ii % 5];
                viewer.Vertex(p1.X, p1.Y, zTop);
            }
            GL.End();

            //draw bottom polygon
            GL.Begin(PrimitiveType.Polygon);
            for (int ii = 1; ii <= 5; ii++)
            {
                Vector3 p2 = p[ii % 5];
                viewer.Vertex(p2.X, p2.Y, zBottom);

            }
            GL.End();

            // draw sides
            GL.Begin(PrimitiveType.Quads);
            // (ii + 1) % 5 closes the ring, so the last side joins F back to B.
            for (int ii = 0; ii <= 4; ii++)
            {
                Vector3 p1 = p[ii];
                Vector3 p2 = p[(ii + 1) % 5];
                viewer.Vertex(p1.X, p1.Y, zBottom);
                viewer.Vertex(p2.X, p2.Y, zBottom);
                viewer.Vertex(p2.X, p2.Y, zTop);
                viewer.Vertex(p1.X, p1.Y, zTop);
            }
            GL.End();
            

            //draw ship outline at the top of the hull
            GL.Color3(outline);
            GL.Begin(PrimitiveType.LineLoop);
            for (int ii = 0; ii <= 4; ii++)
            {
                viewer.Vertex(p[ii].X, p[ii].Y, zTop);
            }
            GL.End();
        }

        // The version without a barge
        public Vector3[] Shape(ShipTrackPoint pt, float level = 0f)
        {
            // These default dimensions are used when the ship's length or beam is not positive.
            float ship_length = 80.0f;
            float ship_beam = 20.0f;

            // Returns five vertices in order: bow tip B, port shoulder C, port stern D, starboard
            // stern E and starboard shoulder F. The bow taper runs half a beam back from the tip.
            if (pt == null || pt.IsInvalid())
            {
                return null;
            }
            
            float half_length = 0.5f * (length >0 ? length : ship_length);
            float half_beam = 0.5f * (beam > 0 ? beam : ship_beam);
            // Without an AIS-to-stern distance, the AIS point is taken to be at mid-length.
            float ais_to_bow = ais_to_stern > 0 ? ais_to_stern : half_length;
            float dist_from_lineend = dist_from_stern > 0 ? dist_from_stern : 0.0f;

            //calculate the cos theta and sine theta in the formula
            double angle = (90 - pt.h) * Math.PI / 180.0;
            // The names are swapped: sinTheta holds sin h (the east component) and cosTheta holds
            // cos h (the north component) of a unit vector pointing along heading h.
            float cosTheta = (float)Math.Sin(angle);
            float sinTheta = (float)Math.Cos(angle);
            //point O
            float ox = (float)(pt.x - ais_to_bow * sinTheta);
            float oy = (float)(pt.y - ais_to_bow * cosTheta);
            //center of the ship

            float cx = ox + half_length * sinTheta;
            float cy = oy + half_length * cosTheta;

            Vector3[] outline = new Vector3[5];

            //calculate the vertex B
            outline[0] = new Vector3(cx + half_length * sinTheta, cy + half_length * cosTheta, level);
            //calculate the vertex D
            outline[2] = new Vector3(cx - half_length * sinTheta - half_beam * cosTheta, cy - half_length * cosTheta + half_beam * sinTheta, level);
            //calculate the vertex E
            outline[3] = new Vector3(cx - half_length * sinTheta + half_beam * cosTheta, cy - half_length * cosTheta - half_beam * sinTheta, level);
            //calculate vertex C
            outline[1] = new Vector3(outline[0].X - half_beam * sinTheta - half_beam * cosTheta, outline[0].Y - half_beam * cosTheta + half_beam * sinTheta, level);
            //calculate vertex F
            outline[4] = new Vector3(outline[0].X - half_beam * sinTheta + half_beam * cosTheta, outline[0].Y - half_beam * cosTheta - half_beam * sinTheta, level);
            return outline;
        }

        /// <summary>
        /// Tests (x, y) against the hull outline in plan view; level has no effect on the result.
        /// Any outline that is not five vertices, including the null outline returned for an
        /// invalid point, gives false.
        /// </summary>
        public bool IsInside(double x, double y, ShipTrackPoint pt, float level = 0f)
        {
            var vec = Shape(pt, level);
            int numSides = 5;
            if(vec == null || vec.Length != numSides)
            {
                return false;
            }

            double[][] chk = new double[numSides][];
            for(int i = 0; i < numSides; i++)
            {
                chk[i] = new double[] { vec[i].X, vec[i].Y };
            }
            return PointInPolygon.CrossingsTest(x, y, chk, false);
            
        }

        /// <summary>
        /// Finds the first track point or segment near (x, y) and encodes where it is as (track
        /// index + 1) * Utilities.MILLION plus a position. It returns 0.0 when no segment was
        /// tested, or the last negative IsNearBy result when nothing matched. Point matches are
        /// checked before segment matches within each track.
        /// </summary>
        public double IsCloseTo(ShipTrackLayer lyr, double x, double y, float tol, Func<ShipTrackPoint, bool> condition, bool isIndex = false)
        {
            double distance = 0.0;

            // A non-negative LayerOption limits the search to the track with that index.
            int layerOption = lyr != null ? lyr.LayerOption : -1;

            for (int i = 0; i < Tracks.Count; i++)
            {
                // If the layer option is specified, then we need to filter out the tracks that don't match the layer option.
                if ((layerOption >= 0) && (i != layerOption))
                {
                    continue;
                }

                ShipTrack trk = Tracks[i];

                // This vertex pass covers points 0..Count-2 only. The last point of a track can be
                // matched only as a segment end.
                for (int j = 0; j < trk.track.Count -1; j++)
                {
                    ShipTrackPoint p1 = trk.track[j];

                    if(p1.IsInvalid())
                    {
                        continue;
                    }

                    // The condition filter is applied to the start point of a point or segment.
                    if (condition == null || (condition != null && condition(p1)))
                    {
                        if (p1.IsCloseTo(x, y, tol))
                        {
                            // For example, track index 1 and point 7 give 2*MILLION + 7.
                            return (i + 1) * Utilities.MILLION + j;
                        }
                    }
                }

                for (int j = 0; j < trk.track.Count -1; j++)
                {
                    ShipTrackPoint p1 = trk.track[j];
                    ShipTrackPoint p2 = trk.track[j + 1];

                    if (p1.IsInvalid() || p2.IsInvalid())
                    {
                        continue;
                    }

                    if (condition == null || (condition != null && condition(p1)))
                    {
                        // A non-negative result from Geometry.IsNearBy counts as a hit and is
                        // added after j.
                        distance = Geometry.IsNearBy(x, y, p1.x, p1.y, p2.x, p2.y, tol);

                        if (distance >= 0)
                        {
                            if (isIndex)
                            {
                                // In index mode the position is rounded to whichever end of the
                                // segment is closer, giving j or j+1.
                                var incr = CompareDistance(x, y, p1.x, p1.y, p2.x, p2.y);
                                return (i + 1) * Utilities.MILLION + (j + incr);
                            }
                            return (i + 1) * Utilities.MILLION + (j + distance);

                        }
                    }
                }
            }

            return distance;
        }

        /// <summary>
        /// Returns 1 when (x, y) is at least as close to the second end as to the first, so a tie
        /// goes to the second end; otherwise returns 0.
        /// </summary>
        private int CompareDistance(double x, double y, double x1, double y1, double x2, double y2)
        {
            var sub = x - x1;
            var sub2 = y - y1;
            var dist = Math.Sqrt(sub * sub + sub2 * sub2);
            sub = x - x2;
            sub2 = y - y2;
            var distPlus = Math.Sqrt(sub * sub + sub2 * sub2);
            if (!(dist < distPlus))
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Moves one point to (x, y). Out-of-range ids are ignored. An interior point is also
        /// retimed and reinterpolated from the ratio of its new distances to its two neighbours,
        /// while the first and last points are only moved.
        /// </summary>
        public void MoveTrackPoint(int trkId, int ptId, double x, double y)
        {
            if (trkId >= 0 && trkId < Tracks.Count)
            {
                ShipTrack trk = Tracks[trkId];
                var num = trk.track.Count;
                if (ptId >= 0 && ptId < num)
                {
                    ShipTrackPoint pt2 = trk.track[ptId];
                    if (ptId > 0 && ptId < num - 1)
                    {
                        ShipTrackPoint pt3 = trk.track[ptId - 1];
                        ShipTrackPoint pt4 = trk.track[ptId + 1];
                        var dX = x - pt3.x;
                        var dY = y - pt3.y;
                        var ds1 = Math.Sqrt(dX * dX + dY * dY);
                        dX = pt4.x - x;
                        dY = pt4.y - y;
                        var ds2 = Math.Sqrt(dX * dX + dY * dY);
                        // For example, neighbours at t=0 and t=1 with the new position 30 from the
                        // previous point and 10 from the next give ds1=0.75, ds2=0.25 and t=0.75.
                        // ds is zero only when both neighbours coincide with the new position, and
                        // then only the move is applied.
                        var ds = ds1 + ds2;
                        if (ds > 0)
                        {
                            ds1 = ds1 / ds;
                            ds2 = ds2 / ds;
                            pt2.IsInterp = true;
                            pt2.UTC = pt3.UTC.AddDays(ds1 * pt4.UTC.Subtract(pt3.UTC).TotalDays);
                            pt2.n = pt3.n;

                            pt2.t = ds2 * pt3.t + ds1 * pt4.t;
                            Interpolate(ref pt2, pt3, pt4, ds1);
                        }
                    }

                    // Interpolate places x and y on the straight line between the neighbours, so
                    // the requested position is applied last to override that.
                    pt2.MoveTo(x, y);
                }
            }
        }

        /// <summary>
        /// File name for this ship's mesh output, made unique by mmsi.
        /// </summary>
        public string MeshFileName()
        {
            return String.Format("EFDCPlusMesh-{0}.xyz", mmsi);
        }

        /// <summary>
        /// Display label in the form "name [mmsi]".
        /// </summary>
        public string GetShipID()
        {
            return String.Format("{0} [{1}]", name, mmsi);
        }

        /// <summary>
        /// Multi-line summary of the particulars and the track count. Unset numeric fields appear
        /// as -999.
        /// </summary>
        public string GetInfo()
        {
            return String.Format(
                "name: {0}\n mmsi {1}\n IMO: {2}\n USCG: {3}\n call_sign: {4}\n" +
                "type: {5}\n year_built: {6}\n length: {7}\n beam: {8}\n hull_depth: {9}\n" +
                "min_draft: {10}m, max_draft: {11}m\n" +
                "gross_tonnage: {12}MT net_tonnage: {13}MT max_power: {14}HP \n" +
                "num_props: {15}, prop_diam: {16}m, # of tracks: {17}", 
                name, mmsi, IMO, USCG, call_sign,
                type, year_built, length, beam, hull_depth,
                min_draft, max_draft, 
                gross_tonnage, net_tonnage, max_power, 
                num_props,  prop_diam, Tracks.Count); 
        }

        /// <summary>
        /// Uses the name as the label and falls back to the mmsi digits when the name is null or
        /// empty.
        /// </summary>
        public override string ToString()
        {
            string id = name;
            if (string.IsNullOrEmpty(id))
            {
                id = mmsi.ToString();
            }
            if (string.IsNullOrEmpty(id))
            {
                id = IMO;
            }
            if (string.IsNullOrEmpty(id))
            {
                id = USCG;
            }
            if (string.IsNullOrEmpty(id))
            {
                id = call_sign;
            }
            return id;
        }

        /// <summary>
        /// An overload that takes a parameter, not an override of object.GetHashCode. It hashes the
        /// given ship's mmsi, so ships with the same mmsi hash alike.
        /// </summary>
        public int GetHashCode(ShipInfo ship)
        {
            return ship.mmsi.GetHashCode();
        }

    }
}
