/*
 * Declares two event delegate shapes, one for a source object and one for a column checkbox state,
 * plus an int-backed enum of frame kinds.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace EVRALIX
{
    public delegate void EvralixEventHandler(object source);
    public delegate void CheckBoxClickedHandler(int columnIndex, bool state);

    /// <summary>
    /// Identifier for frame types
    /// </summary>
    public enum FrameType : int
    {
        /// <summary>
        /// Zero, so a FrameType field left unassigned reads as Undefined.
        /// </summary>
        Undefined = 0,
        TimeSeries = 1,
        WindVector = 2,
        FlowVector = 3,
        ATM = 4,
        Harmonics = 5,
        OpenBCTS = 6,
    }
}
