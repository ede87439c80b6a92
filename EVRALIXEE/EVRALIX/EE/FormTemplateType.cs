/*
 * Names four form template kinds, numbered 0 to 3 in declaration order.
 */
namespace EVRALIX.EE
{
    public enum FormTemplateType
    {
        ImportDataLayer,
        SmoothSeries,
        TotalFlow,
        RoundingOptionForBreakpoint
    }
}
