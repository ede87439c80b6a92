using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>Zone files of the water column water quality model.</summary>
    public static class InputWQ3DWC_Zone
    {
        public const string JSON_ZN_KINETICWQ_INFILE = "wq_kin_zn.json", JSON_ZN_ALGAE_INFILE = "wqalgmp.inp";
        public const string JSON_ZN_SETTLING_INFILE = "wq_stl_zn.inp", ZN_PHAEOPHYTIN_INFILE = "wq_phaeo_zn.inp";
    }

    /// <summary>The phytoplankton parameter file (written by PhytoplanktonModule.WriteToFiles).</summary>
    public static class InputPhyto
    {
        public const string TITLE_INFILE = "PHYTOPLANKTON_AND_SEDIMENT_DIAGENESIS";
    }

    /// <summary>The program's name as the file headers give it.</summary>
    public static class Installer
    {
        public const string INSTALLERNAME = "EVRALIX";
    }

    /// <summary>Result files read by the modules.</summary>
    public static class EE_Types
    {
        public const string SD_TSR_FILE = Constants.FILE_PRO_PREFIX + Constants.FILE_SD + Constants.FILE_RES_EXT;
    }

    public static class LoadSaveModule
    {
        public const string encodingASCII = "us-ascii";
    }

    public static class EFDCInputFile
    {
        public const string FilenameExtensionJSON = ".json";
    }

    public static class Common
    {
        /// <summary>Opens a file for reading while others may keep it open; a missing file throws.</summary>
        public static StreamReader GetFileReader(string fileName)
        {
            return new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        }
    }

    /// <summary>Neighbour counts of the quadrant search of Interpolation2D.Interpolate_XYZ_Field.</summary>
    public static class SearchMethods
    {
        /// <summary>The closest samples only (the search takes at least two a quadrant).</summary>
        public const int Closest = 1;
    }
}

namespace EVRALIX.EFDC.DSIC.Resources
{
    /// <summary>Message texts of the series readers: each key stands as its own placeholder.</summary>
    public static class Messages
    {
        public const string IgnoreTheLine = "IgnoreTheLine: {0}", TheNumberOfDataColumnsIs = "TheNumberOfDataColumnsIs: {0}", FileDoesNotExist = "FileDoesNotExist: {0}";
    }
}
