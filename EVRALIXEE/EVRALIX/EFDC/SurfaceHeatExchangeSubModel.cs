namespace EVRALIX.EFDC
{
    /// <summary>
    /// Indication whether to simulate heat exchange at the water's surface. If COMPATIBILITY MODE is not SSTC=1, the surface option 6 or higher will require the additional Windshelter parameter.
    /// </summary>
    public enum SurfaceHeatExchangeSubModel
    {
        /// <summary>
        /// No heat exchange
        /// No Atmospheric Linkage
        /// </summary>
        [System.ComponentModel.Description("No Atmospheric Linkage")]
        NoAtmosphericLinkage,

        /// <summary>
        /// Original heat exchange with air temperature
        /// </summary>
        [System.ComponentModel.Description("Full Heat Balance  (Legacy)")]
        FullHeatBalanceLegacy,

        /// <summary>
        /// Exchange heat via equilibrium temperature data (.ETS)
        /// </summary>
        [System.ComponentModel.Description("External Equilibrium Temperature")]
        ExternalEquilibriumTemperature,

        /// <summary>
        /// Exchange heat using a constant temperature exchange rateof 0.00013 C/s
        /// </summary>
        [System.ComponentModel.Description("Constant Equilibrium Temp Coeff")]
        ConstantEquilibriumTempCoeff,


        /// <summary>
        /// Use the CE-QUAL-W2 formulation to calculate the temperature exchange rate
        /// Equilibrium Temp (CE-QUAL-W2 Method)
        /// </summary>
        [System.ComponentModel.Description("Equilibrium Temp (CE-QUAL-W2 Method)")]
        EquilibriumTempCEQUALW2Method,


        /// <summary>
        /// Full Heat Balance (Predicts surface temperature)
        /// Full Heat Balance with Variable Extinction Coeff
        /// </summary>
        [System.ComponentModel.Description("Full Heat Balance with Variable Extinction Coeff")]
        FullHeatBalanceWithVariableExtinctionCoeff
    }
}
