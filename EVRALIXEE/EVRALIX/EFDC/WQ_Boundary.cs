/*
 * Serializable boundary record that holds a boundary type, a cell column and row set by
 * SetCellIndices, two arrays, a series index and L. Clone overwrites this instance's fields from
 * another boundary and passes both arrays through DeepClone.
 */
using System;

namespace EVRALIX.EFDC
{
	[Serializable]
	public class WQ_Boundary
	{
		public BoundaryType Type;
		public int IWQCB;
		public int JWQCB;
		public int[] IWQOB;
		public float[][] WQOBC;
		public int ind; // Series index
		public int L;
        public void SetCellIndices(int col, int row)
        {
            IWQCB = col;
            JWQCB = row;
        }

		public void Clone(WQ_Boundary bc)
		{
			Type = bc.Type;
			IWQCB = bc.IWQCB;
			JWQCB = bc.JWQCB;
			IWQOB = bc.IWQOB.DeepClone();
			WQOBC = bc.WQOBC.DeepClone();
			ind = bc.ind;
			L = bc.L;
		}
	}  // class WQ_Boundary
}  // namespace EVRALIX.EFDC
