/*
 * Computes flow per unit width for each cell as water depth times velocity magnitude at one time
 * index. GetPlanViewValues resolves the index from the WS output when a time is given and reads
 * depths from the results. It then asks the model's VelMag parameter for plan-view speeds over the
 * same cells. Cells at or below HOFF become NaN.
 */
namespace EVRALIX.EFDC.Parameter
{
	/// <summary>
	/// Class to represent overtopping flow.
	/// </summary>
	public class OvertoppingFlow : Parameter
	{

		/// <summary>
		/// Constructs a OvertoppingFlow object setting the default values.
		/// </summary>
		/// <param name="model">The model.</param>
		public OvertoppingFlow(Model model) : base(model, Parameters.OvertoppingFlow)
		{
			Name = "Parameter.Abbr.OvertoppingFlow";
			Desc = "Parameter.OvertoppingFlow";
			Abbr = "";

			Group = Group.WaterLevel; m_NC = 1; m_NK = 1;
			m_units = new Units[2]; m_units[0] = new UnitSquareMeterPerSecond(); m_units[1] = new UnitSquareFootPerSecond();
			m_out = model.Results.OutputWS;
			m_3D = View3DType.SurfaceGradient;
			this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
		}
		public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
		{
			// A non-negative time replaces timeIdx with the output's matching index; a missing
			// output or a negative lookup falls back to index 0.
			if (time >= 0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
			if (timeIdx < 0) timeIdx = 0;
			float[] values = m_model.Results.GetWaterDepth(-1, timeIdx, cellIdx);
			int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
			Parameter vm = m_model.GetParameter(Parameters.VelMag);
			// Without a VelMag parameter the speeds are all zero, so every wet cell yields 0.
			float[] vel = (vm == null) ? new float[cc] : vm.GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx)[0];
			float[] oflow = new float[cc];
			for (int i = 0; i < cc; i++)
			{
				// Example: depth 2.0 and speed 1.5 give 3.0, in m²/s or ft²/s per m_units.
				oflow[i] = (values[i] <= m_model.HOFF) ? float.NaN : (float)(values[i] * vel[i]);
			}
			return new float[][] { oflow };
		} // GetPlanViewValues
	} // OvertoppingFlow class
}
