namespace EVRALIX.EE
{
    /// <summary>
    /// The habitat form's parameter list entries (frmHabitat.VariableSelection _SetUI). The model's own quantities
    /// (salinity, temperature) carry the descriptions the form's parameter mapping (UpdateParams)
    /// looks for.
    /// </summary>
    internal static class CHeader
    {
        public const string _DEPTH = "Depth", _VELOCITY = "Velocity", _SALINITY = "Salinity", _TEMPERATURE = "Temperature";
        public const string _WQ_WC = "Water Column WQ", _SEDERO = "Sediment Erosion";
        public const string _SAL = "Average Salinity", _TEM = "Average Temperature", _DYE = "Dye", _TOX = "Toxics", _SED = "Suspended Sediment";
    }

    /// <summary>The folder under the model folder that holds the habitat settings files (as frmHabitat.CriteriaFiles saves them).</summary>
    internal static class EEConstant
    {
        public const string EEFolderHSI = "habitat";
    }
}
