
/*
 * Flags each cell as dry or wet at one time index: 1 where the depth is NaN or at or below HOFF, 0
 * otherwise. The time index is resolved from the WS output when a time is given, as in the other
 * water-level parameters. The 2D plan layer uses a wet/dry colour scheme unless the user has
 * changed the layer.
 */
namespace EVRALIX.EFDC.Parameter
{
	public class WetDryCell : Parameter
	{
		/// <summary>
		/// Constructs a WetDryCell object setting the default values.
		/// </summary>
		/// <param name="model">The model.</param>
		public WetDryCell(Model model)
			: base(model, Parameters.WetDryCell)
		{
			Name = "Parameter.Abbr.WetDryCell";
			Desc = "Parameter.WetDryCell";
			Abbr = "";

			Group = Group.WaterLevel; m_NC = 1; m_NK = 1;
			m_units = new Units[2]; m_units[0] = new UnitDimensionless(); m_units[1] = new UnitDimensionless();
			m_out = model.Results.OutputWS;
			m_3D = View3DType.BottomShade;
			this.ViewOpt = VIEW_TS | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D;
		}
		public override float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
		{
			// A non-negative time replaces timeIdx with the output's matching index; a negative
			// result falls back to 0.
			if (time >= 0) timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
			if (timeIdx < 0) timeIdx = 0;
			float[] water = m_model.Results.GetWaterDepth(-1, timeIdx, cellIdx);
			int cc = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
			float[] values = new float[cc];
            for (int c = 0; c < cc; c++)
				values[c] = (float.IsNaN(water[c])||water[c] <= m_model.HOFF)?1: 0;
			return new float[][] { values };
		} // GetPlanViewValues

		public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
		{
			// The base builds the layer first; only its name and colour ramp are replaced
			// afterwards.
			base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
			if (!layer.IsUserChanged)
			{
				layer.Name = this.Name;
				layer.ColorRamp = new WetDryColorScheme();
			}
		}
	} // WetDryCell class
}
