/*
 * Enumerates chart kinds, each carrying a Description attribute with its display text.
 */
namespace EVRALIX
{
    using System.ComponentModel;

    /// <summary>
    /// Members take implicit values from zero in declaration order, so reordering them changes
    /// their numbers.
    /// </summary>
    public enum ChartType
    {
        [Description("Time Series")]
        TimeSeries,
        [Description("Vertical Profiles")]
        VerticalProfile,
        [Description("Longitudinal Profiles")]
        LongitudinalProfile,
        [Description("2DV View")]
        View2DV,
        [Description("Cruise Profile")]
        CruiseProfile,
        [Description("Calibration Plot")]
        CalibrationPlot
    }
}
