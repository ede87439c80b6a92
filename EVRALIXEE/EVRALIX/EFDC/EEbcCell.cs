/*
 * Defines the boundary cells placed on the model grid. The base type holds per-constituent value
 * arrays and up to two stored (col,row) positions. Level and flow cells use one position, and
 * structure cells use two: upstream and downstream. Each kind stores its position, then
 * GetCellIndices looks it up in Grid, keeps the cell reference and adds itself to that cell's
 * Objects; UpdateCellIndices later copies Col and Row back from the held references. Location and
 * Locations turn a cell into a configured grid Annotation for display, FindBcCell matches a picked
 * position, and copy constructors build a new cell of the same kind at another position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
namespace EVRALIX.EFDC
{
    //===============================================================================================================================
    /// <summary>
    /// Base class for boundary cell
    /// </summary>
    //===============================================================================================================================
    public class BoundaryCell
    {
        protected Model m_model;
        /// <summary>
        /// Stored grid positions. Slot 0 holds the single cell of level and flow cells, or the
        /// upstream cell of a structure. Slot 1 holds a structure's downstream cell and stays 0 for
        /// the other kinds.
        /// </summary>
        protected int[] m_colId = new int[2];
        protected int[] m_rowId = new int[2];

        public event System.EventHandler MouseClicked;

        public int ID;                 // parent group id
        public int Index;              // boundary cell index
        public BoundaryType Type;      // boundary cell type
        public BoundaryGroup Group;    // reference to boundary group
        public int GroupID;            // local copy from group
        public Cell CellIn;            // reference to inflow cell
        public Cell CellOut;           // reference to outflow cell
        public int[] ICSER = new int[10];               // grid series
        /// <summary>
        /// Constituent arrays are allocated by AllocArrays or ResizeArrays. The first index is the
        /// slot count chosen by the subclass (2 for level and flow cells, 1 for structure cells),
        /// and the second is the constituent class.
        /// </summary>
        public float[] SAL;             

        public float[] TEM;
        public float[,] DYE;
        public float[] SFL;
        public float[,] SED;
        public float[,] SND;
        public float[,] TOX;
        public float[,] CWQ;
        public float XPSQ;
        /// <summary>
        /// The base constructor leaves this false; each subclass constructor sets it true after
        /// calling AllocArrays.
        /// </summary>
        public bool IsAllocated;
        //-----------------------------------------------------------------------------------------------------------------------------
        public Model Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        //=============================================================================================================================
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">model instance</param>
        //=============================================================================================================================
        public BoundaryCell(Model model)
        {
            m_model = model;
            IsAllocated = false;
        }

        /// <summary>
        /// Formats the stored position of slot 0 or 1. For example, column 12, row 34 gives
        /// "(12,34)". Any other index yields an empty string instead of an array index exception.
        /// </summary>
        public string Address(int index)
        {
            if (index < 0 || index > 1) return string.Empty;

            return $"({m_colId[index]},{m_rowId[index]})";
        }

        //=============================================================================================================================
 

        /// <summary>
        /// Resize allocation size of arrays
        /// </summary>
        /// <param name="model"></param>
        /// <param name="nSize"></param>
        public void AllocArrays(Model model, int nSize)
        {
            // assign sizes for constituent arrays
            int nsize = model.NDYE > 0 ? model.NDYE : 1;
            // DYE always gets at least one column: with NDYE 0, nsize is 1, so DYE is [nSize,1],
            // while SED, SND and TOX take their counts directly and may have zero columns. Every
            // array here is replaced by a fresh zeroed one, so earlier values are discarded.
            SAL = new float[nSize];
            TEM = new float[nSize];
            DYE = new float[nSize, nsize];
            SFL = new float[nSize];
            SED = new float[nSize, model.NSED];
            SND = new float[nSize, model.NSND];
            TOX = new float[nSize, model.NTOX];
            // CWQ is allocated only when water quality is on; otherwise it keeps its previous
            // value, which is null on a new cell.
            if (model.IsWaterQualityOn) CWQ = new float[nSize, m_model.WQModule.NWQV];
        }

        /// <summary>
        /// Goes through ArrayResize for each array instead of allocating new ones, and uses the
        /// same column counts as AllocArrays except for CWQ.
        /// </summary>
        public virtual void ResizeArrays(Model model, int size)
        {
            // assign sizes for constituent arrays
            int nsize = model.NDYE > 0 ? model.NDYE : 1;
            ArrayResize.Resize1D<float>(ref SAL, size);
            ArrayResize.Resize1D<float>(ref TEM, size);
            ArrayResize.Resize1D<float>(ref SFL, size);
            ArrayResize.Resize2D<float>(ref DYE, size, nsize);
            ArrayResize.Resize2D<float>(ref SED, size, model.NSED);
            ArrayResize.Resize2D<float>(ref SND, size, model.NSND);
            ArrayResize.Resize2D<float>(ref TOX, size, model.NTOX);
            if (model.IsWaterQualityOn)
            {
                // With IsWQ102 set, CWQ gets one column beyond NWQV (for example, NWQV 22 gives
                // 23). AllocArrays does not add this extra column.
                int nsize2 = !model.WQModule.IsWQ102 ? m_model.WQModule.NWQV : m_model.WQModule.NWQV + 1;
                ArrayResize.Resize2D<float>(ref CWQ, size, nsize2);
            }
        }
        //-----------------------------------------------------------------------------------------------------------------------------
        public virtual Cell GetGridCell(int index)
        {
            // Only slots 0 and 1 exist; any other index returns null without touching the grid.
            if (index < 0 || index > 1) return null;

            return m_model.Grid.Cell(m_colId[index], m_rowId[index]);
        }

        /// <summary>
        /// The base version matches nothing. Subclasses return themselves when (col,row) equals one
        /// of their stored positions.
        /// </summary>
        public virtual BoundaryCell FindBcCell(int col, int row)
        {
            return null;
        }

        //=============================================================================================================================
        /// <summary>
        /// Get grid cell indices
        /// </summary>
        //=============================================================================================================================
        public virtual void GetCellIndices()
        {

        }

        //=============================================================================================================================
        /// <summary>
        /// Update grid cell indices from grid cell reference
        /// </summary>
        //=============================================================================================================================
        public virtual void UpdateCellIndices()
        {

        }

        //=============================================================================================================================
        /// <summary>
        /// Get the associated grid cell.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        //=============================================================================================================================
        public virtual Annotation Location(Grid grid)
        {
            return null;
        }

        //=============================================================================================================================
        /// <summary>
        /// Get the associated grid cell.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        //=============================================================================================================================
        public virtual Annotation[] Locations(Grid grid)
        {
            return null;
        }

        //=============================================================================================================================
        /// <summary>
        /// Handle on-click event
        /// </summary>
        //=============================================================================================================================
        public virtual void OnClick()
        {
            // Raises MouseClicked only when a handler is attached. Level and flow cells attach
            // their own MouseClick handler in their constructors.
            if (MouseClicked != null) MouseClicked(this, new EventArgs());
        }

        //=============================================================================================================================
        /// <summary>
        /// Object to string
        /// </summary>
        /// <returns>The name of this object as a string</returns>
        //=============================================================================================================================
        public override string ToString()
        {
            // The text depends only on Type, so cells of the same type produce the same string.
            return "BoundaryCell_" + Type.ToString();
        }
    }
    //===============================================================================================================================

    //===============================================================================================================================
    /// <summary>
    /// Class for Open boundary conditions
    /// </summary>
    //===============================================================================================================================
    public class BcLevelCell : BoundaryCell
    {
        public int ISPBC;
        public int NPFOR;
        public int[] NPSER = new int[2];

        public float TPCOORDS;
        public float[] PCB; // PERTURBATION COEFFICIENT (1/S)
        public float[] PSB; // PERTURBATION MULTIPLIER  (M)

        public int NTSCR;
        public BcLevelCell(Model model) : base(model)
        {
            // Two slots per constituent, the same count OpenBcGroup uses for its arrays.
            MouseClicked += MouseClick;
            AllocArrays(model, 2);
            IsAllocated = true;
        }

        public BcLevelCell(Model model, BoundaryGroup group, BcLevelCell cell, int col, int row) : this(model)
        {
            // Copies type, group and NTSCR from the source cell, then places the copy at
            // (col,row). Placing it also registers the copy with that grid cell.
            Type = cell.Type;
            Group = cell.Group;
            NTSCR = cell.NTSCR;
            SetCellIndices(model, col, row);
        }

        public override BoundaryCell FindBcCell(int col, int row)
        {
            // Matches only the single stored position; both column and row must be equal.
            if (IBBC != col || JBBC != row) return null;

            return this;
        }

        public override Cell GetGridCell(int index)
        {
            // The index is ignored because a level cell has only slot 0.
            return m_model.Grid.Cell(m_colId[0], m_rowId[0]);
        }

        public int IBBC { get { return m_colId[0]; } }
        public int JBBC { get { return m_rowId[0]; } }

        public void SetCellIndices(Model model, int col, int row)
        {
            // GetCellIndices must follow the assignment, because it reads IBBC and JBBC to find
            // the grid cell to attach to.
            m_colId[0] = col; m_rowId[0] = row;
            GetCellIndices();
        }
        //-----------------------------------------------------------------------------------------------------------------------------
        //=============================================================================================================================
        /// <summary>
        /// Get grid cell indices
        /// </summary>
        //=============================================================================================================================
        public override void GetCellIndices()
        {
            // When Grid.Cell returns null, CellIn stays null and no grid cell receives this
            // object.
            CellIn = m_model.Grid.Cell(IBBC, JBBC);
            if (CellIn != null) CellIn.Objects.Add(this);
        }

        //=============================================================================================================================
        /// <summary>
        /// Update grid cell indices from grid cell reference
        /// </summary>
        //=============================================================================================================================
        public override void UpdateCellIndices()
        {
            // Copies the held cell's Col and Row back into slot 0, so the stored position follows
            // the cell reference. Without a held cell, the stored position is kept.
            if (CellIn != null)
            {
                m_colId[0] = CellIn.Col;
                m_rowId[0] = CellIn.Row;
            }
        }

        //=============================================================================================================================
        /// <summary>
        /// Get the associated grid cell.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        //=============================================================================================================================
        public override Annotation Location(Grid grid)
        {
            // Returns the grid's annotation for this position, shown as a marker without text and
            // linked back to this cell through Data. A null annotation is returned unchanged.
            Annotation obj = grid.Location(IBBC, JBBC);

            if (obj != null)
            {
                obj.Data = this;
                obj.IsVisible = true;
                obj.IsMarkerVisible = true;
                obj.IsTextVisible = false;
                // The arrow points opposite to the boundary side: North draws a downward arrow,
                // South an upward one, East a westward one and West an eastward one. Other types
                // keep whatever symbol the annotation already had.
                switch (Type)
                {
                    case BoundaryType.North: obj.Symbol = new SymbolObject(SymbolStyle.ArrowHeadDown, Color.Red); break;
                    case BoundaryType.East: obj.Symbol = new SymbolObject(SymbolStyle.ArrowHeadWest, Color.Red); break;
                    case BoundaryType.West: obj.Symbol = new SymbolObject(SymbolStyle.ArrowHeadEast, Color.Red); break;
                    case BoundaryType.South: obj.Symbol = new SymbolObject(SymbolStyle.ArrowHeadUp, Color.Red); break;
                    default: break;
                }
            }

            return obj;
        }

        //=============================================================================================================================
        /// <summary>
        /// Handle on-click event
        /// </summary>
        //=============================================================================================================================
        public void MouseClick(object sender, EventArgs e)
        {

        }

        //=============================================================================================================================
        /// <summary>
        /// Object to string
        /// </summary>
        /// <returns>The name of this object as a string</returns>
        //=============================================================================================================================
        public override string ToString()
        {
            // For example, column 5, row 9 gives "Loc_5_9".
            return $"Loc_{IBBC}_{JBBC}";
        }
    }
    //===============================================================================================================================

    //===============================================================================================================================
    /// <summary>
    /// Class for Flow Boundary Conditions
    /// </summary>
    //===============================================================================================================================
    public class BcFlowCell : BoundaryCell
    {
        public int K;
        public float QSSE;
        public int NQSMUL;
        public int NQSMF;   // sub-hour multiplier factor
        public int IQSERQ;
        public float QSFACTOR;
        public float QWidth;    // flow width (meter)
        public float[] QSS = new float[] { 1 };

        public BcFlowCell(Model model) : base(model)
        {
            // A cell created on its own starts with a QSFACTOR of 1.
            QSFACTOR = 1;
            MouseClicked += MouseClick;
            AllocArrays(model, 2);
            IsAllocated = true;
        }

        public BcFlowCell(Model model, BoundaryGroup group, BcFlowCell cell, int col, int row) : this(model)
        {
            QSFACTOR = 1;
            // QSFACTOR is split evenly over the group's existing cells plus the new one. With 3
            // cells already in the group, every cell, the existing ones included, gets 1/(3+1) =
            // 0.25. An empty group leaves the new cell at 1.
            int cnt = group.Cells.Count;
            if (cnt > 0)
            {
                QSFACTOR = 1f / (cnt + 1);
                foreach (BcFlowCell item in group.Cells) item.QSFACTOR = QSFACTOR;
            }
            Type = cell.Type;
            Group = cell.Group;
            // Copies flow settings from the source cell. QSFACTOR is not copied, so the even split
            // computed above stands.
            QSSE = cell.QSSE;
            NQSMUL = cell.NQSMUL;
            NQSMF = cell.NQSMF;
            IQSERQ = cell.IQSERQ;
            // Placing the copy also registers it with the grid cell at (col,row).
            SetCellIndices(model, col, row);
        }

        public override BoundaryCell FindBcCell(int col, int row)
        {
            // Matches only when both column and row equal the single stored position.
            if (IQS != col || JQS != row) return null;

            return this;
        }

        public override Cell GetGridCell(int index)
        {
            // The index is ignored because a flow cell has only slot 0.
            return m_model.Grid.Cell(m_colId[0], m_rowId[0]);
        }

        public int IQS { get { return m_colId[0]; } }
        public int JQS { get { return m_rowId[0]; } }

        public void SetCellIndices(Model model, int col, int row)
        {
            // GetCellIndices reads slot 0, so it must run after the assignment.
            m_colId[0] = col; m_rowId[0] = row;
            GetCellIndices();
        }

        //=============================================================================================================================
        /// <summary>
        /// Get grid cell indices
        /// </summary>
        //=============================================================================================================================
        public override void GetCellIndices()
        {
            {
                // CellIn is left null when the grid returns no cell, and nothing is registered.
                CellIn = m_model.Grid.Cell(m_colId[0], m_rowId[0]);
                if (CellIn != null) CellIn.Objects.Add(this);
            }
        }

        //=============================================================================================================================
        /// <summary>
        /// Update grid cell indices from grid cell reference
        /// </summary>
        //=============================================================================================================================
        public override void UpdateCellIndices()
        {
            // As for level cells, slot 0 follows the held cell and stays unchanged when there is
            // none.
            if (CellIn != null)
            {
                m_colId[0] = CellIn.Col;
                m_rowId[0] = CellIn.Row;
            }
        }

        /// <summary>
        /// Fills every flow group in model.BcGroupFlow whose ID matches, using the dictionary dic;
        /// the cell it is called on is not changed. Each lookup uses the dictionary indexer, so
        /// every key built here must be present or KeyNotFoundException is thrown. A value that
        /// fails to parse leaves its target at 0 or false.
        /// </summary>
        public void ReadFromEFDC_EE(Model model, Dictionary<string, string> dic, int ID, IniFile fi)
        {
            int i, j;

            for (i = 0; i < model.BcGroupFlow.Count; i++)
            {
                if (ID == model.BcGroupFlow[i].ID)
                {
                    bool.TryParse(dic["FMLOnly"], out model.BcGroupFlow[i].MLOnly);
                    // MLOnly is forced off when non-cohesive sediment is off, whatever value was
                    // parsed.
                    if (!model.IsNoncohesiveOn) model.BcGroupFlow[i].MLOnly = false;

                    int.TryParse(dic["FlowMultiplier"], out j);
                    // The parsed integer is cast straight to BoundaryFlowMultiplier, so a number
                    // with no matching enum member is stored as it is.
                    model.BcGroupFlow[i].FlowMultiplier = (BoundaryFlowMultiplier)j;

                    // Reads seven series ids, with key numbers starting at 1.
                    for (j = 0; j < 7; j++) int.TryParse(dic["ICSER[" + (j + 1).ToString()], out model.BcGroupFlow[i].ICSER[j]);

                    // From here, the running counter j numbers the keys across the constituents in
                    // this order: salinity, temperature, dyes, SFL, toxics, sediments, sands,
                    // water quality. Each value is written into slot 0 of the group's arrays.
                    j = 1;
                    float.TryParse(dic["SAL[" + j++.ToString()], out model.BcGroupFlow[i].SAL[0]);
                    float.TryParse(dic["TEM[" + j++.ToString()], out model.BcGroupFlow[i].TEM[0]);
                    for (int k = 0; k < model.NDYE; k++)
                    {
                        float.TryParse(dic["DYE[" + (j + 1).ToString() + "][" + (k + 1).ToString() + "]"], out model.BcGroupFlow[i].DYE[0, k]);
                        j++;
                    }
                    float.TryParse(dic["SFL[" + j++.ToString()], out model.BcGroupFlow[i].SFL[0]);
                    for (int k = 0; k < model.NTOX; k++)
                    {
                        float.TryParse(dic["TOX[" + (j + 1).ToString()], out model.BcGroupFlow[i].TOX[0, k]);
                        j++;
                    }
                    for (int k = 0; k < model.NSED; k++)
                    {
                        float.TryParse(dic["SED[" +( j + 1).ToString()], out model.BcGroupFlow[i].SED[0, k]);
                        j++;
                    }
                    for (int k = 0; k < model.NSND; k++)
                    {
                        float.TryParse(dic["SND[" + (j + 1).ToString()], out model.BcGroupFlow[i].SND[0, k]);
                        j++;
                    }
                    for (int k = 0; k < model.WQModule.NWQV; k++)
                    {
                        float.TryParse(dic["CWQ[" + (j + 1).ToString()], out model.BcGroupFlow[i].CWQ[0, k]);
                        j++;
                    }
                    // Per-cell values are keyed by the cell's 1-based position in the group's
                    // Cells list. The QSFACTOR read here replaces the even split set when a cell
                    // was copied.
                    j = 0;
                    foreach (BcFlowCell cell in model.BcGroupFlow[i].Cells)
                    {
                        j++;
                        int.TryParse(dic["IQSERQ[" + j.ToString()], out cell.IQSERQ);
                        float.TryParse(dic["QSSE[" + j.ToString()], out cell.QSSE);
                        float.TryParse(dic["QSFACTOR[" + j.ToString()], out cell.QSFACTOR);
                    }
                }
            }
        }
        //=============================================================================================================================
        /// <summary>
        /// Get the associated grid cell.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        //=============================================================================================================================
        public override Annotation Location(Grid grid)
        {
            // Flow cells are drawn as a yellow cross at their single position, without text.
            Annotation obj = grid.Location(IQS, JQS);
            if (obj != null)
            {
                obj.Symbol = new SymbolObject(SymbolStyle.Cross, Color.Yellow);
                obj.Data = this;
                obj.IsVisible = true;
                obj.IsMarkerVisible = true;
                obj.IsTextVisible = false;
            }
            return obj;
        }

        //=============================================================================================================================
        /// <summary>
        /// Handle on-click event
        /// </summary>
        //=============================================================================================================================
        public void MouseClick(object sender, EventArgs e)
        {

        }

        //=============================================================================================================================
        /// <summary>
        /// Object to string
        /// </summary>
        /// <returns>The name of this object as a string</returns>
        //=============================================================================================================================
        public override string ToString()
        {
            return "BcFlow_" + Type.ToString();
        }
    }
    //===============================================================================================================================


    //===============================================================================================================================
    /// <summary>
    /// Class for Hydraulic Structure Boundary Condition
    /// </summary>
    //===============================================================================================================================
    public class BcStructCell : BoundaryCell
    {

        /// <summary>
        /// Stays -1 until a constructor with an id or a source cell assigns one.
        /// </summary>
        public int PrimaryId;
        public EFDC_DataSeries Primary;
        public float BQCLCE;
        public int NQCMINS;
        public int NQCTYP;
        public int NQCTLQ;
        public int NQCMUL;
        public float HQCTLU;
        public float HQCTLD;
        public float QTCLMU;
        public float QTCLGRP;
        public float OFF_U;
        public float OFF_D;
        public float HS_FACTOR;
        public float HS_NTIMES;
        public float HS_TRANSITION;
        public float QSFACTOR;  
        public HydraulicStructure Structure;
        public ControlStructure Control;

        /// <summary>
        /// These getters clamp negative stored indices to 0. GetCellIndices and UpdateCellIndices
        /// use the raw stored values instead.
        /// </summary>
        public int IQCTLU { get { return m_colId[0] < 0 ? 0 : m_colId[0]; } }
        public int JQCTLU { get { return m_rowId[0] < 0 ? 0 : m_rowId[0]; } }
        public int IQCTLD { get { return m_colId[1] < 0 ? 0 : m_colId[1]; } }
        public int JQCTLD { get { return m_rowId[1] < 0 ? 0 : m_rowId[1]; } }

        //=============================================================================================================================
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">model instance</param>
        //=============================================================================================================================
        public BcStructCell(Model model) : base(model)
        {
            PrimaryId = -1;
            
            NQCMUL = 1;
            HS_FACTOR = 1; 
            // Structure cells keep one slot per constituent, unlike level and flow cells, which
            // keep two.
            AllocArrays(model, 1);
            Structure = new HydraulicStructure(0);
            Control = new ControlStructure();
            IsAllocated = true;
        }

        public BcStructCell(Model model, BoundaryGroup group, int id, int iqctlu, int jqctlu, int iqctld, int jqctld) : this(model)
        {
            // Both positions are set before GetCellIndices, which looks up and registers both grid
            // cells. Structure is then rebuilt from id, replacing the one made by this(model).
            PrimaryId = id;
            Group = group;
            Type = BoundaryType.Struct;
            SetUpstreamCellIndices(model, iqctlu, jqctlu);
            SetDownstreamCellIndices(model, iqctld, jqctld);
            GetCellIndices();
            Structure = new HydraulicStructure(id);
            Control = new ControlStructure();
        }

        public BcStructCell(Model model, BoundaryGroup group, BcStructCell cell, int col, int row) : this(model)
        {
            Type = cell.Type;
            Group = cell.Group;
            //get offset from old cells
            int iqctlu, jqctlu, iqctld, jqctld;
            // Decides whether the picked position is the new downstream or upstream end, keeping
            // the source cell's offset between the ends. With the source at U(5,7) and D(6,7),
            // picking (7,7) matches 6 == 7-1, so D = (7,7) and U = (7+(5-6), 7+0) = (6,7). Picking
            // (10,3) matches no test, so U = (10,3) and D = (11,3). A single adjacent column or
            // row is enough to choose the first branch.
            if (cell.IQCTLD == col - 1 || cell.IQCTLD == col + 1 || cell.JQCTLD == row - 1 || cell.JQCTLD == row + 1)
            {
                iqctld = col; jqctld = row;
                iqctlu = col + (cell.IQCTLU - cell.IQCTLD); jqctlu = row + (cell.JQCTLU - cell.JQCTLD);
            }
            else
            {
                iqctlu = col; jqctlu = row;
                iqctld = col + (cell.IQCTLD - cell.IQCTLU); jqctld = row + (cell.JQCTLD - cell.JQCTLU);
            }
            PrimaryId = cell.PrimaryId; Primary = cell.Primary;
            BQCLCE = cell.BQCLCE;
            NQCMINS = cell.NQCMINS;
            NQCTYP = cell.NQCTYP;
            NQCTLQ = cell.NQCTLQ;
            NQCMUL = cell.NQCMUL;
            HQCTLU = cell.HQCTLU;
            HQCTLD = cell.HQCTLD;
            QTCLMU = cell.QTCLMU;
            QTCLGRP = cell.QTCLGRP;
            OFF_U = cell.OFF_U;
            OFF_D = cell.OFF_D;
            // Structure and Control are assigned from the source cell, replacing the ones created
            // by this(model).
            Structure = cell.Structure;
            Control = cell.Control;
            // GetCellIndices reads both slots, so it runs only after both positions are stored.
            SetUpstreamCellIndices(model, iqctlu, jqctlu);
            SetDownstreamCellIndices(model, iqctld, jqctld);
            GetCellIndices();
        }

        /// <summary>
        /// These setters only store a position; they neither look up nor register grid cells.
        /// Callers follow them with GetCellIndices, as SetCellIndices does.
        /// </summary>
        public void SetUpstreamCellIndices(Model model, int col, int row)
        {
            m_colId[0] = col; m_rowId[0] = row;
        }
        public void SetDownstreamCellIndices(Model model, int col, int row)
        {
            m_colId[1] = col; m_rowId[1] = row;
        }
        public void SetCellIndices(Model model, int colU, int rowU, int colD, int rowD)
        {
            SetUpstreamCellIndices(model, colU, rowU);
            SetDownstreamCellIndices(model, colD, rowD);
            GetCellIndices();
        }
        //-----------------------------------------------------------------------------------------------------------------------------
        public override BoundaryCell FindBcCell(int col, int row)
        {
            // Matches when (col,row) equals either the upstream or the downstream position,
            // compared through the clamped getters.
            if (IQCTLU != col || JQCTLU != row)
                if (IQCTLD != col || JQCTLD != row) return null;

            return this;
        }

        public override Cell GetGridCell(int index)
        {
            // Index 0 gives the upstream cell; any other index, including a negative one, gives
            // the downstream cell.
            if (index == 0)
                return m_model.Grid.Cell(IQCTLU, JQCTLU);

            return m_model.Grid.Cell(IQCTLD, JQCTLD);
        }
        //=============================================================================================================================
        /// <summary>
        /// Get grid cell indices
        /// </summary>
        //=============================================================================================================================
        public override void GetCellIndices()
        {
            {
                // Registers this object with both grid cells, so a structure appears in the
                // Objects of its upstream and its downstream cell. A missing cell leaves its
                // reference null.
                CellIn = m_model.Grid.Cell(m_colId[0], m_rowId[0]);
                if (CellIn != null) CellIn.Objects.Add(this);
                CellOut = m_model.Grid.Cell(m_colId[1], m_rowId[1]);
                if (CellOut != null) CellOut.Objects.Add(this);
            }
        }

        //=============================================================================================================================
        /// <summary>
        /// Update grid cell indices from grid cell reference
        /// </summary>
        //=============================================================================================================================
        public override void UpdateCellIndices()
        {
            // Each slot is refreshed independently from its own held cell. A null reference leaves
            // that slot's stored position as it was.
            if (CellIn != null)
            {
                m_colId[0] = CellIn.Col;
                m_rowId[0] = CellIn.Row;
            }
            if (CellOut != null)
            {
                m_colId[1] = CellOut.Col;
                m_rowId[1] = CellOut.Row;
            }
        }

        //=============================================================================================================================
        /// <summary>
        /// Get the associated grid cell.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        //=============================================================================================================================
        public override Annotation Location(Grid grid)
        {
            // Marks only the upstream cell; Locations below marks both ends.
            Annotation obj = grid.Location(IQCTLU, JQCTLU);
            if (obj != null)
            {
                obj.Symbol = new SymbolObject(SymbolStyle.DiamondDashedShade, Color.Green);
                obj.Data = this;
                obj.IsVisible = true;
                obj.IsMarkerVisible = true;
                obj.IsTextVisible = false;
            }
            return obj;
        }

        //=============================================================================================================================
        /// <summary>
        /// Get the associated grid cell.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        //=============================================================================================================================
        public override Annotation[] Locations(Grid grid)
        {
            // The array always has two entries, upstream first. Only Symbol and Data are set on
            // them; the visibility flags stay as grid.Location returned them.
            Annotation[] objs = new Annotation[2];

            objs[0] = grid.Location(IQCTLU, JQCTLU);
            // As in Location, a position grid.Location cannot resolve leaves its entry null.
            if (objs[0] != null)
            {
                objs[0].Symbol = new SymbolObject(SymbolStyle.DiamondDashedShade, Color.Green);
                objs[0].Data = this;
            }

            objs[1] = grid.Location(IQCTLD, JQCTLD);
            if (objs[1] != null)
            {
                // The downstream end is told apart from the upstream diamond by a filled square.
                objs[1].Symbol = new SymbolObject(SymbolStyle.SquareFilled, Color.Green);
                objs[1].Data = this;
            }

            return objs;
        }
    }
    //===============================================================================================================================
 

}
