using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Represents a cell in the model domain
    /// </summary>
    public class Cell
    {
        public int ID;
        public int Row;
        public int Col;
        public int Code;
        public int Domain;
        public int Block;
        public double Xc;
        public double Yc;
        public double[] X;
        public double[] Y;
        public float[] Z;
        public float DX;
        public float DY;
        public float Depth;
        public float BELV;
        public float Rough;
        public float selec_height;

        /// <summary>
        /// Whether the cell is part of the active domain
        /// </summary>
        protected bool m_active;
        /// <summary>
        /// Whether the cell is part of the active domain
        /// </summary>
        public bool IsActive { get { return m_active; } set { m_active = value; } }


        public int KL;
        public int iGVC; // layers
        public float ZScale;
        public float ZScale2;
        public float DZCKL;
        public float[] DZC; // normalized relative layer intervals
        // Curvature and orthogonal cell
        public float CUE; // east  / U axis x component of unit vector
        public float CVE;
        public float CUN; // north / U axis y component of unit vector
        public float CVN;
        // Vegetation
        public int Veg;

        // Velocity control structure top and bottom characteristics
        public float BLANCHORU;
        public float BLANCHORV;
        public float BLDRAFTU;
        public float BLDRAFTV;
        public float BLSILLU;
        public float BLSILLV;
        public float FCORC; // coriolis force
        public Grid Grid;

        public Cell[] Neighbors;

        public List<object> Objects;
        public int Masks;
        public int TextureId;
        public bool IsSelected;
        public bool IsDry;

        private EE_EditCell _eecell;
        private Cell _cell = null;

        /// <summary>
        /// Initializes Cell object
        /// </summary>
        public Cell()
        {
            Domain = 1; // active for cell calculation
            X = new double[4];
            Y = new double[4];
            Z = new float[4];
            Rough = 0.01F;
            m_active = true;
            KL = 1; // 1 layer as default
            ZScale = 1F;
            Neighbors = new Cell[8];
            Objects = new List<object>();

            _eecell = new EE_EditCell();
        }

        /// <summary>
        /// Initializes Cell object
        /// </summary>
        /// <param name="grid">Model grid</param>
        /// <param name="id">Cell ID</param> <param name="i">i Index</param> <param name="j">j Index</param>
        /// <param name="type">Cell type</param>
        public Cell(Grid grid, int id, int i, int j, int type)
        {
            Domain = 1;  // active for cell calculation
            X = new double[4];
            Y = new double[4];
            Z = new float[4];
            Rough = 0.01F;
            m_active = true;
            KL = 1; // 1 layer as default
            ZScale = 1F;
            Neighbors = new Cell[8];
            Objects = new List<object>();

            _eecell = new EE_EditCell();

            Grid = grid;
            ID = id;
            Col = i;
            Row = j;
            Code = type;
        }

        /// <summary>
        /// Southwest (bottom-left) cell
        /// </summary>
        public Cell SouthWest { get { return Neighbors[0] != null && Neighbors[0].IsActive ? Neighbors[0] : null; } set { Neighbors[0] = value; } }

        /// <summary>
        /// West (left) cell
        /// </summary>
        public Cell West { get { return Neighbors[1] != null && Neighbors[1].IsActive ? Neighbors[1] : null; } set { Neighbors[1] = value; } }

        /// <summary>
        /// Northwest (top-left) cell
        /// </summary>
        public Cell NorthWest { get { return Neighbors[2] != null && Neighbors[2].IsActive ? Neighbors[2] : null; } set { Neighbors[2] = value; } }

        /// <summary>
        /// North (top) cell
        /// </summary>
        public Cell North { get { return Neighbors[3] != null && Neighbors[3].IsActive ? Neighbors[3] : null; } set { Neighbors[3] = value; } }

        /// <summary>
        /// Northeast (top-right) cell
        /// </summary>
        public Cell NorthEast { get { return Neighbors[4] != null && Neighbors[4].IsActive ? Neighbors[4] : null; } set { Neighbors[4] = value; } }

        /// <summary>
        /// East (right) cell
        /// </summary>
        public Cell East { get { return Neighbors[5] != null && Neighbors[5].IsActive ? Neighbors[5] : null; } set { Neighbors[5] = value; } }

        /// <summary>
        /// Southeast (bottom-right) cell
        /// </summary>
        public Cell SouthEast { get { return Neighbors[6] != null && Neighbors[6].IsActive ? Neighbors[6] : null; } set { Neighbors[6] = value; } }

        /// <summary>
        /// South (bottom) cell
        /// </summary>
        public Cell South { get { return Neighbors[7] != null && Neighbors[7].IsActive ? Neighbors[7] : null; } set { Neighbors[7] = value; } }

        /// <summary>
        /// Location of the cell
        /// </summary>
        /// <returns>Annotation at the center of the cell</returns>
        public Annotation Location()
        {
            return new Annotation(Xc, Yc, BELV);
        }

        /// <summary>
        /// Whether the west side of the cell is masked
        /// </summary>
        public bool MaskedWest
        {
            get { return ((Masks & 1) > 0); }
            // Toggle bit 1 only when the state must change, leaving the south bit (2) untouched.
            set { if (((Masks & 1) > 0) != value) Masks = Masks ^ 1; }
        }

        /// <summary>
        /// Whether the south side of the cell is masked
        /// </summary>
        public bool MaskedSouth
        {
            get { return ((Masks & 2) > 0); }
            // Toggle bit 2 only when needed, leaving the west bit untouched.
            set { if (((Masks & 2) > 0) != value) Masks = Masks ^ 2; }
        }

        /// <summary>
        /// Elevation of the water surface
        /// </summary>
        public float SurfaceElevation { get { return (BELV + Depth); } }

        /// <summary>
        /// Height of the water surface or the selection height of the cell
        /// </summary>
        public float SelectionHeight { get { if (selec_height == 0F) selec_height = SurfaceElevation; return selec_height; } set { selec_height = value; } }

        /// <summary>
        /// Cell area
        /// </summary>
        public double Area
        {
            get
            {
                double a = 0D;
                // Shoelace sum over edges (k2 is always the previous corner, starting from 3);
                // positive for counterclockwise corners, negative for clockwise. Example: unit
                // square (0,0),(1,0),(1,1),(0,1) gives a = -2, so Area = -1 with this sign
                // convention.
                for (int k1 = 0, k2 = 3; k1 < 4; k2 = k1++)
                    a += (X[k1] - X[k2]) * (Y[k1] + Y[k2]);
                return 0.5 * a;
            }
        }

        /// <summary>
        /// Angle of rotation in degrees. Rotation will be computed after setting this value.
        /// </summary>
        public double Angle { get { return ComputeAngle(); } set { ComputeRotation(value); } }

        /// <summary>
        /// Clears the wind and hydrostatic wind stress masks
        /// </summary>
        public void ClearMasks()
        {
            ClearWestMasks();
            ClearSouthMasks();
        }

        /// <summary>
        /// Clears the west side masks
        /// </summary>
        public void ClearWestMasks()
        {
            MaskedWest = false;
            BLANCHORU = 0F;
            BLDRAFTU = 0F;
            BLSILLU = 0F;
        }

        /// <summary>
        /// Clears the south side masks
        /// </summary>
        public void ClearSouthMasks()
        {
            MaskedSouth = false;
            BLANCHORV = 0F;
            BLDRAFTV = 0F;
            BLSILLV = 0F;
        }

        /// <summary>
        /// Computes node coordinates
        /// </summary>
        public double[][] ComputeNodes()
        {
            double[][] p = { new double[4], new double[4] };

            // Corners from centre, half sizes and unit vectors; order WC, NC, EC, SC goes around
            // the cell. Example: angle 0, DX=2, DY=2 at origin gives (-1,-1),(-1,1),(1,1),(1,-1).
            p[0][0] = Xc + 0.5 * (-DX * CUE - DY * CVE); // Western edge;  Node 1: WC
            p[1][0] = Yc + 0.5 * (-DX * CUN - DY * CVN); // Western edge
            p[0][1] = Xc + 0.5 * (-DX * CUE + DY * CVE); // Northern edge; Node 2: NC
            p[1][1] = Yc + 0.5 * (-DX * CUN + DY * CVN); // Northern edge
            p[0][2] = Xc + 0.5 * (+DX * CUE + DY * CVE); // Eastern edge;  Node 3: EC
            p[1][2] = Yc + 0.5 * (+DX * CUN + DY * CVN); // Eastern edge
            p[0][3] = Xc + 0.5 * (+DX * CUE - DY * CVE); // Southern edge; Node 4: SC
            p[1][3] = Yc + 0.5 * (+DX * CUN - DY * CVN); // Southern edge

            return p;
        }

        /// <summary>
        /// Computes DX and DY from node coordinates
        /// </summary>
        public void ComputeDXDY()
        {
            double dcx = X[3] - X[0];
            double dcy = Y[3] - Y[0];
            double w1 = Math.Sqrt(dcx * dcx + dcy * dcy);
            double a1 = Math.Atan2(dcy, dcx);

            dcx = X[2] - X[1];
            dcy = Y[2] - Y[1];
            double w2 = Math.Sqrt(dcx * dcx + dcy * dcy);
            double a2 = Math.Atan2(dcy, dcx);

            // DX is the mean length of edges 0-3 and 1-2; DY is then derived so that DX*DY equals
            // the absolute area. Example: a 10 by 4 rectangle gives DX=10, DY=4.
            DX = (float)(w1 + w2) / 2;
            DY = (float)Math.Abs(Area) / DX;

            // Average the two edge directions; when they straddle the ±180° cut (opposite signs,
            // both beyond 90°) the plain mean points backwards, so 180° is added.
            double a = 0.5 * (a1 + a2) * 180 / Math.PI;
            if (a1 * a2 < 0 && Math.Abs(a1) > Math.PI / 2)
                a += 180;
            while (a < 0) a += 360;
            while (a >= 360) a -= 360;
            // Setting Angle recomputes CUE, CUN, CVE and CVN through ComputeRotation.
            Angle = a;
        }

        /// <summary>
        /// Computes the rotation components from the angle
        /// </summary>
        public void ComputeRotation(double value)
        {
            double a = value * Math.PI / 180D;

            CUE = (float)Math.Cos(a);
            CUN = (float)Math.Sin(a);
            // V axis is U rotated by +90°, so CVE = -sin and CVN = cos; ComputeAngle relies on
            // this relation to recover the angle.
            CVE = -CUN;
            CVN = CUE;
        }

        /// <summary>
        /// Computes angle of rotation from the rotation components
        /// </summary>
        public double ComputeAngle()
        {
            double d = 180D / Math.PI;

            double a1 = Math.Atan2(CUN, CUE) * d;
            // Angle read back from the V axis, rotated by -90°, so both estimates agree when the
            // axes are orthogonal.
            double a2 = Math.Atan2(-CVE, CVN) * d;

            float a = (float)(0.5 * (a1 + a2));
            // Same ±180° wrap correction as in ComputeDXDY before averaging results are
            // normalised.
            if ((Math.Abs(a1) > 90 || Math.Abs(a2) > 90) && Math.Sign(a1) != Math.Sign(a2))
                a += 180;

            while (a < 0) a += 360;
            while (a >= 360) a -= 360;
            return a;
        }

        /// <summary>
        /// Changes the orientation of the cell points from counterclockwise to clockwise and vice versa
        /// </summary>
        public void Reverse()
        {
            double[] x = new double[4];
            double[] y = new double[4];
            float[] z = new float[4];

            for (int i = 0; i < 4; i++)
            {
                // Mirror the corner order (0<->3, 1<->2), which flips the sign of Area.
                int j = 3 - i;

                x[j] = X[i];
                y[j] = Y[i];
                z[j] = Z[i];
            }

            X = x;
            Y = y;
            Z = z;

            // DX, DY and Angle are rebuilt from the reordered corners so they stay consistent with
            // the new node order.
            ComputeDXDY();
        }

        /// <summary>
        /// Rotates the cell by 90 degrees
        /// </summary>
        public void Rotate()
        {
            double[] x = new double[4];
            double[] y = new double[4];
            float[] z = new float[4];

            for (int i = 0; i < 4; i++)
            {
                // Each corner moves to the next slot, so the former node 3 becomes node 0.
                int j = (i + 1) % 4;
                x[j] = X[i];
                y[j] = Y[i];
                z[j] = Z[i];
            }

            X = x;
            Y = y;
            Z = z;

            ComputeDXDY();
        }

        /// <summary>
        /// Automatically aligns the cell with its neighbors
        /// </summary>
        public void AutoRotate(bool updateDxDy = false)
        {
            // cc is filled but not read afterwards in this method.
            double[,] cc = new double[8, 2];

            // Flip orientation first so the corner search below always works on one consistent
            // winding direction, judged by the sign of Area.
            if (this.Area < 0) this.Reverse();

            for (int k = 0; k < 8; k++)
            {
                // Unlike the direction properties, this reads Neighbors directly, so inactive
                // neighbours still count for alignment.
                if (this.Neighbors[k] != null)
                {
                    cc[k, 0] = 0.5 * (this.Xc + this.Neighbors[k].Xc);
                    cc[k, 1] = 0.5 * (this.Yc + this.Neighbors[k].Yc);
                }
            }

            double min = Double.MaxValue, x, y;
            // J stays -1 only if no sum is below Double.MaxValue; with finite coordinates the
            // first trial always replaces it.
            int J = -1;

            // Try each of the four corners as node 0 and keep the start J whose corners and edge
            // midpoints lie closest to the midpoints toward the neighbours.
            for (int j = 0; j < 4; j++)
            {
                double d = 0;
                for (int k = 0; k < 4; k++)
                {
                    int k1 = (j + k) % 4, k2 = (j + k + 1) % 4;
                    // Even neighbour slots (SW, NW, NE, SE) are compared with corner k1; odd slots
                    // (W, N, E, S) with the midpoint of edge k1-k2.
                    if (this.Neighbors[2 * k] != null)
                    {
                        x = 0.5 * (this.Xc + this.Neighbors[2 * k].Xc);
                        y = 0.5 * (this.Yc + this.Neighbors[2 * k].Yc);
                        double dx = X[k1] - x;
                        double dy = Y[k1] - y;
                        d += dx * dx + dy * dy;
                    }
                    if (this.Neighbors[2 * k + 1] != null)
                    {
                        x = 0.5 * (this.Xc + this.Neighbors[2 * k + 1].Xc);
                        y = 0.5 * (this.Yc + this.Neighbors[2 * k + 1].Yc);
                        double dx = 0.5 * (X[k1] + X[k2]) - x;
                        double dy = 0.5 * (Y[k1] + Y[k2]) - y;
                        d += dx * dx + dy * dy;
                    }
                }

                if (min > d)
                {
                    min = d;
                    J = j;
                }
            }

            double[] X2 = new double[4];
            double[] Y2 = new double[4];
            float[] Z2 = new float[4];

            x = 0;
            y = 0;

            for (int k = 0; k < 4; k++)
            {
                int k1 = (J + k) % 4;

                X2[k] = X[k1];
                Y2[k] = Y[k1];
                Z2[k] = Z[k1];

                x += X2[k];
                y += Y2[k];
            }

            X = X2;
            Y = Y2;
            Z = Z2;
            // Centre is reset to the plain average of the four corners, which differs from the
            // true centroid for non-parallelogram cells.
            Xc = x / 4.0;
            Yc = y / 4.0;

            if (updateDxDy) ComputeDXDY();
            // The result of ComputeNodes is discarded here, so only the corner rotation and the
            // new centre take effect.
            ComputeNodes();
        }

        /// <summary>
        /// Center of the cell
        /// </summary>
        public Point3D Centroid { get { return new Point3D(Xc, Yc, BELV); } }

        /// <summary>
        /// Center of the cell
        /// </summary>
        public Vector3 Center(bool isBottom, float offset = 0F)
        {
            float z = BELV + (isBottom ? 0 : Depth) + offset;
            return new Vector3((float)Xc, (float)Yc, z);
        }

        /// <summary>
        /// Traces the polygon of the cell
        /// </summary>
        /// <returns>Polyline of the cell</returns>
        public Polyline3D Polygon()
        {
            Polyline3D p = new Polyline3D();
            // Five points: the first corner is repeated to close the ring.
            for (int i = 0; i < 5; i++)
            {
                int k = i % 4;
                p.Add(new Point3D(X[k], Y[k], Z[k]));
            }
            return p;
        }

        /// <summary>
        /// Crates a boundary for the cell based on its i and j position in the cell map
        /// </summary>
        /// <returns>The boundary</returns>
        public Polyline3D CellMap()
        {
            // Outline in column/row index space, one unit per cell, closed back at its start.
            Polyline3D p = new Polyline3D() { Name = Col + ", " + Row };
            p.Add(new Point3D(Col, Row, 0));
            p.Add(new Point3D(Col, Row + 1, 0));
            p.Add(new Point3D(Col + 1, Row + 1, 0));
            p.Add(new Point3D(Col + 1, Row, 0));
            p.Add(new Point3D(Col, Row, 0));
            p.ShowMarkers = false;
            return p;
        }

        /// <summary>
        /// Determines whether the cell contains a point
        /// </summary>
        /// <param name="Xp">X position of the point</param> <param name="Yp">Y position of the point</param>
        /// <returns>Whether the cell contains the point</returns>
        public bool Contains(double Xp, double Yp, bool winding = false)
        {
            int nV = 4;
            double xNode, xNodeP1, yNode, yNodeP1;
            bool winding1, winding2;
            int wn = 0;    // the  winding number counter
            bool inside = false;
            xNode = X[nV - 1];
            yNode = Y[nV - 1];
            // Start with the last corner so the first edge closes the ring from node 3 back to
            // node 0.
            winding1 = (yNode >= Yp);
            for (int V = 0; V < nV; V++)
            {   // edge from V to V+1; and test upward or downward crossings
                xNodeP1 = X[V];
                yNodeP1 = Y[V];
                winding2 = (yNodeP1 >= Yp);
                if (winding1 != winding2)
                { // [P] crossing with the edge
                    // Both ends on the same side of Xp: the crossing is right of Xp only if both
                    // are right, so no intersection needs computing.
                    if ((xNode >= Xp) == (xNodeP1 >= Xp)) // [>Xp,>=Xp] or [<=Xp,<Xp]
                    { // a valid crossing of y=Yp right of Xp
                        if (winding)
                        {
                            // Downward crossing (from at/above Yp to below) counts -1, upward +1;
                            // the sign of the final count follows the corner order, and only
                            // nonzero matters below.
                            if (xNode >= Xp) wn += (((winding1 == true) && (winding2 == false)) ? -1 : +1);
                        }
                        else
                        {
                            if (xNode >= Xp) inside = !inside;
                        }
                    }
                    else
                    { // non-trivial case: need to compute intersection between [0,1]
                        // Edge x at y=Yp by linear interpolation; yNode differs from yNodeP1 here
                        // because winding1 != winding2, so the division is never by zero.
                        if ((xNodeP1 - (yNodeP1 - Yp) * (xNode - xNodeP1) / (yNode - yNodeP1)) >= Xp)
                        {
                            if (winding) wn += (((winding1 == true) && (winding2 == false)) ? -1 : +1);
                            else inside = !inside;
                        }
                    }
                }
                winding1 = winding2;
                xNode = xNodeP1;
                yNode = yNodeP1;
            }
            // In winding mode the count decides; a self-crossing quad can be inside by winding but
            // outside by even-odd.
            if (winding) inside = (wn != 0);
            return inside;
        }

        /// <summary>
        /// Draws the cell
        /// </summary>
        /// <param name="viewer">Viewer to draw on</param>
        /// <param name="Level">Elevation of the cell</param>
        public void Draw(Viewer viewer, float Level)
        {
            if (!IsActive) return;

            GL.Begin(PrimitiveType.LineLoop);
            List<Point3D> pts = GetPoints();
            for (int i = 0; i < pts.Count; i++)
                viewer.Vertex(pts[i].X, pts[i].Y, Level);
            GL.End();
        }

        /// <summary>
        /// Draws the cell
        /// </summary>
        /// <param name="viewer">Viewer to draw on</param>
        /// <param name="color">Color</param> <param name="Level">Elevation of the cell</param>
        public void Draw(Viewer viewer, Color color, float Level, float lineWidth = 0F)
        {
            if (!IsActive) return;

            GL.Color4(color);
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

            List<Point3D> pts = GetPoints();
            // Five points begin Quads, four begin Triangles; quad mode also passes the repeated
            // closing point to OpenGL.
            if (pts.Count == 5)
                GL.Begin(PrimitiveType.Quads);
            else if (pts.Count == 4)
                GL.Begin(PrimitiveType.Triangles);

            for (int i = 0; i < pts.Count; i++)
                viewer.Vertex(pts[i].X, pts[i].Y, Level);
            GL.End();
            GL.Disable(EnableCap.Blend);
        }

        /// <summary>
        /// Gets point of the cell
        /// </summary>
        /// <param name="useCorner">Whether the corner should be used to rotate the cell</param>
        public List<Point3D> GetPoints(bool useCorner = true)
        {
            List<Point3D> pts = new List<Point3D>();

            if (!useCorner)
            {
                double[][] nodes = ComputeNodes();

                for (int k = 0; k < 5; k++)
                    pts.Add(new Point3D(nodes[0][k % 4], nodes[1][k % 4], 0.0));
                return pts;
            }

            // Codes 1 to 4 are triangular cells: three corners plus the first again (4 points);
            // any other code yields the closed quad (5 points). Draw and IsPointInside branch on
            // that count.
            switch (Code)
            {
                case 3: // spc cell on right side and line on left side, sets first node
                    pts.Add(new Point3D(X[1], Y[1], 0.0));
                    pts.Add(new Point3D(X[2], Y[2], 0.0));
                    pts.Add(new Point3D(X[3], Y[3], 0.0));
                    pts.Add(new Point3D(X[1], Y[1], 0.0));
                    break;
                case 4: // spc cell on left side and line right side, rotation irrelevant
                    pts.Add(new Point3D(X[2], Y[2], 0.0));
                    pts.Add(new Point3D(X[3], Y[3], 0.0));
                    pts.Add(new Point3D(X[0], Y[0], 0.0));
                    pts.Add(new Point3D(X[2], Y[2], 0.0));
                    break;
                case 1: // line cell on right side and sp cell on left side, rotation irrelevant
                    pts.Add(new Point3D(X[0], Y[0], 0.0));
                    pts.Add(new Point3D(X[1], Y[1], 0.0));
                    pts.Add(new Point3D(X[3], Y[3], 0.0));
                    pts.Add(new Point3D(X[0], Y[0], 0.0));
                    break;
                case 2: // line cell on left side and sp cell on right side, rotation irrelevant
                    pts.Add(new Point3D(X[0], Y[0], 0.0));
                    pts.Add(new Point3D(X[1], Y[1], 0.0));
                    pts.Add(new Point3D(X[2], Y[2], 0.0));
                    pts.Add(new Point3D(X[0], Y[0], 0.0));
                    break;
                default: // normal cell shape
                    for (int k = 0; k < 5; k++)
                    {
                        int j = k > 3 ? k - 4 : k;
                        pts.Add(new Point3D(X[j], Y[j], 0.0));
                    }
                    break;
            }

            return pts;
        }

        /// <summary>
        /// Gets colors of the cell
        /// </summary>
        public List<Color> GetColors(Color[] c)
        {
            List<Color> col = new List<Color>();

            // Must use the same corner choice per Code as GetPoints so each colour stays paired
            // with its point.
            switch (Code)
            {
                case 3: // spc cell on right side and line on left side, sets first node
                    col.Add(c[1]);
                    col.Add(c[2]);
                    col.Add(c[3]);
                    col.Add(c[1]);
                    break;
                case 4: // spc cell on left side and line right side, rotation irrelevant
                    col.Add(c[2]);
                    col.Add(c[3]);
                    col.Add(c[0]);
                    col.Add(c[2]);
                    break;
                case 1: // line cell on right side and sp cell on left side, rotation irrelevant
                    col.Add(c[0]);
                    col.Add(c[1]);
                    col.Add(c[3]);
                    col.Add(c[0]);
                    break;
                case 2: // line cell on left side and sp cell on right side, rotation irrelevant
                    col.Add(c[0]);
                    col.Add(c[1]);
                    col.Add(c[2]);
                    col.Add(c[0]);
                    break;
                default: // normal cell shape
                    for (int k = 0; k < 5; k++)
                    {
                        int j = k > 3 ? k - 4 : k;
                        col.Add(c[j]);
                    }
                    break;
            }

            return col;
        }

        /// <summary>
        /// Draws the cell
        /// </summary>
        /// <param name="viewer">Viewer to draw on</param>
        /// <param name="color">Color</param> <param name="Level">Elevation of the cell</param>
        public void Draw(Viewer viewer, Color[] color, float Level)
        {
            if (!IsActive) return;

            // Five vertices are sent to Quads, the fifth repeating corner 0.
            GL.Begin(PrimitiveType.Quads);
            for (int k = 0; k < 5; k++)
            {
                int i = k > 3 ? k - 4 : k;
                GL.Color3(color[i]);
                viewer.Vertex(X[i], Y[i], Level);
            }
            GL.End();
        }

        /// <summary>
        /// Draws the cell
        /// </summary>
        /// <param name="viewer">Viewer to draw on</param>
        /// <param name="color">Color</param> <param name="Levels">Values of the cell corners</param>
        public void Draw(Viewer viewer, Color[] color, float[] levels)
        {
            if (!IsActive) return;

            // Split the quad along the diagonal with the smaller level difference; starting the
            // fan at corner 1 instead of 0 uses the 1-3 diagonal.
            int k0 = (Math.Abs(levels[2] - levels[0]) > Math.Abs(levels[3] - levels[1])) ? 1 : 0, k;

            GL.Begin(PrimitiveType.TriangleFan);
            for (int k1 = 0; k1 < 4; k1++)
            {
                k = (k1 + k0) % 4;
                GL.Color3(color[k]);
                viewer.Vertex(X[k], Y[k], levels[k]);
            }
            GL.End();
        }

        /// <summary>
        /// Draws the cell
        /// </summary>
        /// <param name="viewer">Viewer to draw on</param>
        /// <param name="color">Color</param> <param name="Levels">Values of the cell corners</param>
        public void Draw(Viewer viewer, Color[] color, float[] values, float[][] normals, float lineWidth = 0F)
        {
            if (!IsActive) return;

            float d21 = Math.Abs(values[2] - values[0]);
            float d34 = Math.Abs(values[3] - values[1]);

            // CHECK IF VALUE OF THE CELL IS N/A
            bool isHole = false;

            for (int k = 0; k < 4; k++)
            {
                // Any corner coloured empty or fully transparent marks the cell as having no
                // value, and nothing is drawn.
                if (
                    (color[k] == Color.Empty || color[k] == Color.Transparent)
                    || color[k].ToArgb() == Color.Transparent.ToArgb()
                    )
                {   // cell was color with N/A and is not active. 
                    isHole = true;
                    break;
                }
            }

            if (!isHole)
            {
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

                List<Point3D> pts = GetPoints();
                List<Color> col = GetColors(color);

                if (pts.Count == 5)
                    GL.Begin(PrimitiveType.Quads);
                else if (pts.Count == 4)
                    GL.Begin(PrimitiveType.Triangles);

                for (int i = 0; i < pts.Count; i++)
                {
                    GL.Color4(col[i]);
                    viewer.Vertex(pts[i].X, pts[i].Y, 0.0);
                }
                GL.End();
                GL.Disable(EnableCap.Blend);
            }
        }

        /// <summary>
        /// Whether a point is inside a cell
        /// </summary>
        /// <param name="Xp">X position of the point</param> <param name="Yp">Y position of the point</param>
        public bool IsPointInside(double Xp, double Yp)
        {
            // Codes 5 and above test the full quad directly; lower codes use the shape from
            // GetPoints without its closing point.
            if (this.Code >= 5) return Geometry.InsidePolygon(Xp, Yp, X, Y, 4);
            List<Point3D> pts = GetPoints();
            // Fewer than three points cannot enclose anything.
            if (pts.Count < 3) return false;
            float[] xp = new float[pts.Count - 1];
            float[] yp = new float[pts.Count - 1];
            for (int i = 0; i < pts.Count - 1; i++)
            {
                xp[i] = (float)pts[i].X;
                yp[i] = (float)pts[i].Y;
            }
            return Geometry.InsidePolygon(Xp, Yp, xp, yp, pts.Count - 1);
        }

        /// <summary>
        /// Displays the properties of the cell on the controll.
        /// </summary>
        /// <param name="control"></param> <param name="obj"></param>
        public void Properties(EvralixControl control, object obj)
        {
            // _cell is kept so PropertiesUpdate writes edits back to the cell shown, which may
            // differ from this instance.
            if (control is null || !(obj is Cell)) return;

            _cell = (Cell)obj;
            DataGridView DGV = (DataGridView)control.Data;
            _eecell.BindCell(DGV, _cell, null, _cell.Grid.Model, null);
            control.Source = obj;
            // Handlers are cleared before subscribing so repeated calls do not stack updates.
            control.ClearHandler();
            control.Update += PropertiesUpdate;
            control.Button.Enabled = true;
        }
        /// <summary>
        /// Update the cell.
        /// </summary>
        /// <param name="sender"></param> <param name="e"></param>
        public void PropertiesUpdate(object sender, EventArgs e)
        {
            if (sender is EvralixControl)
            {
                DataGridView DGV = (DataGridView)((EvralixControl)sender).Data;
                _eecell.UpdateCell(DGV, _cell, _cell.Grid.Model);
            }
        }
        /// <summary>
        /// Basic cell information
        /// </summary>
        public string CellInfo()
        {
            string s = "";

            // ID is shown one-based.
            s += string.Format("EFDC Cell #{0}, Col {1}, Row {2}\n", ID + 1, Col, Row);
            s += string.Format("X, Y: {0:F2}, {1:F2}\n", Xc, Yc);
            s += string.Format("DX, DY: {0:F2}, {1:F2}\n", DX, DY);

            return s;
        }
        /// <summary>
        /// Update the bottom depth and elevation.
        /// </summary>
        public void UpdateBottomDepth(float elev, float depth, double hdry)
        {
            // Water surface is captured before changes so that moving only the bottom keeps the
            // surface level fixed.
            float WSEL = BELV + Depth;

            // Both changed: take both values. Only depth changed: take it. Only bottom changed:
            // depth absorbs the shift. Example: BELV 2, Depth 3, new elev 2.5 gives Depth 2.5.
            if (BELV != elev && Depth != depth)
            {
                BELV = elev;
                Depth = depth;
            }
            else if (BELV == elev && Depth != depth)
            {
                Depth = depth;
            }
            else if (BELV != elev && Depth == depth)
            {
                BELV = elev;
                Depth = WSEL - elev;
            }

            // Depth is raised to at least hdry, which can lift the surface above the requested
            // value.
            if (Depth < hdry)
            {
                Depth = (float)hdry;
            }
        }
        /// <summary>
        /// Determines the two closest sides of the target cell from the given point.
        /// </summary>
        /// <param name="i1"></param> <param name="i2"></param>
        public void Cell_ClosestSide(double x, double y, out int i1, out int i2)
        {
            int[] i;
            double[] d = new double[4];
            for (int k = 0; k < 4; k++)
            {
                d[k] = Utilities.HYPOT(X[k] - x, Y[k] - y);
            }
            // Sorted index of corner distances, nearest first; the two nearest corners are
            // returned in ascending index order.
            Utilities.SortS_1D_Index(d, out i, false);
            i1 = i[0];
            i2 = i[1];
            if (i1 > i2)
            {
                Utilities.Swap(ref i1, ref i2);
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Cell);
        }

        public bool Equals(Cell p)
        {
            // If parameter is null, return false
            if (p is null)
                return false;

            // Optimization for a common success case
            if (ReferenceEquals(this, p)) { return true; }

            // If run-time types are not exactly the same, return false
            if (GetType() != p.GetType())
                return false;

            // Return true when required fields are equal
            return this.Row.Equals(p.Row) && this.Col.Equals(p.Col);
        }

        public static bool operator ==(Cell lhs, Cell rhs)
        {
            // Check for null on left side.
            if (lhs is null)
            {
                // If right side is also null, then they're equal
                if (rhs is null) { return true; }
                // If right side is not null, then they're not equal
                return false;
            }
            // Equals handles the case of null on right side
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Cell lhs, Cell rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Hash is built from Row and Col, the same fields Equals compares, so equal cells
        /// land in the same hash bucket.
        /// </summary>
        public override int GetHashCode() { unchecked { return (this.Row.GetHashCode() * 397) ^ this.Col.GetHashCode(); } }
        public override string ToString()
        {
            return string.Format("#{0} ({1}, {2})", ID + 1, Col, Row);
        }
    }
}
