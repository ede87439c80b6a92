using System.ComponentModel;

namespace EVRALIX
{
    /// <summary>
    /// Members have no explicit values, so they number 0, 1, 2 in order; Averaging is the default,
    /// and reordering changes the stored numbers.
    /// </summary>
    public enum InterpolationMethod
    {
        /// <summary>
        /// Interpolation by averaging
        /// </summary>
        [Description("Averaging")]
        Averaging,
        /// <summary>
        /// Interpolation by Inverse Distance
        /// </summary>
        [Description("Inverse Distance")]
        InverseDistance,
        /// <summary>
        /// Interpolation by Triangulation
        /// </summary>
        [Description("Triangulation")]
        Triangulation
    }
}
