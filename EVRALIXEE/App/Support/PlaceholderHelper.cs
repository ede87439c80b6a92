/*
 * Internal helper holding a static flag that starts false and one empty static method.
 */
namespace App.Support
{
    internal class PlaceholderHelper
    {
        static bool initialized = false;
        internal static void NoOp()
        {
        }
    }
}
