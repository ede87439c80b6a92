/*
 * Reorients the grid in place and derives corner values, normals, vertices and triangle indices
 * from cell-centred data. The reorientations are a mirror in J, a transpose and a 90-degree
 * rotation either way. Each one walks the old cell map in the new map's row-major order and gives
 * every valid cell a new consecutive ID, so m_Cells[ID - 1] holds the cell with that ID. It then
 * rewires the neighbour links and reorders the four corner coordinates, and passes the change on
 * to Decomp, Blocks, boundary and station indices (through edit), downstream boundary counts and
 * connectors before calling DetectGridBlocks. For cells with positive area, corners are treated in
 * the order SW, NW, NE, SE, and GetCornerValues, ComputeCornerNormals and BuildVertexMap all rely
 * on that order. BuildVertexMap must run before BuildVertexIndex, which reads its VertexMap and
 * VertexBed.
 */
using System;
using System.Collections.Generic;
using OpenTK;

namespace EVRALIX.EFDC {
    public partial class Grid {

        /// <summary>
        /// Maps an old 1-based (I, J) pair to its position after a transform; each transform builds
        /// its own mapper and passes it to edit.
        /// </summary>
        delegate void IndexMapper(int i, int j, out int ci, out int cj);

        #region Public Methods

        ///<summary>Flips the grid about the horizontal (i.e., exchanges J values and associated positions in space).</summary>
        public void FlipJ() {

            Cell c, s, n, nw, ne, sw, se;
            IndexMapper Check = (int i, int j, out int ci, out int cj) => { ci = i; cj = m_RowCnt + 1 - j; };
            // Makes the same pairwise exchange of codes 3/4 and 1/2 as the cell-code switch below;
            // edit applies it to boundary types.
            Func<int, int> Flip = (v) => (v == 3) ? 4 : (v == 4) ? 3 : (v == 1) ? 2 : (v == 2) ? 1 : v;
            int n1;

            List<Cell> lc = new List<Cell>();

            //J-coordinate references CellMap
            int[,] cm = new int[m_ColCnt, m_RowCnt];

            int cid;
            int elc = 0;
            // Old rows are walked from the top down and columns left to right, which visits cells
            // in the new row-major order, so the list built below stays indexed by ID - 1.
            for (int j = m_RowCnt - 1; j >= 0; j--) {
                for (int i = 0; i < m_ColCnt; i++) {

                    cid = m_CellMap[i, j];
                    // Only map entries in 1..m_CelCnt are cells and get a new ID.
                    if (cid > 0 && cid <= m_CelCnt) {

                        elc++;

                        // Zero-based mirrored row: with 10 rows, old row index 0 lands at 9.
                        cm[i, m_RowCnt - 1 - j] = elc;

                        // The existing Cell object is reused and edited in place; only its ID,
                        // position, code, links and corner order change.
                        c = m_Cells[cid - 1];
                        c.ID = elc;
                        c.Col = i + 1;
                        // The row stored is the mirrored row, matching the new map position.
                        c.Row = m_RowCnt - j;

                        int code = c.Code;
                        // Codes 3 and 4 are exchanged, as are 1 and 2; any other code passes
                        // through unchanged.
                        switch (code) {
                            case 3:
                                c.Code = 4;
                                break;
                            case 4:
                                c.Code = 3;
                                break;
                            case 1:
                                c.Code = 2;
                                break;
                            case 2:
                                c.Code = 1;
                                break;
                        }

                        // All six links are read into locals before any is written, because the
                        // writes below swap pairs.
                        n = c.North;
                        s = c.South;
                        ne = c.NorthEast;
                        nw = c.NorthWest;
                        se = c.SouthEast;
                        sw = c.SouthWest;

                        // Mirroring in J exchanges north with south on each side; East and West
                        // keep their links.
                        c.North = s;
                        c.South = n;
                        c.NorthEast = se;
                        c.NorthWest = sw;
                        c.SouthEast = ne;
                        c.SouthWest = nw;

                        // Corner values are reordered, not moved: new 0, 1, 2, 3 take old 1, 0, 3,
                        // 2, which swaps the SW/NW and NE/SE pairs so the corner roles match the
                        // mirrored labels.
                        var x = new double[4];
                        var y = new double[4];

                        for (int v = 0; v < 2; v++) {
                            x[v] = c.X[1 - v];
                            y[v] = c.Y[1 - v];
                        }
                        for (int v = 2; v < 4; v++) {
                            x[v] = c.X[5 - v];
                            y[v] = c.Y[5 - v];
                        }

                        c.X = x;
                        c.Y = y;
                        // DX and DY are recomputed from the reordered corners.
                        c.ComputeDXDY();

                        // Objects attached to the cell are discarded by every transform.
                        c.Objects.Clear();
                        lc.Add(c);

                    }

                }
            }

            // The list and map are replaced only after every cell is processed, so the loop above
            // always read the untransformed m_CellMap.
            m_Cells = lc;
            m_CellMap = cm;

            //Flip the decomposition for grid, vegetation, bathymetry, and processor blocking
            Decomp.FlipJ();
            foreach (var igb in Blocks)
                igb.FlipJ();

            //Edit the boundary cell definitions and associated cards
            edit(Check, Flip);

            //Finally, switch the NS for downstream boundary
            n1 = Model.NPBS;
            Model.NPBS = Model.NPBN;
            Model.NPBN = n1;

            //Reverse the N-S connector relationship
            List<NorthSouthConnector> nsN = new List<NorthSouthConnector>();

            // Each connector is rebuilt with its South and North ends passed in that order, and
            // the new list replaces NS.
            foreach (var cn in NS)
                nsN.Add(new NorthSouthConnector(cn.South, cn.North));
            NS = nsN;

            // Blocks are detected again last, once cells, map, boundaries and connectors are all
            // in their new form.
            DetectGridBlocks();

            // Only FlipJ toggles this flag, so two calls in a row leave it as it started.
            m_FlipJ = !m_FlipJ;

        }

        ///<summary>Transposes the grid IJ values (i.e., flops the grid about the NW-SE diagonal).</summary>
        public void TransposeIJ() {

            Cell c, n, s, e, w, nw, ne, sw, se;
            // Exchanges the indices: old (I = 3, J = 7) becomes (7, 3).
            IndexMapper Check = (int i, int j, out int ci, out int cj) => { ci = j; cj = i; };
            // Only codes 2 and 4 trade places; 1, 3 and other codes are unchanged, matching the
            // cell-code switch below.
            Func<int, int> Flip = (v) => (v == 4) ? 2 : (v == 2) ? 4 : v;

            List<Cell> lc = new List<Cell>();
            int n1;

            //J-coordinate references CellMap
            int[,] cm = new int[m_RowCnt, m_ColCnt];

            int cid;
            int elc = 0;
            // The new map has its dimensions exchanged. Old columns are new rows, so walking old
            // column by old row gives IDs in the new row-major order.
            for (int i = 0; i < m_ColCnt; i++) {
                for (int j = 0; j < m_RowCnt; j++) {

                    cid = m_CellMap[i, j];
                    if (cid > 0 && cid <= m_CelCnt) {

                        elc++;

                        cm[j, i] = elc;

                        c = m_Cells[cid - 1];
                        c.ID = elc;
                        // The old row becomes the column and the old column becomes the row.
                        c.Col = j + 1;
                        c.Row = i + 1;

                        int code = c.Code;
                        switch (code) {
                            case 4:
                                c.Code = 2;
                                break;
                            case 2:
                                c.Code = 4;
                                break;
                        }

                        // North takes the old East and East the old North, South and West trade
                        // the same way; NE and SW keep their links while NW and SE trade.
                        n = c.North;
                        s = c.South;
                        e = c.East;
                        w = c.West;
                        ne = c.NorthEast;
                        nw = c.NorthWest;
                        se = c.SouthEast;
                        sw = c.SouthWest;

                        c.North = e;
                        c.South = w;
                        c.East = n;
                        c.West = s;
                        c.NorthEast = ne;
                        c.NorthWest = se;
                        c.SouthEast = nw;
                        c.SouthWest = sw;

                        // Corners 0 and 2 stay and corners 1 and 3 trade places, so old NW
                        // coordinates go to slot 3 and old SE to slot 1.
                        var x = new double[4];
                        var y = new double[4];

                        for (int v = 0; v < 4; v += 2) {
                            x[v] = c.X[v];
                            y[v] = c.Y[v];
                        }
                        for (int v = 1; v < 4; v += 2) {
                            x[v] = c.X[4 - v];
                            y[v] = c.Y[4 - v];
                        }

                        c.X = x;
                        c.Y = y;
                        c.ComputeDXDY();

                        c.Objects.Clear();
                        lc.Add(c);

                    } else {
                        // Entries that are not cells, such as zero, are copied unchanged into the
                        // transposed position.
                        cm[j, i] = cid;
                    }

                }
            }

            m_Cells = lc;
            m_CellMap = cm;

            //Swap number of columns and rows
            n1 = m_ColCnt;
            // The counts are swapped only after the loop, because the loop bounds above need the
            // old values.
            m_ColCnt = m_RowCnt;
            m_RowCnt = n1;

            //Flip the decomposition for grid, vegetation, bathymetry, and processor blocking
            Decomp.TransposeIJ();
            foreach (var igb in Blocks)
                igb.TransposeIJ();

            // edit runs after m_Cells, m_CellMap and the counts have been replaced.
            edit(Check, Flip);

            //Finally, switch west and south (and east and north) boundary
            Swap(ref Model.NPBS, ref Model.NPBW);
            Swap(ref Model.NPBN, ref Model.NPBE);

            //Transpose the N-S connector relationship
            List<NorthSouthConnector> nsN = new List<NorthSouthConnector>();
            List<EastWestConnector> ewN = new List<EastWestConnector>();

            // North-south connectors become east-west ones and east-west become north-south, each
            // rebuilt from the old ends in the order shown.
            foreach (var cn in NS)
                ewN.Add(new EastWestConnector(cn.North, cn.South));
            foreach (var cn in EW)
                nsN.Add(new NorthSouthConnector(cn.East, cn.West));

            NS = nsN;
            EW = ewN;

            DetectGridBlocks();

        }

        ///<summary>Rotates the grid clockwise by 90-degrees.</summary>
        public void RotateCW() {

            Cell c, n, s, e, w, nw, ne, sw, se;
            int nc, nr;

            //J-coordinate references CellMap
            nc = m_RowCnt;
            // The new grid has as many columns as the old one had rows, and as many rows as the
            // old one had columns.
            nr = m_ColCnt;

            // Old (I, J) goes to (J, nr + 1 - I): with nr = 5, old (1, 3) becomes (3, 5).
            IndexMapper Check = (int i, int j, out int ci, out int cj) => { ci = j; cj = nr + 1 - i; };
            // Cycles 1 to 2, 2 to 3, 3 to 4 and 4 to 1, the same as the cell-code switch below.
            Func<int, int> Flip = (v) => (v == 3) ? 4 : (v == 4) ? 1 : (v == 1) ? 2 : (v == 2) ? 3 : v;

            List<Cell> lc = new List<Cell>();
            int n1;

            int[,] cm = new int[nc, nr];

            int ci, cj, cr;
            int elc = 0;

            for (int i = 0; i < nr; i++) {
                // New row i reads old column nr - 1 - i and new column j reads old row j, the
                // zero-based form of Check; with nr = 5, i = 4 reads old column 0.
                cj = nr - i - 1;
                for (int j = 0; j < nc; j++) {
                    cr = j;
                    // Here ci holds the old cell ID taken from the map, not a column index.
                    ci = m_CellMap[cj, cr];
                    if (ci > 0 && ci <= m_CelCnt) {

                        elc++;

                        cm[j, i] = elc;

                        c = m_Cells[ci - 1];
                        c.ID = elc;
                        c.Col = j + 1;
                        c.Row = i + 1;

                        int code = c.Code;
                        switch (code) {
                            case 3:
                                c.Code = 4;
                                break;
                            case 4:
                                c.Code = 1;
                                break;
                            case 1:
                                c.Code = 2;
                                break;
                            case 2:
                                c.Code = 3;
                                break;
                        }

                        // New north is old east, east is old south, south is old west and west is
                        // old north; the diagonals turn the same way.
                        n = c.North;
                        s = c.South;
                        e = c.East;
                        w = c.West;
                        ne = c.NorthEast;
                        nw = c.NorthWest;
                        se = c.SouthEast;
                        sw = c.SouthWest;

                        c.North = e;
                        c.South = w;
                        c.East = s;
                        c.West = n;
                        c.NorthEast = se;
                        c.NorthWest = ne;
                        c.SouthEast = sw;
                        c.SouthWest = nw;

                        var x = new double[4];
                        var y = new double[4];

                        // New corner v takes old corner (v + 1) mod 4: new 0 comes from old 1 and
                        // new 3 from old 0.
                        for (int v = 0; v < 4; v++) {
                            x[v] = c.X[(v + 1) % 4];
                            y[v] = c.Y[(v + 1) % 4];
                        }

                        c.X = x;
                        c.Y = y;
                        c.ComputeDXDY();

                        c.Objects.Clear();
                        lc.Add(c);

                    } else {
                        // Entries that are not cells are copied unchanged into the rotated
                        // position.
                        cm[j, i] = ci;
                    }

                }
            }

            m_Cells = lc;
            m_CellMap = cm;

            // The counts change only after the loop, which used the locals nc and nr.
            m_ColCnt = nc;
            m_RowCnt = nr;

            //Flip the decomposition for grid, vegetation, bathymetry, and processor blocking
            Decomp.RotateCW();
            foreach (var igb in Blocks)
                igb.RotateCW();

            edit(Check, Flip);

            //Rotate the downstream boundary clockwise (i.e., South becomes East, East becomes North, etc.)
            n1 = Model.NPBS;
            Model.NPBS = Model.NPBE;
            Model.NPBE = Model.NPBN;
            Model.NPBN = Model.NPBW;
            Model.NPBW = n1;

            //Rotate the N-S and E-W connectors
            List<NorthSouthConnector> nsN = new List<NorthSouthConnector>();
            List<EastWestConnector> ewN = new List<EastWestConnector>();

            // North-south connectors become east-west ones, and east-west become north-south from
            // their West and East ends.
            foreach (var cn in NS)
                ewN.Add(new EastWestConnector(cn.North, cn.South));
            foreach (var cn in EW)
                nsN.Add(new NorthSouthConnector(cn.West, cn.East));

            NS = nsN;
            EW = ewN;

            DetectGridBlocks();

        }

        ///<summary>Rotates the grid counter-clockwise by 90-degrees.</summary>
        public void RotateCCW() {

            Cell c, n, s, e, w, nw, ne, sw, se;
            int nc, nr;

            //J-coordinate references CellMap
            nc = m_RowCnt;
            nr = m_ColCnt;

            // Old (I, J) goes to (nc + 1 - J, I): with nc = 4, old (2, 1) becomes (4, 2).
            IndexMapper Check = (int i, int j, out int ci, out int cj) => { ci = nc + 1 - j; cj = i; };
            // Cycles 1 to 4, 4 to 3, 3 to 2 and 2 to 1, the reverse of RotateCW and the same as
            // the switch below.
            Func<int, int> Flip = (v) => (v == 3) ? 2 : (v == 4) ? 3 : (v == 1) ? 4 : (v == 2) ? 1 : v;

            List<Cell> lc = new List<Cell>();
            int n1;

            int[,] cm = new int[nc, nr];

            int ci, cj, cr;
            int elc = 0;

            for (int i = 0; i < nr; i++) {
                cj = i;
                for (int j = 0; j < nc; j++) {
                    // New row i reads old column i and new column j reads old row nc - 1 - j; with
                    // nc = 4, j = 0 reads old row 3.
                    cr = nc - j - 1;
                    ci = m_CellMap[cj, cr];
                    if (ci > 0 && ci <= m_CelCnt) {

                        elc++;

                        cm[j, i] = elc;

                        c = m_Cells[ci - 1];
                        c.ID = elc;
                        c.Col = j + 1;
                        c.Row = i + 1;

                        int code = c.Code;
                        switch (code) {
                            case 3:
                                c.Code = 2;
                                break;
                            case 4:
                                c.Code = 3;
                                break;
                            case 1:
                                c.Code = 4;
                                break;
                            case 2:
                                c.Code = 1;
                                break;
                        }

                        n = c.North;
                        s = c.South;
                        e = c.East;
                        w = c.West;
                        ne = c.NorthEast;
                        nw = c.NorthWest;
                        se = c.SouthEast;
                        sw = c.SouthWest;

                        // New north is old west, east is old north, south is old east and west is
                        // old south; the diagonals turn the same way.
                        c.North = w;
                        c.South = e;
                        c.East = n;
                        c.West = s;
                        c.NorthEast = nw;
                        c.NorthWest = sw;
                        c.SouthEast = ne;
                        c.SouthWest = se;

                        var x = new double[4];
                        var y = new double[4];

                        // New corner v takes old corner (v + 3) mod 4, so new 0 comes from old 3;
                        // this undoes the RotateCW order.
                        for (int v = 0; v < 4; v++) {
                            x[v] = c.X[(v + 3) % 4];
                            y[v] = c.Y[(v + 3) % 4];
                        }

                        c.X = x;
                        c.Y = y;
                        c.ComputeDXDY();

                        c.Objects.Clear();
                        lc.Add(c);

                    } else {
                        cm[j, i] = ci;
                    }

                }
            }

            m_Cells = lc;
            m_CellMap = cm;

            m_ColCnt = nc;
            m_RowCnt = nr;

            //Flip the decomposition for grid, vegetation, bathymetry, and processor blocking
            Decomp.RotateCCW();
            foreach (var igb in Blocks)
                igb.RotateCCW();

            edit(Check, Flip);

            //Rotate the downstream boundary counter-clockwise (i.e., South becomes West, West becomes North, etc.)
            n1 = Model.NPBS;
            Model.NPBS = Model.NPBW;
            Model.NPBW = Model.NPBN;
            Model.NPBN = Model.NPBE;
            Model.NPBE = n1;

            //Rotate the N-S and E-W connectors
            List<NorthSouthConnector> nsN = new List<NorthSouthConnector>();
            List<EastWestConnector> ewN = new List<EastWestConnector>();

            // North-south connectors become east-west ones from their South and North ends, and
            // east-west become north-south from East and West.
            foreach (var cn in NS)
                ewN.Add(new EastWestConnector(cn.South, cn.North));
            foreach (var cn in EW)
                nsN.Add(new NorthSouthConnector(cn.East, cn.West));

            NS = nsN;
            EW = ewN;

            DetectGridBlocks();

        }

        ///<summary>Updates the boundary cell indices.</summary>
        void edit(IndexMapper Check, Func<int, int> FlipForJ) {
            // Only level groups and their cells have Type remapped through FlipForJ; the other
            // groups and the stations get new indices only.
            foreach (var g in Model.BcGroupLevel) {
                g.Type = (BoundaryType)FlipForJ((int)g.Type);
                foreach (BcLevelCell c in g.Cells) {
                    c.Type = (BoundaryType)FlipForJ((int)c.Type);
                    // Stored indices are 1-based (I, J) pairs; each is run through Check and
                    // written back with SetCellIndices.
                    Check(c.IBBC, c.JBBC, out int ci, out int cj);
                    c.SetCellIndices(Model, ci, cj);
                }
            }
            foreach (var g in Model.BcGroupFlow)
                foreach (BcFlowCell c in g.Cells) {
                    Check(c.IQS, c.JQS, out int ci, out int cj);
                    c.SetCellIndices(Model, ci, cj);
                }
            foreach (var g in Model.BcGroupWR)
                foreach (BcWRCell c in g.Cells) {
                    // Entries that span two cells map their upstream and downstream indices
                    // separately.
                    Check(c.IWRU, c.JWRU, out int ciu, out int cju);
                    Check(c.IWRD, c.JWRD, out int cid, out int cjd);
                    c.SetCellIndices(Model, ciu, cju, cid, cjd);
                }
            foreach (var g in Model.BcGroupStruct)
                foreach (BcStructCell c in g.Cells) {
                    Check(c.IQCTLU, c.JQCTLU, out int ciu, out int cju);
                    Check(c.IQCTLD, c.JQCTLD, out int cid, out int cjd);
                    c.SetCellIndices(Model, ciu, cju, cid, cjd);
                }
            foreach (var g in Model.BcGroupJet)
                foreach (BcJetPlumeCell c in g.Cells) {
                    Check(c.IUPJP, c.JUPJP, out int ciu, out int cju);
                    Check(c.IQJP, c.JQJP, out int cid, out int cjd);
                    c.SetCellIndices(Model, ciu, cju, cid, cjd);
                }
            // Water-quality boundaries and point sources are remapped only when that module
            // exists.
            if (Model.WQModule != null) {
                var wqm = Model.WQModule;
                foreach (WQ_Boundary c in wqm.bcCells) {
                    Check(c.IWQCB, c.JWQCB, out int ci, out int cj);
                    c.SetCellIndices(ci, cj);
                }
                foreach (WQ_PointSource c in wqm.psCells) {
                    Check(c.I, c.J, out int ci, out int cj);
                    c.SetCellIndices(ci, cj);
                }
            }
            // Every calibration station list is remapped in the same way.
            foreach (Station s in Model.CalTS) {
                Check(s.I, s.J, out int ci, out int cj);
                s.SetCellIndices(ci, cj);
            }
            foreach (Station s in Model.CalCP) {
                Check(s.I, s.J, out int ci, out int cj);
                s.SetCellIndices(ci, cj);
            }
            foreach (Station s in Model.CalHF) {
                Check(s.I, s.J, out int ci, out int cj);
                s.SetCellIndices(ci, cj);
            }
            foreach (Station s in Model.CalVP) {
                Check(s.I, s.J, out int ci, out int cj);
                s.SetCellIndices(ci, cj);
            }
            foreach (Station s in Model.CalFlux) {
                Check(s.I, s.J, out int ci, out int cj);
                s.SetCellIndices(ci, cj);
            }
            foreach (Station s in Model.CalTrack) {
                Check(s.I, s.J, out int ci, out int cj);
                s.SetCellIndices(ci, cj);
            }
        }

        ///<summary>Exchanges two values.</summary>
        void Swap(ref int a, ref int b) {
            int t = a;
            a = b;
            b = t;
        }

        ///<summary>Flattens the bed of a column and its adjacent column.</summary>
        public int FlattenCell (int c, int r, int sc, int sr, int n = 2) {

            // riu counts the cells whose bed was changed and is the return value.
            int riu = 0;
            float BL, update;
            // mindpt is the smallest depth any flattened cell is left with.
            float mindpt = 0.001f;

            List<Cell> cs = new List<Cell>();
            Cell C;
            
            // When there is no cell at (c, r), nothing changes and 0 is returned.
            C = Cell(c, r);
            if (C != null) {
                cs.Add(C);
                // BL starts at the start cell's bed and can only rise.
                BL = C.BELV;
                // Steps up to n cells in direction (sc, sr); a missing cell is skipped and the
                // walk goes on past it.
                for (int i = 1; i <= n; i++) {
                    var iC = Cell(c + (sc * i), r + (sr * i));
                    if (iC != null) {
                        if (sc == 1 && iC.MaskedWest || sr == 1 && iC.MaskedSouth)
                            break;
                        // Only wet neighbours, with Depth above Model.HOFF, can raise the target
                        // bed level.
                        if (iC.Depth > Model.HOFF && BL < iC.BELV)
                            BL = iC.BELV;
                        cs.Add(iC);
                        // When stepping toward -I or -J, the mask is on the far face of the cell
                        // just added, so that cell is included and the walk stops after it.
                        if (sc == -1 && iC.MaskedWest || sr == -1 && iC.MaskedSouth)
                            break;
                    }
                }
                // Sets every collected bed to BL while keeping each water surface: bed 1.5, depth
                // 1.0 and BL 2.0 give depth 0.5. The same mask tests apply again here, including
                // to the start cell, so a positive step with a masked face on the start cell
                // changes nothing.
                for (int i = 0; i< cs.Count; i++) { 
                    var iC = cs [i];
                    if (sc == 1 && iC.MaskedWest || sr == 1 && iC.MaskedSouth)
                        break;
                    float bl = iC.BELV + iC.Depth;
                    iC.BELV = BL;
                    update = bl - BL;
                    // If the surface lies at or below BL, depth is held at 0.001, which raises the
                    // surface.
                    if (update < mindpt) {
                        update = mindpt;
                    }
                    iC.Depth = update;
                    riu++;
                    if (sc == -1 && iC.MaskedWest || sr == -1 && iC.MaskedSouth)
                        break;
                }
            }

            return riu;

        }

        ///<summary>Returns averaged corner values (e.g., for a surface) from cell center-based values.</summary>
        public float[][] GetCornerValues(float[] data) {

            // Returns null when data is missing or does not hold exactly one value per cell.
            if (data == null) return null;
            if (data.Length != m_CelCnt) return null;

            int i, j;
            // num counts the contributors to each corner average.
            float[][]  vals = new float[m_CelCnt][];
            int[,] num = new int[m_CelCnt, 4];

            for (i = 0; i < m_CelCnt; i++) {

                vals[i] = new float[4];

                // Cells are looked up by ID, so data[i] belongs to the cell with ID i + 1; if no
                // cell has that ID, vals[i] stays all zeros.
                Cell c = Cell(i + 1);
                if (c != null) {

                    // A NaN cell value makes all four corners NaN, and its neighbours are not
                    // consulted.
                    if (float.IsNaN(data[i])) {
                        for (j = 0; j < 4; j++) {
                            vals[i][j] = float.NaN;
                            num[i, j] = 0;
                        }
                        continue;
                    }

                    // Each corner starts with the cell's own value and a count of one.
                    for (j = 0; j < 4; j++) {
                        vals[i][j] = data[i];
                        num[i, j] = 1;
                    }

                    // Each neighbour adds to the corners it shares: South to 0 and 3, SouthWest to
                    // 0, West to 0 and 1, and so on round the cell; neighbours holding NaN are
                    // left out.
                    if (c.South != null) {
                        j = c.South.ID - 1;
                        if (!float.IsNaN(data[j])) {
                            vals[i][0] += data[j];
                            num[i, 0]++;
                            vals[i][3] += data[j];
                            num[i, 3]++;
                        }
                    }
                    if (c.SouthWest != null) {
                        j = c.SouthWest.ID - 1;
                        if (!float.IsNaN(data[j])) {
                            vals[i][0] += data[j];
                            num[i, 0]++;
                        }
                    }
                    if (c.West != null) {
                        j = c.West.ID - 1;
                        if (!float.IsNaN(data[j])) {
                            vals[i][0] += data[j];
                            num[i, 0]++;
                            vals[i][1] += data[j];
                            num[i, 1]++;
                        }
                    }
                    if (c.NorthWest != null) {
                        j = c.NorthWest.ID - 1;
                        if (!float.IsNaN(data[j])) {
                            vals[i][1] += data[j];
                            num[i, 1]++;
                        }
                    }
                    if (c.North != null) {
                        j = c.North.ID - 1;
                        if (!float.IsNaN(data[j])) {
                            vals[i][1] += data[j];
                            num[i, 1]++;
                            vals[i][2] += data[j];
                            num[i, 2]++;
                        }
                    }
                    if (c.NorthEast != null) {
                        j = c.NorthEast.ID - 1;
                        if (!float.IsNaN(data[j])) {
                            vals[i][2] += data[j];
                            num[i, 2]++;
                        }
                    }
                    if (c.East != null) {
                        j = c.East.ID - 1;
                        if (!float.IsNaN(data[j])) {
                            vals[i][2] += data[j];
                            num[i, 2]++;
                            vals[i][3] += data[j];
                            num[i, 3]++;
                        }
                    }
                    if (c.SouthEast != null) {
                        j = c.SouthEast.ID - 1;
                        if (!float.IsNaN(data[j])) {
                            vals[i][3] += data[j];
                            num[i, 3]++;
                        }
                    }

                    // Example: own value 2, South 4, SouthWest NaN and West 6 give corner 0 = (2 +
                    // 4 + 6) / 3 = 4.
                    for (j = 0; j < 4; j++)
                        vals[i][j] /= num[i, j];

                }
            }

            return vals;

        }

        ///<summary>Compute the normal vectors for a grid based on averaged corner bed values.</summary>
        public float[][][] ComputeCornerNormals(float[][] data) {

            int i, j;
            float[][] xyz = new float[4][];
            // fn holds two face normals per cell, and n holds four corner normals of three
            // components each.
            float[,][] fn = new float[m_CelCnt, 2][];
            float[][][] n = new float[m_CelCnt][][];

            // The first pass computes every face normal before the second pass reads any
            // neighbour, because a neighbour may come later in ID order.
            for (i = 0; i < m_CelCnt; i++) {

                Cell c = Cell(i + 1);
                if (c != null) {

                    n[i] = new float[4][];

                    for (j = 0; j < 4; j++) {
                        // data supplies a height for each corner, such as the output of
                        // GetCornerValues, paired with that corner's X and Y.
                        xyz[j] = new float[] { (float)c.X[j], (float)c.Y[j], data[i][j] };
                        n[i][j] = new float[3];
                    }

                    // The quad is split into triangles (0, 1, 2) and (2, 3, 0) along the diagonal
                    // from corner 0 to corner 2.
                    fn[i, 0] = Geometry.NormalVector(xyz[0], xyz[1], xyz[2]);
                    fn[i, 1] = Geometry.NormalVector(xyz[2], xyz[3], xyz[0]);

                }

            }

            for (i = 0; i < m_CelCnt; i++) {

                Cell c = Cell(i + 1);
                if (c != null) {

                    // Within the cell, corners 0 and 2 touch both triangles, corner 1 touches only
                    // the first and corner 3 only the second.
                    add(ref n[i][0], fn[i, 0]);
                    add(ref n[i][0], fn[i, 1]);
                    add(ref n[i][1], fn[i, 0]);
                    add(ref n[i][2], fn[i, 0]);
                    add(ref n[i][2], fn[i, 1]);
                    add(ref n[i][3], fn[i, 1]);

                    // Each neighbour adds the triangles that touch a shared corner. For South,
                    // this cell's corner 0 is its corner 1 (first triangle only) and this cell's
                    // corner 3 is its corner 2 (both triangles).
                    if (c.South != null) {
                        j = c.South.ID - 1;
                        add(ref n[i][0], fn[j, 0]);
                        add(ref n[i][3], fn[j, 0]);
                        add(ref n[i][3], fn[j, 1]);
                    }

                    if (c.SouthWest != null) {
                        j = c.SouthWest.ID - 1;
                        add(ref n[i][0], fn[j, 0]);
                        add(ref n[i][0], fn[j, 1]);
                    }

                    if (c.West != null) {
                        j = c.West.ID - 1;
                        add(ref n[i][0], fn[j, 1]);
                        add(ref n[i][1], fn[j, 0]);
                        add(ref n[i][1], fn[j, 1]);
                    }

                    if (c.NorthWest != null) {
                        j = c.NorthWest.ID - 1;
                        add(ref n[i][1], fn[j, 1]);
                    }

                    if (c.North != null) {
                        j = c.North.ID - 1;
                        add(ref n[i][1], fn[j, 0]);
                        add(ref n[i][1], fn[j, 1]);
                        add(ref n[i][2], fn[j, 1]);
                    }

                    if (c.NorthEast != null) {
                        j = c.NorthEast.ID - 1;
                        add(ref n[i][2], fn[j, 0]);
                        add(ref n[i][2], fn[j, 1]);
                    }

                    if (c.East != null) {
                        j = c.East.ID - 1;
                        add(ref n[i][2], fn[j, 0]);
                        add(ref n[i][3], fn[j, 0]);
                        add(ref n[i][3], fn[j, 1]);
                    }

                    if (c.SouthEast != null) {
                        j = c.SouthEast.ID - 1;
                        add(ref n[i][3], fn[j, 0]);
                    }

                    // The summed normals are rescaled with Geometry.Normalize; cells with no Cell
                    // for their ID leave n[i] null.
                    for (j = 0; j < 4; j++)
                        Geometry.Normalize(ref n[i][j]);

                }
            }

            return n;

        }

        ///<summary>Returns the advanced areal average value of the property supplied.</summary>
        public float[] ComputeArealAverage (float[] data, int lyrcnt = -1, bool [] selectedCells = null, bool [] selectedLayers = null) {

            float vavg = 0;
            float num = 0;
            double  area;
            double tarea = 0, tvol = 0;
            float dmin = float.MaxValue;
            float dmax = float.MinValue;

            // Counts only selected cells, or every cell when selectedCells is null, and only where
            // both area and value are not NaN.
            for (var i = 0; i < LC; i++) {
                if (selectedCells == null || selectedCells [i]) {
                    area = Cells [i].Area;
                    if (!double.IsNaN(area) && !float.IsNaN(data [i])) {
                        tvol += area * data [i];
                        tarea += area;
                        num++;
                        if (dmin > data [i])
                            dmin = data [i];
                        if (dmax < data [i])
                            dmax = data [i];
                    }
                }
            }

            // With no counted area, the average stays 0 while min and max keep float.MaxValue and
            // float.MinValue.
            if (tarea != 0)
                vavg = (float)(tvol / tarea);
            // Returns average, min, max, count, total area and area-weighted sum; areas 10 and 30
            // with values 1 and 3 give sum 100, area 40 and average 2.5.
            return new float [] { vavg, dmin, dmax, num, (float)tarea, (float)tvol };

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the first three components of b into a in place.
        /// </summary>
        void add(ref float[] a, float[] b) {
            for (int k = 0; k < 3; k++)
                a[k] += b[k];
        }

        ///<summary>Generates a simple list of vertices in Cartesian based on cell centers.</summary>
        public void BuildVertexMap(double time, float[] depth, float[] bottom) {

            // Records the time the vertex map was built for.
            m_vertexMapTime = time;

            // Nodes sit at cell corners, so there is one more node than cells in each direction.
            int c1 = m_ColCnt + 1;
            int r1 = m_RowCnt + 1;

            // Every node starts at -1, which marks a node that no cell touches.
            VertexMap = new int[c1, r1];
            Vector3 B, W;

            int i, j;
            for (i = 0; i < c1; i++)
                for (j = 0; j < r1; j++)
                    VertexMap[i, j] = -1;

            int a, b;
            // num counts the cells meeting at each node, and wet counts the wet ones among them.
            int[,] num = new int[c1, r1];
            System.Array.Clear(num, 0, c1 * r1);
            int[,] wet = new int[c1, r1];
            System.Array.Clear(wet, 0, c1 * r1);

            var p = new List<Vector3>();
            var q = new List<Vector3>();

            VertexCount = 0;

            int c;
            for (c = 0; c < m_CelCnt; c++) {

                Cell cell = m_Cells[c];

                double area = cell.Area;

                i = cell.Col - 1;
                j = cell.Row - 1;

                // The optional arrays override the cell's own bed and depth and are indexed by
                // position in m_Cells.
                float zb = (bottom != null) ? bottom[c] : cell.BELV;
                float dp = (depth != null) ? depth[c] : cell.Depth;
                float zw = zb + dp;

                int dry = 0;
                // A cell is dry when its depth is at or below Model.HOFF.
                if (dp <= Model.HOFF)
                    dry = 1;

                for (int v = 0; v < 4; v++) {

                    // With positive area, corners 0 to 3 go to node offsets (0,0), (0,1), (1,1)
                    // and (1,0); otherwise a and b are exchanged, so corner 1 goes to (1,0) and
                    // corner 3 to (0,1).
                    if (area > 0) {
                        a = (v < 2) ? 0 : 1;
                        b = (v > 0 && v < 3) ? 1 : 0;
                    } else {
                        b = (v < 2) ? 0 : 1;
                        a = (v > 0 && v < 3) ? 1 : 0;
                    }

                    B = new Vector3((float)cell.X[v], (float)cell.Y[v], zb);
                    W = new Vector3((float)cell.X[v], (float)cell.Y[v], zw);

                    // A dry cell adds a zero vector to the surface sum and is not counted in wet,
                    // so it does not affect the node's water surface.
                    if (dry == 1)
                        W = new Vector3(0f, 0f, 0f);

                    // The first cell to reach a node creates its vertex; later cells add to the
                    // running sums.
                    if (num[i + a, j + b] == 0) {
                        p.Add(B);
                        q.Add(W);
                        VertexMap[i + a, j + b] = VertexCount++;
                    } else {
                        int v1 = VertexMap[i + a, j + b];
                        p[v1] = p[v1] + B;
                        q[v1] = q[v1] + W;
                    }

                    num[i + a, j + b]++;
                    if (dry == 0)
                        wet[i + a, j + b]++;

                }

            }

            for (i = 0; i < c1; i++) {
                for (j = 0; j < r1; j++) {
                    if (num[i, j] > 0) {
                        int v = VertexMap[i, j];
                        // Bed is averaged over all cells at the node and water surface over the
                        // wet ones: zw of 5, 6 and 7 from three wet cells plus one dry cell gives
                        // 6. A node reached only by dry cells divides zero by zero and gets NaN
                        // components.
                        p[v] /= num[i, j];
                        q[v] /= wet[i, j];
                    }
                }
            }

            VertexBed = p.ToArray();
            VertexWSEL = q.ToArray();

        }

        ///<summary>Returns the simple list of vertices generated by the mesh.</summary>
        public void BuildVertexIndex() {

            // Each cell gets two triangles, six indices in all; VertexMap and VertexBed must
            // already have been built by BuildVertexMap.
            VertexIndex = new int[6 * m_CelCnt];

            int i, j, k, s;
            int v = 0;
            for (var c = 0; c < m_CelCnt; c++) {

                Cell cell = m_Cells[c];

                i = cell.Col - 1;
                j = cell.Row - 1;

                // The four nodes around the cell, in the order (i, j), (i, j+1), (i+1, j+1), (i+1,
                // j).
                int v1 = VertexMap[i, j];
                int v2 = VertexMap[i, j + 1];
                int v3 = VertexMap[i + 1, j + 1];
                int v4 = VertexMap[i + 1, j];

                int[] a = new int[] { v1, v2, v3, v4 };
                // s picks the diagonal with the smaller bed difference: 0 splits along v1 to v3,
                // and 1 splits along v2 to v4.
                s = Math.Abs(VertexBed[v3].Z - VertexBed[v1].Z) < Math.Abs(VertexBed[v4].Z - VertexBed[v2].Z) ? 0 : 1;

                // With s = 0 the triangles are (v3, v2, v1) and (v1, v4, v3); with s = 1 they are
                // (v4, v3, v2) and (v2, v1, v4).
                for (k = 2; k >= 0; k--)
                    VertexIndex[v++] = a[(k + s) % 4];
                for (k = 2; k >= 0; k--)
                    VertexIndex[v++] = a[(k + s + 2) % 4];

            }

        }

        ///<summary>Draws the grid cells seperately.</summary>
        public void Draw(View2D viewer, float Level) {
            // Nothing is drawn until IsReady; after that each cell draws itself at Level.
            if (!IsReady)
                return;
            foreach (var c in m_Cells)
                c.Draw(viewer, Level);
        }

        #endregion

    }
}
