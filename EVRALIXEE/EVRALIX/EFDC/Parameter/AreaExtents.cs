/*
 * Builds a per-cell mask of cells that stayed wet at every saved water-depth snapshot from index 0
 * through the requested time index. GetPlanViewValues reads each snapshot's depths and keeps each
 * cell's minimum. It returns 1 where that minimum is above the model's HOFF threshold and NaN
 * elsewhere, so the mask is the area that was never dry.
 */
namespace EVRALIX.EFDC.Parameter
{
	/// <summary>
	/// Class to represent area extents.
	/// </summary>
	public class AreaExtents : Parameter
	{

		/// <summary>
		/// Constructs a AreaExtents object setting the default values.
		/// </summary>
		/// <param name="model">The model.</param>
		public AreaExtents(Model model) : base(model, Parameters.AreaExtents)
		{
			Name = "Parameter.Abbr.AreaExtents";
			Desc = "Parameter.AreaExtents";
			Abbr = "";

			Group = Group.WaterLevel; m_NC = 1; m_NK = 1;
			m_out = model.Results.OutputWS;
			m_3D = View3DType.SurfaceShade;
			this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
		}

		public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
		{
			if (timeIdx < 0) return null;
			int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
			double[] Times = m_model.GetTimes(Parameters.WaterDepth);
			// With no saved water-depth times, a single time at TBEGIN stands in as the only
			// snapshot.
			if (Times == null) { Times = new double[1]; Times[0] = m_model.Timing.TBEGIN; }
			float[][] wdepths = new float[timeIdx + 1][];
			// All snapshots are held at once as [time][cell] so the minimum can be taken per cell
			// below.
			for (int t = 0; t <= timeIdx; t++) wdepths[t] = m_model.Results.GetWaterDepth(Times[t], t, cellIdx);
			float[] area = new float[cc];
			for (int c = 0; c < cc; c++)
			{
				double minv = double.MaxValue;
				for (int t = 0; t <= timeIdx; t++) { if (minv > wdepths[t][c]) minv = wdepths[t][c]; }
				// Example: depths 0.5, 0.02, 0.3 with HOFF 0.05 give a minimum of 0.02, so the
				// cell is NaN; one dry snapshot is enough to exclude it.
				area[c] = (minv <= m_model.HOFF) ? float.NaN : 1;
			}
			return new float[][] { area };
		} // GetPlanViewValues
	} // AreaExtents class
}
