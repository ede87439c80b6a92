/*
 * Builds a per-cell mask of cells that were wet at any saved water-depth snapshot from index 0
 * through the requested time index. GetPlanViewValues starts every cell at NaN and sets it to 1 as
 * soon as one snapshot's depth exceeds HOFF. The result is the union of wet areas over time, where
 * AreaExtents gives the area that stayed wet.
 */
namespace EVRALIX.EFDC.Parameter
{
	/// <summary>
	/// Class to represent hazard area extents.
	/// </summary>
	public class HazardAreaExtents : Parameter
	{

		/// <summary>
		/// Constructs a HazardAreaExtents object setting the default values.
		/// </summary>
		/// <param name="model">The model.</param>
		public HazardAreaExtents(Model model) : base(model, Parameters.HazardAreaExtents)
		{
			Name = "Parameter.Abbr.HazardAreaExtents";
			Desc = "Parameter.HazardAreaExtents";
			Abbr = "";

			Group = Group.WaterLevel; m_NC = 1; m_NK = 1;
			m_units = new Units[2]; m_units[0] = new UnitLengthMeter(); m_units[1] = new UnitLengthFoot();
			m_out = model.Results.OutputWS;
			m_3D = View3DType.SurfaceShade;
			this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
		}
		public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
		{
			if (timeIdx < 0) return null;
			double[] times = m_model.GetTimes(Parameters.WaterDepth);
			if (times == null) { times = new double[1]; times[0] = m_model.Timing.TBEGIN; }
			int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
			float[] haz = new float[cc];
			// NaN marks cells that never got wet; they stay NaN if no snapshot exceeds HOFF.
			for (int c = 0; c < cc; c++) haz[c] = float.NaN;
			for (int t = 0; t <= timeIdx; t++)
			{
				float[] values = m_model.Results.GetWaterDepth(times[t], t, cellIdx);
				for (int c = 0; c < cc; c++)
				{
					// Example: depths 0.0, 0.4, 0.0 with HOFF 0.05 mark the cell 1 because of the
					// middle snapshot; a later dry snapshot never resets it.
					if (values[c] > m_model.HOFF) haz[c] = 1;
				}
			}
			return new float[][] { haz };
		} // GetPlanViewValues
	} // HazardAreaExtents class
}
