/*
 * Computes, for each wet cell, water depth plus the velocity head speed²/(2·GSI) at one time
 * index. The time index is resolved from the WS output when a time is given. Depths come from the
 * results and speeds from the model's VelMag parameter over the same cells. Cells at or below HOFF
 * become NaN.
 */
namespace EVRALIX.EFDC.Parameter
{
	/// <summary>
	/// Class to represent overtopping head.
	/// </summary>
	public class OvertoppingHead : Parameter
	{

		/// <summary>
		/// Constructs a OvertoppingHead object setting the default values.
		/// </summary>
		/// <param name="model">The model.</param>
		public OvertoppingHead(Model model) : base(model, Parameters.OvertoppingHead)
		{
			Name = "Parameter.Abbr.OvertoppingHead";
			Desc = "Parameter.OvertoppingHead";
			Abbr = "";

			Group = Group.WaterLevel; m_NC = 1; m_NK = 1;
			m_units = new Units[2]; m_units[0] = new UnitLengthMeter(); m_units[1] = new UnitLengthFoot();
			m_out = model.Results.OutputWS;
			m_3D = View3DType.SurfaceGradient;
			this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
		}
		public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
		{
			// A non-negative time replaces timeIdx with the output's matching index; otherwise, or
			// on a negative lookup, index 0 is used.
			if (time >= 0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
			if (timeIdx < 0) timeIdx = 0;
			float[] values = m_model.Results.GetWaterDepth(-1, timeIdx, cellIdx);
			int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
			Parameter vm = m_model.GetParameter(Parameters.VelMag);
			// A missing VelMag parameter gives zero speeds, so the head reduces to the depth
			// alone.
			float[] vel = (vm == null) ? new float[cc] : vm.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
			float[] oh = new float[cc];
			for (int i = 0; i < cc; i++)
			{
				// Example: depth 1.0 and speed 2.0 give 1.0 + 4/(2·GSI); a cell with depth at or
				// below HOFF is NaN whatever its speed.
				oh[i] = (values[i] <= m_model.HOFF) ? float.NaN : (float)(values[i] + vel[i] * vel[i] / (2 * Model.GSI));
			}
			return new float[][] { oh };
		} // GetPlanViewValues
	} // OvertoppingHead class
}
