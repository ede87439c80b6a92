using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Defines a common class object that is used to represent most all of the water quality group types
    /// that can be defined in a model (excluding wind group)
    /// </summary>
    public class BoundaryGroup  //Named IBoundCond prior to version 8.1.2.5
    {
        #region Class Members

        protected Model m_model;             // Reference to the owner model

        public int ID;                            // Unique Model Boundary Condition (ICS) number,  User defined value
        public string Name;                        // Unique Model Boundary Condition (ICS) Name, User Defined value
        public BoundaryType Type;
        public int GrpType;                       // Model Boundary Condition Type - Level, Flow, Structure, WR, JetPlume
        public bool UseDefaultMasks;               // Flag used to indicate whether the standard sextant group maks are applied or not.
        public List<BoundaryCell> Cells;     // List of boundary cells in a group
        public EFDC_DataSeries Primary;          // A reference to the primary data time-series object clsDSTSintegers, time-series, or burst data)
        public EFDC_DataSeries Secondary;        // A reference to the secondary data time-series object (either clsDSTSintegers, time-series, or burst data)
        public int[] ICSER;     // ? Integer array that contains (lists) the primary and secondary data source indices for the current boundary condition.
        public float[] SAL;     // Open Boundary Cells Salinity Values to be used for a particular ICS
        public float[] TEM;     // Open Boundary Cell Temperaturres Values to be used
        public float[,] DYE;    // Dye Open Boundary concentration along face
        public float[] SFL;     // Sediment Flux along Open Boundary
        public float[,] SED;    // Sediment Concentration Along the openboundary
        public float[,] SND;    // Sand Concentration Along the openboundary
        public float[,] TOX;    // Toxic Concentration Along the openboundary
        public float[,] CWQ;    // Water Quality Constituent Concentration 

        public OpenBCType OpenBcType;        // Required for WQ Group Types POINT_SOURCE and OPEN_BOUNDARY
        public JetPlumeType JetPlumeType;
        public FlowControlType FlowControlType;  //Flow Power Adjustment (used only in ML)
        public BoundaryFlowMultiplier FlowMultiplier;                   // Required for WQ Group Type FLOW
        public HydraulicStructure Structure;
        public ControlStructure Control;

        public bool MLOnly;
        public int QA;                       // Defines which Z-layer of a 3D model contains flow (0 implies a 2D model).
        public int PrimaryId;                // Primary data source index (index corresponds to the time-series vs. cell list depending on time-series flag)
        public int SecondaryId;              // Secondary data source index (index corresponds to the time-series vs. cell list depending on time-series flag)
        public double X;                     // X coordinate of the feature some selecting of a representative location for the boundary group
        public double Y;                     // Y coordinate of the feature some selecting of a representative location for the boundary group
        public double Longitude;             // Longitude or boundary group for mapping
        public double Latitude;              // Latitude to boundary group for mapping
        public int GrpCnt;
        public object Tag;

        //Used for tabulating internal water volume supporting a Jet-Plume group
        public float Volume;
        public int iForcing;                // Forcing / Concentration Flag

        #endregion

        /// <summary>
        /// Reference to model
        /// </summary>
        public Model Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        //Copy Constructor    
        public static BoundaryGroup Clone(BoundaryGroup grp)
        {
            // Passing grp.ID makes the clone Equal to the source and gives it the same hash code,
            // because equality is by ID only.
            BoundaryGroup cbcwq = new BoundaryGroup(grp.Model, grp.ID);
            cbcwq.ID = grp.ID;
            cbcwq.Name = grp.Name;
            cbcwq.Type = grp.Type;
            cbcwq.GrpType = grp.GrpType;
            // Cells are shared rather than copied, and Add reassigns each cell's Group to the
            // clone. After cloning, every cell therefore points back to the clone instead of to
            // grp.
            foreach (BoundaryCell cell in grp.Cells) { cbcwq.Add(cell); }
            // Time-series, multiplier, Tag and the other reference members are shared with the
            // source. Only the concentration arrays are deep-copied. ICSER, Structure and Control
            // are not carried over.
            cbcwq.Primary = grp.Primary;   // Primary Time Series, if any
            cbcwq.Secondary = grp.Secondary;   // Secondary Time Series, if any

            cbcwq.UseDefaultMasks = grp.UseDefaultMasks;
            cbcwq.SAL = DeepCopyByExpressionTrees.DeepClone(grp.SAL);
            cbcwq.TEM = DeepCopyByExpressionTrees.DeepClone(grp.TEM);
            cbcwq.DYE = DeepCopyByExpressionTrees.DeepClone(grp.DYE);
            cbcwq.SFL = DeepCopyByExpressionTrees.DeepClone(grp.SFL);
            cbcwq.SED = DeepCopyByExpressionTrees.DeepClone(grp.SED);
            cbcwq.SND = DeepCopyByExpressionTrees.DeepClone(grp.SND);
            cbcwq.TOX = DeepCopyByExpressionTrees.DeepClone(grp.TOX);
            cbcwq.CWQ = DeepCopyByExpressionTrees.DeepClone(grp.CWQ);
            cbcwq.OpenBcType = grp.OpenBcType;
            cbcwq.JetPlumeType = grp.JetPlumeType;
            cbcwq.FlowControlType = grp.FlowControlType;
            cbcwq.FlowMultiplier = grp.FlowMultiplier;

            cbcwq.MLOnly = grp.MLOnly;
            cbcwq.QA = grp.QA;
            cbcwq.PrimaryId = grp.PrimaryId;
            cbcwq.SecondaryId = grp.SecondaryId;
            cbcwq.X = grp.X;
            cbcwq.Y = grp.Y;
            cbcwq.Longitude = grp.Longitude;
            cbcwq.Latitude = grp.Latitude;
            cbcwq.GrpCnt = grp.GrpCnt;
            cbcwq.Tag = grp.Tag;
            cbcwq.Volume = grp.Volume;
            cbcwq.iForcing = grp.iForcing;

            return cbcwq;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        /// <param name="idx"></param>
        public BoundaryGroup(Model model, int idx)
        {
            MLOnly = false;
            UseDefaultMasks = true;
            Cells = new List<BoundaryCell>();
            DYE = null;
            // Ten slots. Writers read ICSER[1..8] on the cells, so index 0 is left out of the
            // output.
            ICSER = new int[10];
            PrimaryId = -1;
            SecondaryId = -1;

            m_model = model;
            ID = idx;
            Array.Clear(ICSER, 0, ICSER.Length);
        }

        #region Properties

        /// <summary>
        /// Calculates water volume
        /// </summary>
        public float QConstTotal
        {
            get
            {
                float qsse = 0;
                // The foreach casts each cell to BcFlowCell, so reading this on a group that holds
                // other cell types throws. An empty group returns 0. The setter discards the
                // value.
                foreach (BcFlowCell cell in Cells)
                {
                    qsse += cell.QSSE;
                }
                return qsse;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the group centroid
        /// </summary>
        public Point3D Centroid
        {
            get
            {
                double X = 0;
                double Y = 0;
                Annotation loc;
                int n = 0;

                // Cells without a location are skipped and do not count toward n, so the centroid
                // is the mean of the located cells only. Example: located cells at x=10 and x=20
                // give X=15; Z is always 0.
                foreach (BoundaryCell cell in Cells)
                {
                    loc = cell.Location(m_model.Grid);
                    if (loc != null)
                    {
                        X += loc.X;
                        Y += loc.Y;
                        n++;
                    }
                }
                // Returns null rather than dividing by zero when the group is empty or no cell
                // could be located.
                if (n < 1) return null;

                return new Point3D(X / n, Y / n, 0d);
            }
        }
        #endregion
        /// <summary>
        /// Adds a boundary cell to the group
        /// </summary>
        /// <param name="cell"></param>
        public void Add(BoundaryCell cell)
        {
            // The owning group is set before the cell is listed, so a cell always refers to the
            // last group it was added to.
            cell.Group = this;
            Cells.Add(cell);
        }

        /// <summary>
        /// Removes a boundary cell from the group
        /// </summary>
        /// <param name="cell"></param>
        public void Remove(BoundaryCell cell)
        {
            // Only the list entry goes away. The cell's Group back-reference is not cleared, and
            // setting the parameter to null has no effect on the caller.
            Cells.Remove(cell);
            cell = null;
        }

        /// <summary>
        /// Clears 
        /// </summary>
        public void Clear()
        {
            Cells.Clear();
        }

        public virtual void GetCellIndices()
        {
            foreach (BoundaryCell cell in Cells)
            {
                cell.GetCellIndices();
            }
        }

        public virtual void UpdateCellIndices()
        {
            foreach (BoundaryCell cell in Cells)
            {
                cell.UpdateCellIndices();
            }
        }

        /// <summary>
        /// Searches through all BC cells in this grop for a give cell index (i.e., column and row) and returns the BC cell object of always.
        /// </summary>
        /// <param name="col">C or I index of the cell</param>
        /// <param name="row">R or J index of the cell</param>
        /// <returns>BCCell object or null</returns>
        public virtual BoundaryCell FindBcCell(int col, int row)
        {
            foreach (BoundaryCell cell in Cells)
            {
                if (cell.FindBcCell(col, row) != null)
                {
                    return cell;
                }
            }
            return null;
        }

        public BoundaryCell FindBCCell(Model model, Cell cell)
        {
            int col = cell.Col;
            int row = cell.Row;
            BoundaryCell bc = null;

            // Groups are searched in a fixed order: level, flow, WR, structure, jet plume. The
            // first match of the expected cell type wins, so a cell present in several kinds of
            // group resolves to the earliest kind.
            foreach (BoundaryGroup bcg in model.BcGroupLevel)
            {
                bc = bcg.FindBcCell(col, row);
                if (bc is BcLevelCell) return bc;
            }
            foreach (BoundaryGroup bcg in model.BcGroupFlow)
            {
                bc = bcg.FindBcCell(col, row);
                if (bc is BcFlowCell) return bc;
            }
            foreach (BoundaryGroup bcg in model.BcGroupWR)
            {
                bc = bcg.FindBcCell(col, row);
                if (bc is BcWRCell) return bc;
            }
            foreach (BoundaryGroup bcg in model.BcGroupStruct)
            {
                bc = bcg.FindBcCell(col, row);
                if (bc is BcStructCell) return bc;
            }
            foreach (BoundaryGroup bcg in model.BcGroupJet)
            {
                bc = bcg.FindBcCell(col, row);
                if (bc is BcJetPlumeCell) return bc;
            }
            // Holds the result of the last jet-plume search, so it is null when there are no jet
            // groups or no match. It can also hold a non-null cell whose type failed the jet
            // check.
            return bc;
        }

        //    WEST    NWSE
        //    EAST    LRBT WEST=1 NORTH  =3  
        //    NORTH   10NN SOUTH=2 EAST=4 <- saved in ICS
        //    SOUTH   NN01 
        public BoundaryType FindOpenFace()
        {
            // Open-edge counts by side: index 0=South, 1=West, 2=North, 3=East. The (idx ± k + 4)
            // % 4 arithmetic below relies on this cyclic order.
            int[] count = new int[4];
            Array.Clear(count, 0, 4);

            // Every cell is cast to BcFlowCell, so a group holding any other cell type throws
            // InvalidCastException here. Cells whose IQS/JQS give no grid cell are left out of the
            // counts.
            foreach (BcFlowCell cell in Cells)
            {
                Cell cl = m_model.Grid.Cell(cell.IQS, cell.JQS);
                if (cl != null)
                {

                    if (cl.South == null) count[0]++;
                    if (cl.West == null) count[1]++;
                    if (cl.North == null) count[2]++;
                    if (cl.East == null) count[3]++;
                }
            }

            // The minimum starts at int.MaxValue and the maximum at -1, so the first side always sets both
            // indices. Both are therefore valid (0..3) whenever this loop runs.
            int minimum = int.MaxValue;
            int maximum = -1;
            int idxmax = -1;
            int idxminn = -1;
            for (int jj = 0; jj < 4; jj++)
            {
                if (minimum > count[jj])
                {
                    minimum = count[jj];
                    idxminn = jj;
                }
                if (maximum < count[jj])
                {
                    maximum = count[jj];
                    idxmax = jj;
                }
            }

            BoundaryType type = BoundaryType.Flow;
            // No cell has any missing neighbour, so no open face can be chosen and the group is
            // treated as a plain flow group.
            if (maximum == 0) return type;

            // Only when one side has strictly more open edges than every other is that side taken
            // as the open face; a tie for the largest count falls through to the minimum test.
            // Example: counts {3,0,0,0} picks index 0 and gives South.
            if (count[(idxmax - 2 + 4) % 4] < maximum && count[(idxmax - 1 + 4) % 4] < maximum && count[(idxmax + 1) % 4] < maximum && count[(idxmax + 2) % 4] < maximum)
            {
                switch (idxmax)
                {
                    case 0: type = BoundaryType.South; break;
                    case 1: type = BoundaryType.West; break;
                    case 2: type = BoundaryType.North; break;
                    case 3: type = BoundaryType.East; break;
                }
            }
            else
            if (count[(idxminn - 2 + 4) % 4] > minimum && count[(idxminn - 1 + 4) % 4] > minimum && count[(idxminn + 1) % 4] > minimum && count[(idxminn + 2) % 4] > minimum)
            {
                switch (idxminn)
                {
                    case 0: type = BoundaryType.North; break;
                    case 1: type = BoundaryType.East; break;
                    case 2: type = BoundaryType.South; break;
                    case 3: type = BoundaryType.West; break;
                }
            }


            return type;
        }

        public void UpdateLayer(int KC)
        {
            // Clamps the flow layer so it never exceeds the model's layer count KC. A value at or
            // below KC, including 0 for 2D, is kept.
            if (QA > KC) QA = KC;
        }

        /// <summary>
        /// Resize DYE, SED, and SND arrays
        /// </summary>
        /// <param name="ndye"></param>
        /// <param name="nsed"></param>
        /// <param name="nsnd"></param>
        /// <param name="num">number of boundary cells</param>
        public virtual void ResizeArrays(int ndye, int nsed, int nsnd, int ntox, int num)
        {
            //Use to init the sediment and sand size if allocated, then resets
            if (ndye < 1) ndye = 1;
            // An array is reallocated only when it is null or its constituent count differs. A
            // change in num alone does not resize an existing DYE/SED/SND/TOX.
            if (DYE == null || DYE.GetLength(1) != ndye) ArrayResize.Resize2D<float>(ref DYE, num, ndye);
            if (SED == null || SED.GetLength(1) != nsed) ArrayResize.Resize2D<float>(ref SED, num, nsed);
            if (SND == null || SND.GetLength(1) != nsnd) ArrayResize.Resize2D<float>(ref SND, num, nsnd);
            if (TOX == null || TOX.GetLength(1) != ntox) ArrayResize.Resize2D<float>(ref TOX, num, ntox);
            // CWQ is resized on every call while water quality is on, and is left untouched when
            // it is off.
            if (m_model.IsWaterQualityOn)  ArrayResize.Resize2D<float>(ref CWQ, num, m_model.WQModule.NWQV);                
 
            foreach (BoundaryCell cell in Cells)
            {
                // Cell arrays are resized after the group arrays using the same num, so per-cell
                // and group sizes stay aligned.
                cell.ResizeArrays(m_model, num);
            }
        }

        /// <summary>
        /// Reads in Boundary Conditions from the open EFDC_Ext BOUNDARIES.NPT file
        /// </summary>
        public static void ReadFromEFDC_EE(string folder, Model model)
        {
            string file = System.IO.Path.Combine(folder, Communicator.Instance.EFDC_Names["EE_BoundaryCond"]);
            // Falls back to the second configured file name when the first is absent. If neither
            // exists, or model is null, nothing is read.
            if (!System.IO.File.Exists(file)) file = System.IO.Path.Combine(folder, Communicator.Instance.EFDC_Names["EE_BoundaryCond2"]);
            if (!System.IO.File.Exists(file) || model == null) return;

            IniFile fi = new IniFile(file);

            //[MAIN]
            const string section = "[MAIN]";
            // A missing key gives 0 groups, so the loop does not run. Group IDs are 1-based to
            // match the "[BOUND n]" section names.
            int num = fi.ReadInteger(section, "NUMBER_OF_BOUNDARY_CELL_GROUPS", 0); //Count includes defaults
            BoundaryGroup[] groups = new BoundaryGroup[num];
            Dictionary<string, string> dic;
            int n = 0;
            for (int i = 0; i < num; i++)
            {
                groups[i] = new BoundaryGroup(model, i + 1);
                dic = fi.ReadSection("[BOUND " + (i + 1).ToString() + "]");
                // Indexing dic assumes NAME and GROUP_TYPE are present in every section; a missing
                // key throws KeyNotFoundException. A GROUP_TYPE that fails to parse leaves n at 0.
                groups[i].Name = dic["NAME"].Trim();
                int.TryParse(dic["GROUP_TYPE"], out n);
                groups[i].Type = (BoundaryType)n;

                if(groups[i].Type == BoundaryType.Flow)
                {
                    // The parsed group is matched by name against existing flow groups, and
                    // ML_ONLY is applied to those model groups. The array built here is used only
                    // for matching.
                    foreach (BoundaryGroup g in model.BcGroupFlow)
                    {
                        if (g.Name == groups[i].Name)
                        {
                            if(dic.ContainsKey("ML_ONLY")) bool.TryParse(dic["ML_ONLY"], out g.MLOnly);
                            // ML_ONLY is forced off whenever non-cohesive transport is disabled,
                            // whatever the file says.
                            if (!model.IsNoncohesiveOn) g.MLOnly = false;

                        }
                    }
                }
    

                // n carries over from GROUP_TYPE parsing, so an unparsable FLOW_MULTIPLIER reuses
                // a stale value only if TryParse leaves it. TryParse sets it to 0 on failure.
                if (dic.ContainsKey("FLOW_MULTIPLIER")) { int.TryParse(dic["FLOW_MULTIPLIER"], out n); groups[i].FlowMultiplier = (BoundaryFlowMultiplier)n; }
            }
        }

        /// <summary>
        /// Builds a list of 3D lines (polyline) locations (coordinates) for the BC group
        /// </summary>
        /// <returns></returns>
        public List<Polyline3D> Location(Grid grid)
        {
            List<Polyline3D> list = new List<Polyline3D>();
            Polyline3D pl;
            Color color = Color.Black;
            SymbolObject symb = new SymbolObject();
            symb.Size = 12;
            symb.FillColor = Color.Yellow;
            symb.Outline = new Pen(Color.Black);

            // Open-boundary and flow groups form one unclosed polyline with a direction or square
            // marker. Structure, WR and jet groups get one coloured line per cell.
            switch (Type)
            {
                case BoundaryType.Flow:
                case BoundaryType.South:
                case BoundaryType.East:
                case BoundaryType.West:
                case BoundaryType.North:
                    pl = new Polyline3D();
                    pl.IsClosed = false;
                    pl.Style = null;


                    foreach (BoundaryCell bc in Cells)
                    {
                        // Level and flow cell locations are cast to Point3D. A null location adds
                        // a null point.
                        if (bc is BcLevelCell) pl.Add(bc.Location(grid));
                        if (bc is BcFlowCell) pl.Add(bc.Location(grid));
                    }
                    switch (Type)
                    {
                        case BoundaryType.North:
                            symb.Style = SymbolStyle.ArrowNorth;
                            break;
                        case BoundaryType.East:
                            symb.Style = SymbolStyle.ArrowEast;
                            break;
                        case BoundaryType.West:
                            symb.Style = SymbolStyle.ArrowWest;
                            break;
                        case BoundaryType.South:
                            symb.Style = SymbolStyle.ArrowSouth;
                            break;
                        case BoundaryType.Flow:
                            symb.Style = SymbolStyle.Square;
                            break;
                    }

                    pl.Marker = symb;
                    list.Add(pl);

                    break;

                case BoundaryType.Struct:
                case BoundaryType.WR:
                case BoundaryType.JetPlume:


                    foreach (BoundaryCell bc in Cells)
                    {
                        // Colour is decided per cell, so a mixed group draws each cell in its own
                        // type's colour: red for WR, black for structure, magenta for jet plume.
                        if (bc is BcWRCell) color = Color.Red;
                        if (bc is BcStructCell) color = Color.Black;
                        if (bc is BcJetPlumeCell) color = Color.Magenta;

                        pl = new Polyline3D();
                        pl.IsClosed = false;

                        pl.Style = new Pen(color, 2);
                        // An end that lies off the grid has no location and is left out.
                        pl.Points.AddRange(bc.Locations(grid).Where(p => p != null));
                        list.Add(pl);
                    }
                    break;
            }

            return list;
        }

        /// <summary>
        /// Get the flow mult if type is structure of flow
        /// </summary>
        /// <returns></returns>
        public int GetQMult()
        {
            // The value written as the group's QMULT/INTYPE comes from a different setting
            // depending on the group type. WR and any other type give 0.
            switch (Type)
            {
                case BoundaryType.South:
                case BoundaryType.East:
                case BoundaryType.West:
                case BoundaryType.North:
                    return (int)OpenBcType;
                case BoundaryType.Flow:
                    return (int)FlowMultiplier;
                case BoundaryType.Struct:
                    return (int)FlowMultiplier;
                case BoundaryType.JetPlume:
                    return (int)JetPlumeType;
            }
            return 0;
        }

        /// <summary>
        /// Extracts QMult and BC stats from a dictionary section
        /// </summary>
        /// <param name="dic"></param>
        public void Read_EE_QMult_BC(Dictionary<string, string> dic)
        {

            int n = -1;

            //ICBTQ
            if (dic.ContainsKey("FORCING_TYPE")) int.TryParse(dic["FORCING_TYPE"], out this.iForcing);
            if (dic.ContainsKey("FLOW_MULTIPLIER"))
            {
                int.TryParse(dic["FLOW_MULTIPLIER"], out n);
                // The same FLOW_MULTIPLIER key is stored in a different member depending on Type,
                // so Type must be set before this is called. WR ignores it.
                switch (Type)
                {
                    case BoundaryType.WR:
                        break;

                    //Sextant
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        OpenBcType = (OpenBCType)n;
                        break;

                    case BoundaryType.Flow:
                        FlowMultiplier = (BoundaryFlowMultiplier)n;
                        break;

                    case BoundaryType.Struct:
                        FlowMultiplier = (BoundaryFlowMultiplier)n;
                        break;

                    case BoundaryType.JetPlume:
                        JetPlumeType = (JetPlumeType)n;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes out boundary cell information into the give stream.
        /// </summary>
        /// <remarks>This is where EE started to get a little weird</remarks>
        public void Write_EE_Boundary(System.IO.StreamWriter fo, int idx)
        {
            fo.WriteLine("B{0}INDEX,I", idx);
            fo.WriteLine("B{0}NAME,C", Name);
            fo.WriteLine("B{0}TYPE,I", (int)Type);
            fo.WriteLine("B{0}NCEL,I", Cells.Count);
            fo.WriteLine("B{0}INTYPE,I", GetQMult());

            int k = 1;
            string str = string.Empty;
            foreach (BoundaryCell cell in Cells)
            {
                str = string.Empty;

                switch (Type)
                {
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        // Each cell is cast to the type implied by the group Type, so a cell of
                        // another kind throws InvalidCastException.
                        BcLevelCell cellop = (BcLevelCell)cell;
                        fo.WriteLine("B{0}JBIJB,I  {1}  {2}", k, cellop.IBBC, cellop.JBBC);
                        // Writes ICSER[1..8] of the cell, so each cell's ICSER needs at least 9
                        // entries.
                        for (int n = 1; n <= 8; n++)
                            fo.WriteLine("B{0}ICSER,I  {1}", n, cell.ICSER[n]);

                        for (int n = 0; n < 2; n++)
                            fo.WriteLine("B{0}SALTWC,F  {1}  {2}", 1, n, cell.SAL[n]);
                        for (int n = 0; n < 2; n++)
                            fo.WriteLine("B{0}TEMPWC,F  {1}  {2}", 2, n, cell.TEM[n]);
                        // Reads DYE[0..1, j] for j < NDYE, so the cell's DYE must have at least 2
                        // rows and NDYE columns.
                        for (int j = 0; j < m_model.NDYE; j++)
                        {
                            for (int n = 0; n < 2; n++)
                                fo.WriteLine("B{0}DYEBC,F  {1}  {2}  {3}", 3, n, j, cell.DYE[n, j]);
                        }

                        for (int n = 0; n < 2; n++)
                            fo.WriteLine("B{0}SFLBC,F  {1}  {2}", 4, n, cell.SFL[n]);
                        break;

                    case BoundaryType.Flow:
                        BcFlowCell cellfl = (BcFlowCell)cell;
                        fo.WriteLine("B{0}IJQS,I  {1}  {2}", k, cellfl.IQS, cellfl.JQS);
                        fo.WriteLine("B{0}IERQ,I  {1}", k, cellfl.IQSERQ);
                        fo.WriteLine("B{0}QSS,F  {1}", k, cellfl.QSFACTOR);
                        fo.WriteLine("B{0}QSSE,F  {1}", k, cellfl.QSSE);

                        for (int n = 1; n <= 8; n++)
                            fo.WriteLine("B{0}ICSER,I  {1}", n, cell.ICSER[n]);

                        // Flow cells write only the first entry of each concentration array.
                        fo.WriteLine("SALTWC,F  {0}", cell.SAL[0]);
                        fo.WriteLine("TEMPWC,F  {0}", cell.TEM[0]);
                        for (int j = 0; j < m_model.NDYE; j++)
                        {
                            fo.WriteLine("B{0}DYEBC,F  {1}", j + 1, cell.DYE[0, j]);
                        }

                        fo.WriteLine("SFLBC,F  {0}", cell.SFL[0]);
                        break;

                    case BoundaryType.WR:
                        BcWRCell cellwr = (BcWRCell)cell;
                        fo.WriteLine("B{0}IUWRC,I  {1}  {2}  {3}  {4}  {5}  {6}", k, cellwr.IWRU, cellwr.JWRU, cellwr.KWRU, cellwr.IWRD, cellwr.JWRD, cellwr.KWRD);
                        fo.WriteLine("B{0}WITHRC,F  {1}", k, cellwr.NQW_RQ);
                        break;

                    case BoundaryType.Struct:
                        BcStructCell cellst = (BcStructCell)cell;
                        fo.WriteLine("B{0}IJCTLUDRC,I  {1}  {2}  {3}  {4}", k, cellst.IQCTLU, cellst.JQCTLU, cellst.IQCTLD, cellst.JQCTLD);
                        break;

                    case BoundaryType.JetPlume:
                        BcJetPlumeCell cellje = (BcJetPlumeCell)cell;
                        fo.WriteLine("B{0}IJJPC,I  {1}  {2}", k, cellje.IQJP, cellje.JQJP);
                        break;
                }
                k++;
            }
            fo.WriteLine();
        }

        /// <summary>
        /// Writes out boundary cell information into the give stream.
        /// </summary>
        public void Write_EE_Boundary_EE10(System.IO.StreamWriter fo, int idx)
        {
            fo.WriteLine("G{0}INDEX,I", idx);
            fo.WriteLine("G{0}NAME,C", Name);
            fo.WriteLine("G{0}TYPE,I", (int)Type);
            fo.WriteLine("G{0}NCEL,I", Cells.Count);
            // This format writes the forcing flag as INTYPE in place of the GetQMult value, and
            // writes no per-cell lines.
            fo.WriteLine("G{0}INTYPE,I", iForcing);
            fo.WriteLine();
        }

        /// <summary>
        /// Writes out boundary cell information into the give stream.
        /// </summary>
        public void Write_EE_Boundary_EE85(System.IO.StreamWriter fo, int idx)
        {
            fo.WriteLine("B{0}INDEX,I", idx);
            fo.WriteLine("B{0}NAME,C", Name);
            fo.WriteLine("B{0}TYPE,I", (int)Type);
            fo.WriteLine("B{0}NCEL,I", Cells.Count);
            fo.WriteLine("B{0}INTYPE,I", GetQMult());

            int k = 1;
            string str = string.Empty;
            foreach (BoundaryCell cell in Cells)
            {
                str = string.Empty;

                switch (Type)
                {
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        BcLevelCell cellop = (BcLevelCell)cell;
                        fo.WriteLine("B{0}JBIJB,I  {1}  {2}", k, cellop.IBBC, cellop.JBBC);
                        for (int n = 1; n <= 8; n++)
                            fo.WriteLine("B{0}ICSER,I  {1}", n, cell.ICSER[n]);

                        for (int n = 0; n < 2; n++)
                            fo.WriteLine("B{0}SALTWC,F  {1}  {2}", 1, n, cell.SAL[n]);
                        for (int n = 0; n < 2; n++)
                            fo.WriteLine("B{0}TEMPWC,F  {1}  {2}", 2, n, cell.TEM[n]);
                        for (int j = 0; j < m_model.NDYE; j++)
                        {
                            for (int n = 0; n < 2; n++)
                                fo.WriteLine("B{0}DYEBC,F  {1}  {2}  {3}", 3, n, j, cell.DYE[n, j]);
                        }

                        for (int n = 0; n < 2; n++)
                            fo.WriteLine("B{0}SFLBC,F  {1}  {2}", 4, n, cell.SFL[n]);
                        break;

                    case BoundaryType.Flow:
                        BcFlowCell cellfl = (BcFlowCell)cell;
                        fo.WriteLine("B{0}IJQS,I  {1}  {2}", k, cellfl.IQS, cellfl.JQS);
                        fo.WriteLine("B{0}IERQ,I  {1}", k, cellfl.IQSERQ);
                        fo.WriteLine("B{0}QSS,F  {1}", k, cellfl.QSFACTOR);
                        fo.WriteLine("B{0}QSSE,F  {1}", k, cellfl.QSSE);

                        for (int n = 1; n <= 8; n++)
                            fo.WriteLine("B{0}ICSER,I  {1}", n, cell.ICSER[n]);

                        fo.WriteLine("SALTWC,F  {0}", cell.SAL[0]);
                        fo.WriteLine("TEMPWC,F  {0}", cell.TEM[0]);
                        for (int j = 0; j < m_model.NDYE; j++)
                        {
                            fo.WriteLine("B{0}DYEBC,F  {1}", j + 1, cell.DYE[0, j]);
                        }

                        fo.WriteLine("SFLBC,F  {0}", cell.SFL[0]);
                        break;

                    case BoundaryType.WR:
                        BcWRCell cellwr = (BcWRCell)cell;
                        fo.WriteLine("B{0}IUWRC,I  {1}  {2}  {3}  {4}  {5}  {6}", k, cellwr.IWRU, cellwr.JWRU, cellwr.KWRU, cellwr.IWRD, cellwr.JWRD, cellwr.KWRD);
                        fo.WriteLine("B{0}WITHRC,F  {1}", k, cellwr.NQW_RQ);
                        break;

                    case BoundaryType.Struct:
                        BcStructCell cellst = (BcStructCell)cell;
                        fo.WriteLine("B{0}IJCTLUDRC,I  {1}  {2}  {3}  {4}", k, cellst.IQCTLU, cellst.JQCTLU, cellst.IQCTLD, cellst.JQCTLD);
                        break;

                    case BoundaryType.JetPlume:
                        BcJetPlumeCell cellje = (BcJetPlumeCell)cell;
                        fo.WriteLine("B{0}IJJPC,I  {1}  {2}", k, cellje.IQJP, cellje.JQJP);
                        break;
                }
                k++;
            }
            fo.WriteLine();
        }

        /// <summary>
        /// Writes out boundary cell information into the give Ini file format
        /// </summary>
        public void Write_EE_Boundary(IniFile fi, string Section, int idx)
        {
            // The group count is the sum over all five group lists, rewritten each time any group
            // is written.
            fi.WriteInteger("[MAIN]", "NUMBER_OF_BOUNDARY_CELL_GROUPS", m_model.BcGroupFlow.Count + m_model.BcGroupJet.Count + m_model.BcGroupLevel.Count + m_model.BcGroupStruct.Count + m_model.BcGroupWR.Count);

            string sec = string.Format("[BOUND {0}]", idx);
            fi.WriteString(sec, "NAME", Name);
            fi.WriteInteger(sec, "GROUP_TYPE", (int)Type);
            fi.WriteInteger(sec, "NCELL", Cells.Count);
            fi.WriteInteger(sec, "QMULT_TYPE", GetQMult());
            fi.WriteInteger(sec, "FORCING_TYPE", this.iForcing);

            int k = 1;
            string ky = string.Empty;
            string str = string.Empty;
            foreach (BoundaryCell cell in Cells)
            {
                // Cell entries are numbered from 1 within the group's section. Per-cell keys such
                // as SAL, TEM and DYEn carry no index, so with several flow cells each write goes
                // to the same key.
                ky = string.Format("[BCELL {0}]", k);
                str = string.Empty;

                switch (Type)
                {
                    case BoundaryType.Flow:
                        BcFlowCell cellfl = (BcFlowCell)cell;
                        str = string.Format("IQ = {0}, JQ = {1}", cellfl.IQS, cellfl.JQS);
                        fi.WriteString(sec, ky, str);
                        fi.WriteInteger(sec, "IERQ" + k.ToString(), cellfl.IQSERQ);
                        fi.WriteFloat(sec, "QSFACTOR" + k.ToString(), cellfl.QSFACTOR);
                        fi.WriteFloat(sec, "QSSE" + k.ToString(), cellfl.QSSE);

                        for (int n = 1; n <= 8; n++)
                            fi.WriteInteger(sec, "ICSER" + n.ToString(), cell.ICSER[n]);

                        fi.WriteFloat(sec, "SAL", cell.SAL[0]);
                        fi.WriteFloat(sec, "TEM", cell.TEM[0]);
                        for (int j = 0; j < m_model.NDYE; j++)
                            fi.WriteFloat(sec, string.Format("DYE{0}", j + 1), cell.DYE[0, j]);
                        fi.WriteFloat(sec, "SFL", cell.SFL[0]);
                        break;

                    case BoundaryType.WR:
                        BcWRCell cellwr = (BcWRCell)cell;
                        str = string.Format("IUWRC = {0}, JUWRC = {1}, KUWRC = {2}, IDWRC = {3}, JDWRC = {4}, KDWRC = {5}",
                            cellwr.IWRU, cellwr.JWRU, cellwr.KWRU, cellwr.IWRD, cellwr.JWRD, cellwr.KWRD);
                        fi.WriteString(sec, ky, str);
                        fi.WriteInteger(sec, "WITHRC" + k.ToString(), cellwr.NQW_RQ);
                        break;

                    case BoundaryType.Struct:
                        BcStructCell cellst = (BcStructCell)cell;
                        str = string.Format("IQCTLSU = {0}, JQCTLSU = {1}, IQCTLSD = {2}, JQCTLSD = {3}",
                                    cellst.IQCTLU, cellst.JQCTLU, cellst.IQCTLD, cellst.JQCTLD);
                        fi.WriteString(sec, ky, str);
                        break;

                    case BoundaryType.JetPlume:
                        BcJetPlumeCell cellje = (BcJetPlumeCell)cell;
                        str = string.Format("IQJP = {0}, JQJP = {1}", cellje.IQJP, cellje.JQJP);
                        fi.WriteString(sec, ky, str);
                        break;
                }
                k++;
            }
        }
        #region  Overrides

        public override bool Equals(object obj)
        {
            BoundaryGroup m = obj as BoundaryGroup;
            if (m == null) return false;

            // Equality and hashing depend on ID alone, so groups with the same ID collide in sets
            // and dictionaries even when their names or cells differ.
            return this.ID.Equals(m.ID);
        }

        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
