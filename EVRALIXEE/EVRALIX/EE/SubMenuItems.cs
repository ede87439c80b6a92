/*
 * Enumerates the data categories shown as sub-menu entries, each with display text in a
 * Description attribute and a value that is a whole multiple of 1000.
 */
using System.ComponentModel;

namespace EVRALIX.EE
{
    /// <summary>
    /// Values rise by 1000 in declaration order from 1000 to 22000, so a value divided by 1000
    /// gives the member's position. For example, SALT at 8000 is the eighth entry and Zooplankton
    /// at 22000 is the twenty-second.
    /// </summary>
    public enum SubMenuItems
    {
        [Description("Wind")]
        WIND = 1000,
        [Description("Atmospheric")]
        ATM = 2000,
        [Description("Water Level")]
        WSEL = 3000,
        [Description("Harmonic Tides")]
        HARMONIC = 4000,
        [Description("Flow")]
        FLOW = 5000,
        [Description("Withdrawal/Return")]
        WR = 6000,
        [Description("Structure")]
        STR = 7000,
        [Description("Salinity")]
        SALT = 8000,
        [Description("Temperature")]
        TEMP = 9000,
        [Description("Dye")]
        DYE = 10000,
        [Description("Shellfish")]
        SFL = 11000,
        [Description("Cohesive Sediment")]
        SED = 12000,
        [Description("Non-Cohesive Sediment")]
        SND = 13000,
        [Description("Toxics")]
        TOX = 14000,
        [Description("Water Quality")]
        WQ = 15000,
        [Description("Waves")]
        WAVE = 16000,
        [Description("Lagrangrian Particle Tracking")]
        LPT = 17000,
        [Description("Jet/Plume")]
        JET = 18000,
        [Description("Ice")]
        ICE = 19000,
        [Description("Marine Hydrokinetic Devices")]
        MHK = 20000,
        [Description("Propeller Wash")]
        PropWash = 21000,
        [Description("Zooplankton")]
        Zooplankton = 22000
    }
}
