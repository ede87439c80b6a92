namespace EVRALIX.EFDC
{
    /// <summary>
    /// Files for Export
    /// </summary>
    public enum SWANExportType
    {
        /// <summary>
        /// Master Input
        /// </summary>
        [System.ComponentModel.Description("Master Input")]
        SWN,

        /// <summary>
        /// Computation Grid
        /// </summary>
        [System.ComponentModel.Description("Computation Grid")]
        CGrid,

        /// <summary>
        /// Bottom Topography
        /// </summary>
        [System.ComponentModel.Description("Bottom Topography")]
        BotEle,

        /// <summary>
        /// Time Varying Forcings
        /// </summary>
        [System.ComponentModel.Description("Time Varying Forcings")]
        Time,

        /// <summary>
        /// Wind Forcings
        /// </summary>
        [System.ComponentModel.Description("Wind Forcings")]
        Wind,

        /// <summary>
        /// Open Boundary Conditions
        /// </summary>
        [System.ComponentModel.Description("Open Boundary Conditions")]
        Bcs,

        /// <summary>
        /// Water Surface Elevation
        /// </summary>
        [System.ComponentModel.Description("Water Surface Elevation")]
        WS,

        /// <summary>
        /// Flow Velocities
        /// </summary>
        [System.ComponentModel.Description("Flow Velocities")]
        Flow,

        /// <summary>
        /// Output Locations
        /// </summary>
        [System.ComponentModel.Description("Output Locations")]
        Locations,

    /// <summary>
    /// Vegetation Data
    /// </summary>
    [System.ComponentModel.Description("vegetation")]
        VEG

    }
}
