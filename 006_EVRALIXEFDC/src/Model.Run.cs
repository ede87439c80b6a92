namespace EVRALIX.EFDC
{
    public partial class Model
    {
        /// <summary>The model's settings file in its folder, the one the main window's save writes.</summary>
        public string ConfigurationFileName = "EE.cfg";
    }
}
