namespace EVRALIX.EFDC
{
    /// <summary>The constants only the wave forms (007 frmWaves, frmWaveBcSWAN) read.</summary>
    public static partial class Constants
    {
        /// <summary>
        /// The model's names of the SWAN results frmWaves copies into the model folder, as the wave
        /// reader (Model.LoadWaves) opens them: the times, the group output, the points and the table.
        /// </summary>
        public const string SWAN_WAVEFILE_TIM = "wave_times.inp", SWAN_WAVEFILE_OUT = "swan_group.inp";
        public const string SWAN_WAVEFILE_TAB = "swan_loc.inp", SWAN_WAVEFILE_TABFLDS = "swan_table.inp";

        /// <summary>A boundary point's spectrum file name that stands for no file (upper case).</summary>
        public const string NOFILE = "NOFILE";
    }
}
