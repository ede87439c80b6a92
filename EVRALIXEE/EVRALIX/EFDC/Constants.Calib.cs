namespace EVRALIX.EFDC
{
    /// <summary>
    /// The constants only 007's calibration forms read: the high-frequency calibration
    /// dialog's layout file, settings sections and keys (the ones its writer writes and its reader
    /// reads), axis labels, file filters and messages.
    /// </summary>
    public static partial class Constants
    {
        public const string FileDialogLayout = "EE_HFLayout.ini";
        public const string FileOpenLayoutFilter = "Layout files (*.ini)|*.ini|All files (*.*)|*.*";
        public const string FileSettingsChartSave = "HF";
        public const string FileSettingsPrefix = "SEGMENT";
        public const string FileIsNewKey = "IsNew";
        public const string FileGroupKey = "Group";
        public const string FileGroupCountKey = "NumGroup";
        public const string SectionFormat = "[{0}]";
        public const string modelIsLoadKey = "RunID={0}";
        public const string modelFolderKey = "WorkFolder={0}";
        public const string LabelTime2 = "Time";
        public const string Label_Days = "days";
        public const string EE_RecordNMatch = "The number of records does not match.";
        public const string EE_ListofFilesforOpen = "EE Calibration File|*.cls|EE Compatible File|*.eef|All files(*.*)|*.*";
        public const string EE_ListofFilesforSave = EE_ListofFilesforOpen;
        /// <summary>The flux calibration dialog's layout keys: shown flag, group count, group i.</summary>
        public const string ini_ts_Cal_isShow = "IsShow";
        public const string str_MultGrps = "NumGroup";
        public const string str_StlGrp = "Group_{0}";
        public const string str_QuesMultGrp = "Do you want to apply the changes to all stations?";
    }
}
