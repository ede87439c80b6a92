/*
 * Delegate type for routines that write a model's header into a string.
 */
namespace EVRALIX.EFDC
{
    public delegate void HeaderFunction(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10);
}
