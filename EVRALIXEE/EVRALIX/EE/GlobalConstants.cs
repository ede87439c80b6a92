namespace EVRALIX.EE
{
    /// <summary>Names the main window uses when it opens a model.</summary>
    public static class GlobalConstants
    {
        /// <summary>The folder made inside a model's folder for the program's own working files.</summary>
        public const string WorkingFolder = "Working";

        public static string AppNameLong { get { return System.Windows.Forms.Application.ProductName; } }
    }
}
