/*
 * Links two grid cells as a pair and compares pairs by the row and column of each end. The base
 * class keeps the two ends in protected fields. The north-south and east-west subclasses rename
 * those ends, and their constructors also set the matching neighbour properties on both cells, so
 * building one changes the cells it is given. Equality needs the run-time types to be the same and
 * both ends to match by position, in order.
 */
using System;

namespace EVRALIX.EFDC
{
    public class CellConnector
    {
        protected Cell m_first;
        protected Cell m_second;

        public Cell First
        {
            get { return m_first; }
            set { m_first = value; }
        }

        public Cell Second
        {
            get { return m_second; }
            set { m_second = value; }
        }

        public CellConnector(Cell first, Cell second)
        {
            m_first = first; m_second = second;
        }

        /// <summary>
        /// Matches by Row and Col rather than by reference, and returns the stored instance. A
        /// caller can pass any cell at the same position to get the one this connector holds. The
        /// first end is checked before the second, and the result is null when neither end matches.
        /// </summary>
        public Cell FindCell(Cell cell)
        {
            if (m_first != null && m_first.Row == cell.Row && m_first.Col == cell.Col)
            {
                return m_first;
            }
            else if (m_second != null && m_second.Row == cell.Row && m_second.Col == cell.Col)
            {
                return m_second;
            }
            return null;
        }

        /// <summary>
        /// Gives the squared distance in grid units, so both ends must be set. For example, a first
        /// end at row 2, col 3 and a second at row 5, col 7 give dx = 4 and dy = 3, so 16 + 9 = 25.
        /// </summary>
        public double Dist2()
        {
            double dx = m_second.Col - m_first.Col;
            double dy = m_second.Row - m_first.Row;
            return dx * dx + dy * dy;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CellConnector);
        }

        /// <summary>
        /// Ends are compared position by position, so a connector (A, B) does not equal (B, A).
        /// Because the run-time types must match, a north-south connector never equals an east-west
        /// one over the same cells.
        /// </summary>
        public bool Equals(CellConnector p)
        {
            // If parameter is null, return false.
            if (Object.ReferenceEquals(p, null))
            {
                return false;
            }

            // Optimization for a common success case.
            if (Object.ReferenceEquals(this, p))
            {
                return true;
            }

            // If run-time types are not exactly the same, return false.
            if (this.GetType() != p.GetType())
                return false;

            // Return true if the fields match.
            return (this.m_first.Row == p.First.Row && this.m_first.Col == p.First.Col) && (this.m_second.Row == p.Second.Row && this.m_second.Col == p.Second.Col);
        }

        /// <summary>
        /// Both null counts as equal. Otherwise the left side's Equals decides, and that returns
        /// false when only the right side is null.
        /// </summary>
        public static bool operator ==(CellConnector lhs, CellConnector rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(CellConnector lhs, CellConnector rhs)
        {
            return !(lhs == rhs);
        }

        public override int GetHashCode()
        {
            return new { First, Second }.GetHashCode();
        }
    }

    public class NorthSouthConnector : CellConnector
    {
        public Cell North
        {
            get { return m_first; }
            set { m_first = value; }
        }

        public Cell South
        {
            get { return m_second; }
            set { m_second = value; }
        }

        public NorthSouthConnector(Cell north, Cell south)
            : base(north, south)
        {
            // Building the connector also links the cells: north's South becomes south, and
            // south's North becomes north.
            north.South = south; south.North = north;
        }
    }

    public class EastWestConnector : CellConnector
    {
        public Cell East
        {
            get { return m_first; }
            set { m_first = value; }
        }

        public Cell West
        {
            get { return m_second; }
            set { m_second = value; }
        }

        public EastWestConnector(Cell east, Cell west)
            : base(east, west)
        {
            // The first constructor argument is stored as East. That cell's West is set to the
            // second, and the second cell's East points back to the first.
            east.West = west; west.East = east;
        }
    }
}
