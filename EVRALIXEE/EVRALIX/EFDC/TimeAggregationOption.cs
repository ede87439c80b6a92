using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Time-Aggregation Option
    /// </summary>
    public enum TimeAggregationOption
    {
        /// <summary>
        /// Show Instantaneous Value
        /// </summary>
        [Description("None")]
        None,

        /// <summary>
        /// Show Average Value over Aggregation Time Period
        /// </summary>
        [Description("Average")]
        Average,

        /// <summary>
        /// Sum over Aggregation Time Period
        /// </summary>
        [Description("Cumulative")]
        Cumulative,

        /// <summary>
        /// Minimum Value over Aggregation Time Period
        /// </summary>
        [Description("Minimum")]
        Minimum,

        /// <summary>
        /// Maximum Value over Aggregation Time Period
        /// </summary>
        [Description("Maximum")]
        Maximum,

        /// <summary>
        /// Integrated Value over Aggregation Time Period
        /// </summary>
        [Description("Time Integration")]
        Integration
    }
}
