namespace EVRALIX.EE
{
    /// <summary>
    /// The section names under which the settings files of frmSaveLoadSettings keep each kind of
    /// view or plot; the writer and the reader of a kind use the same name.
    /// </summary>
    public static class FromCheckToLoadType
    {
        public const string ViewPlan = "ViewPlan";
        public const string ViewPlanVRS = "ViewPlanVRS";
        public const string View3DVRS = "View3DVRS";
        public const string LongitudinalProfile = "LongitudinalProfile";
        public const string TSPlot = "TSPlot";
        public const string CalibVP = "CalibVP";
    }
}
