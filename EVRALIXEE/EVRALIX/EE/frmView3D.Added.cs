namespace EVRALIX.EE
{
    public partial class frmView3D
    {
        /// <summary>
        /// Loads a saved 3D layout (the name the layout and calibration callers use for ReadIniFile);
        /// true when it was read.
        /// </summary>
        public bool LoadIniFile(IniFile fi, string section, bool isLocation = true, bool isShow = true)
        {
            ReadIniFile(fi, section, isLocation, isShow);
            return true;
        }
    }
}
