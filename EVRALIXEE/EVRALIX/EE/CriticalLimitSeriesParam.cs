/*
 * Lists the quantities a critical-limit series can use, as int values 0 to 7, with NotUsed at zero
 * and a Description label on every member.
 */
using System.ComponentModel;

namespace EVRALIX.EE
{
    public enum CriticalLimitSeriesParam : int
    {
        [Description("Not Used")]
        NotUsed = 0,

        [Description("Channel Index")]
        ChannelIndex = 1,

        [Description("Bottom Elevation")]
        BottomElevation = 2,

        [Description("Water Depth")]
        WaterDepth = 3,

        [Description("Bed Shear")]
        BedShear = 4,

        [Description("Fraction of Light")]
        FractionOfLight = 5,

        [Description("Velocity")]
        Velocity = 6,

        [Description("TSS")]
        TSS = 7,
    }
}
