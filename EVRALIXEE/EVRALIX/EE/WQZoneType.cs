/*
 * Lists zone kinds numbered 0 to 5, with None at zero and each member labeled by a Description
 * matching its name.
 */
using System.ComponentModel;

namespace EVRALIX.EE
{
    public enum WQZoneType
    {
        [Description("None")]
        None = 0,
        [Description("WQZone")]
        WQZone = 1,
        [Description("WQSedZn")]
        WQSedZn = 2,
        [Description("MudZone")]
        MudZone = 3,
        [Description("SandZone")]
        SandZone = 4,
        [Description("PercentMud")]
        PercentMud = 5
    }
}
