namespace EVRALIX.EFDC
{
    /// <summary>
    /// Slots of the sediment diagenesis state array (SedimentDiagenesisModule.SD[slot][cell][0]),
    /// the same slots the sediment diagenesis parameters write their initial conditions to. PON,
    /// POP, POC, DFN, DFP and DFC each hold three classes in the slot and the two after it.
    /// </summary>
    public enum SedDiagenesisWQ
    {
        PON = 0,
        POP = 3,
        POC = 6,
        DFN = 9,
        DFP = 12,
        DFC = 15,
        SM1NH4 = 18,
        SM2NH4 = 19,
        SM1NO3 = 20,
        SM2NO3 = 21,
        SM1PO4 = 22,
        SM2PO4 = 23,
        SM1H2S = 24,
        SM2H2S = 25,
        SM1SI = 26,
        SM2SI = 27,
        SMPSI = 28,
        SMBST = 29,
        SMT = 30,
        SMCSOD = 31,
        SMNSOD = 32,
        WQBFNH4 = 33,
        WQBFNO3 = 34,
        WQBFO2 = 35,
        WQBFCOD = 36,
        WQBFPO4D = 37,
        WQBFSAD = 38,
    }
}
