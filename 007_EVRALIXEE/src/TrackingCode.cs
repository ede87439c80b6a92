namespace EVRALIX
{
    /// <summary>The usage-log codes (TrackLogs.InsertCode) of the 2D view's cell report.</summary>
    public enum TrackingCode
    {
        Report_2D_Info = 20010,
        Report_2D_Info_DeleteSelectedCells = 20011,
    }
}
