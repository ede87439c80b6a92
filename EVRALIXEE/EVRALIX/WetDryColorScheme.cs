using System.Drawing;

namespace EVRALIX
{
    /// <summary>A ramp for wet and dry cells: 0 (wet) is blue, 1 (dry) is tan.</summary>
    public class WetDryColorScheme : ColorRamp
    {
        public WetDryColorScheme() : base(9002, "Wet/Dry", new[] { Color.RoyalBlue, Color.Tan }, new[] { 0f, 1f })
        {
        }
    }
}
