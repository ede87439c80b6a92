namespace EVRALIX.EFDC
{
    /// <summary>
    /// Numbers of the program's dialogs; a dialog takes its icon from "icons/NUMBER.ico" beside the
    /// program when that file exists.
    /// </summary>
    public enum DIALOGS
    {
        PLOT_2DPROFILES
    }
}
