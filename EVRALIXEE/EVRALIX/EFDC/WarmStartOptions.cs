/*
 * Groups the settings of a warm start in a mutable struct, so assigning it copies every field
 * value.
 */
namespace EVRALIX.EFDC
{
    /// <summary>热启动</summary>
    public struct WarmStartOptions
    {
        public Model Model;
        public string ModelFolder;
        public string ModelTitle;
        public double TimeStart;
        public double TimeDuration;
        public bool IsUpdateBathymetry;
        public bool IsUpdateRestart;
    }
}
