using System;

namespace EVRALIX.EFDC
{
    public class TransectSegment : IComparable
    {
        /// <summary>
        /// Reference to the cell id in the EFDC model
        /// </summary>
        public int CellId;
        /// <summary>
        /// A base point along the segment
        /// </summary>
        public Point3D BeginPoint;
        /// <summary>
        /// An end point along the segment
        /// </summary>
        public Point3D EndPoint;
        /// <summary>
        /// The mid point along the segment
        /// </summary>
        public Point3D MidPoint;
        /// <summary>
        /// The distance along the transect to the base point
        /// </summary>
        public double BeginDist;
        /// <summary>
        /// The distance along the transect to the end point
        /// </summary>
        public double EndDist;
        /// <summary>
        /// The distance along the transect to the mid point
        /// </summary>
        public double Dist { get { return 0.5 * (BeginDist + EndDist); } }
        /// <summary>
        /// The Length of the transect segment
        /// </summary>
        public double Length;
        /// <summary>
        /// x component of the segments outward facing normal
        /// </summary>
        public double Nx;
        /// <summary>
        /// Y component of the segments outward facing normal
        /// </summary>
        public double Ny;
        /// <summary>
        /// Constructor
        /// </summary>
        public TransectSegment()
        {
            CellId = -1;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public TransectSegment(int id, Point3D pt1, Point3D pt2, double dist1, double dist2)
        {
            CellId = -1;
            CellId = id;
            SetPoints(pt1, pt2, dist1, dist2);
        }

        public void SetPoints(Point3D pt1, Point3D pt2, double dist1, double dist2)
        {
            BeginPoint = pt1;
            EndPoint = pt2;
            BeginDist = dist1;
            EndDist = dist2;
            Length = Math.Abs(dist2 - dist1);
            MidPoint = new Point3D(0.5 * (BeginPoint.X + EndPoint.X),
                                   0.5 * (BeginPoint.Y + EndPoint.Y),
                                   0.5 * (BeginPoint.Z + EndPoint.Z));
            double dx = EndPoint.X - BeginPoint.X;
            double dy = EndPoint.Y - BeginPoint.Y;

            // Length comes from the distances, not the point coordinates, so the normal is unit
            // length only when the distance span matches the planar span; zero Length divides by
            // zero here.
            Nx = -dy / Length;
            Ny = dx / Length;
        }

        /// <summary>
        /// Vn is the part along the normal and Vs the part along the line, in a frame turned by the
        /// normal's angle.
        /// </summary>
        public void Rotate(double Vx, double Vy, out double Vn, out double Vs)
        {
            Vn = Nx * Vx + Ny * Vy;
            Vs = -Ny * Vx + Nx * Vy;
        }

        /// <summary>
        /// Flux is Length times depth times the normal velocity, so its sign follows the normal's
        /// side; e.g. Length=5, depth=2, Vn=0.5 gives 5.
        /// </summary>
        public double Flux(double Vx, double Vy, double Vz, double depth, FluxType type = FluxType.Total)
        {
            double Vn, Vs;
            Rotate(Vx, Vy, out Vn, out Vs);

            return Length * depth * Vn;
        }

        /// <summary>
        /// Segments order by mid distance along the transect; any other object sorts as greater.
        /// </summary>
        public int CompareTo(object obj)
        { 
            if(!(obj is TransectSegment))
            {
                return -1;
            }
            else
            {
                var segement = obj as TransectSegment;
                return Dist.CompareTo(segement.Dist);
            }
        }

        public override string ToString()
        {
            return $"Id={CellId},Pt=({BeginPoint.X,10:E4},={BeginPoint.Y:E4})@d={BeginDist} to ({EndPoint.X:E4},{EndPoint.Y:E4}) @ d={EndDist}"; 
        }
    }
}
