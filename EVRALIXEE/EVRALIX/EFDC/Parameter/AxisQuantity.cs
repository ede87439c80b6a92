namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// A quantity the plots put on an axis that is no model result: a vertical profile's layer
    /// (Segment), a longitudinal profile's river mile (Rmile), a boundary series' time function and
    /// its values (TimeFunction, Y). Named by its description, dimensionless, and in no view's list.
    /// </summary>
    public class AxisQuantity : Parameter
    {
        public AxisQuantity(Model model, Parameters id) : base(model, id)
        {
            Name = Desc = Abbr = Utilities.GetDescription(id);
            ViewOpt = 0;
        }
    }
}
