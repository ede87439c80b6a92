namespace EVRALIX.EE
{
    /// <summary>
    /// A computer of the MPI host list (a host file's line "name[:slots] [slots=N] [max_slots=N]
    /// [user=NAME]").
    /// </summary>
    public class Host
    {
        public string Name { get; set; }
        public int Slots { get; set; }
        public int MaxSlots { get; set; }
        public string User { get; set; }
    }

    /// <summary>Names of the model solver's builds.</summary>
    public static class EFDC_Constants
    {
        /// <summary>The start of the name of a solver build for cloud runs.</summary>
        public const string EFDC10CloudVersion = "EFDC10_Cloud_";
    }
}
