using System;
using System.Runtime.InteropServices;

namespace ScientificData
{
    // The NetCDF wrapper's companion types, with the values of the library's netcdf.h.

    /// <summary>External data types (nc_type).</summary>
    public enum NcType
    {
        NC_BYTE = 1,
        NC_CHAR = 2,
        NC_SHORT = 3,
        NC_INT = 4,
        NC_FLOAT = 5,
        NC_DOUBLE = 6,
        NC_UBYTE = 7,
        NC_USHORT = 8,
        NC_UINT = 9,
        NC_INT64 = 10,
        NC_UINT64 = 11,
        NC_STRING = 12
    }

    /// <summary>Flags of nc_create and nc_open.</summary>
    [Flags]
    public enum CreateMode
    {
        NC_NETCDF4 = 0x1000
    }

    public static class NCConstants
    {
        /// <summary>Length of the unlimited dimension.</summary>
        public const long NC_UNLIMITED = 0;
    }

    public enum NcError
    {
        NC_NOERR = 0
    }

    public static class NetCDFErrors
    {
        public const int NC_NOERR = 0;
    }

    /// <summary>A library error code, with the library's text for it.</summary>
    public class NetCdfErrorException : Exception
    {
        [DllImport("netcdf.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr nc_strerror(int ncerr);

        public NetCdfErrorException(int errorCode)
            : base(Marshal.PtrToStringAnsi(nc_strerror(errorCode)))
        {
        }
    }

    /// <summary>A variable: its values' .NET type.</summary>
    public class NcVar
    {
        public Type Type { get; set; }
    }
}
