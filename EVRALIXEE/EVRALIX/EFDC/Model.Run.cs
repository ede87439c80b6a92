namespace EVRALIX.EFDC
{
    public partial class Model
    {
        /// <summary>The model's settings file in its folder, the one the main window's save writes
        /// and its open reads: the name the warm start writes it under (007 frmCreateWarmStart).</summary>
        public string ConfigurationFileName = "e2k.cfg";
    }
}
