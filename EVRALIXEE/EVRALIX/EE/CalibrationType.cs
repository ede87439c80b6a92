/*
 * Enumerates the calibration kinds, with None at zero and six plot-based kinds numbered 1 to 6,
 * each labeled by a Description attribute.
 */
using System.ComponentModel;

namespace EVRALIX.EE
{
    public enum CalibrationType { [Description("None")] None = 0, [Description("Time Series Calibration")] TSCalib = 1, [Description("Vertical Profile Calibration")] VPCalib = 2, [Description("Correlation Plots Calibration")] CPCalib = 3, [Description("High Frequency Calibration")] HFCalib = 4, [Description("Cruise Plots Calibration")] CRCalib = 5, [Description("Flux Plots Calibration")] FXCalib = 6 }
}
