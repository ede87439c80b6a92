/*
 * Declares two static string fields shared across all instances, null until assigned.
 */
namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        public static string strSeparator;
        public static string strAsterisks;
    }
}
