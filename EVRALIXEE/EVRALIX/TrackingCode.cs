namespace EVRALIX
{
    /// <summary>The usage-log codes (TrackLogs.InsertCode) of the 2D view's cell report and the layer options.</summary>
    public enum TrackingCode
    {
        Report_2D_Info = 20010,
        Report_2D_Info_DeleteSelectedCells = 20011,
        // The 3D playback of the salinity and shellfish options (frmViewOpt).
        Parms_Playback_3DSalinity_IB0 = 20020,
        Parms_Playback_3DShellfish_IB1 = 20021,
        Parms_Playback_3DShellfish_IB2 = 20022,
        Parms_Playback_3DShellfish_IB3 = 20023,
    }
}
