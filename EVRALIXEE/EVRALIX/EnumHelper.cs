using System;

namespace EVRALIX
{
    /// <summary>The text shown for an enum value: its Description attribute, else its name.</summary>
    public static class EnumHelper
    {
        public static string GetDescription(Enum value)
        {
            return Utilities.GetDescription(value);
        }

        public static string GetEnumDescription(Enum value)
        {
            return Utilities.GetDescription(value);
        }
    }

    /// <summary>Which resolution of a monitor is asked for (the values of the system's monitor DPI kinds).</summary>
    public enum DpiType
    {
        Effective = 0,
        Angular = 1,
        Raw = 2,
        Default = Effective
    }
}
