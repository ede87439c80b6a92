using System.ComponentModel;

namespace EVRALIX
{
    /// <summary>
    /// The titles of a chart's time axis: Julian is shown while the axis shows dates, Scientific
    /// while it shows the plain day numbers.
    /// </summary>
    public enum DateTimeLabel
    {
        [Description("Julian Date")]
        Julian,
        [Description("Time (days)")]
        Scientific
    }
}
