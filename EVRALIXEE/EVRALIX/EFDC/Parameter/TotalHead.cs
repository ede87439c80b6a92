/*
 * Computes total head for each wet cell as bottom elevation plus water depth plus speed²/(2·GSI)
 * at one time index. Depths and bottom elevations come from the results and speeds from the
 * model's VelMag parameter. All three are read for the same cell list. Cells at or below HOFF
 * become NaN.
 */
namespace EVRALIX.EFDC.Parameter
{
	/// <summary>
	/// Class to represent total head.
	/// </summary>
	public class TotalHead : Parameter
	{

		/// <summary>
		/// Constructs a TotalHead object setting the default values.
		/// </summary>
		/// <param name="model">The model.</param>
		public TotalHead(Model model) : base(model, Parameters.TotalHead)
		{
			Name = "Parameter.Abbr.TotalHead";
			Desc = "Parameter.TotalHead";
			Abbr = "";

			Group = Group.WaterLevel; m_NC = 1; m_NK = 1;
			m_units = new Units[2]; m_units[0] = new UnitLengthMeter(); m_units[1] = new UnitLengthFoot();
			m_out = model.Results.OutputWS;
			m_3D = View3DType.SurfaceGradient;
			this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
		}
		public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
		{
			// A non-negative time replaces timeIdx with the output's matching index; a negative
			// result falls back to index 0.
			if (time >= 0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
			if (timeIdx < 0) timeIdx = 0;
			float[] values = m_model.Results.GetWaterDepth(-1, timeIdx, cellIdx);
			// Bottom elevation is read with the caller's time and the resolved index, so a
			// time-varying bed is picked up per step.
			float[] bel = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx);
			int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
			Parameter v = m_model.GetParameter(Parameters.VelMag);
			float[] vm = (v == null) ? new float[cc] : v.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
			float[] th = new float[cc];
			for (int i = 0; i < cc; i++)
			{
				// Example: bottom 10.0, depth 1.5, speed 0 give 11.5; any speed adds its velocity
				// head on top.
				th[i] = (values[i] <= m_model.HOFF) ? float.NaN : (float)(bel[i] + values[i] + vm[i] * vm[i] / (2 * Model.GSI));
			}
			return new float[][] { th };
		} // GetPlanViewValues
	} // TotalHead class
}
