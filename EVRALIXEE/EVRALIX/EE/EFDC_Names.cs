using System.IO;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The model's result files as the output check appends them to a model folder: the name that
    /// the result readers look for (EE_ prefix, .OUT extension) after a separator.
    /// </summary>
    public static class EFDC_Names
    {
        public static readonly string OutputWSFilename = Name(Constants.FILE_WS);
        public static readonly string OutputVelFilename = Name(Constants.FILE_VEL);
        public static readonly string OutputWCFilename = Name(Constants.FILE_WC);
        public static readonly string OutputSDFilename = Name(Constants.FILE_SD);
        public static readonly string OutputWQFilename = Name(Constants.FILE_WQ);

        private static string Name(string kind)
        {
            return Path.DirectorySeparatorChar + Constants.FILE_PRO_PREFIX + kind + Constants.FILE_RES_EXT;
        }
    }
}
