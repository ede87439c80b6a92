/*
 * Describes a point source by its grid indices, its flow PSQ and a concentration list that starts
 * empty.
 */
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
	public class PointSource
	{
		public string name;
		public int I, J, K, NSR;
		public float PSQ;
		public List<float> concentrations;

		public PointSource()
		{
			concentrations = new List<float>();
		}
	}  // class PointSource
}  // namespace EVRALIX.EFDC
