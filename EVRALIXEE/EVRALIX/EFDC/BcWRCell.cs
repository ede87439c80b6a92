using System;
using System.Linq;
using System.Diagnostics;
using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Withdrawal/return boundary cell pair.
    /// </summary>
    public class BcWRCell : BoundaryCell
    {      
        /// <summary>
        /// Input data properties.
        /// </summary>
        public int KWRU;  // upstream layer where withdrawal water is taken
        public int KWRD;  // downstream layer where return water is placed
        public float QWRE;  // input flow, withdrawal rate at upstream cell locations
        public int NQW_RQ;  // flag for use of last temperature at upstream cell locations
        public WithdrawalCellMomentumOptions NQWR_U;  // Withdrawal cell momentum computation flag
        public ReturnCellMomentumOptions NQWR_D;  // Return cell momentum computation flag
        public float BQWR_U;  // realistic approx horizontal width of withdrawal, as if rectangular
        public float BQWR_D;  // realistic approx horizontal width of return, as if rectangular
        public float ANG_D;  // return flow discharge angle in degrees from north at downstream cell location
        public ControlStructure Control;  // flow control parameters

        /// <summary>
        /// Property for I index of upstream withdrawal cell.
        /// </summary>
        public int IWRU { get { return m_colId[0]; } }

        /// <summary>
        /// Property for J index of upstream withdrawal cell.
        /// </summary>
        public int JWRU { get { return m_rowId[0]; } }

        /// <summary>
        /// Property for I index of downstream return cell.
        /// </summary>
        public int IWRD { get { return m_colId[1]; } }

        /// <summary>
        /// Property for J index of downstream return cell.
        /// </summary>
        public int JWRD { get { return m_rowId[1]; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">The owning model.</param>
        public BcWRCell(Model model) : base(model)
        {
            Debug.Assert(model != null, "Error:  Model is null.");
            Control = new ControlStructure();                
            // The arrays are sized with 1, not the layer count KC that the jet/plume cell uses.
            AllocArrays(model, 1);
            IsAllocated = true;
        }

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="model">The owning model.</param>
        public BcWRCell(Model model, BoundaryGroup group, int id, int iwru, int jwru, int kwru, int iwrd, int jwrd, int kwrd)
            : this(model)
        {
            Debug.Assert(model != null, "Error:  Model is null.");
            ID = id;
            Group = group;
            Type = BoundaryType.WR;
            KWRU = kwru;
            KWRD = kwrd;
            Control = new ControlStructure();
            SetUpstreamCellIndices(model, iwru, jwru);
            SetDownstreamCellIndices(model, iwrd, jwrd);
            GetCellIndices();
        }

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="model">The owning model.</param>
        public BcWRCell(Model model, BoundaryGroup group, BcWRCell cell, int col, int row)
            : this(model)
        {
            Debug.Assert(model != null, "Error:  Model is null.");
            Type = cell.Type;
            Group = cell.Group;
            // If the source's return cell sits one column or one row beside the target position,
            // the offset is applied in reverse. For example, with source U(5,5), D(6,5) and target
            // (7,5), IWRD == col - 1 holds, so the new pair is U(7,5), D(6,5).
            if (cell.IWRD == col - 1 || cell.IWRD == col + 1 || cell.JWRD == row - 1 || cell.JWRD == row + 1)
            {
                SetUpstreamCellIndices(model, col, row);
                SetDownstreamCellIndices(model, col + (cell.IWRU - cell.IWRD), 
                    row + (cell.JWRU - cell.JWRD));
            }
            else
            {
                // Otherwise the source's U-to-D offset is kept as it is. For example, with U(5,5),
                // D(6,5) and target (10,10), the result is U(10,10), D(11,10).
                SetUpstreamCellIndices(model, col, row);
                SetDownstreamCellIndices(model, col + (cell.IWRD - cell.IWRU), 
                    row + (cell.JWRD - cell.JWRU));
            }
            KWRU = cell.KWRU;
            KWRD = cell.KWRD;
            QWRE = cell.QWRE;
            NQW_RQ = cell.NQW_RQ;
            NQWR_U = cell.NQWR_U;
            NQWR_D = cell.NQWR_D;
            BQWR_U = cell.BQWR_U;
            BQWR_D = cell.BQWR_D;
            ANG_D = cell.ANG_D;
            // This shares the same ControlStructure instance with the source cell, so an edit made
            // through either cell shows in both.
            Control = cell.Control;
            GetCellIndices();
        }

        /// <summary>
        /// Slot 0 of the index arrays holds the upstream withdrawal cell, and IWRU and JWRU read
        /// from it. This only stores the indices; call GetCellIndices afterwards to bind the grid
        /// cell.
        /// </summary>
        public void SetUpstreamCellIndices(Model model, int col, int row)
        {
            m_colId[0] = col;
            m_rowId[0] = row;
        }

        /// <summary>
        /// Slot 1 holds the downstream return cell, read back through IWRD and JWRD.
        /// </summary>
        public void SetDownstreamCellIndices(Model model, int col, int row)
        {
            m_colId[1] = col;
            m_rowId[1] = row;
        }
         
        public void SetCellIndices(Model model, int colU, int rowU, int colD, int rowD)
        {
            if (CellIn != null)
            {
                CellIn.Objects.Remove(this);
            }
            if (CellOut != null)
            {
                CellOut.Objects.Remove(this);
            }
            SetUpstreamCellIndices(model, colU, rowU);
            SetDownstreamCellIndices(model, colD, rowD);
            GetCellIndices();
        }

        public override void GetCellIndices()
        {          
            // A null grid cell, such as one off the grid, is skipped, which leaves CellIn or
            // CellOut null. Each call appends this object to the cell's Objects again, so calling
            // it twice adds duplicates.
            CellIn = m_model.Grid.Cell(m_colId[0], m_rowId[0]);
            if (CellIn != null)
            {
                CellIn.Objects.Add(this);
            }
            CellOut = m_model.Grid.Cell(m_colId[1], m_rowId[1]);
            if (CellOut != null)
            {
                CellOut.Objects.Add(this);
            }
        }

        /// <summary>
        /// This pulls the indices back from the bound grid cells, for when those cells have moved.
        /// An unbound end keeps its stored indices.
        /// </summary>
        public override void UpdateCellIndices()
        {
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

        public override BoundaryCell FindBcCell(int col, int row)
        {
            if (IWRU == col && JWRU == row || IWRD == col && JWRD == row)
                return this;
            else
                return null;
        }

        /// <summary>
        /// Any index other than 0 returns the return cell.
        /// </summary>
        public override Cell GetGridCell(int index)
        {
            return index == 0 ? m_model.Grid.Cell(IWRU, JWRU) : m_model.Grid.Cell(IWRD, JWRD);
        }

        public override Annotation Location(Grid grid)
        {
            Annotation annote = grid.Location(IWRU, JWRU);
            if (annote != null)
            {
                annote.Symbol = new SymbolObject(SymbolStyle.Star, System.Drawing.Color.Blue);
                annote.Data = this;
                annote.IsVisible = true;
                annote.IsMarkerVisible = true;
                annote.IsTextVisible = false;
            }
            return annote;
        }

        /// <summary>
        /// Like Location, this null-checks grid.Location, so an end that lies off the grid leaves
        /// its entry null.
        /// </summary>
        public override Annotation[] Locations(Grid grid)
        {
            Annotation[] annotes = new Annotation[2];
            annotes[0] = grid.Location(IWRU, JWRU);
            if (annotes[0] != null)
            {
                annotes[0].Symbol = new SymbolObject(SymbolStyle.Star, System.Drawing.Color.Blue);
                annotes[0].Data = this;
            }

            annotes[1] = grid.Location(IWRD, JWRD);
            if (annotes[1] != null)
            {
                annotes[1].Symbol = new SymbolObject(SymbolStyle.SecondaryFlow, System.Drawing.Color.Blue);
                annotes[1].Data = this;
            }
           
            return annotes;
        }
    }
}
