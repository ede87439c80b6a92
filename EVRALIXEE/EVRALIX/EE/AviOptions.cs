namespace EVRALIX.EE
{
    /// <summary>
    /// The options of an animation export (frmAVIExport, frmWinCapt): the time window in days
    /// after the model's base date, the frame rate, the number of time steps between frames, the
    /// compression flag handed to the AVI writer, and which layers the first InitStart seconds of
    /// the film show (grid, labels, background).
    /// </summary>
    public class AviOptions
    {
        public double StartTime;
        public double EndTime;
        public int FrameRate = 30;
        public int TimeSkip = 1;
        public bool AviCompressed;
        public bool InitShowGrid;
        public bool InitShowLabel;
        public bool InitShowBackground;
        public int InitStart;
    }
}
