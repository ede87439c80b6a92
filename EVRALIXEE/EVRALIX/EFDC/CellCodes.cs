namespace EVRALIX.EFDC
{
    /// <summary>
    /// Codes of the cell map: 1 to 4 are the triangular cells (Constants.CellNE to CellNW), 5 the
    /// full quadrilateral cell.
    /// </summary>
    public enum CellCodes
    {
        Q1 = Constants.CellNE,
        Q2 = Constants.CellSE,
        Q3 = Constants.CellSW,
        Q4 = Constants.CellNW,
        QD = Constants.CellQD,
    }

    /// <summary>
    /// The triangular cell codes by the side they face: mirroring the grid east to west swaps North
    /// with South (NE and NW) and East with West (SE and SW).
    /// </summary>
    public enum CellCode
    {
        North = Constants.CellNE,
        East = Constants.CellSE,
        West = Constants.CellSW,
        South = Constants.CellNW,
    }
}
