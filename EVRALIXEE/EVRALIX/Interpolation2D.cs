/*
 * Fills grids of scattered X/Y points with values, mainly by inverse-distance weighting (IDW).
 * SetValue writes one constant into Z, either everywhere or only inside Polyline3D polygons, using
 * a min, max or overwrite rule. The Interpolate overloads collect sample points (Polyline3D
 * vertices and Point3D objects) from OverlayLayer objects and call Interpolate_XYZ for every
 * target point in parallel. The list-taking overloads chain calls, so each layer's result becomes
 * the next layer's input. Interpolate_XYZ_Field is a sector-based IDW variant with a growing
 * search radius; Interpolate_Array_S does piecewise-linear table lookup; Interpolation3D does IDW
 * in three dimensions over several value channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVRALIX
{
    public partial class Interpolation2D
    {
        public static int nNeighbor = 3;

        public static int nQuads = 8;
        public static double PowerInvDist = 3.0;



        /// <summary>
        /// Changes Z in place and returns the indices it visited; `method` picks how `value`
        /// combines with each old value. With polygons, an index is listed once per polygon
        /// containing it, so it can repeat and have the rule applied more than once.
        /// </summary>
        public static List<int> SetValue(double[] X, double[] Y, ref float[] Z,List<OverlayLayer> polygons,ProgressBar progressBar1, float value, int method)
        {
            int count = 0;

            List<int> index_values = new List<int>();

            Func<float, float, float> func;
            // Method 1 keeps the smaller value: with value 5, an old 8 becomes 5 and an old 3
            // stays 3. Method 2 keeps the larger value, and any other method number overwrites.
            if (method == 1) func = delegate (float newvalue,float oldvalue)
            {
                if (newvalue < oldvalue)
                {
                    count++;
                    return newvalue;
                }
                else
                    return oldvalue;
            };
            else if (method == 2) func = delegate (float newvalue,float oldvalue)
            {
                if (newvalue > oldvalue)
                {
                    count++;
                    return newvalue;
                }
                else
                    return oldvalue;
            };
            else func = delegate (float newvalue, float oldvalue)
            {
                   count++;
                   return newvalue;
            };

            if (polygons!=null && polygons.Count > 0)
            {
                int totalcount = 0;

                foreach (OverlayLayer data in polygons)
                    totalcount= totalcount+ data.Objects.Count;

                progressBar1.Value = 0;
                // The bar advances once per target point for each object, so its range is the
                // total object count times Z.Length.
                progressBar1.Maximum = totalcount*Z.Length;
                foreach (OverlayLayer data in polygons)
                {
                    foreach (object obj in data.Objects)
                    {
                        if (obj is Polyline3D)
                        {
                            Polyline3D polyline = obj as Polyline3D;

                            for (int i = 0; i < Z.Length; i++)
                            {
                                // The containment test is made in the XY plane with Z fixed at 0,
                                // against the polygon's own vertices.
                                if (PointInPolygon.CrossingsTest(new Point3D(X[i], Y[i], 0), polyline.Points))
                                {
                                    Z[i] = func(value, Z[i]);
                                    // An index is recorded whenever it lies inside the polygon,
                                    // even if the min or max rule left its value unchanged.
                                    index_values.Add(i);
                                }
                                progressBar1.Increment(1);
                            }

                        }
                    }
                }
            }
            else
            {
                // With no polygons, the rule is applied to every point, and the result lists every
                // index in order.
                progressBar1.Value = 0;
                progressBar1.Maximum = Z.Length;
                for (int i = 0; i < Z.Length; i++)
                {
                    Z[i] =  func(value, Z[i]);
                    progressBar1.Increment(1);
                    index_values.Add(i);
                }
            }
            return index_values;
        }

        /// <summary>
        /// Builds one sample set from all objects in the layer and replaces every target value
        /// whose IDW has a usable sample; the old Z value is passed only as the fallback.
        /// </summary>
        public static float[] Interpolate(double[] X, double[] Y, float[] Z, OverlayLayer data, double power, int neighbors)
        {
             //computes interpolation points for the OverlayLayers

            // Make copy of source array so the returned Z does not overwrite original array
            float[] final_values = new float[Z.Length];
            System.Array.Copy(Z, final_values, Z.Length);

            // A null or empty layer yields an unchanged copy.
            if (data==null || data.Objects.Count == 0)
                return final_values;
      
            List<Point3D> points = new List<Point3D>();
            foreach (object obj in data.Objects)
            {
              if (obj is Polyline3D) //cast to polylines to get polygon points
                        points.AddRange((obj as Polyline3D).Points);
                    else if (obj is Point3D)
                        points.Add(obj as Point3D);
            }

            if(points.Count > 0)
            {
                //convert generic lists to arrays for speed
                double[] px = new double[points.Count];
                double[] py = new double[points.Count];
                float[] pz = new float[points.Count];
            
                for (int i = 0; i < points.Count; i++)
                {
                    px[i] = points[i].X;
                    py[i] = points[i].Y;
                    pz[i] = (float)points[i].Z;
                }         
                // Each iteration reads shared inputs and writes only its own slot, so the
                // iterations need no locking.
                System.Threading.Tasks.Parallel.For(0, Z.Length, i=> {
                    final_values[i] = Interpolate_XYZ(X[i], Y[i], px, py, pz, Z[i], power, neighbors);
                });
            }
            return final_values;
        }

        public static void Interpolate(double[] X, double[] Y, ref float[] Z, List<object> data, double power, int neighbors)
        {
            //computes interpolation points for the OverlayLayers
            if (data == null || data.Count == 0)
                return ;

            // Every element of data is cast to OverlayLayer, and a non-layer element throws. The
            // previous result is used only as the fallback, so the last layer with a usable sample
            // decides each value.
            foreach(OverlayLayer polygons in data)
            Z = Interpolate(X, Y, Z,polygons, power, neighbors);

        }

        /// <summary>
        /// For each polygon, only target points inside it are recomputed, and only from samples
        /// that lie inside the same polygon. Points outside every polygon keep their input values.
        /// </summary>
        public static float[] Interpolate(double[] X, double[] Y, float[] Z,List<object> data, OverlayLayer polygons, double power, int neighbors)
        {
            //alternate interpolation method specifically for interpolating objects within polygons

            // Make copy of source array so the returned Z does not overwrite original array
            int m = Z.Length;
            float[] final_values = new float[m];
            System.Array.Copy(Z, final_values, m);

            // Missing samples, a missing polygon layer, or an empty grid returns the copy
            // untouched.
            if (data == null || data.Count == 0 || polygons ==null || m == 0)
                return final_values;

            foreach(object obj in polygons.Objects)
            {
             
                if(obj is Polyline3D)
                {
             
                    Polyline3D poly = obj as Polyline3D;
                    List<int> index = new List<int>();
                    for (int i = 0; i < m; i++)
                    {
                        // Target indices are collected first, so polygons containing no grid point
                        // skip the sample gathering entirely.
                        if(PointInPolygon.CrossingsTest(new Point3D(X[i],Y[i],Z[i]), poly.Points))
                            index.Add(i);
                    }

                    if (index.Count > 0)
                    {

                        // Samples are filtered per polygon, so values do not leak across polygon
                        // boundaries.
                        List<Point3D> points = new List<Point3D>();
                        foreach (OverlayLayer ol in data)
                        {

                            foreach (object obj1 in ol.Objects)
                            {
                                if (obj1 is Polyline3D)
                                {
                                    foreach (Point3D pt in (obj1 as Polyline3D).Points)
                                    {
                                        if (PointInPolygon.CrossingsTest(pt, poly.Points))
                                            points.Add(pt);
                                    }
                                }
                                else if (obj1 is Point3D)
                                {
                                    Point3D pt = obj1 as Point3D;
                                    if (PointInPolygon.CrossingsTest(pt, poly.Points))
                                        points.Add(pt);
                                }

                            }
                        }

                        if (points.Count > 0)
                        {
                            double[] px = new double[points.Count];
                            double[] py = new double[points.Count] ;
                            float[] pz = new float[points.Count];
                            for (int i = 0; i < points.Count; i++)
                            {
                                px[i] = points[i].X;
                                py[i] = points[i].Y;
                                pz[i] = (float)points[i].Z;
                            }
                            // The fallback is the input Z, not final_values. A point inside
                            // overlapping polygons therefore takes the result of the last polygon
                            // that has samples.
                            System.Threading.Tasks.Parallel.For(0, index.Count, i => {
                                final_values[index[i]] = Interpolate_XYZ(X[index[i]], Y[index[i]], px, py, pz, Z[index[i]], power, neighbors);
                            });
                        
                        }
                    }
                }
            }
            return final_values;
        }


        /// <summary>
        /// Applies the polygon-restricted overload once per polygon layer, feeding each result into
        /// the next call.
        /// </summary>
        public static void Interpolate(double[] X, double[] Y, ref float[] Z, List<object> data,List<OverlayLayer> polygons, double power, int neighbors)
        {
            //alternate interpolation method specifically for interpolating objects within polygons

            if (data == null || data.Count == 0 || polygons == null || polygons.Count == 0)
                return ;

            foreach(OverlayLayer data2 in polygons)
            { 
              Z = Interpolate(X, Y, Z,data,data2, power, neighbors);

            }
        }

        /// <summary>
        /// Finds the `neighbors` nearest valid samples to (Xp, Yp) and returns their weighted
        /// average, using weight 1/distance^power. If no sample qualifies, it returns defaultvalue.
        /// </summary>
        public static float Interpolate_XYZ(double Xp, double Yp, double[] X, double[] Y, float[] Z, float defaultvalue, double power, int neighbors)
        {
            //interpolates value at a point given all other
            int n = Z.Length;
            // An empty sample set gives 0, and a single sample is returned as is, without the
            // validity filter. A non-positive power gives 0.
            if (n < 1)
                return 0;
            else if (n == 1)
                return Z[0];
            else if (n <= 0 || power <= 0)
                return 0;

            if (neighbors < 2)
                neighbors = 2; //min nearest points

            // An initial distance of 1/e1 = 1e8 means samples farther than that are never
            // selected.
            double e1 = 0.00000001; //divide by zero limit
            double[] ip = new double[neighbors];//initialze dist neighbor number of nearest points
            double[] d = new double[neighbors]; //initialize distances
            double[] v = new double[neighbors];
            double d1, dy, dx;

            // ip holds sample indices, with -1 for an empty slot. d holds distances kept in
            // ascending order, and v holds the matching values.
            for (int i = 0; i < neighbors; i++)
            {
                ip[i] = -1.0; //start with infinty
                d[i] = 1 / e1;
            }

            for (int k = 0; k < n; k++)
            {
                // Only values strictly between -999 and 1e15 count as samples, so -999 and larger
                // values are skipped.
                if (Z[k] > -999 && Z[k] < 1000000000000000)
                {   

                    dx = (X[k] - Xp);
                    dy = (Y[k] - Yp);
                    d1 = Math.Sqrt(dx * dx + dy * dy);

                    // Insertion into a sorted fixed-length list. With three slots and distances
                    // arriving as 5, 2, 7, 1, the list goes [5], [2,5], [2,5,7], [1,2,5]. The
                    // shift starts at neighbors-2, so the farthest entry drops off.
                    for (int i = 0; i < neighbors; i++)
                    {
                        if (d1 < d[i])
                        {
                            for (int j = neighbors - 2; j >= i; j--)//if closer sift distance  the neighbors matrix to the right
                            {
                                ip[j + 1] = ip[j];
                                d[j + 1] = d[j];
                              v[j + 1] = v[j];
                            }
                            ip[i] = k;
                            d[i] = d1;
                            v[i] = Z[k];
                            break;
                        }
                    }
                }
            }

            double wt, sumi, sumv;

            sumi = 0.0f;
            sumv = 0.0f;
            int num = 0;
            for (int i = 0; i < neighbors; i++)
            {
                if (ip[i] >= 0) //see if there at least one
                {
                    d1 = d[i];
                    // A distance below 1e-8 is clamped, so a sample at the target point gets a
                    // huge weight rather than dividing by zero.
                    if (d1 < e1) d1 = e1;
                    d1 = Math.Pow(d1, power);
                    if (d1 <= 0) d1 = e1;
                    // Example with power 2: samples 10 at distance 1 and 20 at distance 2 get
                    // weights 1 and 0.25, so the result is (10 + 5) / 1.25 = 12.
                    wt = 1 / d1;

                    sumi += wt;
                    sumv += v[i] * wt;
                    num++;
                }

            }
            if (num <= 0) return defaultvalue;
            else
                return (float)(sumv / sumi);
        }

        /// <summary>
        /// Splits the plane around (Xp, Yp) into `quads` equal angle sectors and keeps up to
        /// `neighbor` nearest samples in each. All kept samples are then pooled in one IDW average,
        /// so nearby points on every side contribute.
        /// </summary>
        public static float Interpolate_XYZ_Field(double Xp, double Yp, double[] X, double[] Y, float[] Z, float defaultvalue, double radius, double power, int neighbor, int quads)
        {

            //variation of inverse distance weighting, that searches for neighbors in a userspecified number of
            // quadrants quadrant and weights accordingly, seems to be more robust at boundaries

            int n = Z.Length;
            // Edge cases match Interpolate_XYZ: no samples gives 0, one sample is returned, and a
            // non-positive power gives 0.
            if (n <= 0)
                return 0;
            else if (n < 2)
                return Z[0];
            else if (power <= 0)
                return 0;

            neighbor = neighbor < 2 ? 2 : neighbor; //min nearest points

            // With too few samples to fill every sector, it falls back to one sector holding all n
            // samples. That becomes plain IDW over every sample within the radius.
            if (n < quads * neighbor)
            {
                quads = 1;
                neighbor = n;
            }

            double[,] ip = new double[quads, neighbor];//initialze dist neighbor number of nearest points
            double[,] d = new double[quads, neighbor]; //initialize distances
            double[,] v = new double[quads, neighbor];
            double e = -999;
            double e1 = 0.00000001; //divide by zero limit
            double d1;

            //variables used for searching window algorithm
            double Xmin = X.Min();
            double Xmax = X.Max();
            double Ymin = Y.Min();
            double Ymax = Y.Max();


            // The extents come from the sample coordinates only, not from the target point.
            double Xdiff = (Xmax - Xmin);
            double Ydiff = (Ymax - Ymin);


            // A non-positive radius is replaced by a default. With a larger extent of 100, that is
            // 25 for more than 100 samples and 150 otherwise.
            radius = radius <= 0 ? (n > 100 ? 0.25 * Math.Max(Xdiff, Ydiff) : 1.5 * Math.Max(Xdiff, Ydiff)) : radius;

            int total;

            // Each pass rebuilds the sector lists from scratch. The radius doubles until more than
            // one sample is found or it reaches the larger extent. Starting at 25 with extent 100,
            // passes use 25, 50 and then 100 at most.
            while (true)
            {
                for (int q = 0; q < quads; q++)
                {

                    for (int i = 0; i < neighbor; i++)
                    {
                        ip[q, i] = -1.0; //start with infinty
                        d[q, i] = 1 / e1;
                    }

                }

                // Each sector spans 2π/quads radians.
                double deltheta = Math.PI / (0.5 * quads);

                for (int k = 0; k < n; k++)
                {
                    // Only the exact value -999 is skipped here; there is no upper limit as in
                    // Interpolate_XYZ.
                    if (Z[k] != e)
                    {


                        double dx = (X[k] - Xp);
                        double dy = (Y[k] - Yp);
                        d1 = Math.Sqrt(dx * dx + dy * dy);

                        if (d1 < radius)
                        {
                            double angle = Math.Atan2(dy, dx);

                            // Atan2 returns angles in [-π, π], and negative angles are shifted up
                            // by quads. With 8 sectors, an angle of -π/2 gives floor(-2) = -2,
                            // which becomes sector 6.
                            int quadrantIX = (int)Math.Floor(angle / deltheta);
                            if (angle < 0)
                                quadrantIX = quadrantIX + quads;

                            for (int i = 0; i < neighbor; i++)
                            {
                                if (d1 < d[quadrantIX, i])
                                {
                                    // Same sorted insertion as Interpolate_XYZ, shifting from the
                                    // far end so the last entry is discarded.
                                    for (int j = neighbor - 1; j > i; j--)//if closer sift distance  the neighbors matrix to the right
                                    {
                                        ip[quadrantIX, j] = ip[quadrantIX, j - 1];
                                        d[quadrantIX, j] = d[quadrantIX, j - 1];
                                        v[quadrantIX, j] = v[quadrantIX, j - 1];
                                    }
                                    ip[quadrantIX, i] = k;
                                    d[quadrantIX, i] = d1;
                                    v[quadrantIX, i] = Z[k];
                                    break;
                                }

                            }
                        }


                    }

                }
                total = 0;
                for (int q = 0; q < quads; q++)
                {
                    for (int i = 0; i < neighbor; i++)
                    {
                        if (ip[q, i] > -1)
                            total++;
                    }
                }

                // If all samples share one location, the extent is 0. The default radius is then
                // 0, no sample passes d1 < radius, the loop ends at once, and defaultvalue is
                // returned.
                if (total > 1 || radius >= Math.Max(Xdiff, Ydiff))
                    break;
                else
                    radius = radius * 2.0;
            }

            double Wx = 0;
            double Wv = 0;
            double wt;
            total = 0;
            for (int q = 0; q < quads; q++)
            {

                for (int i = 0; i < neighbor; i++)
                {
                    if (ip[q, i] > -1) //see if there at least one
                    {
                        d1 = d[q, i];
                        if (d1 < e1) d1 = e1;
                        d1 = Math.Pow(d1, power);
                        if (d1 <= 0) d1 = e1;
                        wt = 1 / d1;

                        Wx += wt;
                        Wv += v[q, i] * wt;
                        total++;
                    }
                }

            }

            if (total <= 0) return defaultvalue;
            else
                return (float)(Wv / Wx);
        }

        /// <summary>
        /// Looks up Y at XVal by linear interpolation between neighbouring table entries. iTmp is
        /// both input and output. A negative input starts the scan at index |iTmp|, otherwise at 0.
        /// On return, iTmp holds the lower index of the segment used.
        /// </summary>
        public static double Interpolate_Array_S(double XVal, double[] XArray, double[] YArray, int nPoints,ref int iTmp, bool BFlat=false)
        {

            //Interpolates the value of Y given a arrays of X and Y, a known X value, and an iTmp index
            // 2 cases increasing or decreasing value

            if (nPoints < 1)
                return 0.0;

            else if (nPoints==1)
            {
                iTmp = 0;
                return YArray[0];
            }

          

            double a;
            double b;

            int ipMin = iTmp < 0 ? Math.Abs(iTmp) : 0;

            // The direction is judged only from the first and last X values.
            bool BIncreasing = ((XArray[0] > XArray[nPoints - 1]) ? 0 : 1) == 1;

           
            // With BFlat set, values beyond either end are clamped to the end Y instead of
            // extrapolated.
            if (BFlat)
            {
                int ip1 = BIncreasing ? 0 : nPoints - 1;
                int ip2 = BIncreasing ? nPoints - 1 : 0;

                if(XVal <= XArray[ip1])
                {
                    iTmp = ip1;
                    return YArray[ip1];
                }
                else if (XVal >= XArray[ip2])
                {
                    iTmp = ip2;
                    return YArray[ip2];
                }

            }


            if (BIncreasing)
            {
                int i = ipMin;
                // The scan uses the first segment whose upper X reaches XVal and whose width is
                // nonzero. With X {0,10,20}, Y {0,100,400} and XVal 15, it picks segment 1 and
                // returns 100 + 300 × 0.5 = 250, setting iTmp to 1.
                while (i < nPoints - 1)
                {
                    a = XArray[i + 1] - XArray[i];

                    if (XArray[i + 1] >= XVal && a != 0)
                    {
                        iTmp = i;
                        b = (XVal - XArray[i]) / a;
                        return YArray[i] + (YArray[i + 1] - YArray[i]) * b;
                    }
                    i++;
                }
                if (i >= nPoints - 1)
                {
                    // Extrapolates along the last segment. In the table above, XVal 25 gives b =
                    // 1.5, so the result is 100 + 300 × 1.5 = 550.
                    if (XVal > XArray[nPoints - 1])//if not so far interpolate along last segment
                    {
                        iTmp = nPoints - 2;
                        return Interpolate_Linear(XVal, XArray[nPoints - 2], YArray[nPoints - 2], XArray[nPoints - 1], YArray[nPoints - 1]);
                    }
                    else if (XVal < XArray[nPoints - 1])//could not find outside range interpolate last points
                    {
                        iTmp = nPoints - 2;
                         a = XArray[nPoints - 1] - XArray[nPoints - 2];
                        b = (XVal - XArray[nPoints - 2]) / a;
                        return YArray[nPoints - 2] + (YArray[nPoints - 1] - YArray[nPoints - 2]) * b;
                    }
                    else //must be remaining
                    {
                        // Reached when XVal equals the last X but no segment matched; the first
                        // segment is then used.
                        iTmp = 0;
                        return Interpolate_Linear(XVal,XArray[0],YArray[0],XArray[1],YArray[1]);
                    }

                }
                i = 1;
                while (i < nPoints - 1)
                {
                    a = XArray[i] - XArray[i - 1];
                    if (XVal > XArray[i] && a != 0)
                    {
                        iTmp = i;
                        b = (XArray[i] - XVal) / a;
                        return YArray[i] - (YArray[i] - YArray[i - 1]) * b;
                    }
                    i++;
                }
                if (i > nPoints - 1)
                {
                    iTmp = nPoints - 1;
                    return Interpolate_Linear(XVal, XArray[nPoints - 1], YArray[nPoints - 1], XArray[nPoints - 2], YArray[nPoints - 2]);
                }  
            }
            // When X decreases from the first entry to the last and BFlat did not clamp, the
            // result is 0.
            return 0.0;

        }


        /// <summary>
        /// Straight-line interpolation through (x1, y1) and (x2, y2), and it also extrapolates
        /// outside that range. If the two X values are within 1e-6, b stays 0.5 and the midpoint of
        /// y1 and y2 is returned.
        /// </summary>
        public static double Interpolate_Linear(double XVal, double x1, double y1, double x2, double y2)
        {
            double b = 0.5;
            double a = x2 - x1;
            if(Math.Abs(a) > 0.000001)
                b = (XVal - x1) / a;
            return y1 + (y2 - y1) * b;
        }
    }

    public class Interpolation3D
    {
        //4D inverse distance weighting of groub truth data -> used for ROI estimation
        // giving n x y z points, and data array of n x (3 + NC dim)
        //returns NC interpolation points at x,y,z
        public static float[] Interpolate_XYZ(double Xp, double Yp, double Zp, List<float[]> data, int NC, double power = 3.0, int neighbors = 3)
        {
            // Each row holds x, y and z in columns 0 to 2, followed by NC channel values. No rows
            // returns null.
            int n = data.Count;
            if (n <= 0)
                return null;

            // Unlike the 2D version, a non-positive power falls back to 3 instead of returning 0.
            if (power <= 0)
                power = 3.0;

            if (neighbors < 2)
                neighbors = 2; //min nearest points

            double e1 = 0.00000001; //divide by zero limit
            int[] ip = new int[neighbors];//initialze dist neighbor number of nearest points
            double[] d = new double[neighbors]; //initialize distances
            double dx, dy, dz, d1, wt, sumi;

            for (int i = 0; i < neighbors; i++)
            {
                ip[i] = -1; //start with infinty
                d[i] = 1 / e1;
            }

            // Every row is a candidate, with no sentinel filter. As in 2D, only rows within 1e8 of
            // the point can be selected.
            for (int k = 0; k < n; k++)
            {
                double Xk = data[k][0];
                dx = Xk - Xp;
                double Yk = data[k][1];
                dy = Yk - Yp;
                double Zk = data[k][2];
                dz = Zk - Zp;
                d1 = Math.Sqrt(dx * dx + dy * dy + dz * dz);

                for (int i = 0; i < neighbors; i++)
                {
                    if (d1 < d[i])
                    {
                        // Sorted insertion of k-nearest indices. Only indices and distances are
                        // kept, and channel values are read from the row at weighting time.
                        for (int j = neighbors - 2; j >= i; j--)//if closer sift distance  the neighbors matrix to the right
                        {
                            ip[j + 1] = ip[j];
                            d[j + 1] = d[j];
                        }
                        ip[i] = k;
                        d[i] = d1;
                        break;
                    }
                }
            }

            sumi = 0.0f;
            int ipp;
            double wp;
            float[] final_values = new float[NC];
            Array.Clear(final_values, 0, NC); //value = 0.0

            for (int i = 0; i < neighbors; i++)
            {
                ipp = ip[i];
                if (ip[i] >= 0) //see if there at least one
                {
                    d1 = d[i];
                    if (d1 < e1) d1 = e1;
                    d1 = Math.Pow(d1, power);
                    if (d1 <= 0) d1 = e1;
                    wt = 1 / d1;
                    wp = 1 / d1;

                    sumi += wt;
                    // Each channel sums value × weight and is normalised afterwards. Example with
                    // power 3: rows at distances 1 and 2 get weights 1 and 0.125. Channels (8, 0)
                    // and (16, 8) then give (10, 1) / 1.125 ≈ (8.89, 0.89).
                    for (int j = 0; j < NC; j++)
                        final_values[j] += (float)((data[ipp][3 + j]) * wp);
                }
            }
            // sumi is positive whenever at least one row was selected. The null return happens
            // only when no row lies within the 1e8 limit.
            if (sumi > 0)
            {
                float norm = (float)(1.0 / sumi);
                for (int j = 0; j < NC; j++)
                    final_values[j] *= norm;

                return final_values;
            }
            return null;
        }

        
    }
}
