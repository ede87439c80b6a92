/*
 * Declares seven date-time tick units, ordered from year down to second, each tagged with a
 * Description attribute whose text matches its member name.
 */
using EVRALIX;

namespace EVRALIX
{
    /// <summary>
    /// Datetimetick definitions
    /// </summary>
    public enum DateTickType { [System.ComponentModel.Description("YearTick")] YearTick,[System.ComponentModel.Description("MonthTick")] MonthTick,
        /// <summary>
        /// Week sits between month and day, though it is not a calendar subdivision of month.
        /// </summary>
        [System.ComponentModel.Description("WeekTick")] WeekTick, [System.ComponentModel.Description("DayTick")] DayTick, [System.ComponentModel.Description("HourTick")] HourTick, [System.ComponentModel.Description("MinTick")] MinTick,
        [System.ComponentModel.Description("SecondTick")] SecondTick };
}
