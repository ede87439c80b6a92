using System;
using System.Linq;
using System.Diagnostics;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Jet/plume discharge boundary cell.
    /// </summary>
    public class BcJetPlumeCell : BoundaryCell
    {       
        /// <summary>
        /// Data series Id values.
        /// </summary>
        public int PrimaryId;
        public int SecondaryId;
       
        /// <summary>
        /// Input data series classes.
        /// </summary>
        public EFDC_DataSeries Primary;
        public EFDC_DataSeries Secondary;

        /// <summary>
        /// Input data properties.
        /// </summary>
        public int KQJP;  // jet discharge cell vertical layer.  If = -1, KC
        public int KUPJP;  // receiving cell vertical layer, default = 1 
        public int ICAL;  // flag indicating whether jet or plume is calculated
        public int NPORT;  // number of JP discharge ports per group  
        public float XJET;  // port X coordinate wrt port center line, m
        public float YJET;  // port Y coordinate wrt port center line, m
        public float ZJET;  // above bottom, default=1.75m
        public float PHJET;  // rotation of the port normal to y-axis  CCW, deg 
        public float THJET;  // vertical angle, deg 
        public float DJET;  // port diameter
        public float CFRD;  // empirical contraction associated with vertical dimension of noncircular nozzle
        public float DJPER;  // empirical ventilation coefficient
        public int NJEL;  // uniform mixing coefficients sub-interval, JP, default = 20
        public int NJPMX;  // max jet or plume trajectory computation interval, default =150
        public int ISENT;  // entrainment toggle:  =1 if the jet or the plume is constrained by a wall (downstream or sides of the port bay)
        public int ISTJP;  // read separate time division interval for mixing zone, used for mass and heat only option
        public int NUDJP;  // flag controlling vertical discharge momentum balance:  =1 if momentum UPJET or VPJET for jet or plume is to be distributed to decay layer at 3D water quality cell with substantial mass inflow from source at 3d water quality cell
        public int IOJP;  // horizontal plane/cone orientation, =1 vertical; =2 horizontal (xy plane)   
        public int IPJP;  // cone/plume downstream directed, =1 upstream, =2 downstream
        public int ISDJP;  // mixing zone cell stability flag, =1 if mixing zone computation aborts, =0 to proceed (array MRATIO occasionally exceedes/approaches 1.0 and may lead to instability in bay and mixing zone water quality module) 
        public float QQJP;  // jet port flow at start of simulation, m3/s

        /// <summary>
        /// Time-series properties.
        /// </summary>
        public int NQSERJP;  // series jet or plume or MZ source flow
        public int NQWRSERJP;  // series jet/plume/MZ withdrawals
       
        /// <summary>
        /// Write-only properties.
        /// </summary>
        // Write only
        public int writeLogFile;

        // Write only
        public float logFormat;

        // Write only
        public float QConst;

        /// <summary>
        /// Property for I index of jet discharge cell.
        /// </summary>
        public int IQJP { get { return m_colId[0]; } }

        /// <summary>
        /// Property for J index of jet discharge cell.
        /// </summary>
        public int JQJP { get { return m_rowId[0]; } }

        /// <summary>
        /// Property for I index of receiving cell.
        /// </summary>
        public int IUPJP { get { return m_colId[1]; } }

        /// <summary>
        /// Property for J index of receiving cell.
        /// </summary>
        public int JUPJP { get { return m_rowId[1]; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">The owning model.</param>
        public BcJetPlumeCell(Model model)
            : base(model)
        {
            Debug.Assert(model != null, "Error:  Model is null.");
            // A value of -1 marks that no data series is linked.
            PrimaryId = -1;
            SecondaryId = -1;
            // These are the defaults for the mixing sub-interval and the trajectory limit. A copy
            // overwrites them with the source's values.
            NJEL = 20;
            NJPMX = 150;
            // Per-layer arrays are sized to the grid's KC layer count at the time of construction.
            this.AllocArrays(model, model.Grid.KC);
            IsAllocated = true;
        }

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="model">The owning model.</param>
        public BcJetPlumeCell(Model model, BoundaryGroup group, BcJetPlumeCell cell, int col, int row)
            : this(model)
        {
            Debug.Assert(model != null, "Error:  Model is null.");
            Type = cell.Type;
            Group = cell.Group;
            // If the source's receiving cell is one column or one row beside the target, the
            // target becomes the receiving cell and the discharge cell is placed at the reversed
            // offset. For example, with source IQJP=5, IUPJP=6 and col=7, IUPJP == col - 1 holds,
            // so the new cell has IUPJP=7 and IQJP=8.
            if (cell.IUPJP == col - 1 || cell.IUPJP == col + 1 || cell.JUPJP == row - 1 || cell.JUPJP == row + 1)
            {
                SetUpstreamCellIndices(model, col, row);
                SetDownstreamCellIndices(model, col + (cell.IQJP - cell.IUPJP), row + (cell.JQJP - cell.JUPJP));
            }
            else
            {
                // Otherwise the target becomes the discharge cell and the receiving cell keeps the
                // source's offset. For example, with IQJP=5, IUPJP=6 and col=10, the result is
                // IQJP=10 and IUPJP=11.
                SetUpstreamCellIndices(model, col + (cell.IUPJP - cell.IQJP), row + (cell.JUPJP - cell.JQJP));
                SetDownstreamCellIndices(model, col, row);
            }
            PrimaryId = cell.PrimaryId;
            SecondaryId = cell.SecondaryId;
            // The data series objects are shared by reference with the source cell, not
            // duplicated.
            Primary = cell.Primary;
            Secondary = cell.Secondary;

            ICAL = cell.ICAL;
            KQJP = cell.KQJP;  // jet discharge cell vertical layer.  If -1, KC
            NPORT = cell.NPORT;  // number of jet discharge ports per group  
            XJET = cell.XJET;  // port X coordinate wrt port center line, m
            YJET = cell.YJET;  // port Y coordinate wrt port center line, m
            ZJET = cell.ZJET;  // above bottom, default=1.75m
            PHJET = cell.PHJET;  // rotation of the port normal to y-axis  CCW, deg 
            THJET = cell.THJET;  // vertical angle, deg 
            DJET = cell.DJET;  // port diameter
            CFRD = cell.CFRD;  // empirical contraction associated with vertical dimension of noncircular nozzle
            DJPER = cell.DJPER;  // empirical ventilation coefficient
            NJEL = cell.NJEL;  // uniform mixing coefficients sub-interval, JP, default = 20
            NJPMX = cell.NJPMX;  // Jet or plume trajectory computation interval, default =150
            ISENT = cell.ISENT;  // entrainment toggle:  =1 if the jet or the plume is constrained by a wall (downstream or side walls of bay)
            ISTJP = cell.ISTJP;  // read separate time division interval for mixing zone, used for mass and heat only option
            NUDJP = cell.NUDJP; // vertical distribution control flag, =1 if momentum UPJET/VPJET for jet or plume is to be discharged into source cell and is to be distributed to decay layer for source at 3D water quality cell with discharge flow from jet/plume
            IOJP = cell.IOJP;  // horizontal plane/cone orientation, =1 vertical; =2 horizontal (xy plane)   
            IPJP = cell.IPJP;  // cone/plume downstream directed, =1 upstream, =2 downstream
            ISDJP = cell.ISDJP;  // mixing zone cell stability flag, =1 if mixing zone computation aborts, =0 to proceed (array MRATIO occasionally exceedes/approaches 1.0 and may lead to model instability in bay and mixing zone water quality module) 
            KUPJP = cell.KUPJP;  // receiving cell vertical layer
            QQJP = cell.QQJP;  // jet port flow at start of simulation
            NQSERJP = cell.NQSERJP;  // time-series index for ports
            NQWRSERJP = cell.NQWRSERJP;  // time-series index for ports

            // QConst is not copied, so a copy keeps its default of 0.
            writeLogFile = cell.writeLogFile;
            logFormat = cell.logFormat;

            GetCellIndices();
        }

        /// <summary>
        /// The mapping is reversed from BcWRCell here. The receiving ("upstream") cell is stored in
        /// slot 1, read by IUPJP and JUPJP, and the jet discharge ("downstream") cell is in slot 0,
        /// read by IQJP and JQJP. Keep these setters, GetCellIndices and UpdateCellIndices
        /// consistent with one another.
        /// </summary>
        public void SetUpstreamCellIndices(Model model, int col, int row)
        {
            m_colId[1] = col;
            m_rowId[1] = row;
        }

        public void SetDownstreamCellIndices(Model model, int col, int row)
        {
            m_colId[0] = col;
            m_rowId[0] = row;
        }

        public void SetCellIndices(Model model, int colU, int rowU, int colD, int rowD)
        {
            SetUpstreamCellIndices(model, colU, rowU);
            SetDownstreamCellIndices(model, colD, rowD);
            GetCellIndices();
        }

        public override void GetCellIndices()
        {
            // CellIn is the receiving cell in slot 1 and CellOut is the discharge cell in slot 0.
            // Each non-null cell gets this object appended to its Objects on every call.
            CellIn = m_model.Grid.Cell(m_colId[1], m_rowId[1]);
            if (CellIn != null)
            {
                CellIn.Objects.Add(this);
            }
            CellOut = m_model.Grid.Cell(m_colId[0], m_rowId[0]);
            if (CellOut != null)
            {
                CellOut.Objects.Add(this);
            }
        }

        public override void UpdateCellIndices()
        {
            if (CellIn != null)
            {
                m_colId[1] = CellIn.Col;
                m_rowId[1] = CellIn.Row;
            }
            if (CellOut != null)
            {
                m_colId[0] = CellOut.Col;
                m_rowId[0] = CellOut.Row;
            }
        }

        public override BoundaryCell FindBcCell(int col, int row)
        {
            if (IQJP == col && JQJP == row || IUPJP == col && JUPJP == row)
                return this;
            else
                return null;
        }

        public override Cell GetGridCell(int index)
        {
            // Index 0 is the discharge cell, and any other index returns the receiving cell.
            return index == 0 ? m_model.Grid.Cell(IQJP, JQJP) : m_model.Grid.Cell(IUPJP, JUPJP);
        }

        public override Annotation Location(Grid grid)
        {
            // The single marker is placed at the discharge cell. A null result, such as one off
            // the grid, is returned without styling.
            Annotation annote = grid.Location(IQJP, JQJP);
            if (annote != null)
            {
                annote.Symbol = new SymbolObject(SymbolStyle.Triangle, System.Drawing.Color.Cyan);
                annote.Data = this;
                annote.IsVisible = true;
                annote.IsMarkerVisible = true;
                annote.IsTextVisible = false;
            }
            return annote;
        }

        /// <summary>
        /// The receiving cell comes first and the discharge cell second, the opposite of the slot
        /// order. An entry is left null when its end lies off the grid.
        /// </summary>
        public override Annotation[] Locations(Grid grid)
        {
            Annotation[] annotes = new Annotation[2];
            annotes[0] = grid.Location(IUPJP, JUPJP);
            if (annotes[0] != null)
            {
                annotes[0].Symbol = new SymbolObject(SymbolStyle.Triangle, System.Drawing.Color.Cyan);
                annotes[0].Data = this;
            }

            annotes[1] = grid.Location(IQJP, JQJP);
            if (annotes[1] != null)
            {
                annotes[1].Symbol = new SymbolObject(SymbolStyle.Plume, System.Drawing.Color.Cyan);
                annotes[1].Data = this;
            }

            return annotes;
        }
    }
}
