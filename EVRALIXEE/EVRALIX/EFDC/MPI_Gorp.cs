/*
 * Splits a rectangular grid of cell codes into a tiling of rectangles and searches for cut
 * positions that keep the most expensive tile as cheap as possible. DecomposeLORP loads the grid
 * into Type and tries several band counts. For each one, FindLayout first places cuts so that each
 * band holds about the same number of water cells, then OptimizeLayout moves interior cuts in
 * shrinking steps while the penalised maximum cost falls. Partitions and PrevPartitions are shared
 * working state that InitPartitions builds from a layout's cuts, so it must run before any cost
 * update reads them.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{


    /// <summary>
    /// An axis-aligned rectangle of grid cells: X is its starting column and L its extent along X
    /// (checked against Width), Y its starting row and W its extent along Y (checked against
    /// Height); the counts and Cost are filled in by MPI_Gorp.CalculateCost.
    /// </summary>
    public class MPI_Partition : IEquatable<MPI_Partition>
    {
        public int X, Y, L, W;
        public double Cost, AreaWithGhostZone;
        public double GhostZone, NearLand, Water, Land;
        public int ID;

        public MPI_Partition() { }
        /// <summary>
        /// Builds a separate object with the same rectangle, ID, Cost, padded area, ghost size,
        /// Water and NearLand values.
        /// </summary>
        public MPI_Partition(MPI_Partition rhs)
        {
            this.X = rhs.X;
            this.Y = rhs.Y;
            this.L = rhs.L;
            this.W = rhs.W;
            this.ID = rhs.ID;
            this.Cost = rhs.Cost;
            this.AreaWithGhostZone = rhs.AreaWithGhostZone;
            this.GhostZone = rhs.GhostZone;
            this.NearLand = rhs.NearLand;
            this.Water = rhs.Water;
        }
        /// <summary>
        /// Changes only geometry and ID; Cost and the cell counts keep their old values until
        /// CalculateCost runs again.
        /// </summary>
        public void set(int x,int y,int l,int w,int id)
        {
            this.X = x;
            this.Y = y;
            this.L = l;
            this.W = w;
            this.ID = id;
        }
        /// <summary>
        /// Two partitions are equal when they cover the same rectangle; ID and cost are ignored,
        /// and null is never equal.
        /// </summary>
        public bool Equals(MPI_Partition other)
        {
            if (other == null)
                return false;
            MPI_Partition op = other;
            if (this.X == op.X && this.Y == op.Y && this.L == op.L && this.W == op.W)
                return true;
            else 
                return false;
        }

    }

    public class MPI_Gorp
    {
        /// <summary>
        /// Codes as stored in Type; a cell holding any other code is counted by neither
        /// CalculateCost nor ExtractSubgridDataIntoBins.
        /// </summary>
        public enum CELLTYPE
        {
            LAND = 0,
            NEARLAND = 9,
            WATER = 5
        };

        public int Width, Height;
        public int MINTHICKX, MINTHICKY;
        public int  TargetNActiveParts;
        public int NPartitions;
        /// <summary>
        /// Cell codes indexed [row][column], Height rows of Width entries, filled by init_grid.
        /// </summary>
        public int[][] Type;
        /// <summary>
        /// Tiles in row-major order: index = (band along Y) * NHoriz + (band along X), which the
        /// Update methods rely on to find neighbours.
        /// </summary>
        public MPI_Partition[] Partitions;
        /// <summary>
        /// After InitPartitions and the Update methods this holds references to the same objects as
        /// Partitions, so a change made through either array shows in both.
        /// </summary>
        public MPI_Partition[] PrevPartitions;
        /// <summary>
        /// InitPartitions stores band sizes here, CutsHoriz along X and CutsVert along Y.
        /// </summary>
        public int[] CutsHoriz, CutsVert;
        public int NHoriz, NVert;
        public int TotalLand;
        public int TotalWater;
        /// <summary>
        /// Multiplies the summed area of active tiles before it is added to the maximum cost; reset
        /// sets it to 0.
        /// </summary>
        public double TotalAreaWeight;
        public double TileAreaWeight;
        public double TileLandWeight;
        public double TileGhostWeight;
        public double TileWaterWeight;
        public double TileNearLandWeight;


        public MPI_Gorp() { reset(); }
        private void reset()
        {
            Width = 0;
            Height = 0;
            Type = null;
            CutsHoriz = null;
            CutsVert = null;
            Partitions = null;
            PrevPartitions = null;
            NPartitions = 0;
            TargetNActiveParts = 0;
            MINTHICKX = MINTHICKY = 0;
            TotalAreaWeight = 0;
            TileAreaWeight = 0;
            // Per-unit weights used by CalculateCost for the tile perimeter, the padded water area
            // and near-land cells; the land weight of 0 means land cells add nothing.
            TileGhostWeight = 3.6231884057971017e-06;
            TileWaterWeight = 6.363636363636364e-06;
            TileLandWeight = 0;
            TileNearLandWeight = 2.7272727272727272e-06;
        }

        /// <summary>
        /// Takes JC as the row count and IC as the column count; CellMap is read as [column, row].
        /// </summary>
        private void init_grid(Grid grid)
        {
            Height = grid.JC;
            Width = grid.IC;
            int qq;
            int codes = grid.LC;

            Type = new int[Height][];
            for (int i = 0; i < Height; i++)
            {
                Type[i] = new int[Width];
                for (int j = 0; j < Width; j++)
                {
                    qq = grid.CellMap[j, i];

                    // A map entry in 1..LC is a 1-based index into Cells and its Code is stored;
                    // any other entry is stored negated, so a 0 entry becomes 0, which is the LAND
                    // code.
                    if (qq > 0 && qq <= codes)
                        Type[i][j] = grid.Cells[qq - 1].Code;
                    else 
                        Type[i][j] = -qq;
                }
            }
        }

        // calculate the cost of a single partition
        private double CalculateCost(MPI_Partition p)
        {
            // min cost
            p.Cost = 0;
            // the partition is outside
            if (p.Y < 0 || p.Y + p.W > Height || p.X < 0 || p.X + p.L > Width || p.L <= 0 || p.W <= 0)
            {
                // An off-grid or empty rectangle gets 1e50, which is positive, so callers count it
                // as active and it dominates any maximum.
                p.Cost = 1.0E50;
                return p.Cost;
            }
            // calculate areas of each type of cell 
            double nwater = 0, nnearland = 0, nland = 0;
            // Only the three known codes are tallied; other codes add to no count.
            for (int i = p.Y; i < p.Y + p.W; i++)
                for (int j = p.X; j < p.X + p.L; j++)
                {
                    if (Type[i][j] == (int)MPI_Gorp.CELLTYPE.WATER)
                        nwater++;
                    else if (Type[i][j] == (int)MPI_Gorp.CELLTYPE.NEARLAND)
                        nnearland++;
                    else if (Type[i][j] == (int)MPI_Gorp.CELLTYPE.LAND)
                        nland++;
                }
            p.Water = nwater;
            p.NearLand = nnearland;
            // GhostZone is the perimeter length and the padded area adds two cells on every side:
            // for W=10, L=20 these are 60 and 14*24=336.
            p.GhostZone = 2 * p.W + 2 * p.L;
            p.AreaWithGhostZone = (p.W + 4) * (p.L + 4);
            p.Land = nland;

            // The water fraction is scaled to the padded area; with 100 water cells in that 10x20
            // tile, 100/200*336 = 168. nwater is a double, so the division does not truncate.
            double LWater = nwater / (p.W * p.L) * p.AreaWithGhostZone;
            // not assigning any domains to a land intensive partition 
            if (nwater == 0 && nnearland == 0)
            {
                // A tile with neither water nor near-land cells costs 0, and callers treat a cost
                // of 0 as an inactive tile; its counts are still stored above.
                p.Cost = 0;
                return 0;
            }
            // adjust the cost based on weights asigned to the cell types.
            p.Cost = TileGhostWeight * (2 * p.W + 2 * p.L) +
                    TileWaterWeight * LWater + TileNearLandWeight * nnearland + TileLandWeight * nland;

            // For the example tile the cost is 60*TileGhostWeight + 168*TileWaterWeight plus the
            // near-land term.
            return p.Cost;
        }

        /// <summary>
        /// Allocates (ncuts_h+1)*(nvcuts+1) empty slots; the slots hold null until filled.
        /// </summary>
        private void Create(int ncuts_h, int nvcuts)
        {
            NHoriz = ncuts_h;
            NVert = nvcuts;
            NPartitions = (ncuts_h + 1) * (nvcuts + 1);
            Partitions = new MPI_Partition[NPartitions];
        }

        /// <summary>
        /// Reads the cut arrays as boundary coordinates: band k spans CutsVert[k] to CutsVert[k+1].
        /// Each array therefore needs one more entry than its band count, and the Partitions
        /// entries must already exist.
        /// </summary>
        private void initPartitions()
        {
            MPI_Partition part;
            int ipart = 0;

            for (int ih = 0; ih < NVert; ih++)
            {
                int j = CutsVert[ih];
                int width_part = CutsVert[ih + 1] - j;
                for (int iv = 0; iv < NHoriz; iv++)
                {
                    int i = CutsHoriz[iv];
                    int length_part = CutsHoriz[iv + 1] - i;
                    part = Partitions[ipart];
                    part.set(i, j, length_part, width_part, ipart);
                    ipart++;
                }
            }
        }

        /// <summary>
        /// Recomputes the cost of every tile, counts the tiles with positive cost as active, takes
        /// the largest cost, and adds the active area times TotalAreaWeight before writing both
        /// results into the layout.
        /// </summary>
        private void calculateTotalCost(ref MPI_Layout layout)
        {
            double maxcost = 0;
            int NAP = 0;
            double allghostcost = 0.0;
            for (int n = 0; n < NPartitions; n++)
            {
                double cost = CalculateCost(Partitions[n]);
                if (cost > 0)
                {
                    NAP++;
                    if (maxcost < cost)
                        maxcost = cost;
                    // Sums the area L*W of each active tile.
                    allghostcost += Partitions[n].L * Partitions[n].W;
                }
            }
            maxcost += (allghostcost * TotalAreaWeight);
            layout.NActivePartitions = NAP;
            layout.MaxCost = maxcost;
        }

        // calculated the updated maxcost
        private void calculateTotalCost(ref int NAP, ref double maxcost)
        {
            // Does the same as the overload above but reads the stored costs of PrevPartitions
            // without recomputing them, so callers must have run CalculateCost on every tile they
            // changed.
            maxcost = 0;
            NAP = 0;
            double allghostcost = 0.0;
            for (int n = 0; n < NPartitions; n++)
            {
                double cost = PrevPartitions[n].Cost;
                if (cost > 0)
                {
                    NAP = NAP + 1;
                    if (maxcost < cost)
                        maxcost = cost;
                    allghostcost += PrevPartitions[n].L * PrevPartitions[n].W;
                }
            }
            maxcost = maxcost + (allghostcost * TotalAreaWeight);
        }

        /// <summary>
        /// Hcuts and VCuts are band sizes along X and Y. Each tile gets its band size plus
        /// MINTHICKX or MINTHICKY and is placed end to end from the origin; Hcuts {3,5}, VCuts {4}
        /// and zero minimums give tiles at (0,0) 3x4 and (3,0) 5x4.
        /// </summary>
        private void InitPartitions(int[] Hcuts, int[] VCuts, int NHCuts, int NVCuts)
        {
            int ipart;
            int j, i;
            MPI_Partition part;

            int st1, st2;
            // The stored cut arrays are reallocated only when their count changes or on first use.
            if (NHoriz != NHCuts || CutsHoriz == null)
            {
                NHoriz = NHCuts;
                CutsHoriz = new int[NHoriz];
            }
            if (NVert != NVCuts || CutsVert == null)
            {
                NVert = NVCuts;
                CutsVert = new int[NVert];
            }
            for (st1 = 0; st1 < NHCuts; st1++)
                CutsHoriz[st1] = Hcuts[st1];
            for (st2 = 0; st2 < NVCuts; st2++)
                CutsVert[st2] = VCuts[st2];
            MPI_Partition newpart;
            // When the tile count changes, both arrays are rebuilt and every tile gets a fresh
            // cost.
            if (NPartitions != NHCuts * NVCuts)
            {
                NPartitions = NHCuts * NVCuts;
                Partitions = new MPI_Partition[NPartitions];
                PrevPartitions = new MPI_Partition[NPartitions];
                ipart = 0;
                for (int st =0; st< NPartitions; st++)
                {
                    Partitions[st] = new MPI_Partition();
                    PrevPartitions[st] = new MPI_Partition();
                }

                j = 0;
                for (int h = 0; h < NVCuts; h++)
                {
                    int v = VCuts[h] + MINTHICKY;

                    i = 0;
                    for (int m = 0; m < NHCuts; m++)
                    {
                        int v1 = Hcuts[m] + MINTHICKX;
                        Partitions[ipart].set(i, j, v1, v, ipart);
                        CalculateCost(Partitions[ipart]);
                        // Assigns a reference, so both arrays now hold the same object for this
                        // tile.
                        PrevPartitions[ipart] = Partitions[ipart];
                        ipart++;
                        i += v1;
                    }
                    j += v;
                }
                return;
            }
            // When the count is unchanged, the existing objects are reused and their geometry is
            // reset in place.
            ipart = 0;
            j = 0;
            for (int h = 0; h < NVCuts; h++)
            {
                int v = VCuts[h] + MINTHICKY;

                i = 0;
                for (int m = 0; m < NHCuts; m++)
                {
                    int v1 = Hcuts[m] + MINTHICKX;
                    newpart = Partitions[ipart];
                    newpart.set(i, j, v1, v, ipart);
                    // newpart and part are the same object. The == below compares references
                    // because MPI_Partition defines no operator. While both arrays hold this
                    // object the stored cost is kept; otherwise the cost is recomputed and
                    // PrevPartitions is pointed at the current object.
                    part = Partitions[ipart];
                    // compare/test both partitions 
                    if (part == PrevPartitions[ipart])
                        Partitions[ipart] = PrevPartitions[ipart];
                    else
                    {
                        CalculateCost(part);
                        PrevPartitions[ipart] = Partitions[ipart];
                    }
                    ipart++;
                    i += v1;
                }
                j += v;
            }
        }

        /// <summary>
        /// Start state for NextCutTable: all NParts units in slot 0 and every other slot empty.
        /// </summary>
        private void GetPartitionTable(int[] cut, int NPartitions, int NParts)
        {
            for (int n = 0; n < NPartitions; n++)
                cut[n] = 0;
            cut[0] = NParts;
        }

        /// <summary>
        /// Writes the slot counts on one line, each preceded by a space.
        /// </summary>
        private void PrintCutTable(int[] cut, int NPartitions)
        {
            for (int n = 0; n < NPartitions; n++)
                Console.Write(" " + cut[n]);
            Console.WriteLine();
        }

        // Number of partitions in direction
        private int NextCutTable(int[] cut, int NPartitions, int T)
        {
            // T is the total number of partitions in a given dimension for X or Y
            // how many remaining T partitions can be placed in the first cell of array
            if (cut[0] > 0)
            {
                // While slot 0 is not empty, one unit moves to slot 1.
                cut[0]--;
                cut[1] += 1;
                return 1;
            }
            else
            {
                // Otherwise the first non-empty slot p passes one unit to slot p+1 and returns the
                // rest to slot 0, so the total never changes. With 3 slots and 2 units the states
                // run [2,0,0], [1,1,0], [0,2,0], [1,0,1], [0,1,1], [0,0,2], and then 0 is
                // returned.
                int p = 1;
                // go until we can't anymore
                for (; cut[p] == 0; p++)
                {
                }
                // if we have reached the full length of the cut array
                if (p >= NPartitions - 1)
                    return 0;
                cut[p + 1]++;
                cut[0] = cut[p] - 1;

                for (int n = 1; n <= p; n++)
                    cut[n] = 0;
                return 1;
            }
        }

        /// <summary>
        /// Totals LAND and WATER cells over the grid; near-land cells go into neither total.
        /// </summary>
        private void ExtractSubgridDataIntoBins()
        {
            TotalLand = 0;
            TotalWater = 0;
            for (int i = 0; i < Height; i++)
                for (int j = 0; j < Width; j++)
                {
                    if (Type[i][j] == (int)MPI_Gorp.CELLTYPE.LAND)
                        TotalLand++;
                    else if (Type[i][j] == (int)MPI_Gorp.CELLTYPE.WATER)
                        TotalWater++;
                }
        }

        /// <summary>
        /// Builds the tiles from the layout's cuts, records the active count and maximum cost, then
        /// copies each tile's cost. layout.Costs must hold at least NPartitions entries.
        /// </summary>
        private void CalculateLayout(MPI_Layout layout)
        {
            InitPartitions(layout.HCuts, layout.VCuts, layout.NHCuts, layout.NVCuts);
            // update the number of active parts 
            calculateTotalCost(ref layout);
            // set the costs of all the partitions
            for (int i = 0; i < layout.NPartitions; i++)
                layout.Costs[i] = Partitions[i].Cost;
        }

        private void FirstLayout(int ncuts_h, int nvcuts, MPI_Layout layout)
        {
            int[] Hcuts = new int[ncuts_h];
            int[] Vcuts = new int[nvcuts];
            ExtractSubgridDataIntoBins();
            // populate the cut arrays in each direction
            // so that every band holds a similar number of water cells
            int jactive = 0;
            int lastjactive = 0;
            // array index
            int j = 0;
            // number of water cells counted so far
            int ilandactive = 0;
            // Each band except the last takes whole rows until the running water count reaches
            // (idom+1)/nvcuts of the total. With TotalWater 90 and nvcuts 3 the targets are 30 and
            // 60, and a band can overshoot because it adds a full row at a time.
            for (int idom = 0; idom < nvcuts - 1; idom++)
            {
                // number of water cells to be reached by the end of this band
                int golandactive =
                    (int)((idom + 1) * (float)TotalWater / nvcuts);
                while (ilandactive < golandactive)
                {
                    // Stops at the bottom edge, so any bands still to be placed get 0 rows.
                    if (jactive >= Height)
                        break;
                    for (int i = 0; i < Width; i++)
                    {
                        if (Type[jactive][i] == (int)MPI_Gorp.CELLTYPE.WATER)
                            ilandactive++;
                    }
                    jactive++;
                }
                Vcuts[idom] = jactive - lastjactive;
                j += Vcuts[idom];
                lastjactive = jactive;
            }
            // The last band takes every row the earlier bands did not use.
            Vcuts[nvcuts - 1] = Height - j;
            jactive = 0;
            lastjactive = 0;
            j = 0;
            ilandactive = 0;
            // The same water-balancing pass is repeated over columns to size the bands along X.
            for (int idom = 0; idom < ncuts_h - 1; idom++)
            {
                int nlandactive = (int)((idom + 1) * (float)TotalWater / ncuts_h);
                while (ilandactive < nlandactive)
                {
                    for (int i = 0; i < Height; i++)
                    {
                        if (Type[i][jactive] == (int)MPI_Gorp.CELLTYPE.WATER)
                            ilandactive++;
                    }
                    jactive++;
                }
                Hcuts[idom] = jactive - lastjactive;
                j += Hcuts[idom];
                lastjactive = jactive;
            }
            Hcuts[ncuts_h - 1] = Width - j;
            layout.init(ncuts_h, nvcuts, Hcuts, Vcuts, 0, 0);
            Hcuts = null;
            Vcuts = null;
        }

        /// <summary>
        /// Shifts the boundary between column bands partidx and partidx+1 by valToMove in every row
        /// band; with valToMove 4 the left tile grows by 4 in L and the right tile moves 4 in X and
        /// shrinks 4 in L.
        /// </summary>
        private double UpdateNVCutsAndWith(int partidx, int valToMove, int newnactive)
        {
            // Copies references, not objects, so the moves below change the shared tile objects.
            for (int n = 0; n < NPartitions; n++)
                PrevPartitions[n] = Partitions[n];
            int idx;
            for (int j = 0; j < NVert; j++)
            {
                idx = j * NHoriz + partidx;
                PrevPartitions[idx].L = PrevPartitions[idx].L + valToMove;
                PrevPartitions[idx + 1].X = PrevPartitions[idx + 1].X + valToMove;
                PrevPartitions[idx + 1].L = PrevPartitions[idx + 1].L - valToMove;
                CalculateCost(PrevPartitions[idx]);
                CalculateCost(PrevPartitions[idx + 1]);
            }
            int nactive = 0;
            double maxcost = 0;
            calculateTotalCost(ref nactive, ref maxcost);
            // A trial whose active count differs from the target gets 1e10 times
            // |1+nactive-newnactive| added to its cost.
            if (nactive != newnactive)
                maxcost = maxcost + 1.0E10 * (Math.Abs(1 + nactive - newnactive));
            return maxcost;
        }

        /// <summary>
        /// Does the same for the boundary between row bands partidy and partidy+1; the tile below
        /// is at idx+NHoriz.
        /// </summary>
        private double UpdateNHCutsAndWith(int partidy, int valToMove, int newnactive)
        {
            for (int n = 0; n < NPartitions; n++)
                PrevPartitions[n] = Partitions[n];

            int idx;
            for (int i = 0; i < NHoriz; i++)
            {
                idx = partidy * NHoriz + i;
                PrevPartitions[idx].W = PrevPartitions[idx].W + valToMove;
                PrevPartitions[idx + NHoriz].Y = PrevPartitions[idx + NHoriz].Y + valToMove;
                PrevPartitions[idx + NHoriz].W = PrevPartitions[idx + NHoriz].W - valToMove;
                CalculateCost(PrevPartitions[idx]);
                CalculateCost(PrevPartitions[idx + NHoriz]);
            }
            int nactive = 0;
            double maxcost = 0;
            calculateTotalCost(ref nactive, ref maxcost);
            if (nactive != newnactive)
                maxcost = maxcost + 1.0E10 * (Math.Abs(1 + nactive - newnactive));
            return maxcost;
        }

        /// <summary>
        /// Tries moving each interior cut along X and then along Y by plus and minus valToMove,
        /// keeping the lowest cost found. It returns true if any trial beat the layout's own
        /// penalised cost.
        /// </summary>
        private bool VertHorizCutMinimize(int valToMove, MPI_Layout layout, int ntarget)
        {
            MPI_Layout tmplayout;
            bool bChanged = false;
            MPI_Layout bestLayout = null;
            double bestcost;
            CalculateLayout(layout);
            if (layout.NActivePartitions != ntarget)
                layout.MaxCost = layout.MaxCost + 1.0E10 * (Math.Abs(1 + layout.NActivePartitions - ntarget));
            bestcost = layout.MaxCost;

            // NHCuts bands have NHCuts-1 movable interior boundaries.
            for (int n = 0; n < layout.NHCuts - 1; n++)
            {
                // Calc which leads to smaller cost
                tmplayout = layout;
                double cost;
                if ((cost = UpdateNVCutsAndWith(n, valToMove, ntarget)) < bestcost)
                {
                    // tmplayout refers to the same object as layout, so an accepted move changes
                    // the caller's layout directly.
                    tmplayout.moveHCut(n, valToMove);
                    bestLayout = tmplayout;
                    bestcost = cost;
                    bChanged = true;
                }
                tmplayout = layout;
                if ((cost = UpdateNVCutsAndWith(n, -valToMove, ntarget)) < bestcost)
                {
                    tmplayout.moveHCut(n, -valToMove);
                    bestLayout = tmplayout;
                    bestcost = cost;
                    bChanged = true;
                }
            }

            for (int n = 0; n < layout.NVCuts - 1; n++)
            {
                tmplayout = layout;
                double cost;
                if ((cost = UpdateNHCutsAndWith(n, valToMove, ntarget)) < bestcost)
                {
                    tmplayout.moveVCut(n, valToMove);
                    bestLayout = tmplayout;
                    bestcost = cost;
                    bChanged = true;
                }
                tmplayout = layout;
                if ((cost = UpdateNHCutsAndWith(n, -valToMove, ntarget)) < bestcost)
                {
                    tmplayout.moveVCut(n, -valToMove);
                    bestLayout = tmplayout;
                    bestcost = cost;
                    bChanged = true;
                }
            }
            if (bChanged)
                layout = bestLayout;
            return bChanged;
        }

        /// <summary>
        /// Step sizes halve from minstep down to 1, so 32 gives 32, 16, 8, 4, 2 and 1. Each step
        /// repeats while it keeps improving, and the whole sweep reruns while any step changed
        /// something.
        /// </summary>
        private void OptimizeLayout(MPI_Layout layout, int minstep, int ntarget)
        {
            InitPartitions(layout.HCuts, layout.VCuts, layout.NHCuts, layout.NVCuts);
            bool bchanged;
            //  IF SOMETHING IS CHANGED ..  CONTINUE THE SEARCH
            do
            {
                bchanged = false;
                for (int istep = minstep; istep > 0; istep /= 2)
                {
                    //  IF SOMETHING IS CHANGED ..  CONTINUE THE SEARCH
                    while (VertHorizCutMinimize(istep, layout, ntarget))
                    {
                        bchanged = true;
                    }
                }
            } while (bchanged);
        }

        /// <summary>
        /// Sets the starting cuts from water balance, then refines them with a largest step of 32
        /// cells.
        /// </summary>
        private void FindLayout(int ncuts_h, int nvcuts, int ntarget, MPI_Layout layout)
        {
            FirstLayout(ncuts_h, nvcuts, layout);
            OptimizeLayout(layout, 32, ntarget);
        }

        /// <summary>
        /// Recomputes the layout's active count, maximum cost and per-tile costs for the current
        /// cuts.
        /// </summary>
        private void CalculateLayoutMaxLoad(MPI_Layout layout, int ntarget)
        {
            CalculateLayout(layout);
            // update the costs of all the partitions
            for (int i = 0; i < layout.NPartitions; i++)
                layout.Costs[i] = Partitions[i].Cost;
        }
        /// <summary>
        /// Returns up to three candidates: ntarget bands along X in one band along Y, one band
        /// along X with ntarget bands along Y, and the best mixed tiling. A grid of 5 or fewer
        /// cells in both directions gets a single whole-grid layout instead.
        /// </summary>
        public List<MPI_Layout> DecomposeLORP(Grid grid, int ntarget)
        {
            List<MPI_Layout> layouts = new List<MPI_Layout>();

            init_grid(grid);
            if (Width > 5)
            {
                // WIDTH

                // lest their maxcost be the maximum value
                MPI_Layout tmplayout = new MPI_Layout();
                MPI_Layout minlayout = new MPI_Layout();
                minlayout.MaxCost = 1.0E90;
                minlayout.ID = $"Grid - NPartitions {ntarget} hpt {ntarget} vpt {1}";

                // Both loops run once, with nvcuts=1 and ncuts_h=ntarget.
                for (int nvcuts = 1; nvcuts <= 1; nvcuts++)
                {
                    for (int ncuts_h = ntarget; ncuts_h <= ntarget; ncuts_h++)
                    {
                        if (nvcuts * ncuts_h >= ntarget)
                        {
                            FindLayout(ncuts_h, nvcuts, ntarget, tmplayout);
                            // minlayout keeps the lowest MaxCost seen; tmplayout is reused and
                            // reinitialised by FirstLayout on each try.
                            if (tmplayout.MaxCost < minlayout.MaxCost)
                                minlayout.Assign(tmplayout);
                        }
                    }
                }
                CalculateLayoutMaxLoad(minlayout, ntarget);
                layouts.Add(minlayout);

            }
            if( Height > 5)
            {
                // HEIGHT

                // lest their maxcost be the maximum value
                MPI_Layout tmplayout = new MPI_Layout();
                MPI_Layout minlayout = new MPI_Layout();
                minlayout.MaxCost = 1.0E90;
                minlayout.ID = $"Grid - NPartitions {ntarget} hpt {1} vpt {ntarget}";

                for (int ncuts_h = ntarget; ncuts_h <=ntarget; ncuts_h++)
                {
                    for (int nvcuts = 1; nvcuts <= 1; nvcuts++)
                    {
                        if (nvcuts * ncuts_h >= ntarget)
                        {
                            // The arguments are swapped here, giving one band along X and ntarget
                            // bands along Y.
                            FindLayout(nvcuts, ncuts_h, ntarget, tmplayout);
                            if (tmplayout.MaxCost < minlayout.MaxCost)
                                minlayout.Assign(tmplayout);
                        }
                    }
                }
                CalculateLayoutMaxLoad(minlayout, ntarget);
                layouts.Add(minlayout);
            }
            // BOTH Directions
            if (Width > 5 && Height > 5)
            {
                // lest their maxcost be the maximum value
                MPI_Layout tmplayout = new MPI_Layout();
                MPI_Layout minlayout = new MPI_Layout();
                minlayout.MaxCost = 1.0E90;
                for (int nvcuts = 1; nvcuts <= ntarget+2; nvcuts++)
                {
                    // Keeps tilings with between ntarget and 2*ntarget tiles; for ntarget=4 and
                    // nvcuts=2, ncuts_h 2, 3 and 4 give 4, 6 and 8 tiles and are tried, while 5
                    // and 6 give 10 and 12 and are skipped.
                    for (int ncuts_h = ntarget / nvcuts; ncuts_h <= ntarget+2; ncuts_h++)
                    {
                        if (nvcuts * ncuts_h >= ntarget && nvcuts * ncuts_h <= 2* ntarget)
                        {
                            FindLayout(ncuts_h, nvcuts, ntarget, tmplayout);
                            if (tmplayout.MaxCost < minlayout.MaxCost)
                            {
                                minlayout.Assign(tmplayout);
                                minlayout.ID = $"Grid MaxLoad {minlayout.NActivePartitions} xpts {ncuts_h} ypts {nvcuts}";
                            }
                        }
                    }
                }
                CalculateLayoutMaxLoad(minlayout, ntarget);
                // Contains uses MPI_Layout's equality, so the mixed layout is added only when no
                // equal layout is already in the list.
                if (!layouts.Contains(minlayout))
                    layouts.Add(minlayout);
            }

            // Reached only when both Width and Height are 5 or less; the layout is one tile
            // covering the whole grid.
            if (layouts.Count == 0)
                layouts.Add( new MPI_Layout()
                {
                    ID = "NoGridWidthsWorked",
                    NHCuts = 1,
                    NVCuts = 1,
                    NPartitions = 1,
                    NActivePartitions = 1,
                    HCuts = new int[] { Width },
                    VCuts = new int[] { Height }
                });
            return layouts;
        }
    }
}
