namespace EVRALIX
{
    /// <summary>
    /// The check-box column with a check box in its header that sets every row, under the name
    /// the controls use; the column itself is frmViewSeriesOptions.GridViewCheckBoxColumn.
    /// </summary>
    public class GridViewCheckBoxColumn : EVRALIX.EE.frmViewSeriesOptions.GridViewCheckBoxColumn
    {
    }
}
