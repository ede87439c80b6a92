/*
 * Holds a structured two-dimensional grid of node coordinates, with per-cell codes and optional
 * depths, and builds, reads, reshapes, draws and writes it. X and Y are indexed [i, j] by node, NX
 * and NY count cells once a builder or importer returns, and Code[i, j] describes the cell whose
 * lowest-index corner is node (i, j); several checks treat a node with a zero x or y as absent.
 * GenerateGrid lays out a rotated rectangular grid from LL, UR, DX, DY and Rotation. The
 * ImportFrom methods parse several text layouts, average shared corners into nodes, set Bounds and
 * Ready and clear Controls, and some may call AutoRotate, which uses Transpose, FlipI and FlipJ to
 * point i toward +x and j toward +y. Drawing waits for Ready, and nine Marker controls outline the
 * grid, their change events feeding the mouse handlers and this class's own events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using OpenTK.Graphics.ES20;

namespace EVRALIX
{
    /// <summary>
    /// Per-cell arrays are usually one node wider than the cell counts in each direction, so cell
    /// loops run i &lt; NX, j &lt; NY and read nodes i+1 and j+1. Some importers allocate while NX
    /// and NY still hold node counts and subtract one from each at the end, so the fields are only
    /// cell counts once a method has returned.
    /// </summary>
    public class RegularGrid
    {
        #region Members

        /// <summary>
        /// Node x coordinates, [i, j] from 0 to NX and 0 to NY once a grid is built. A zero here is
        /// read as a missing node by CellValid, DrawGridCells and DrawGridLines.
        /// </summary>
        public double[,] X;
        /// <summary>
        /// Node y coordinates, same shape and same zero-as-missing reading as X.
        /// </summary>
        public double[,] Y;
        /// <summary>
        /// Optional values filled only by the DXDY, ECOMSED and CH3D importers, which store them
        /// negated except in ImportFromDXDY. Its shape depends on the importer (per cell in
        /// ImportFromDXDY, per node elsewhere), so Transpose, FlipI and FlipJ copy it with bounds
        /// checks.
        /// </summary>
        public double[,] Z;
        /// <summary>
        /// Per-cell state: 5 for an active cell, 1 to 4 for a cell with one corner found inside a
        /// polygon, 9 for a partial cell demoted by SetCellType and 0 for none; ImportFromCVLGrid
        /// can also store other values read from file. DrawGridCells and IsValidPoint interpret
        /// these values.
        /// </summary>
        public byte[,] Code;

        /// <summary>
        /// Cell count along i, one less than the number of node columns after GenerateGrid or any
        /// import returns.
        /// </summary>
        public int NX;
        /// <summary>
        /// Cell count along j, kept in the same way as NX.
        /// </summary>
        public int NY;
        /// <summary>
        /// Node spacing along the rotated i axis used by GenerateGrid; ComputeCellSize can derive
        /// it from the box length and NX.
        /// </summary>
        public double DX;
        public double DY;
        /// <summary>
        /// Grid angle in degrees; GenerateGrid turns the node lists counterclockwise by this amount
        /// back into world coordinates.
        /// </summary>
        public double Rotation;

        /// <summary>
        /// Focal point; MouseMoveFocal offsets it to follow marker 0.
        /// </summary>
        public Point3D Center;
        /// <summary>
        /// Opposite corners of the generation box in world coordinates; GenerateGrid rotates about
        /// their midpoint and DrawControl marks both.
        /// </summary>
        public Point3D LL;
        public Point3D UR;
        /// <summary>
        /// Extent of the nodes; each builder calls Check with true for its first node so the old
        /// extent is discarded, and MergeGrid widens it with false.
        /// </summary>
        public Bounds Bounds;
        /// <summary>
        /// Nine markers: index 0 is the focal point, odd indices 1, 3, 5, 7 sit on the grid corners
        /// and even indices 2, 4, 6, 8 on the edge midpoints, as UpdateControlPoints places them.
        /// Importers set this to null, which makes DrawControl and GetControlAt skip the markers.
        /// </summary>
        public Marker[] Controls;
        public bool Visible;
        /// <summary>
        /// Set once nodes exist; DrawGridCells, DrawGridLines and DrawControl return early while it
        /// is false.
        /// </summary>
        public bool Ready;
        /// <summary>
        /// When set, DrawControl also draws marker 0 as a cross-circle.
        /// </summary>
        public bool ShowFocal;

        /// <summary>
        /// Raised by MouseMoveFocal, with marker 0 as sender, after Center has moved.
        /// </summary>
        public EventHandler OnFocalMoved;
        /// <summary>
        /// Raised by MouseUpdateGrid after UpdateFromControls, passing on the sender it received.
        /// </summary>
        public EventHandler OnControlUpdated;
        /// <summary>
        /// Raised by MouseRotateGrid before UpdateFromControls runs.
        /// </summary>
        public EventHandler OnControlRotated;

        #endregion

        #region Creation

        /// <summary>
        /// Starts with a unit box from (0,0) to (1,1), an empty Bounds and nine markers at the
        /// origin, each created with its own index. No node arrays exist until GenerateGrid or an
        /// importer runs, so Ready stays false.
        /// </summary>
        public RegularGrid()
        {
            Center = new Point3D(0, 0, 0);
            LL = new Point3D(0, 0, 0);
            UR = new Point3D(1, 1, 0);
            this.Bounds = new Bounds();
            Controls = new Marker[9];
            Visible = true;

            for (int i = 0; i < 9; i++)
            {
                Controls[i] = new Marker(0, 0, i);
            }

            // Marker change events are split by role: the focal marker moves Center, the mid-edge
            // markers take the update path and the corner markers the rotate path. The loops step
            // by two from 2 and from 1, so marker 0 is wired only once.
            Controls[0].OnChanged += new EventHandler(MouseMoveFocal);
            for (int i = 2; i < 9; i += 2)
            {
                Controls[i].OnChanged += new EventHandler(MouseUpdateGrid);
            }

            for (int i = 1; i < 8; i += 2)
            {
                Controls[i].OnChanged += new EventHandler(MouseRotateGrid);
            }
        }

        #endregion

        #region Grid Stuff

        /// <summary>
        /// Works in a frame turned by -Rotation about the box midpoint: LL and UR are rotated into
        /// it, node lists are built along each local axis, and every node is rotated back. Example:
        /// Rotation 90, LL (0,0), UR (2,4), DX = DY = 1 gives midpoint (1,2), local corners (-2,1)
        /// and (2,-1), xg -2..2 and yg -1..1, so NX 4, NY 2, and node (0,0) lands at (2,0). DX and
        /// DY must be positive for BuildNodeList to finish.
        /// </summary>
        public virtual void GenerateGrid()
        {
            double ang = this.Rotation * Math.PI / 180d;
            double sang = Math.Sin(ang);
            double cang = Math.Cos(ang);
            double cx = 0.5 * (this.UR.X + this.LL.X);
            double cy = 0.5 * (this.UR.Y + this.LL.Y);
            // BuildNodeList sorts each pair, so local corners that come out swapped, as in the 90
            // degree example, still give the same node range.
            double llx = (this.LL.X - cx) * cang + (this.LL.Y - cy) * sang;
            double lly = -(this.LL.X - cx) * sang + (this.LL.Y - cy) * cang;
            double urx = (this.UR.X - cx) * cang + (this.UR.Y - cy) * sang;
            double ury = -(this.UR.X - cx) * sang + (this.UR.Y - cy) * cang;

            double[] xg = BuildNodeList(llx, urx, this.DX);
            double[] yg = BuildNodeList(lly, ury, this.DY);

            // Node counts are list lengths, so NX and NY are the numbers of gaps; a box shorter
            // than a quarter step gives a single node and a count of zero, which leaves Code all
            // zero.
            this.NX = xg.Length - 1;
            this.NY = yg.Length - 1;
            this.X = new double[NX + 1, NY + 1];
            this.Y = new double[NX + 1, NY + 1];
            this.Code = new byte[NX + 1, NY + 1];

            for (int i = 0; i <= NX; i++)
            {
                for (int j = 0; j <= NY; j++)
                {
                    // Turns the local pair (xg[i], yg[j]) counterclockwise by Rotation and shifts
                    // it back to the midpoint.
                    this.X[i, j] = cx + xg[i] * cang - yg[j] * sang;
                    this.Y[i, j] = cy + xg[i] * sang + yg[j] * cang;
                    // Every real cell starts active; the extra last row and column of Code have no
                    // cell of their own and get 0.
                    this.Code[i, j] = (byte)((i < NX && j < NY) ? 5 : 0);
                    // Resets Bounds on node (0,0) and widens it for each later node.
                    this.Bounds.Check(this.X[i, j], this.Y[i, j], (i == 0 && j == 0) ? true : false);
                }
            }

            // Set even when NX or NY is zero; the drawing methods also check the counts.
            this.Ready = true;
        }

        //routine to generate a list of grid nodes
        private double[] BuildNodeList(double a, double b, double c)
        {
            // Returns values from the smaller of a and b upward in steps of c, so argument order
            // does not matter. The test allows a quarter step past the larger end so rounding in
            // repeated addition does not lose the last node, but a span that is not a whole number
            // of steps ends short: a 0, b 1, c 0.3 gives 0, 0.3, 0.6, 0.9, while c 0.25 gives five
            // values from 0 to 1.
            List<double> aa = new List<double>();
            double flo = (a < b) ? a : b;
            double fhi = (a < b) ? b : a;

            for (double w = flo; w <= fhi + c * 0.25; w = w + c)
            {
                aa.Add(w);
            }

            return aa.ToArray();
        }

        /// <summary>
        /// Places markers 1, 3, 5, 7 on the corner nodes (0,0), (NX,0), (NX,NY), (0,NY) and markers
        /// 2, 4, 6, 8 on the midpoints of the edges between consecutive corners, so the odd markers
        /// trace the outline in that order. Needs Controls with nine markers and X, Y filled;
        /// marker 0 is left where it is.
        /// </summary>
        public virtual void UpdateControlPoints()
        {
            Controls[1].Assign(this.X[0, 0], this.Y[0, 0], false);
            Controls[2].Assign(0.5 * (this.X[0, 0] + this.X[this.NX, 0]), 0.5 * (this.Y[0, 0] + this.Y[this.NX, 0]), false);
            Controls[3].Assign(this.X[this.NX, 0], this.Y[this.NX, 0], false);
            Controls[4].Assign(0.5 * (this.X[this.NX, 0] + this.X[this.NX, this.NY]), 0.5 * (this.Y[this.NX, 0] + this.Y[this.NX, this.NY]), false);
            Controls[5].Assign(this.X[this.NX, this.NY], this.Y[this.NX, this.NY], false);
            Controls[6].Assign(0.5 * (this.X[this.NX, this.NY] + this.X[0, this.NY]), 0.5 * (this.Y[this.NX, this.NY] + this.Y[0, this.NY]), false);
            Controls[7].Assign(this.X[0, this.NY], this.Y[0, this.NY], false);
            Controls[8].Assign(0.5 * (this.X[0, this.NY] + this.X[0, 0]), 0.5 * (this.Y[0, this.NY] + this.Y[0, 0]), false);
        }

        /// <summary>
        /// In this class it only checks Controls and changes nothing; it is virtual and runs from
        /// MouseUpdateGrid and MouseRotateGrid after marker changes.
        /// </summary>
        public virtual void UpdateFromControls()
        {
            if (Controls == null || Controls.Length < 1)
            {
                return;
            }
        }

        /// <summary>
        /// Divides the two lengths that Geometry.Rotate returns for Rotation, LL and UR by the
        /// current cell counts, e.g. a length of 100 with NX 20 gives DX 5. A non-positive length
        /// or a zero count leaves that spacing unchanged, which also avoids dividing by zero.
        /// </summary>
        public virtual void ComputeCellSize()
        {
            double xLength;
            double yLength;
            Geometry.Rotate(Rotation, LL, UR, out xLength, out yLength);
            if (xLength > 0 && this.NX > 0)
            {
                this.DX = xLength / this.NX;
            }

            if (yLength > 0 && this.NY > 0)
            {
                this.DY = yLength / this.NY;
            }
        }

        /// <summary>
        /// Checks the markers in index order and returns the first one Marker.IsClose accepts
        /// within tol, so where markers overlap the lower index wins, marker 0 ahead of all.
        /// Returns null when Controls is null, as after any import, or when nothing is near.
        /// </summary>
        public virtual Point3D GetControlAt(PointF point, Graph2D viewer, int tol = 4)
        {
            if (Controls == null)
            {
                return null;
            }

            for (int i = 0; i < Controls.Length; i++)
            {
                if (Controls[i] != null && Controls[i].IsClose(point, viewer, tol))
                {
                    return Controls[i];
                }
            }

            return null;
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Draws the cells and the control outline, then a red arrow along i and a blue arrow along
        /// j from the first valid cell found scanning i outer and j inner, and stops there. The
        /// scan covers i up to NX-2 and j up to NY-2, so a grid with a single cell in either
        /// direction gets no arrows.
        /// </summary>
        public virtual void Draw(Graphics g, Graph2D viewer, Pen pen = null)
        {
            DrawGridCells(g, viewer);
            DrawControl(g, viewer);

            for (int i = 0; i < NX - 1; i++)
            {
                for (int j = 0; j < NY - 1; j++)
                {
                    if (CellValid(i, j))
                    {
                        // Compute vector from reference to LL point
                        PointF init = viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                        // Arrow vectors are screen-space differences from the cell's first node to
                        // its +i and +j neighbours, so their lengths follow the view scale.
                        PointF xVec = viewer.ToScreen(new Point3D(X[i + 1, j], Y[i + 1, j], 0));
                        PointF yVec = viewer.ToScreen(new Point3D(X[i, j + 1], Y[i, j + 1], 0));
                        CustomDraw.DrawVector(g, new Pen(Color.Red, 2), init.X, init.Y, xVec.X - init.X, xVec.Y - init.Y);
                        CustomDraw.DrawVector(g, new Pen(Color.Blue, 2), init.X, init.Y, yVec.X - init.X, yVec.Y - init.Y);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Outlines each cell by its code: 5 as a full quadrilateral and 1 to 4 as triangles with
        /// the active pen (LimeGreen by default), 0 and 9 as quadrilaterals with the inactive pen
        /// (gray by default), and any other code not at all. Needs Code at least NX by NY.
        /// </summary>
        public virtual void DrawGridCells(Graphics g, Graph2D viewer, Pen active = null, Pen inactive = null)
        {
            if (!this.Ready || NX == 0 || NY == 0)
            {
                return;
            }
            if (active == null)
            {
                active = Pens.LimeGreen;
            }

            if (inactive == null)
            {
                inactive = new Pen(Color.Gray);
            }

            PointF[] pnts;

            for (int i = 0; i < NX; i++)
            {
                for (int j = 0; j < NY; j++)
                {
                    switch (Code[i, j])
                    {
                        case 0:
                        case 9:
                            // Inactive cells are skipped when any corner has a zero x or y, the
                            // missing-node marker; active cells get no such test.
                            if (X[i, j] == 0 || Y[i, j] == 0 || X[i + 1, j] == 0 || Y[i + 1, j] == 0 || X[i + 1, j + 1] == 0 || Y[i + 1, j + 1] == 0 || X[i, j + 1] == 0 || Y[i, j + 1] == 0)
                            {
                                continue;
                            }

                            pnts = new PointF[4];
                            pnts[0] = viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                            pnts[1] = viewer.ToScreen(new Point3D(X[i + 1, j], Y[i + 1, j], 0));
                            pnts[2] = viewer.ToScreen(new Point3D(X[i + 1, j + 1], Y[i + 1, j + 1], 0));
                            pnts[3] = viewer.ToScreen(new Point3D(X[i, j + 1], Y[i, j + 1], 0));
                            g.DrawPolygon(inactive, pnts);
                            break;
                        case 5:
                            pnts = new PointF[4];
                            pnts[0] = viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                            pnts[1] = viewer.ToScreen(new Point3D(X[i + 1, j], Y[i + 1, j], 0));
                            pnts[2] = viewer.ToScreen(new Point3D(X[i + 1, j + 1], Y[i + 1, j + 1], 0));
                            pnts[3] = viewer.ToScreen(new Point3D(X[i, j + 1], Y[i, j + 1], 0));
                            g.DrawPolygon(active, pnts);
                            break;
                        // Code 1 triangle uses nodes (i,j), (i+1,j), (i,j+1), leaving out
                        // (i+1,j+1).
                        case 1:
                            pnts = new PointF[3];
                            pnts[0] = viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                            pnts[1] = viewer.ToScreen(new Point3D(X[i + 1, j], Y[i + 1, j], 0));
                            pnts[2] = viewer.ToScreen(new Point3D(X[i, j + 1], Y[i, j + 1], 0));
                            g.DrawPolygon(active, pnts);
                            break;
                        // Code 2 triangle leaves out node (i+1,j).
                        case 2:
                            pnts = new PointF[3];
                            pnts[0] = viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                            pnts[1] = viewer.ToScreen(new Point3D(X[i + 1, j + 1], Y[i + 1, j + 1], 0));
                            pnts[2] = viewer.ToScreen(new Point3D(X[i, j + 1], Y[i, j + 1], 0));
                            g.DrawPolygon(active, pnts);
                            break;
                        // Code 3 triangle leaves out node (i,j).
                        case 3:
                            pnts = new PointF[3];
                            pnts[0] = viewer.ToScreen(new Point3D(X[i + 1, j], Y[i + 1, j], 0));
                            pnts[1] = viewer.ToScreen(new Point3D(X[i + 1, j + 1], Y[i + 1, j + 1], 0));
                            pnts[2] = viewer.ToScreen(new Point3D(X[i, j + 1], Y[i, j + 1], 0));
                            g.DrawPolygon(active, pnts);
                            break;
                        // Code 4 triangle leaves out node (i,j+1).
                        case 4:
                            pnts = new PointF[3];
                            pnts[0] = viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                            pnts[1] = viewer.ToScreen(new Point3D(X[i + 1, j], Y[i + 1, j], 0));
                            pnts[2] = viewer.ToScreen(new Point3D(X[i + 1, j + 1], Y[i + 1, j + 1], 0));
                            g.DrawPolygon(active, pnts);
                            break;
                        // Codes outside 0 to 5 and 9, which ImportFromCVLGrid can read from file,
                        // draw nothing.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws every grid line as a chain of segments: first the lines of constant i running
        /// along j, then those of constant j running along i. A node with a zero x or y becomes
        /// PointF.Empty, and a segment is drawn only when both ends are present, so a missing node
        /// breaks the line on both sides of it.
        /// </summary>
        public virtual void DrawGridLines(Graphics g, Graph2D viewer, Pen pen = null)
        {
            if (!this.Ready || NX == 0 || NY == 0)
            {
                return;
            }
            if (pen == null)
            {
                pen = Pens.LimeGreen;
            }

            PointF start;
            PointF end;
            int i, j;
            for (i = 0; i <= NX; i++)
            {
                j = 0;
                // The previous node's screen point is carried forward in start, so each node is
                // converted once per line.
                start = (X[i, j] == 0 || Y[i, j] == 0) ? PointF.Empty : viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                for (j = 1; j <= NY; j++)
                {
                    end = (X[i, j] == 0 || Y[i, j] == 0) ? PointF.Empty : viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                    if (!start.IsEmpty && !end.IsEmpty)
                    {
                        g.DrawLine(pen, start, end);
                    }

                    start = end;
                }
            }

            for (j = 0; j <= NY; j++)
            {
                i = 0;
                start = (X[i, j] == 0 || Y[i, j] == 0) ? PointF.Empty : viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                for (i = 1; i <= NX; i++)
                {
                    end = (X[i, j] == 0 || Y[i, j] == 0) ? PointF.Empty : viewer.ToScreen(new Point3D(X[i, j], Y[i, j], 0));
                    if (!start.IsEmpty && !end.IsEmpty)
                    {
                        g.DrawLine(pen, start, end);
                    }

                    start = end;
                }
            }
        }

        /// <summary>
        /// Draws the outline through corner markers 1, 3, 5, 7, yellow squares labelled with i / 2
        /// (1 to 4) on the mid-edge markers, the focal marker when ShowFocal is set, and the LL and
        /// UR points in magenta and cyan. Returns early without nine markers, which includes the
        /// null Controls left by importers.
        /// </summary>
        public virtual void DrawControl(Graphics g, Graph2D viewer, Pen pen = null)
        {
            if (!this.Ready || Controls == null || Controls.Length < 9)
            {
                return;
            }
            if (pen == null)
            {
                pen = Pens.Red;
            }

            Font f = new Font(StringConstants.FontName, 10);
            viewer.DrawLine(g, Controls[1], Controls[3], pen);
            viewer.DrawLine(g, Controls[3], Controls[5], pen);
            viewer.DrawLine(g, Controls[5], Controls[7], pen);
            viewer.DrawLine(g, Controls[7], Controls[1], pen);
            for (int i = 2; i < 9; i += 2)
            {
                viewer.DrawPoint(g, Controls[i], Pens.Black, Brushes.Yellow, 4, PointStyle.Square);
                viewer.DrawString(g, string.Format(EncryptedStrings.Get(1004576597 ^ 1004545375), i / 2), Controls[i], f);
            }

            if (this.ShowFocal)
            {
                viewer.DrawPoint(g, Controls[0], Pens.Black, Brushes.Red, 6, PointStyle.CrossCircle);
            }

            viewer.DrawPoint(g, this.LL, Pens.Magenta, Brushes.Yellow, 4, PointStyle.Square);
            viewer.DrawPoint(g, this.UR, Pens.Cyan, Brushes.Yellow, 4, PointStyle.Square);
        }

        /// <summary>
        /// Classifies every cell against a polygon in two passes. The first pass sets 5 when the
        /// cell's centroid, the mean of its four corners, is inside, else 1, 2, 3 or 4 for the
        /// first corner found inside in the order (i,j), (i+1,j), (i+1,j+1), (i,j+1), else 0. The
        /// second pass settles the corner-only cells by their neighbours and reads Code[i+1, j] and
        /// Code[i, j+1] for the last cells, so Code must be at least NX+1 by NY+1.
        /// </summary>
        public virtual void SetCellType(Polyline3D polygon)
        {
            double yc;
            for (int i = 0; i < NX; i++)
            {
                for (int j = 0; j < NY; j++)
                {
                    double xc = 0.25 * (X[i, j] + X[i + 1, j] + X[i + 1, j + 1] + X[i, j + 1]);
                    yc = 0.25 * (Y[i, j] + Y[i + 1, j] + Y[i + 1, j + 1] + Y[i, j + 1]);

                    // Only the first inside corner is recorded, so a cell with three corners
                    // inside but its centroid outside still gets a single-corner code.
                    if (Geometry.InsidePolygon(xc, yc, polygon))
                    {
                        // Cell type
                        Code[i, j] = 5;
                    }
                    else if (Geometry.InsidePolygon(X[i, j], Y[i, j], polygon))
                    {
                        // Node 1 inside
                        Code[i, j] = 1;
                    }
                    else if (Geometry.InsidePolygon(X[i + 1, j], Y[i + 1, j], polygon))
                    {
                        // Node 2 inside
                        Code[i, j] = 2;
                    }
                    else if (Geometry.InsidePolygon(X[i + 1, j + 1], Y[i + 1, j + 1], polygon))
                    {
                        // Node 3 inside
                        Code[i, j] = 3;
                    }
                    else if (Geometry.InsidePolygon(X[i, j + 1], Y[i, j + 1], polygon))
                    {
                        // Node 4 inside
                        Code[i, j] = 4;
                    }
                    else
                    {
                        // no nodes are inside the polygon
                        Code[i, j] = 0;
                    }
                }
            }

            // Runs in place in the same i-outer order, so a cell promoted to 5 here counts as an
            // active neighbour for cells visited after it.
            for (int i = 0; i < NX; i++)
            {
                for (int j = 0; j < NY; j++)
                {
                    // Code 1 becomes 5 when the +i or +j neighbour is active, stays 1 only when
                    // the -i and -j neighbours are both active, and otherwise becomes 9, which
                    // DrawGridCells outlines as inactive. Example: a code 1 cell whose only active
                    // neighbour is (i-1, j) becomes 9.
                    if (Code[i, j] == 1)
                    {
                        if (Code[i + 1, j] == 5 || Code[i, j + 1] == 5)
                        {
                            Code[i, j] = 5;
                        }
                        else if (!(i > 0 && j > 0 && Code[i - 1, j] == 5 && Code[i, j - 1] == 5))
                        {
                            Code[i, j] = 9;
                        }
                    }
                    else if (Code[i, j] == 2)
                    {
                        // Code 2 becomes 5 with an active +i or -j neighbour, stays 2 when the -i
                        // and +j neighbours are both active, otherwise 9.
                        if (Code[i + 1, j] == 5 || (j > 0 && Code[i, j - 1] == 5))
                        {
                            Code[i, j] = 5;
                        }
                        else if (!(i > 0 && Code[i - 1, j] == 5 && Code[i, j + 1] == 5))
                        {
                            Code[i, j] = 9;
                        }
                    }
                    else if (Code[i, j] == 3)
                    {
                        // Code 3 becomes 5 with an active -i or -j neighbour, stays 3 when the +i
                        // and +j neighbours are both active, otherwise 9.
                        if ((i > 0 && Code[i - 1, j] == 5) || (j > 0 && Code[i, j - 1] == 5))
                        {
                            Code[i, j] = 5;
                        }
                        else if (!(Code[i + 1, j] == 5 && Code[i, j + 1] == 5))
                        {
                            Code[i, j] = 9;
                        }
                    }
                    else if (Code[i, j] == 4)
                    {
                        // Code 4 becomes 5 with an active -i or +j neighbour, stays 4 when the +i
                        // and -j neighbours are both active, otherwise 9.
                        if ((i > 0 && Code[i - 1, j] == 5) || Code[i, j + 1] == 5)
                        {
                            Code[i, j] = 5;
                        }
                        else if (!(Code[i + 1, j] == 5 && j > 0 && Code[i, j - 1] == 5))
                        {
                            Code[i, j] = 9;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A cell is usable when its index leaves room for the +1 neighbours in X and none of its
        /// four corners has a zero x or y. Indices must not be negative; they are not tested.
        /// </summary>
        public bool CellValid(int i, int j)
        {
            if (i >= this.X.GetLength(0) - 1 || j >= this.X.GetLength(1) - 1)
            {
                return false;
            }
            if (this.X[i, j] == 0 || this.Y[i, j] == 0 || this.X[i, j + 1] == 0 || this.Y[i, j + 1] == 0 || this.X[i + 1, j + 1] == 0 || this.Y[i + 1, j + 1] == 0 || this.X[i + 1, j] == 0 || this.Y[i + 1, j] == 0)
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Shoelace area of the corners in order (i,j), (i+1,j), (i+1,j+1), (i,j+1): positive when
        /// that order turns counterclockwise, negative when clockwise, 0 for an unusable cell.
        /// Example: corners (1,1), (2,1), (2,2), (1,2) give terms -1, 2, 2, -1, sum 2, area 1; the
        /// same square at the origin gives 0 because CellValid rejects zero coordinates. AutoRotate
        /// relies on the sign.
        /// </summary>
        public double CellArea(int i, int j)
        {
            double cellAr = 0;
            if (!this.CellValid(i, j))
            {
                return cellAr;
            }

            cellAr = (this.X[i, j] * this.Y[i + 1, j] - this.X[i + 1, j] * this.Y[i, j]) +
                (this.X[i + 1, j] * this.Y[i + 1, j + 1] - this.X[i + 1, j + 1] * this.Y[i + 1, j]) +
                (this.X[i + 1, j + 1] * this.Y[i, j + 1] - this.X[i, j + 1] * this.Y[i + 1, j + 1]) +
                (this.X[i, j + 1] * this.Y[i, j] - this.X[i, j] * this.Y[i, j + 1]);
            return .5 * cellAr;
        }

        /// <summary>
        /// Swaps the roles of i and j: node (i, j) of the result is node (j, i) of the input, and
        /// NX and NY trade values, which reverses the sign of CellArea. X and Y must be at least
        /// NX+1 by NY+1, while Code and Z are copied only where the source index exists, so smaller
        /// arrays leave zeros. Z is replaced by a new array even when it was null, so it is
        /// non-null afterwards.
        /// </summary>
        public void Transpose()
        {

            int new_nx = this.NY + 1, new_ny = this.NX + 1;
            double[,] newX = new double[new_nx, new_ny];
            double[,] newY = new double[new_nx, new_ny];
            double[,] newZ = new double[new_nx, new_ny];
            byte[,] newCode = new byte[new_nx, new_ny];
            int i, j;
            for (j = 0; j < new_ny; j++)
            {
                for (i = 0; i < new_nx; i++)
                {
                    newX[i, j] = this.X[j, i];
                    newY[i, j] = this.Y[j, i];
                    // Bounds are checked against the source in swapped order because newCode[i, j]
                    // reads Code[j, i].
                    if (i < this.Code.GetLength(1) && j < this.Code.GetLength(0))
                        newCode[i, j] = this.Code[j, i];
                    if (this.Z != null)
                        if (i < this.Z.GetLength(1) && j < this.Z.GetLength(0))
                            newZ[i, j] = this.Z[j, i];
                }
            }

            this.X = newX;
            this.Y = newY;
            this.Z = newZ;
            this.Code = newCode;
            this.NX = new_nx - 1;
            this.NY = new_ny - 1;
        }

        /// <summary>
        /// Reverses the i direction. Nodes come from column NX - i, but Code is per cell, so cell i
        /// takes old cell NX - 1 - i: with NX 3, new cells 0, 1, 2 take old cells 2, 1, 0 and the
        /// extra column 3 gets 0. Like Transpose it reverses the sign of CellArea and leaves Z
        /// non-null; NX and NY are unchanged.
        /// </summary>
        public void FlipI()
        {
            //get new array
            double[,] newX = new double[this.NX + 1, this.NY + 1];
            double[,] newY = new double[this.NX + 1, this.NY + 1];
            double[,] newZ = new double[this.NX + 1, this.NY + 1];
            byte[,] newCode = new byte[this.NX + 1, this.NY + 1];
            int i, j;
            for (j = 0; j <= this.NY; j++)
            {
                for (i = 0; i <= this.NX; i++)
                {
                    newX[i, j] = this.X[this.NX - i, j];
                    newY[i, j] = this.Y[this.NX - i, j];
                    // The lower bound skips i = NX, whose mirrored cell index would be -1.
                    if (this.NX - i - 1 >= 0 && this.NX - i - 1 < this.Code.GetLength(0) && j < this.Code.GetLength(1))
                        newCode[i, j] = this.Code[this.NX - i - 1, j];
                    // Z is mirrored by node index rather than by cell index.
                    if (this.Z != null)
                        if (this.NX - i >= 0 && this.NX - i < this.Z.GetLength(0) && j < this.Z.GetLength(1))
                            newZ[i, j] = this.Z[this.NX - i, j];
                }
            }
            this.X = newX;
            this.Y = newY;
            this.Z = newZ;
            this.Code = newCode;
        }

        /// <summary>
        /// Mirror of FlipI for j: nodes come from row NY - j and cells from row NY - 1 - j, with
        /// the extra row NY left 0.
        /// </summary>
        public void FlipJ()
        {
            //get new array
            double[,] newX = new double[this.NX + 1, this.NY + 1];
            double[,] newY = new double[this.NX + 1, this.NY + 1];
            double[,] newZ = new double[this.NX + 1, this.NY + 1];
            byte[,] newCode = new byte[this.NX + 1, this.NY + 1];
            int i, j;
            for (j = 0; j <= this.NY; j++)
            {
                for (i = 0; i <= this.NX; i++)
                {
                    newX[i, j] = this.X[i, this.NY - j];
                    newY[i, j] = this.Y[i, this.NY - j];

                    if (i < this.Code.GetLength(0) && this.NY - j - 1 >= 0 && this.NY - j - 1 < this.Code.GetLength(1))
                        newCode[i, j] = this.Code[i, this.NY - j - 1];
                    if (this.Z != null)
                        if (i < this.Z.GetLength(0) && this.NY - j < this.Z.GetLength(1))
                            newZ[i, j] = this.Z[i, this.NY - j];
                }
            }
            this.X = newX;
            this.Y = newY;
            this.Z = newZ;
            this.Code = newCode;
        }

        /// <summary>
        /// Orients the grid from one sample cell: the first with non-zero area, scanning i within
        /// each j. Its i edge (dx1, dy1) and j edge (dx2, dy2) decide whether to transpose so the i
        /// edge is the more horizontal one, and which flips make i point toward +x and j toward +y.
        /// The area sign tells counterclockwise from clockwise numbering, because Transpose and
        /// each flip reverse it. When the edges are not clearly horizontal and vertical, or their
        /// signs fit none of the cases, nothing changes.
        /// </summary>
        public void AutoRotate()
        {
            //find the top of the grid(in —y direction)
            int ct = -1, cr = -1;
            // car keeps the last area tested so the outer loop can tell whether the inner loop
            // stopped on a hit.
            double car = 0;
            int j, i;
            for (j = 0; j < this.NY; j++)
            {
                for (i = 0; i < this.NX; i++)
                {
                    car = this.CellArea(i, j);
                    if (car != 0)
                    {
                        ct = i;
                        cr = j;
                        break;
                    }
                }
                if (car != 0)
                {
                    break;
                }
            }
            // No cell has a non-zero area, so the grid is left as it is.
            if (ct == -1 && cr == -1)
            {
                return;
            }

            // Differences from node (ct, cr) to its +i and +j neighbours; the cell passed
            // CellValid, so both neighbours exist.
            double dx1 = this.X[ct + 1, cr] - this.X[ct, cr];

            double dx2 = this.X[ct, cr + 1] - this.X[ct, cr];
            double dy2 = this.Y[ct, cr + 1] - this.Y[ct, cr];
            double dy1 = this.Y[ct + 1, cr] - this.Y[ct, cr];

            // Counterclockwise case. With the edges aligned, |dx1 dy2| exceeds |dy1 dx2|, so dx1
            // and dy2 share a sign: i edge (-1, 0) and j edge (0, -1) give area +1 with both
            // reversed, and FlipI plus FlipJ turn the grid half way round.
            if (car > 0)
            { //case 1: counter-clockwise
                if (Math.Abs(dx1) > Math.Abs(dx2) && Math.Abs(dy2) > Math.Abs(dy1))
                {
                    if (dx1 > 0 && dy2 > 0)
                    { // nothing
                    }
                    else if (dx1 < 0 && dy2 < 0)
                    {
                        this.FlipI();
                        this.FlipJ();
                    }
                }
                else if (Math.Abs(dx1) < Math.Abs(dx2) && Math.Abs(dy2) < Math.Abs(dy1))
                {
                    // The i edge is the more vertical one: after Transpose the old j edge is the
                    // new i edge and the old i edge the new j edge, so the remaining tests read
                    // dx2 for the new i direction and dy1 for the new j direction.
                    this.Transpose();
                    if (dx2 < 0 && dy1 > 0)
                    {
                        this.FlipI();
                    }
                    else if (dx2 > 0 && dy1 < 0)
                    {
                        this.FlipJ();
                    }
                }
            }
            else if (car < 0)
            { //case 2: clockwise
                // Clockwise case: with aligned edges dx1 and dy2 must have opposite signs, so
                // exactly one direction is reversed and a single flip of it fixes the grid.
                if (Math.Abs(dx1) > Math.Abs(dx2) && Math.Abs(dy2) > Math.Abs(dy1))
                {
                    if (dx1 < 0 && dy2 > 0)
                    {
                        this.FlipI();
                    }
                    else if (dx1 > 0 && dy2 < 0)
                    {
                        this.FlipJ();
                    }
                }
                else if (Math.Abs(dx1) < Math.Abs(dx2) && Math.Abs(dy2) < Math.Abs(dy1))
                {
                    // Clockwise with a vertical i edge: Transpose makes the numbering
                    // counterclockwise, so dx2 and dy1 share a sign and either both new directions
                    // already point forward or both are reversed.
                    this.Transpose();
                    if (dx2 > 0 && dy1 > 0)
                    {
                        //nothing
                    }
                    else if (dx2 < 0 && dy1 < 0)
                    {
                        this.FlipI();
                        this.FlipJ();
                    }
                }
            }
        }

        /// <summary>
        /// Loads one or more files named in a comma- or semicolon-separated list. The lowercased
        /// extension of the first name, compared with strings from EncryptedStrings.Get, picks
        /// ImportFromCVLGrid or ImportFromDelft3D for it; each later file is read into a new
        /// RegularGrid and appended with MergeGrid. A file whose comparison matches nothing imports
        /// nothing, but every later entry is still passed to MergeGrid.
        /// </summary>
        public virtual void ReadFromFiles(string filenames, bool autoRotate)
        {
            string[] files = filenames.Split(',', ';');
            if (files.Length < 1)
            {
                return;
            }
            string ext = System.IO.Path.GetExtension(files[0]).ToLower();
            if (ext == EncryptedStrings.Get(1812863419 ^ 802984910 ^ 1137848429))
            {
                ImportFromCVLGrid(files[0], autoRotate);
            }
            else if (ext == EncryptedStrings.Get(1162144935 ^ 1162106499))
            {
                ImportFromDelft3D(files[0], autoRotate);
            }
            // ext is not recomputed, so every later file is tested against the first file's
            // extension.
            for (int i = 1; i < files.Length; i++)
            {
                RegularGrid alternative = new RegularGrid();
                if (ext == EncryptedStrings.Get(-1810818877 ^ -1810783525))
                {
                    alternative.ImportFromCVLGrid(files[i], autoRotate);
                }
                else if (ext == EncryptedStrings.Get(-1904949066 ^ 1251708884 ^ -990905018))
                {
                    alternative.ImportFromDelft3D(files[i], autoRotate);
                }
                MergeGrid(alternative);
            }
            //must have been transposed so must recreate controls
            Controls = null;
        }

        /// <summary>
        /// Builds nodes from two files: the first lists, per 1-based cell (i, j), the cell widths
        /// along i and j and an optional Z value; the second lists each cell's centre and the x and
        /// y parts of its i and j axis directions. Each cell adds four corner estimates to its
        /// nodes, and each node is then averaged over the cells that touched it. Lines starting
        /// with any of five prefix strings are skipped in both files.
        /// </summary>
        public void ImportFromDXDY(string fileDXDY, string fileLXLY)
        {
            string line = string.Empty;

            if (!File.Exists(fileDXDY))
            {
                return;
            }

            if (!File.Exists(fileLXLY))
            {
                return;
            }

            // Each row holds i, j, width along i, width along j and Z.
            List<double[]> i4j4xdydz = new List<double[]>();

            //find NX and NY
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileDXDY, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine().Trim();
                        if (!string.IsNullOrEmpty(line) && !line.StartsWith(EncryptedStrings.Get(-(-798384509) ^ 798415693)) && !line.StartsWith(EncryptedStrings.Get(993408909 ^ 993430971)) && !line.StartsWith(EncryptedStrings.Get(2104714646 ^ 2104739152)) && !line.StartsWith(EncryptedStrings.Get(1812863419 ^ 802984910 ^ 1137848389)) && !line.StartsWith(EncryptedStrings.Get(1189073019 + 299803130 ^ 1488876153)))
                        {
                            string[] subs = Regex.Split(line, EncryptedStrings.Get(-324982385 ^ -324980953));
                            // Fields 0 to 3 are required; the field at index 4 is not read, and Z
                            // comes from index 5 when present, else stays 0. Fields that fail to
                            // parse also leave 0.
                            if (subs.Length >= 4)
                            {
                                double[] row = new double[5];
                                for (int n = 0; n < 4; n++)
                                {
                                    double.TryParse(subs[n], out row[n]);
                                }
                                if (subs.Length >= 6)
                                {
                                    double.TryParse(subs[5], out row[4]);
                                }
                                i4j4xdydz.Add(row);
                                // NX and NY grow to the largest 1-based indices, i.e. the cell
                                // counts; they start from the fields' current values, so a grid
                                // that already had larger counts keeps them.
                                this.NX = Math.Max(this.NX, (int)row[0]);
                                this.NY = Math.Max(this.NY, (int)row[1]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileDXDY, ex, true);
            }

            //i don't want single points... soz
            if (this.NX < 1 || this.NY < 1)
            {
                // At least one cell is needed in each direction; otherwise nothing is allocated
                // and Ready is unchanged.
                return;
            }

            // Node arrays are NX+1 by NY+1, while delX, delY and Z are per cell, NX by NY.
            this.Code = new byte[this.NX + 1, this.NY + 1];
            double[,] delX = new double[this.NX, this.NY];
            double[,] delY = new double[this.NX, this.NY];
            this.X = new double[this.NX + 1, this.NY + 1];
            this.Y = new double[this.NX + 1, this.NY + 1];
            this.Z = new double[this.NX, this.NY];
            byte[,] divisor = new byte[this.NX + 1, this.NY + 1];

            int id, jd;
            //assign all the values to the arrays
            foreach (double[] ddd in i4j4xdydz)
            {
                // Indices in the file are 1-based; every listed cell becomes active.
                id = (int)ddd[0] - 1;
                jd = (int)ddd[1] - 1;
                delX[id, jd] = ddd[2];
                delY[id, jd] = ddd[3];
                Z[id, jd] = ddd[4];
                Code[id, jd] = 5;
            }
            //look over the lxly's
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileLXLY, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine().Trim();
                        if (!string.IsNullOrEmpty(line) && !line.StartsWith(EncryptedStrings.Get(140242155 ^ 140203739)) && !line.StartsWith(EncryptedStrings.Get(1189073019 + 299803130 ^ 1488898115)) && !line.StartsWith(EncryptedStrings.Get(-973872551 >> 3 ^ -121709427)) && !line.StartsWith(EncryptedStrings.Get(1496166135 ^ 1496126663)) && !line.StartsWith(EncryptedStrings.Get(91990982 ^ 91990986)))
                        {
                            string[] subs = Regex.Split(line, EncryptedStrings.Get(-541746003 ^ -541746683));
                            // A data line with fewer than eight fields ends the import at once,
                            // before the averaging loop, so Ready and Bounds are not updated.
                            if (subs.Length < 8)
                            {
                                return;
                            }
                            int i, j;
                            double x, y, xdx, xdy, ydx, ydy;
                            int.TryParse(subs[0], out i);
                            int.TryParse(subs[1], out j);
                            double.TryParse(subs[2], out x);
                            double.TryParse(subs[3], out y);
                            double.TryParse(subs[4], out xdx);
                            double.TryParse(subs[5], out xdy);
                            double.TryParse(subs[6], out ydx);
                            double.TryParse(subs[7], out ydy);

                            // Corner (i, j) lies half a width back along both axes: with centre
                            // (10, 20), widths 2 and 4 and axes (1, 0) and (0, 1) it gets (9, 18),
                            // and corner (i+1, j+1) gets (11, 22).
                            i -= 1;
                            j -= 1;
                            this.X[i, j] += x + 0.5 * (-delX[i, j] * xdx - delY[i, j] * xdy);
                            this.Y[i, j] += y + 0.5 * (-delX[i, j] * ydx - delY[i, j] * ydy);
                            // divisor counts the estimates each node receives, at most four, so
                            // the later division gives their mean where neighbouring cells
                            // disagree.
                            divisor[i, j]++;
                            this.X[i, j + 1] += x + 0.5 * (-delX[i, j] * xdx + delY[i, j] * xdy);
                            this.Y[i, j + 1] += y + 0.5 * (-delX[i, j] * ydx + delY[i, j] * ydy);
                            divisor[i, j + 1]++;
                            this.X[i + 1, j + 1] += x + 0.5 * (delX[i, j] * xdx + delY[i, j] * xdy);
                            this.Y[i + 1, j + 1] += y + 0.5 * (delX[i, j] * ydx + delY[i, j] * ydy);
                            divisor[i + 1, j + 1]++;
                            this.X[i + 1, j] += x + 0.5 * (delX[i, j] * xdx - delY[i, j] * xdy);
                            this.Y[i + 1, j] += y + 0.5 * (delX[i, j] * ydx - delY[i, j] * ydy);
                            divisor[i + 1, j]++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileLXLY, ex, true);
            }

            //now can finalise the corner gizmos
            bool first = true;
            // Nodes no cell touched keep 0, the missing marker, and stay out of Bounds.
            for (int i = 0; i <= this.NX; i++)
            {
                for (int j = 0; j <= this.NY; j++)
                {
                    if (divisor[i, j] > 0)
                    {
                        this.X[i, j] /= divisor[i, j];
                        this.Y[i, j] /= divisor[i, j];
                        Bounds.Check(this.X[i, j], this.Y[i, j], first);
                        first = false;
                    }
                }
            }

            // Clearing Controls disables DrawControl and GetControlAt until markers are set again.
            this.Ready = (this.NX > 0 && this.NY > 0);
            this.Controls = null;
        }

        /// <summary>
        /// Reads a cell file whose third line holds a count followed by that many values, each
        /// required to be non-positive, with the node counts two lines later. Each data row gives a
        /// 1-based cell (i, j), cell sizes along i and j, a depth, an angle in degrees and a
        /// coordinate pair ux, uy; the four corners are built around the cell position and averaged
        /// into shared nodes. Rows whose depth equals -99999 are skipped. A malformed header or
        /// short row returns at once without setting Ready.
        /// </summary>
        public void ImportFromECOMSED(string fileName, bool seagrid)
        {
            string line = string.Empty;

            int i, j, iNK;
            double z, ux, uy, ang, dist, theta, zero, cosa, sina, cosp, sinp, xg, yg;
            double specialVal = -99999;

            if (!File.Exists(fileName))
            {
                return;
            }

            string[] subs;
            double[] ulow;
            Projection proj = new Projection();

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    //find NX and NY
					for (i = 0; i < 3; i++)
					{
						// The first two lines are read and discarded; only the third is parsed.
						if (!sr.EndOfStream)
						{
							line = sr.ReadLine();
						}
						else
						{
							return;
						}
					}

					if (!int.TryParse(line.Trim(), out iNK))
					{
						return;
					}

					// These values are stored in reverse order and only checked to be
					// non-positive.
					ulow = new double[iNK];

					for (i = iNK - 1; i >= 0; i--)
					{
						if (!sr.EndOfStream)
						{
							line = sr.ReadLine();

							if (!double.TryParse(line.Trim(), out ulow[i]) || ulow[i] > 0)
							{
								return;
							}
						}
						else
						{
							return;
						}
					}
					for (i = 0; i < 2; i++)
					{
						if (!sr.EndOfStream)
						{
							line = sr.ReadLine();
						}
						else
						{
							return;
						}
					}

					// The counts are taken only when the line splits into exactly two fields;
					// otherwise NX and NY keep their current values.
					subs = Regex.Split(line.Trim(), EncryptedStrings.Get(~1867380183 ^ -1867379584));
					if (subs.Length == 2)
					{
						if ((int.TryParse(subs[0], out NX) == false)
							|| (int.TryParse(subs[1], out NY) == false)
							)
						{
							return;
						}
					}

					// NX and NY hold node counts here, so the arrays are node-sized; they become
					// cell counts after the averaging.
					this.X = new double[NX, NY];
					this.Y = new double[NX, NY];
					this.Z = new double[NX, NY];
					this.Code = new byte[NX, NY];
					int[,] count = new int[NX, NY];

					while (!sr.EndOfStream)
					{
						line = sr.ReadLine().Trim();
						subs = Regex.Split(line, EncryptedStrings.Get(-1308978409 ^ -1308977729));
						// Without seagrid a row needs at least 9 fields, with it at least 10; a
						// shorter row, a blank one included, ends the import at once.
						if (subs.Length < 9 || seagrid)
						{
							if (subs.Length < 10 || !seagrid)
							{
								return;
							}
						}

						// Indices are 1-based in the file.
						int.TryParse(subs[0], out i);
						int.TryParse(subs[1], out j);
						i--;
						j--;

						// ux and uy come from fields 7 and 6, or from 8 and 9 with seagrid.
						double.TryParse(subs[4], out z);

						if (z != specialVal)
						{
							double.TryParse(subs[2], out xg);
							double.TryParse(subs[3], out yg);
							double.TryParse(subs[5], out ang);

							if (seagrid)
							{
								double.TryParse(subs[9], out uy);
								double.TryParse(subs[8], out ux);
							}
							else
							{
								double.TryParse(subs[6], out uy);
								double.TryParse(subs[7], out ux);
							}

							// Depth is stored negated in Z at the cell's first node.
							Code[i, j] = 5;
							Z[i, j] = -z;
							zero = 0;

							dist = 0;
							theta = 0;
							// With both coordinates zero the cell is placed on a regular lattice,
							// index times cell size (i 3 with size 50 gives 150); otherwise the
							// pair is projected with Projection in the zone chosen from ux.
							if (ux == 0 && uy == 0)
							{
								theta = i * xg;
								dist = j * yg;
							}
							else
							{
								proj.Zone = Projection.UtmZone(ux, zero);
								proj.Project(ux, uy, out theta, out dist);
							}

							// zero is set to 0 on every row, so the angle is used as read, only
							// converted from degrees.
							ang = (ang - zero) * Math.PI / 180d;
							cosa = Math.Cos(ang);
							// sinp and cosp give the j axis (-sin, cos), a quarter turn
							// counterclockwise from the i axis (cos, sin).
							sinp = -Math.Sin(ang);
							sina = Math.Sin(ang);
							cosp = Math.Cos(ang);

							// Corner (i, j) is the position less half the i size along the i axis
							// and half the j size along the j axis: with angle 0, position (100,
							// 200) and sizes 10 and 20 it lands at (95, 190).
							X[i, j] += theta + 0.5 * (-xg * cosa - yg * sinp);
							Y[i, j] += dist + 0.5 * (-xg * sina - yg * cosp);
							count[i, j]++;

							X[i, j + 1] += theta + 0.5 * (-xg * cosa + yg * sinp);
							Y[i, j + 1] += dist + 0.5 * (-xg * sina + yg * cosp);
							count[i, j + 1]++;

							X[i + 1, j + 1] += theta + 0.5 * (xg * cosa + yg * sinp);
							Y[i + 1, j + 1] += dist + 0.5 * (xg * sina + yg * cosp);
							count[i + 1, j + 1]++;

							X[i + 1, j] += theta + 0.5 * (xg * cosa - yg * sinp);
							Y[i + 1, j] += dist + 0.5 * (xg * sina - yg * cosp);
							count[i + 1, j]++;
						}
					}

					// Averaging runs over node indices while NX and NY are still node counts;
					// untouched nodes keep 0.
					bool first = true;
					for (i = 0; i < NX; i++)
					{
						for (j = 0; j < NY; j++)
						{
							if (count[i, j] > 0)
							{
								X[i, j] /= count[i, j];
								Y[i, j] /= count[i, j];
								Bounds.Check(X[i, j], Y[i, j], first);
								first = false;
							}
						}
					}

					NX--;
					NY--;

					this.Ready = (NX > 0 && NY > 0);
					this.Controls = null;
				}
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Reads the same layout as ImportFromECOMSED but keeps each cell's four corners apart and
        /// lets ComputeNodesFromCorners work out which corner belongs to which node. NX and NY
        /// become cell counts straight after the header, so node arrays are NX+1 by NY+1 and the
        /// corner arrays NX by NY by 4. Data rows need exactly 9 fields, or exactly 10 with
        /// seagrid. If no corner mapping is found the file is read again with ImportFromECOMSED.
        /// </summary>
        public void ImportFromECOMSED_1(string fileName, bool seagrid)
        {
            string line = string.Empty;

            int i, j, iNK;
            double z, ux, uy, ang, zero, dist, theta, cosa, sina, cosp, sinp, xg, yg;
            double specialVal = -99999;

            if (!File.Exists(fileName))
            {
                return;
            }

            string[] subs;
            double[] ulow;
            double[,,] xxx, yyy;
            Projection proj = new Projection();

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
					for (i = 0; i < 3; i++)
					{
						//find NX and NY
						if (!sr.EndOfStream)
						{
							line = sr.ReadLine();
						}
						else
						{
							return;
						}
					}

					if (!int.TryParse(line.Trim(), out iNK))
					{
						return;
					}

					ulow = new double[iNK];

					for (i = iNK - 1; i >= 0; i--)
					{
						if (!sr.EndOfStream)
						{
							line = sr.ReadLine();

							if (!double.TryParse(line.Trim(), out ulow[i]) || ulow[i] > 0)
							{
								return;
							}
						}
						else
						{
							return;
						}
					}

					for (i = 0; i < 2; i++)
					{
						if (!sr.EndOfStream)
						{
							line = sr.ReadLine();
						}
						else
						{
							return;
						}
					}

					// Two or more fields are accepted here, where ImportFromECOMSED needs exactly
					// two.
					subs = Regex.Split(line.Trim(), EncryptedStrings.Get(-1445686252 ^ -1445686596));
					if (subs.Length >= 2)
					{
						if ((int.TryParse(subs[0], out NX) == false)
							|| (int.TryParse(subs[1], out NY) == false)
							)
						{
							return;
						}
					}
					NX--;
					NY--;

					this.X = new double[NX + 1, NY + 1];
					this.Y = new double[NX + 1, NY + 1];
					this.Z = new double[NX + 1, NY + 1];
					this.Code = new byte[NX + 1, NY + 1];

					// Corner slots per cell: 0 at (-i, -j) half sizes, 1 at (-i, +j), 2 at (+i,
					// +j), 3 at (+i, -j), going round the cell.
					xxx = new double[NX, NY, 4];
					yyy = new double[NX, NY, 4];

					while (!sr.EndOfStream)
					{
						line = sr.ReadLine().Trim();
						subs = Regex.Split(line, EncryptedStrings.Get(-753834057 ^ 2076477289 ^ -1462376842));
						// Field counts must match exactly here, where ImportFromECOMSED also
						// accepts longer rows.
						if (subs.Length != 9 || seagrid)
						{
							if (subs.Length != 10 || !seagrid)
							{
								return;
							}
						}

						int.TryParse(subs[0], out i);
						int.TryParse(subs[1], out j);
						i--;
						j--;

						double.TryParse(subs[4], out z);

						if (z != specialVal)
						{
							double.TryParse(subs[2], out xg);
							double.TryParse(subs[3], out yg);
							double.TryParse(subs[5], out ang);

							if (seagrid)
							{
								double.TryParse(subs[9], out uy);
								double.TryParse(subs[8], out ux);
							}
							else
							{
								double.TryParse(subs[6], out uy);
								double.TryParse(subs[7], out ux);
							}

							zero = 0;

							dist = 0;
							theta = 0;
							if (ux == 0 && uy == 0)
							{
								theta = i * xg;
								dist = j * yg;
							}
							else
							{
								proj.Zone = Projection.UtmZone(ux, zero);
								proj.Project(ux, uy, out theta, out dist);
							}

							ang = (ang - zero) * Math.PI / 180d;
							cosa = Math.Cos(ang);
							sinp = -Math.Sin(ang);
							sina = Math.Sin(ang);
							cosp = Math.Cos(ang);

							// Same corner geometry as ImportFromECOMSED, stored per slot instead
							// of summed into nodes.
							xxx[i, j, 0] = theta + 0.5 * (-xg * cosa - yg * sinp);
							yyy[i, j, 0] = dist + 0.5 * (-xg * sina - yg * cosp);

							xxx[i, j, 1] = theta + 0.5 * (-xg * cosa + yg * sinp);
							yyy[i, j, 1] = dist + 0.5 * (-xg * sina + yg * cosp);

							xxx[i, j, 2] = theta + 0.5 * (xg * cosa + yg * sinp);
							yyy[i, j, 2] = dist + 0.5 * (xg * sina + yg * cosp);

							xxx[i, j, 3] = theta + 0.5 * (xg * cosa - yg * sinp);
							yyy[i, j, 3] = dist + 0.5 * (xg * sina - yg * cosp);

							this.Code[i, j] = 5;
							this.Z[i, j] = -z;
						}
					}
				}
				// Reached only when the reading loop ends without an early return.
				ComputeNodesFromCorners(xxx, yyy);

				// ComputeNodesFromCorners sets both counts to 0 when it finds no consistent corner
				// mapping.
				if (this.NX == 0 && this.NY == 0)
				{
					this.ImportFromECOMSED(fileName, seagrid);
				}
			}
			catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            // Placed after the try block, so it also runs after a caught read error, but not after
            // the early returns inside it.
            this.Ready = (this.NX > 0 && this.NY > 0);
            this.Controls = null;
        }

        /// <summary>
        /// Reads a file of cells with four corner points each, in two passes: the first finds the
        /// largest 1-based i and j among ten-field lines, i.e. the cell counts, and the second
        /// stores each line's four x, y pairs and marks the cell active. Lines starting with '*'
        /// are comments. ComputeNodesFromCorners then turns the corners into averaged nodes without
        /// being told which corner is which.
        /// </summary>
        public void ImportFromCorners4(string fileName, bool autoRotate)
        {
            string line = string.Empty;

            if (!File.Exists(fileName))
            {
                return;
            }

            //find NX and NY
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine().Trim();
                        if (line.Length > 0 && line[0] != '*')
                        {
                            string[] subs = Regex.Split(line, EncryptedStrings.Get(1812863419 ^ 802984910 ^ 1137872093));
                            if (subs.Length == 10)
                            {
                                int i, j;
                                int.TryParse(subs[0], out i);
                                int.TryParse(subs[1], out j);

                                // Counts start from the current NX and NY, as in ImportFromDXDY.
                                this.NX = Math.Max(this.NX, i);
                                this.NY = Math.Max(this.NY, j);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

            // Corner arrays are per cell; node arrays have one extra row and column.
            double[,,] xxx = new double[this.NX, this.NY, 4];
            double[,,] yyy = new double[this.NX, this.NY, 4];

            this.X = new double[this.NX + 1, this.NY + 1];
            this.Y = new double[this.NX + 1, this.NY + 1];
            this.Code = new byte[this.NX + 1, this.NY + 1];

            //load the pointo's...
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine().Trim();
                        if (line.Length > 0 && line[0] != '*')
                        {
                            string[] subs = Regex.Split(line, EncryptedStrings.Get(-715007528 ^ -715006096));
                            if (subs.Length == 10)
                            {
                                int i, j;
                                // Only lines whose indices parse contribute; coordinate fields
                                // that fail to parse stay 0.
                                if (int.TryParse(subs[0], out i) && int.TryParse(subs[1], out j))
                                {
                                    j--;
                                    i--;
                                    double.TryParse(subs[2], out xxx[i, j, 0]);
                                    double.TryParse(subs[3], out yyy[i, j, 0]);
                                    double.TryParse(subs[4], out xxx[i, j, 1]);
                                    double.TryParse(subs[5], out yyy[i, j, 1]);
                                    double.TryParse(subs[6], out xxx[i, j, 2]);
                                    double.TryParse(subs[7], out yyy[i, j, 2]);
                                    double.TryParse(subs[8], out xxx[i, j, 3]);
                                    double.TryParse(subs[9], out yyy[i, j, 3]);
                                    this.Code[i, j] = 5;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

            ComputeNodesFromCorners(xxx, yyy);
            if (autoRotate)
            {
                this.AutoRotate();
            }
            this.Ready = (this.NX > 0 && this.NY > 0);
            this.Controls = null;
        }

        /// <summary>
        /// Works out which of a cell's four corner slots are its nodes (i,j), (i+1,j), (i,j+1) and
        /// (i+1,j+1), taking one slot order for every cell with slots going round the cell. For
        /// active cells with active +i and +j neighbours it finds the two closest corner pairs with
        /// each neighbour, taken as the shared edge, and accepts a match only if the slots are
        /// neighbours in the 0-3 cycle. After up to ten consistent matches the latest mapping adds
        /// every active cell's corners to its nodes, which are then averaged.
        /// </summary>
        private void ComputeNodesFromCorners(double[,,] xxx, double[,,] yyy)
        {
            int i, j, ka, kb, ia, ib, ic, id, iaa, iba, run, c00, c10, c01, c11;
            double dist, dist1;
            int[,] divisor;

            // dists holds the 16 distances between this cell's slots and the neighbour's; ia/ib is
            // the closest pair and ic/id the second closest.
            double[,] dists = new double[4, 4];
            divisor = new int[this.NX + 1, this.NY + 1];

            ia = 0; ib = 0; ic = 0; id = 0;
            run = 0;
            // iaa and iba remember the two slots on the cell's +i edge, stored so that iba follows
            // iaa in the cycle; c00 to c11 are the slots of the four nodes, -1 until found.
            iaa = -1; iba = -1;
            c00 = -1; c10 = -1; c01 = -1; c11 = -1;

            // Stops one short of the last cell in each direction because the +1 neighbours are
            // read from the per-cell corner arrays.
            for (i = 0; i < this.NX - 1; i++)
            {
                // run counts consecutive accepted matches; ten ends the search.
                if (run >= 10)
                {
                    break;
                }
                for (j = 0; j < this.NY - 1; j++)
                {
                    if (run >= 10)
                    {
                        break;
                    }
                    if (this.Code[i, j] != 5)
                        continue;

                    // Find which corners match the neighbour in i
                    dist = Double.MaxValue;
                    dist1 = Double.MaxValue;
                    if (this.Code[i + 1, j] == 5)
                    {
                        for (ka = 0; ka < 4; ka++)
                        {
                            for (kb = 0; kb < 4; kb++)
                            {
                                dists[ka, kb] = Utilities.HYPOT(xxx[i, j, ka] - xxx[i + 1, j, kb], yyy[i, j, ka] - yyy[i + 1, j, kb]);
                                // Keeps the two smallest distances, demoting the previous best to
                                // second place.
                                if (dists[ka, kb] < dist)
                                {
                                    dist1 = dist;
                                    ic = ia;
                                    id = ib;
                                    dist = dists[ka, kb];
                                    ia = ka;
                                    ib = kb;
                                }
                                else if (dists[ka, kb] < dist1)
                                {
                                    dist1 = dists[ka, kb];
                                    ic = ka;
                                    id = kb;
                                }
                            }
                        }
                        // Rejects the match when the two slots on either cell are not cycle
                        // neighbours (equal parity means the same or opposite corner), when a
                        // matched pair has equal parity, or when the pairs reuse a slot crosswise.
                        // With slots 0 (-,-), 1 (-,+), 2 (+,+), 3 (+,-), the +i edge gives pairs
                        // 2-1 and 3-0, which pass every test.
                        if ((ia + ic) % 2 == 0 ||
                            (ib + id) % 2 == 0 ||
                            (ia + ib) % 2 == 0 ||
                            (ic + id) % 2 == 0 ||
                            ia == id ||
                            ic == ib)
                        {
                            run = 0;
                            iaa = -1;
                            iba = -1;
                        }
                        else if ((ia == iaa && ic == iba) || (ia == iba && ic == iaa))
                        {
                            // Same edge slots as the previous accepted match, so the run
                            // continues.
                            run++;
                        }
                        else
                        {
                            run = 1;
                            // Orders the edge slots so that iba = (iaa + 1) % 4; slots 3 and 2
                            // become iaa 2, iba 3.
                            if ((ia + 1) % 4 == ic)
                            {
                                iaa = ia;
                                iba = ic;
                            }
                            else
                            {
                                iaa = ic;
                                iba = ia;
                            }
                        }
                    }

                    // Find which corners match the neighbour in j
                    dist = Double.MaxValue;
                    dist1 = Double.MaxValue;
                    // The j neighbour is tested only after an accepted i match in this run.
                    if (this.Code[i, j + 1] == 5 && run > 0)
                    {
                        for (ka = 0; ka < 4; ka++)
                        {
                            for (kb = 0; kb < 4; kb++)
                            {
                                dists[ka, kb] = Utilities.HYPOT(xxx[i, j, ka] - xxx[i, j + 1, kb], yyy[i, j, ka] - yyy[i, j + 1, kb]);
                                if (dists[ka, kb] < dist)
                                {
                                    dist1 = dist;
                                    ic = ia;
                                    id = ib;
                                    dist = dists[ka, kb];
                                    ia = ka;
                                    ib = kb;
                                }
                                else if (dists[ka, kb] < dist1)
                                {
                                    dist1 = dists[ka, kb];
                                    ic = ka;
                                    id = kb;
                                }
                            }
                        }
                        // Same acceptance test as for the i neighbour.
                        if ((ia + ic) % 2 == 0 ||
                            (ib + id) % 2 == 0 ||
                            (ia + ib) % 2 == 0 ||
                            (ic + id) % 2 == 0 ||
                            ia == id ||
                            ic == ib)
                        {
                            run = 0;
                            iaa = -1;
                            iba = -1;
                        }
                        else if ((iaa == ia && ic != iba) ||
                                 (iaa == ic && ia != iba))
                        {
                            // iaa lies on both the +i and +j edges, so it is node (i+1, j+1); iba
                            // is then (i+1, j) and the other two follow round the cycle. In the
                            // slot example, iaa 2 with +j edge slots 1 and 2 gives c11 2, c10 3,
                            // c00 0, c01 1.
                            run++;
                            c00 = (iba + 1) % 4;
                            c01 = (iaa + 3) % 4;
                            c11 = iaa;
                            c10 = iba;
                        }
                        else if ((iba == ia && ic != iaa) ||
                                 (iba == ic && ia != iaa))
                        {
                            // Here iba is on both edges, so it is node (i+1, j+1) and iaa is (i+1,
                            // j), with (i, j) one step before iaa and (i, j+1) one step after iba.
                            run++;
                            c00 = (iaa + 3) % 4;
                            c10 = iaa;
                            c11 = iba;
                            c01 = (iba + 1) % 4;
                        }
                    }
                }
            }

            // Without a full mapping both counts are set to 0, so ImportFromCorners4 ends with
            // Ready false and ImportFromECOMSED_1 falls back to its other reader; the node arrays
            // are left as they were.
            if (c00 == -1 || c10 == -1 || c01 == -1 || c11 == -1)
            {
                NX = 0;
                NY = 0;
                return;
            }

            // Compute mid grid nodes
            for (i = 0; i < this.NX; i++)
            {
                for (j = 0; j < this.NY; j++)
                {
                    if (this.Code[i, j] == 5)
                    {
                        // Each active cell adds its mapped corners to the four node sums and
                        // counts them, so shared nodes average up to four estimates.
                        this.X[i, j] += xxx[i, j, c00];
                        this.Y[i, j] += yyy[i, j, c00];
                        divisor[i, j]++;

                        this.X[i + 1, j] += xxx[i, j, c10];
                        this.Y[i + 1, j] += yyy[i, j, c10];
                        divisor[i + 1, j]++;

                        this.X[i, j + 1] += xxx[i, j, c01];
                        this.Y[i, j + 1] += yyy[i, j, c01];
                        divisor[i, j + 1]++;

                        this.X[i + 1, j + 1] += xxx[i, j, c11];
                        this.Y[i + 1, j + 1] += yyy[i, j, c11];
                        divisor[i + 1, j + 1]++;
                    }
                }
            }

            // Only nodes that received a corner are divided and counted in Bounds; the rest stay
            // 0.
            bool first = true;
            for (i = 0; i <= this.NX; i++)
            {
                for (j = 0; j <= this.NY; j++)
                {
                    if (divisor[i, j] > 0)
                    {
                        this.X[i, j] /= divisor[i, j];
                        this.Y[i, j] /= divisor[i, j];
                        Bounds.Check(this.X[i, j], this.Y[i, j], first);
                        first = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a node file: the first line holding two positive integers gives the node counts,
        /// then exactly NX * NY lines follow, j outer and i inner. A line may be x y z i j, i j x y
        /// z (both 1-based) or bare x y z placed in reading order, tried in that order. Values at
        /// or above 9e18 become 0, the missing marker, and z is stored negated. Cells are active
        /// when all four corners have non-zero x and y, and both counts drop by one at the end.
        /// </summary>
        public void ImportFromCH3D(string fileName, bool autoRotate)
        {
		    /*keep in range */
		    double SPECIAL = 9e+18;
		    // Scale applied only to bare x y z lines; 1 leaves them unchanged.
		    double SCPYX = 1;

            if (!File.Exists(fileName))
            {
                return;
            }

            //read the data from a file
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        string[] subs = Regex.Split(sr.ReadLine().Trim(), EncryptedStrings.Get(-1979914693 ^ -1979916141));
                        int i;
                        int j;
                        if (subs.Length == 2 && int.TryParse(subs[0], out i) && int.TryParse(subs[1], out j))
                        {
                            if (i > 0 && j > 0)
                            {
                                this.NX = i;
                                this.NY = j;
                                break;
                            }
                        }
                    }

                    this.X = new double[this.NX, this.NY];
                    this.Y = new double[this.NX, this.NY];
                    this.Z = new double[this.NX, this.NY];
                    this.Code = new byte[this.NX, this.NY];

                    int p, q, r, s;
                    for (q = 0; q < NY; q++)
                    {
                        for (p = 0; p < NX; p++)
                        {
                            string[] subs = Regex.Split(sr.ReadLine().Trim(), EncryptedStrings.Get(-212853004 ^ -212854692));
                            // Checked first, so a line whose fourth and fifth fields parse as
                            // integers is read as x y z i j even if its first two fields are
                            // integers too.
                            if (subs.Length >= 5 && int.TryParse(subs[3], out r) && int.TryParse(subs[4], out s))
                            {
                                r--;
                                s--;
                                double.TryParse(subs[0], out this.X[r, s]);
                                double.TryParse(subs[1], out this.Y[r, s]);
                                double.TryParse(subs[2], out this.Z[r, s]);
                                if (this.X[r, s] >= SPECIAL)
                                {
                                    this.X[r, s] = 0;
                                }
                                if (this.Y[r, s] >= SPECIAL)
                                {
                                    this.Y[r, s] = 0;
                                }
                                if (this.Z[r, s] >= SPECIAL)
                                {
                                    this.Z[r, s] = 0;
                                }
                                // The sign flip comes after the special-value test, so a missing
                                // depth stays 0.
                                this.Z[r, s] *= -1;
                            }
                            else if (subs.Length >= 5 && int.TryParse(subs[0], out r) && int.TryParse(subs[1], out s))
                            {
                                r--;
                                s--;
                                double.TryParse(subs[2], out this.X[r, s]);
                                double.TryParse(subs[3], out this.Y[r, s]);
                                double.TryParse(subs[4], out this.Z[r, s]);
                                if (this.X[r, s] >= SPECIAL)
                                {
                                    this.X[r, s] = 0;
                                }
                                if (this.Y[r, s] >= SPECIAL)
                                {
                                    this.Y[r, s] = 0;
                                }
                                if (this.Z[r, s] >= SPECIAL)
                                {
                                    this.Z[r, s] = 0;
                                }
                                this.Z[r, s] *= -1;
                            }
                            else if (subs.Length == 3)
                            {
                                // Without indices the node position is taken from the loop
                                // counters, p for i and q for j.
                                double.TryParse(subs[0], out this.X[p, q]);
                                double.TryParse(subs[1], out this.Y[p, q]);
                                double.TryParse(subs[2], out this.Z[p, q]);

                                if (this.X[p, q] >= SPECIAL)
                                {
                                    this.X[p, q] = 0;
                                }
                                if (this.Y[p, q] >= SPECIAL)
                                {
                                    this.Y[p, q] = 0;
                                }
                                if (this.Z[p, q] >= SPECIAL)
                                {
                                    this.Z[p, q] = 0;
                                }
                                this.X[p, q] *= SCPYX;
                                this.Y[p, q] *= SCPYX;
                                this.Z[p, q] *= -1;
                            }
                        }
                    }

                    bool first = true;
                    for (q = 0; q < NY; q++)
                    {
                        for (p = 0; p < NX; p++)
                        {
                            this.Code[p, q] = 0;
                            // A node counts for Bounds when both coordinates are non-zero; its
                            // cell is active only if the node is not in the last row or column and
                            // its +i, +j and diagonal neighbours are all non-zero, which also
                            // keeps the neighbour reads inside the arrays.
                            if (this.X[p, q] != 0 && this.Y[p, q] != 0)
                            {
                                if (p == this.NX - 1 || q == this.NY - 1
                                    || this.X[p + 1, q] == 0 || this.Y[p + 1, q] == 0
                                    || this.X[p + 1, q + 1] == 0 || this.Y[p + 1, q + 1] == 0
                                    || this.X[p, q + 1] == 0 || this.Y[p, q + 1] == 0
                                    ) //prevent overflow?
                                {
                                }
                                else
                                {
                                    this.Code[p, q] = 5;
                                }
                                Bounds.Check(this.X[p, q], this.Y[p, q], first);
                                first = false;
                            }
                        }
                    }

                    // Node counts become cell counts.
                    this.NX--;
                    this.NY--;
                    if (autoRotate)
                    {
                        this.AutoRotate();
                    }
                    this.Ready = (this.NX > 0 && this.NY > 0);
                    this.Controls = null;
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Reads one or more node blocks and merges them side by side. After leading blank or
        /// comment lines (starting with *, #, $ or !), a line whose first two fields parse as
        /// counts above 1 starts a block of NX * NY x y lines, i outer and j inner, which becomes a
        /// sub-grid passed to MergeGrid; other lines are skipped. Afterwards cells are marked
        /// active by their corners and Bounds is rebuilt over all nodes.
        /// </summary>
        public virtual void ImportFromGrid95(string fileName, bool autoRotate)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            string line = string.Empty;
            int i, j;
            bool done = false;

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    //find NX and NY
                    while (!sr.EndOfStream
                        && (string.IsNullOrEmpty(line)
                        || line[0] == '*'
                        || line[0] == '#'
                        || line[0] == '$'
                        || line[0] == '!'))
                    {
                        line = sr.ReadLine().Trim();
                    }

                    do
                    {
                        string[] subs = Regex.Split(line, EncryptedStrings.Get(-1372840115 << 1 ^ 1549285426));
                        if (subs.Length > 1)
                        {
                            RegularGrid subGrid = new RegularGrid();
                            int.TryParse(subs[0], out subGrid.NX);
                            int.TryParse(subs[1], out subGrid.NY);
                            // A block with either count at most 1 is not read as a block; the
                            // lines after it are examined like any others.
                            if (subGrid.NX > 1 && subGrid.NY > 1)
                            {
                                subGrid.X = new double[subGrid.NX, subGrid.NY];
                                subGrid.Y = new double[subGrid.NX, subGrid.NY];
                                subGrid.Code = new byte[subGrid.NX, subGrid.NY];
                                //extract grid nodes
                                for (i = 0; i < subGrid.NX; i++)
                                {
                                    for (j = 0; j < subGrid.NY; j++)
                                    {
                                        line = sr.ReadLine().Trim();
                                        subs = Regex.Split(line, EncryptedStrings.Get(1812863419 ^ 802984910 ^ 1137872093));
                                        if (subs.Length > 1)
                                        {
                                            double.TryParse(subs[0], out subGrid.X[i, j]);
                                            double.TryParse(subs[1], out subGrid.Y[i, j]);
                                        }
                                    }
                                }

                                // The sub-grid holds cell counts before merging, since MergeGrid
                                // copies NX+1 by NY+1 nodes.
                                subGrid.NX--;
                                subGrid.NY--;
                                MergeGrid(subGrid);
                            }
                        }

                        // The last line read is still examined before the loop ends.
                        if (!sr.EndOfStream)
                        {
                            line = sr.ReadLine().Trim();
                        }
                        else
                        {
                            done = true;
                        }
                    }
                    while (!done); //end do loop!

                    bool first = true;
                    for (j = 0; j < NY; j++)
                    {
                        for (i = 0; i < NX; i++)
                        {
                            this.Code[i, j] = 0;
                            // Here a node is missing only when x and y are both zero, unlike
                            // CellValid and the drawing code, which treat either zero as missing.
                            if (X[i, j] == 0 && Y[i, j] == 0)
                            {
                            }
                            else
                            {
                                // A cell is active only with all four corners present and not in
                                // the last row or column scanned.
                                if (i != NX - 1 && j != NY - 1) //prevent overflow?
                                {
                                    if (X[i + 1, j] != 0 || Y[i + 1, j] != 0)
                                    {
                                        if (X[i + 1, j + 1] != 0 || Y[i + 1, j + 1] != 0)
                                        {
                                            if (X[i, j + 1] != 0 || Y[i, j + 1] != 0)
                                            {
                                                Code[i, j] = 5;
                                            }
                                        }
                                    }
                                }
                                this.Bounds.Check(this.X[i, j], this.Y[i, j], first);
                                first = false;
                            }
                        }
                    }

                    NX--;
                    NY--;
                    if (autoRotate)
                    {
                        this.AutoRotate();
                    }
                    this.Ready = (this.NX > 0 && this.NY > 0);
                    this.Controls = null;
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Appends another grid's nodes and codes beside this one, along j when the combined i
        /// counts exceed the combined j counts, otherwise along i. The incoming block starts two
        /// indices past this grid's last node, so index NY+1 (or NX+1) receives nothing from either
        /// grid. Example: NY 3 and grid.NY 2 give newNY 10, existing nodes at j 0-3, gap at 4, new
        /// nodes at 5-7 and nothing copied to 8-9. The counts then span the whole resized arrays; Z
        /// is not resized.
        /// </summary>
        public void MergeGrid(RegularGrid grid)
        {
			/* Expand the grid to accept the new grid nodes - using twice as much room as we need now to avoid
			 * doing too many resizes */
			int newNX, newNY;
            if (this.NX + grid.NX > this.NY + grid.NY)
            {
                // The other dimension only has to hold the larger of the two node counts.
                newNX = Math.Max(this.NX + 1, grid.NX + 1);
                newNY = this.NY + grid.NY + 5;
                ArrayResize.Resize2D(ref this.X, newNX, newNY);
                ArrayResize.Resize2D(ref this.Y, newNX, newNY);
                ArrayResize.Resize2D(ref this.Code, newNX, newNY);
                for (int j = 0; j < grid.NX + 1; j++)
                {
                    for (int k = 0; k < grid.NY + 1; k++)
                    {
                        this.X[j, k + this.NY + 2] = grid.X[j, k];
                        this.Y[j, k + this.NY + 2] = grid.Y[j, k];
                        this.Code[j, k + this.NY + 2] = grid.Code[j, k];
                    }
                }
            }
            else
            {
                newNX = this.NX + grid.NX + 5;
                newNY = Math.Max(this.NY + 1, grid.NY + 1);
                ArrayResize.Resize2D(ref this.X, newNX, newNY);
                ArrayResize.Resize2D(ref this.Y, newNX, newNY);
                ArrayResize.Resize2D(ref this.Code, newNX, newNY);
                for (int j = 0; j < grid.NY + 1; j++)
                {
                    for (int k = 0; k < grid.NX + 1; k++)
                    {
                        this.X[k + this.NX + 2, j] = grid.X[k, j];
                        this.Y[k + this.NX + 2, j] = grid.Y[k, j];
                        this.Code[k + this.NX + 2, j] = grid.Code[k, j];
                    }
                }
            }

            this.NX = newNX - 1;
            this.NY = newNY - 1;
            // Bounds widens with the incoming grid's stored extent rather than by scanning the
            // copied nodes.
            this.Bounds.Check(grid.Bounds.Min, grid.Bounds.Max, false);
        }

        /// <summary>
        /// Reads a node file after leading blank or comment lines. It goes on only when that line
        /// starts with a prefix from EncryptedStrings.Get and its text from character 14 parses as
        /// 1; then a header of more than eight fields gives the node counts, and each later line of
        /// more than five fields gives a 1-based i, j, a code byte, x and y. Codes from 1 to 8 add
        /// the node to Bounds. Counts drop to cell counts at the end, and AutoRotate may follow.
        /// </summary>
        public virtual void ImportFromCVLGrid(string fileName, bool autoRotate)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            string line = string.Empty;
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    //find NX and NY
                    while (!sr.EndOfStream
                        && (string.IsNullOrEmpty(line)
                        || line[0] == '*'
                        || line[0] == '#'
                        || line[0] == '$'
                        || line[0] == '!')
                        )
                    {
                        line = sr.ReadLine().Trim();
                    }

                    int i;
                    int j;

                    float ver = 0;
                    if (line.StartsWith(EncryptedStrings.Get(-(-1951455934) ^ 1951424642)))
                    {
                        float.TryParse(line.Substring(14), out ver);
                    }

                    if (ver == 1)
                    {
                        line = sr.ReadLine().Trim();
                        string[] subs = Regex.Split(line, EncryptedStrings.Get(116573156 ^ 116573516));
                        if (subs.Length > 8)
                        {
                            int.TryParse(subs[0], out this.NX);
                            int.TryParse(subs[1], out this.NY);

                            if (this.NX > 1 && this.NY > 1)
                            {
                                this.X = new double[this.NX, this.NY];
                                this.Y = new double[this.NX, this.NY];
                                this.Code = new byte[this.NX, this.NY];
                                //extract grid nodes
                                bool first = true;
                                while (!sr.EndOfStream)
                                {
                                    line = sr.ReadLine().Trim();
                                    subs = Regex.Split(line, EncryptedStrings.Get(-715007528 ^ -715006096));
                                    if (subs.Length > 5)
                                    {
                                        int.TryParse(subs[0], out i);
                                        int.TryParse(subs[1], out j);
                                        // Lines with non-positive or unparsed indices are ignored.
                                        if (i > 0 && j > 0)
                                        {
                                            i--;
                                            j--;
                                            byte.TryParse(subs[2], out this.Code[i, j]);

                                            double.TryParse(subs[3], out this.X[i, j]);
                                            double.TryParse(subs[4], out this.Y[i, j]);
                                            if (this.Code[i, j] > 0 && this.Code[i, j] < 9)
                                            {
                                                this.Bounds.Check(this.X[i, j], this.Y[i, j], first);
                                                first = false;
                                            }
                                        }
                                    }
                                }

                                this.NX--;
                                this.NY--;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

            // AutoRotate and the Ready test run even when the file was not read, using whatever
            // counts and arrays the grid already had.
            if (autoRotate)
            {
                this.AutoRotate();
            }
            this.Ready = (this.NX > 0 && this.NY > 0);
            this.Controls = null;
        }

        /// <summary>
        /// Reads a block-formatted node file. After leading blank or comment lines the first
        /// remaining line is discarded; the next, if it starts with a prefix from
        /// EncryptedStrings.Get, supplies Special from its fourth field and another line is read.
        /// The counts line gives node counts, one more line is skipped, and then all x values and
        /// all y values follow row by row in j. Nodes equal to Special in x or y are missing.
        /// </summary>
        public virtual void ImportFromDelft3D(string fileName, bool autoRotate)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            string line = string.Empty;
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // 0 unless a marker line sets it, so by default any zero coordinate means
                    // missing.
                    double Special = 0;

                    //find NX and NY
                    while (!sr.EndOfStream
                        && (string.IsNullOrEmpty(line)
                        || line[0] == '*'
                         || line[0] == '#'
                         || line[0] == '$'
                         || line[0] == '!'))
                    {
                        line = sr.ReadLine().Trim();
                    }

                    // Read code and specialval from the second line
                    line = sr.ReadLine().Trim();
                    if (line.StartsWith(EncryptedStrings.Get(1496166135 ^ 1496126637)))
                    {
                        string[] subs = Regex.Split(line, EncryptedStrings.Get(-996008377 ^ -996009745));
                        if (subs.Length > 3)
                        {
                            double.TryParse(subs[3], out Special);
                        }
                        line = sr.ReadLine().Trim();
                    }

                    string[] subsa = Regex.Split(line, EncryptedStrings.Get(1191104363 ^ 1191102915));
                    if (subsa.Length > 1)
                    {
                        int.TryParse(subsa[0], out this.NX);
                        int.TryParse(subsa[1], out this.NY);

                        if (this.NX > 1 && this.NY > 1)
                        {
                            // The line between the counts and the x block is read and not used.
                            line = sr.ReadLine().Trim();
                            this.X = new double[this.NX, this.NY];
                            this.Y = new double[this.NX, this.NY];
                            this.Code = new byte[this.NX, this.NY];
                            int i;
                            int j;
                            //extract grid nodes
                            for (j = 0; j < this.NY; j++)
                            {
                                i = 0;
                                // A j row may span several lines; values fill i until NX is
                                // reached, so extra values on a line are dropped. Example: NX 12
                                // with five values per line uses three lines, taking two values
                                // from the third.
                                while (i < this.NX && !sr.EndOfStream)
                                {
                                    line = sr.ReadLine();

                                    // The first 10 characters of each line are dropped before
                                    // splitting, and a line shorter than that throws into the
                                    // catch below.
                                    string[] subs = Regex.Split(line.Substring(10).Trim(), EncryptedStrings.Get(368546410 >> 2 ^ 92135986));
                                    int n = 0;
                                    while (n < subs.Length && i < this.NX)
                                    {
                                        double.TryParse(subs[n], out this.X[i, j]);
                                        i++;
                                        n++;
                                    }
                                }
                            }

                            for (j = 0; j < this.NY; j++)
                            {
                                i = 0;
                                while (i < this.NX && !sr.EndOfStream)
                                {
                                    line = sr.ReadLine();

                                    string[] subs = Regex.Split(line.Substring(10).Trim(), EncryptedStrings.Get(-753834057 ^ 2076477289 ^ -1462376842));
                                    int n = 0;
                                    while (n < subs.Length && i < this.NX)
                                    {
                                        double.TryParse(subs[n], out this.Y[i, j]);
                                        i++;
                                        n++;
                                    }
                                }
                            }


                            bool first = true;
                            for (j = 0; j < this.NY; j++)
                            {
                                for (i = 0; i < this.NX; i++)
                                {
                                    this.Code[i, j] = 0;
                                    // A node counts for Bounds when neither coordinate equals
                                    // Special, and its cell is active when the +i, +j and diagonal
                                    // neighbours also differ from Special; the last row and column
                                    // get no active cell.
                                    if (this.X[i, j] == Special || this.Y[i, j] == Special)
                                    {
                                    }
                                    else
                                    {
                                        this.Bounds.Check(this.X[i, j], this.Y[i, j], first);
                                        first = false;
                                        if (i != this.NX - 1 && j != this.NY - 1)//prevent overflow?
                                        {
                                            if (X[i + 1, j] != Special && Y[i + 1, j] != Special)
                                            {
                                                if (X[i + 1, j + 1] != Special && Y[i + 1, j + 1] != Special)
                                                {
                                                    if (X[i, j + 1] != Special && Y[i, j + 1] != Special)
                                                    {
                                                        this.Code[i, j] = 5;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            this.NX--;
                            this.NY--;
                        }
                    }
                    if (autoRotate)
                    {
                        this.AutoRotate();
                    }
                    this.Ready = (this.NX > 0 && this.NY > 0);
                    this.Controls = null;
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes header lines, the third formatted with the current time, then a count line with
        /// the j node count before the i node count followed by 0, 0, 1, 0, 0, 1, 0, and then one
        /// line per node, j outer and i inner, holding j+1, i+1, the code, x, y and 0. The writer
        /// is closed in the finally block even when a write fails.
        /// </summary>
        public virtual void ExportToCVLGrid(string filename)
        {
            // The StreamWriter is created outside the try, so a path that cannot be opened throws
            // before anything is written.
            StreamWriter sw = new StreamWriter(filename);
            try
            {
                sw.WriteLine(EncryptedStrings.Get(755366490 ^ 755318818));
                sw.WriteLine(EncryptedStrings.Get(-(-1142169957) ^ 1142194595));
                sw.WriteLine(EncryptedStrings.Get(-979539361 << 4 ^ 1507204958), DateTime.Now);
                sw.WriteLine(EncryptedStrings.Get(-2049530230 ^ -2049565270));
                sw.WriteLine(EncryptedStrings.Get(~204069436 ^ -204038523), this.NY + 1, this.NX + 1, 0, 0, 1, 0, 0, 1, 0);
                for (int j = 0; j <= this.NY; j++)
                {
                    for (int i = 0; i <= this.NX; i++)
                    {
                        sw.WriteLine(EncryptedStrings.Get(unchecked(1525325642 - -914271059) ^ -1855327929), j + 1, i + 1, Code[i, j], X[i, j], Y[i, j], 0);
                    }
                }
            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// Writes node counts NX+1 and NY+1, a line of three zeros, then all x values and all y
        /// values row by row in j, five per line: each row's first line starts with a label
        /// formatted from j+1, continuation lines start with spacet, and nodes failing IsValidPoint
        /// are written as 0. Example: 12 nodes per row use lines of 5, 5 and 2 values.
        /// </summary>
        public virtual void ExportToDelft3D(string filename)
        {
            StreamWriter sw = new StreamWriter(filename);
            try
            {
                sw.WriteLine(EncryptedStrings.Get(unchecked(-1330938153 + -1782524272) ^ 1181545889));
                sw.WriteLine(EncryptedStrings.Get(587445569 ^ -1964034138 ^ -1444136887), DateTime.Now);
                sw.WriteLine(EncryptedStrings.Get(2130271355 ^ 2130305079));
                sw.WriteLine(EncryptedStrings.Get(-276598196 >> 3 ^ -34549053), this.NX + 1, this.NY + 1);
                sw.WriteLine(EncryptedStrings.Get(1688014803 ^ 1969550528 ^ 301549501), 0, 0, 0);

                string spacet = EncryptedStrings.Get(844220550 ^ 844199012);
                int orow;
                bool first;

                for (int j = 0; j <= this.NY; j++)
                {
                    orow = 0;
                    first = true;
                    for (int i = 0; i <= this.NX; i++)
                    {
                        orow++;
                        if (first)
                        {
                            sw.Write(EncryptedStrings.Get(-1445686252 ^ -1445713682), j + 1);
                        }
                        else if (orow % 5 == 1)
                        {
                            sw.Write(spacet);
                        }
                        if (IsValidPoint(i, j))
                        {
                            sw.Write(EncryptedStrings.Get(435681046 ^ 435636738), X[i, j]);
                        }
                        else
                        {
                            sw.Write(EncryptedStrings.Get(1396931732 ^ 1396949376), 0);
                        }
                        // A line ends after every fifth value, so orow % 5 == 1 marks the first
                        // value of a continuation line.
                        if (orow % 5 == 0)
                        {
                            sw.WriteLine();
                        }
                        first = false;
                    }
                    // Closes a short last line; when the row length is a multiple of five the line
                    // is already ended.
                    if (orow % 5 != 0)
                    {
                        sw.WriteLine();
                    }
                }
                //now do the y's
                for (int j = 0; j <= this.NY; j++)
                {
                    orow = 0;
                    first = true;
                    for (int i = 0; i <= this.NX; i++)
                    {
                        orow++;
                        if (first)
                        {
                            sw.Write(EncryptedStrings.Get(1095179205 >> 2 ^ 273775115), j + 1);
                        }
                        else if (orow % 5 == 1)
                        {
                            sw.Write(spacet);
                        }
                        if (IsValidPoint(i, j))
                        {
                            sw.Write(EncryptedStrings.Get(1493908599 ^ 392485439 ^ 1315920732), Y[i, j]);
                        }
                        else
                        {
                            sw.Write(EncryptedStrings.Get(1424425023 ^ 1424473387), 0);
                        }
                        if (orow % 5 == 0)
                        {
                            sw.WriteLine();
                        }
                        first = false;
                    }
                    if (orow % 5 != 0)
                    {
                        sw.WriteLine();
                    }
                }

            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// A node counts as valid when any cell sharing it, (i, j), (i-1, j-1), (i-1, j) or (i,
        /// j-1), has a code from 2 to 5; codes 0, 1 and 9 do not count. Cell (i, j) is read for i =
        /// NX and j = NY too, so Code must be node-sized. Example: corner node (0, 0) depends on
        /// cell (0, 0) alone.
        /// </summary>
        protected bool IsValidPoint(int i, int j)
        {
            return ((this.Code[i, j] > 1 && this.Code[i, j] < 6) ||
                (i > 0 && j > 0 && this.Code[i - 1, j - 1] > 1 && this.Code[i - 1, j - 1] < 6) ||
                (i > 0 && this.Code[i - 1, j] > 1 && this.Code[i - 1, j] < 6) ||
                (j > 0 && this.Code[i, j - 1] > 1 && this.Code[i, j - 1] < 6));
        }

        #region Eventing

        /// <summary>
        /// Offsets Center by the vector from Center to marker 0, then raises OnFocalMoved with the
        /// marker as sender.
        /// </summary>
        protected void MouseMoveFocal(Object sender, EventArgs e)
        {
            double ox = this.Controls[0].X - this.Center.X;
            double oy = this.Controls[0].Y - this.Center.Y;
            this.Center.Offset(ox, oy, 0);

            if (OnFocalMoved != null)
            {
                OnFocalMoved(this.Controls[0], e);
            }
        }

        /// <summary>
        /// Recomputes from the markers first, so handlers of OnControlUpdated run after the update.
        /// </summary>
        protected void MouseUpdateGrid(Object sender, EventArgs e)
        {
            UpdateFromControls();
            if (OnControlUpdated != null)
            {
                OnControlUpdated(sender, e);
            }
        }

        /// <summary>
        /// Raises OnControlRotated before UpdateFromControls, so its handlers run ahead of the
        /// recomputation, the reverse of MouseUpdateGrid.
        /// </summary>
        protected void MouseRotateGrid(Object sender, EventArgs e)
        {
            if (OnControlRotated != null)
            {
                OnControlRotated(sender, e);
            }
            UpdateFromControls();
        }

        #endregion

		#region Utilities

		/// <summary>
		/// Returns a CVL grid version of the grid if possible
		/// </summary>
        public virtual CVL_Grid CVLGrid
        {
            // Returns null while either count is zero; otherwise builds a new CVL_Grid on every
            // read and hands it this grid's X, Y and Code through SetGridNodes.
            get
            {
                if (NX == 0 || NY == 0)
                {
                    return null;
                }

                CVL_Grid grid = new CVL_Grid(0, false);
                grid.SetGridNodes(X, Y, Code);
                return grid;
            }
        }

        #endregion
    }
}
