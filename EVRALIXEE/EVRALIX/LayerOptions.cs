using System.Windows.Forms;

using OpenTK.Graphics.OpenGL;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX
{
	/// <summary>
	/// Layer settings copied between layers and option holders. Neither copy constructor copies
	/// UseIce or FixedLayer, so those keep their defaults; a null source leaves every field at its
	/// default.
	/// </summary>
	public class LayerOptions
	{
		/// <summary>
		/// Values of LayerOption for the water column (VerticalAggregation): a positive value is a
		/// 1-based layer, 0 takes the whole column, -2 a level below the surface, -3 an elevation
		/// above the bed, -4 the cells of a withdrawal group, -6 depths chosen by the user, and -1
		/// keeps every layer (the 3D values).
		/// </summary>
		public const int Surface = 0;
		public const int LAYER_2D_INTEGRATED = 0;
		public const int LAYER_3D_EXACTVALUE = -1;
		public const int Level_Surface = -2;
		public const int Level_Bottom = -3;
		public const int LAYER_2D_ATBED = -3;
		public const int Level_BCKreleases = -4;
		public const int Level_CustomDepths = -6;

		// water column
		public int StationId = 0;

		// water quality
		public int BlockTimeId = 0;

		// toxic
		public int ToxicOption;
		public int ClassOption;

		// sediment
		public bool UseIce;
		public int LayerOption;
		public int WQOption;
		public float DOCutoff;
		public int TimeOption;
		public float TimeLen;
		public bool FixedLayer;

		/// <summary>
		/// Copied as a reference, so two copies share the same level object.
		/// </summary>
		public object Level;

		public LayerOptions() { }

		public LayerOptions(EFDC_Layer lyr)
		{
			if (lyr != null)
			{
				ClassOption = lyr.ClassOption;
				LayerOption = lyr.LayerOption;
				WQOption = lyr.WQOption;
				DOCutoff = lyr.DOCutoff;
				TimeOption = lyr.TimeOption;
				TimeLen = lyr.TimeLen;
				StationId = lyr.StationId;
				BlockTimeId = lyr.BlockTimeId;
				ToxicOption = lyr.ToxicOption;
				Level = lyr.Level;
			}
		}

		public LayerOptions(LayerOptions lyr)
		{
			if (lyr != null)
			{
				ClassOption = lyr.ClassOption;
				LayerOption = lyr.LayerOption;
				WQOption = lyr.WQOption;
				DOCutoff = lyr.DOCutoff;
				TimeOption = lyr.TimeOption;
				TimeLen = lyr.TimeLen;
				StationId = lyr.StationId;
				BlockTimeId = lyr.BlockTimeId;
				ToxicOption = lyr.ToxicOption;
				Level = lyr.Level;
			}
		}
	}
}
