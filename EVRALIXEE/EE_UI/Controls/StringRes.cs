namespace EE_UI.Controls
{
    /// <summary>
    /// The main window's text table, missing from this code base: each text gives its own key as
    /// the placeholder, as the program's other missing resource texts do.
    /// </summary>
    public static class StringRes
    {
        public static string CloseExisting { get { return "CloseExisting"; } }
        public static string Layout { get { return "Layout"; } }
        public static string frmMain_frmGrid { get { return "frmMain_frmGrid"; } }
        public static string frmMain_TimeSpan { get { return "frmMain_TimeSpan"; } }
        public static string frmMain_TimeSpan_Units { get { return "frmMain_TimeSpan_Units"; } }
        public static string frmMain_NumLayers { get { return "frmMain_NumLayers"; } }
    }
}
