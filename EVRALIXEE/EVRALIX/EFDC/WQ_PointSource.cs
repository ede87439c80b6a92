/*
 * Holds a point source's grid indices, flow and series numbers, and the per-variable arrays WQ and
 * XPSL. The copy constructor duplicates another source and passes both arrays through DeepClone.
 * Update_PSCell refills the fields from a flow group and a cell, and sizes the arrays from the
 * model's modules.
 */
namespace EVRALIX.EFDC
{
	public class WQ_PointSource
	{
		public string Name;
		public int I, J, K, N;
		public float XPSQ;
		public float[] XPSL;
		public int QSeries;
		public int CSeries;
		public int MLSeries;
		public int iQSIJ;
		public float[] WQ;
		public int iGroup;
		public float QConst;

		public WQ_PointSource()
		{
		
		}
		/// <summary>
		/// Clones a WQ_PointSource.
		/// </summary>
		/// <param name="ps"></param>
		public WQ_PointSource(WQ_PointSource ps)
		{
			Name = ps.Name;
			this.I = ps.I;
			this.J = ps.J;
			this.K = ps.K;
			this.N = ps.N;
			this.XPSQ = ps.XPSQ;
			XPSL = ps.XPSL.DeepClone();
			QSeries = ps.QSeries;
			CSeries = ps.CSeries;
			MLSeries = ps.MLSeries;
			iQSIJ = ps.iQSIJ;
			WQ = ps.WQ.DeepClone();
			iGroup = ps.iGroup;
			QConst = ps.QConst;
		}

		public void Update_PSCell(Model model, int i, BoundaryGroup flowgrp, BcFlowCell cell, int K = 0, int QSeries = 0, int CSeries = 0, float QConst = 0.0f)
		{
			Name = flowgrp.Name;
			this.I = cell.IQS;
			this.J = cell.JQS;
			this.K = K;
			this.QSeries = QSeries;
			this.CSeries = CSeries;
			this.MLSeries = cell.ICSER[8];
			WaterQualityModule wd = model.WQModule;


			N = cell.ICSER[8];
			this.QConst = QConst;


			int size;

			PhytoplanktonModule ws = model.PhytoModule;
			ZooplanktonModule zs = model.ZoopModule;

			int NWQSED = 19;
			int NALGAE = ws == null ? 0 : ws.NALGAE;
			int NZOOP = zs == null ? 0 : zs.NZOOP;
			int NWQV;
			// With IsWQ102 set, the arrays get NWQV plus 2 slots. Otherwise they get 19 plus
			// NALGAE plus NZOOP, where a missing module counts as 0; for example, 19 + 3 + 2 = 24.
			if (wd.IsWQ102)
			{
				NWQV = wd.NWQV;
				size = NWQV + 2;
			}
			else
			{
				NWQV = NWQSED + NALGAE + NZOOP;
				size = NWQV;
			}

			ArrayResize.Resize1D<float>(ref WQ, size);
			ArrayResize.Resize1D<float>(ref XPSL, size);
			// When CWQ is null, neither XPSQ nor the array values are taken from the cell.
			if (cell.CWQ != null)
			{
				XPSQ = cell.XPSQ;
				// Copies row 0 of CWQ into both arrays and stops at size or at CWQ's column count,
				// whichever comes first.
				for (int n = 0; n < size && n < cell.CWQ.GetLength(1); n++)
				{
					WQ[n] = cell.CWQ[0, n];
					XPSL[n] = cell.CWQ[0, n];
				}
			}
			iQSIJ = i;
		}

        public void SetCellIndices(int col, int row)
        {
            this.I = col;
            this.J = row;
        }
    }
}
