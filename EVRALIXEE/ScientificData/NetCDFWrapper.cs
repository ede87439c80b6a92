using System;
using System.Runtime.InteropServices;
using System.Text;
 
namespace ScientificData
{
    #pragma warning disable 0067
 
    /// <summary> Main wrapper for Network Common Data Form (NetCDF) DLL. </summary>
    /// <remarks>
    /// This class is a wrapper for Unidata Network Common Data Form (NetCDF) 
    /// DLL functions. 
    /// </remarks>
    public class NetCDFWrapper
    {
        public NetCDFWrapper() { }
 
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_libvers();
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_open(string path, int mode, out int ncidp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_create(string path, int cmode, out int ncidp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_close(int ncid);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_sync(int ncid);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_enddef(int ncid);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_redef(int ncid);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq(int ncid, out int ndims, out int nvars, out int ngatts, out int unlimdimid);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_ndims(int ncid, out int ndims);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_nvars(int ncid, out int nvars);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_vardimid(int ncid, int varid, [Out] int[] dimids);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_var_fill(int ncid, int varid, out int no_fill, out object fill_value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_natts(int ncid, out int ngatts);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_unlimdim(int ncid, out int unlimdimid);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_format(int ncid, out int formatp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_var(int ncid, int varid, StringBuilder name, out NcType xtypep, out int ndimsp,
            int[] dimidsp, out int nattsp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_varids(int ncid, out int nvars, int[] varids);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_vartype(int ncid, int varid, out NcType xtypep);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_varnatts(int ncid, int varid, out int nattsp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_varid(int ncid, string name, out int varidp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_varname(int ncid, int varid, StringBuilder name);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_varndims(int ncid, int varid, out int ndimsp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_attname(int ncid, int varid, int attnum, StringBuilder name);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_atttype(int ncid, int varid, string name, out NcType xtypep);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_att(int ncid, int varid, string name, out NcType xtypep, out IntPtr lenp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_text(int ncid, int varid, string name, IntPtr result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_string(int ncid, int varid, string name, IntPtr[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_schar(int ncid, int varid, string name, sbyte[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_uchar(int ncid, int varid, string name, byte[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_short(int ncid, int varid, string name, short[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_ushort(int ncid, int varid, string name, ushort[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_int(int ncid, int varid, string name, int[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_uint(int ncid, int varid, string name, uint[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_longlong(int ncid, int varid, string name, long[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_ulonglong(int ncid, int varid, string name, ulong[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_float(int ncid, int varid, string name, float[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_att_double(int ncid, int varid, string name, double[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_del_att(int ncid, int varid, string name);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_text(int ncid, int varid, string name, IntPtr len, IntPtr value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_string(int ncid, int varid, string name, IntPtr len, string[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_double(int ncid, int varid, string name, NcType type, IntPtr len, double[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_int(int ncid, int varid, string name, NcType type, IntPtr len, int[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_short(int ncid, int varid, string name, NcType type, IntPtr len, short[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_longlong(int ncid, int varid, string name, NcType type, IntPtr len, long[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_ushort(int ncid, int varid, string name, NcType type, IntPtr len, ushort[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_uint(int ncid, int varid, string name, NcType type, IntPtr len, uint[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_float(int ncid, int varid, string name, NcType type, IntPtr len, float[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_ulonglong(int ncid, int varid, string name, NcType type, IntPtr len, ulong[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_schar(int ncid, int varid, string name, NcType type, IntPtr len, sbyte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_att_ubyte(int ncid, int varid, string name, NcType type, IntPtr len, byte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int nc_def_dim(int ncid, string name, IntPtr len, out int dimidp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_dim(int ncid, int dimid, StringBuilder name, out IntPtr lenp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_dimname(int ncid, int dimid, StringBuilder name);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_dimid(int ncid, string name, out int dimidp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_inq_dimlen(int ncid, int dimid, out IntPtr lenp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int nc_def_var(int ncid, string name, NcType xtype, int ndims, int[] dimids, out int varidp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_def_var_deflate(int ncid, int varid, int shuffle, int deflate, int deflate_level);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_def_var_chunking(int ncid, int varid, int storage, IntPtr[] chunksizesp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int nc_put_var_float(int ncid, int varid, float[] fp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_double(int ncid, int varid, IntPtr[] start, IntPtr[] count, double[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vars_double(int ncid, int varid, [In] [Out] int[] start, [In] [Out] int[] count, [In] [Out] int[] stride, [In] [Out] double[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int nc_put_vara_float(int ncid, int varid, IntPtr[] start, IntPtr[] count, float[] fp);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vars_float(int ncid, int varid, [In] [Out] int[] start, [In] [Out] int[] count, [In] [Out] int[] stride, [In] [Out] float[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_short(int ncid, int varid, IntPtr[] start, IntPtr[] count, short[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_ushort(int ncid, int varid, IntPtr[] start, IntPtr[] count, ushort[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_int(int ncid, int varid, IntPtr[] start, IntPtr[] count, int[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vars_int(int ncid, int varid, [In] [Out] int[] start, [In] [Out] int[] count, [In] [Out] int[] stride, [In] [Out] int[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_uint(int ncid, int varid, IntPtr[] start, IntPtr[] count, uint[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_longlong(int ncid, int varid, IntPtr[] start, IntPtr[] count, long[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_ulonglong(int ncid, int varid, IntPtr[] start, IntPtr[] count, ulong[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_ubyte(int ncid, int varid, IntPtr[] start, IntPtr[] count, byte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_schar(int ncid, int varid, IntPtr[] start, IntPtr[] count, sbyte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vara_string(int ncid, int varid, IntPtr[] start, IntPtr[] count, string[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_put_vars_text(int ncid, int varid, [In] [Out] int[] start, [In] [Out] int[] count, [In] [Out] int[] stride, string value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_var_text(int ncid, int varid, byte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_var_schar(int ncid, int varid, sbyte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_var_short(int ncid, int varid, short[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_var_int(int ncid, int varid, int[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_var_long(int ncid, int varid, long[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_var_float(int ncid, int varid, float[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_var_double(int ncid, int varid, double[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_text(int ncid, int varid, IntPtr[] start, IntPtr[] count, sbyte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_schar(int ncid, int varid, IntPtr[] start, IntPtr[] count, sbyte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_short(int ncid, int varid, IntPtr[] start, IntPtr[] count, short[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_ushort(int ncid, int varid, IntPtr[] start, IntPtr[] count, ushort[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_ubyte(int ncid, int varid, IntPtr[] start, IntPtr[] count, byte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_longlong(int ncid, int varid, IntPtr[] start, IntPtr[] count, long[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_ulonglong(int ncid, int varid, IntPtr[] start, IntPtr[] count, ulong[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_int(int ncid, int varid, IntPtr[] start, IntPtr[] count, int[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_uint(int ncid, int varid, IntPtr[] start, IntPtr[] count, uint[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_float(int ncid, int varid, IntPtr[] start, IntPtr[] count, float[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_double(int ncid, int varid, IntPtr[] start, IntPtr[] count, double[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vara_string(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_text(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, sbyte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_schar(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, sbyte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_short(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, short[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_ushort(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, ushort[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_ubyte(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, byte[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_longlong(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, long[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_ulonglong(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, ulong[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_int(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, int[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_uint(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, uint[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_float(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, float[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_double(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, double[] value);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_get_vars_string(int ncid, int varid, IntPtr[] start, IntPtr[] count, IntPtr[] stride, IntPtr[] result);
        [DllImport(NETCDF_DLL, CallingConvention = CallingConvention.Cdecl)]
        private static extern int nc_free_string(IntPtr len, IntPtr[] data);
 
        /// <summary> Path to NetCDF DLL. </summary>
        public const string NETCDF_DLL = "netcdf.dll";
 
        // Unlimited dimension.
        public const int NC_UNLIMITED = 0;
 
        // Global  (file) level.
        public const int NC_GLOBAL = -1;
 
        /// <summary>
        /// Maps a library data type to the .NET type used to hold its values. NC_CHAR maps to SByte
        /// like NC_BYTE, so the two cannot be told apart from the result alone.
        /// </summary>
        public static Type GetCLRType(NcType ncType)
        {
            switch (ncType)
            {
                case NcType.NC_BYTE:
                    return typeof(System.SByte);
                case NcType.NC_UBYTE:
                    return typeof(System.Byte);
                case NcType.NC_CHAR:
                    return typeof(System.SByte);
                case NcType.NC_SHORT:
                    return typeof(System.Int16);
                case NcType.NC_USHORT:
                    return typeof(System.UInt16);
                case NcType.NC_INT:
                    return typeof(System.Int32);
                case NcType.NC_INT64:
                    return typeof(System.Int64);
                case NcType.NC_UINT:
                    return typeof(System.UInt32);
                case NcType.NC_UINT64:
                    return typeof(System.UInt64);
                case NcType.NC_FLOAT:
                    return typeof(System.Single);
                case NcType.NC_DOUBLE:
                    return typeof(System.Double);
                case NcType.NC_STRING:
                    return typeof(System.String);
            }
 
            // Reached for any library type not listed above, such as compound or user-defined
            // types.
            throw new ApplicationException("NetCDFError.NC_ECLASS");
        }
 
        /// <summary>
        /// Provides mapping between .Net Types and NetCDF data types
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static NcType GetNcType(Type type)
        {
            // Please see the following link for type equality comparisons.
            //"http://msdn.microsoft.com/en-us/library/ms366789.aspx"
 
            TypeCode typeCode = Type.GetTypeCode(type);
 
            switch (typeCode)
            {
                case System.TypeCode.Double:
                    return NcType.NC_DOUBLE;
                case System.TypeCode.Single:
                    return NcType.NC_FLOAT;
                case System.TypeCode.Int64:
                    return NcType.NC_INT64;
                case System.TypeCode.UInt64:
                    return NcType.NC_UINT64;
                case System.TypeCode.Int32:
                    return NcType.NC_INT;
                case System.TypeCode.UInt32:
                    return NcType.NC_UINT;
                case System.TypeCode.Int16:
                    return NcType.NC_SHORT;
                case System.TypeCode.UInt16:
                    return NcType.NC_USHORT;
                case System.TypeCode.Byte:
                    return NcType.NC_UBYTE;
                case System.TypeCode.SByte:
                    return NcType.NC_BYTE;
                case System.TypeCode.String:
                    return NcType.NC_STRING;
                case System.TypeCode.DateTime:
                    return NcType.NC_DOUBLE;
                case System.TypeCode.Boolean:
                    return NcType.NC_UBYTE;
                default:
                    // Decimal, Char, Object and other type codes have no mapping and throw here. A
                    // null type gives TypeCode.Empty and also lands here.
                    throw new System.NotSupportedException("NC_ECLASS");
            }
        }
 
        /// <summary> Open NetCDF file. </summary>
        /// <remarks>
        /// This function opens a netCDF dataset for access. 
        /// netcdf.h: int nc_open(const char *path, int mode, int *ncidp) 
        /// </remarks>
        /// <param name="fileName"> Path to file. </param>
        /// <param name="mode"> Including NC_WRITE to allow data modification.
        /// Use binary OR to combine with other File Create Mode flags.
        /// </param>
        // <returns> NetCDF Id identifying the opened dataset if successful;
        // otherwise, throws an exception. </returns>
        public static int Open(string fileName, CreateMode mode)
        {
            int result;
            // Unlike Create, failure here is thrown to the caller rather than swallowed.
            int errorCode = nc_open(fileName, (int)mode, out result);
 
            if (errorCode != NetCDFErrors.NC_NOERR)
            {
                throw new NetCdfErrorException(errorCode);
            }
 
            return result;
        }
 
        /// <summary> Create NetCDF file. </summary>
        /// <remarks>
        /// This function creates a new netCDF dataset. It will not overwrite
        /// an existing netCDF dataset, unless NC_CLOBBER is specified in cmode. 
        /// It will, however, return an error if the size of the metadata for a 
        /// netCDF file exceeds the size specified by MAX_NC_FILE_METADATA. Thus,
        /// for example, if you specify a large number of dimensions or global
        /// attributes, when creating a new netCDF file, then 
        /// nc_create_ignore_extended_metadata_limits_until_enddef() should be
        /// used instead of nc_create() to create the netCDF file, allowing
        /// an unlimited amount of metadata to be defined in define mode before the 
        /// call to nc_enddef() which writes the metadata.
        /// netcdf.h: int nc_create(const char *path, int cmode, int *ncidp) 
        /// </remarks>
        /// <param name="fileName"> Path to file. </param>
        /// <param name="mode"> This parameter has no effect for netCDF-3.
        /// If fileName already exists in the OS filesystem, then the default
        /// behavior of this function is to return the NCEXIST error, rather
        /// than overwriting it and returning the netCDF ID of the new file.
        /// The default behavior of this function can simply be overridden by
        /// calling nc_set_default_format() at the start of the code,
        /// specifying an output format NC_FORMAT_64BIT_OFFSET, 
        /// NC_FORMAT_64BIT_DATA or NC_FORMAT_NETCDF4, which will then
        /// cause any existing OS files to be overwritten if a mode value of NC_CLOBBER
        /// is used.
        /// </param>
        /// <returns> NetCDF Id identifying the opened dataset if successful;
        /// otherwise, throws an exception. </returns>
        public static int Create(string fileName, CreateMode mode)
        {
            // Stays -1 when creation fails, because the exception thrown below is caught and
            // discarded; callers must check for a negative id instead of expecting an exception.
            int result = -1;
            try
            {
                // The library writes the out value only on success, so on failure result keeps -1
                // here as well.
                int errorCode = nc_create(fileName, (int)mode, out result);
 
                if (errorCode != NetCDFErrors.NC_NOERR)
                {
                    throw new NetCdfErrorException(errorCode);
                }
            }
            catch (Exception)
            {
            }
 
            return result;
        }
 
        /// <summary> Close NetCDF dataset. </summary>
        /// <remarks>
        /// This function closes an open netCDF dataset. 
        /// netcdf.h: int nc_close(int ncid) 
        /// </remarks>
        /// <param name="ncid"> The ID of the netCDF file to close.</param>
        /// <returns> NC_NOERR if successful; otherwise, throws an exception. </returns>
        public static int Close(int ncid)
        {
            // A negative id, such as the -1 returned by a failed Create, is treated as never
            // opened and skipped without calling the library.
            if (ncid < 0)
            {
                // The file was not previously opened.
                return 0;
            }
 
            int errorCode = nc_close(ncid);
 
            if (errorCode != NetCDFErrors.NC_NOERR)
            {
                throw new NetCdfErrorException(errorCode);
            }
 
            return errorCode;
        }
 
        /// <summary> Set NetCDF write mode from Redefine to EndDefine. </summary>
        /// <remarks>
        /// This function sets end definition mode.  
        /// netcdf.h: int nc_enddef(int ncid)
        /// </remarks>
        /// <param name="ncid"> The ID of the netCDF file that is currently in Redefine mode.</param>
        /// <returns> NC_NOERR if successful; otherwise, throws an exception. </returns>
        public static int EndDef(int ncid)
        {
            int errorCode = nc_enddef(ncid);
 
            if (errorCode != NetCDFErrors.NC_NOERR)
            {
                throw new NetCdfErrorException(errorCode);
            }
 
            return errorCode;
        }
 
        /// <summary> Set NetCDF write mode from EndDefine to Redefine. </summary>
        /// <remarks>
        /// This function sets definition mode. The function nc_redef puts
        /// an open netCDF dataset into define mode, so dimensions, variables, etc.
        /// can be added or renamed. Attributes can be added, deleted or renamed.
        /// netcdf.h: int nc_redef(int ncid)
        /// </remarks>
        /// <param name="ncid"> NetCDF ID. </param>
        /// <returns> NC_NOERR if successful; otherwise, throws an exception. </returns>
        public static int ReDef(int ncid)
        {
            int errorCode = nc_redef(ncid);
 
            if (errorCode != NetCDFErrors.NC_NOERR)
            {
                throw new NetCdfErrorException(errorCode);
            }
 
            return errorCode;
        }
 
        /// <summary> Get NetCDF Granule information. </summary>
        /// <remarks>
        /// This function will return the ID of the unlimited dimension,
        /// as was specified when the netCDF dataset was created. If no unlimited 
        /// dimension was specified when the netCDF dataset was created, then 
        /// unlimdimidp will have the value -1. 
        /// netcdf.h: int nc_inq(int ncid, int *ndimsp, int *nvarsp, int * ngattsp, int *unlimdimidp)
        /// </remarks>
        /// <param name="ndims"> Number of dimensions defined.</param>
        /// <param name="nvars"> Number of variables defined.</param>
        /// <param name="ngatts"> Number of global attributes defined.</param>
        /// <param name="unlimdimid"> Gets Unlimited dimension ID or -1 if not specified at file creation.</param>
        /// <returns> NC_NOERR if successful; otherwise, throws an exception. </returns>
        public static int Inq(int ncid, out int ndims, out int nvars, out int ngatts, out int unlimdimid)
        {
            // The unlimited dimension id comes back as -1 when the file has none.
            int errorCode = nc_inq(ncid, out ndims, out nvars, out ngatts, out unlimdimid);
 
            if (errorCode != NetCDFErrors.NC_NOERR)
            {
                throw new NetCdfErrorException(errorCode);
            }
 
            return errorCode;
        }
 
        /// <summary> Inquires information about the specified variable. </summary>
        /// <remarks>
        /// This function returns the dimension IDs corresponding to the variable. 
        /// For scalar variables, the returned dimension count will be zero.
        /// netcdf.h: int nc_inq_vardimid(int ncid, int varid, int *dimids)
        /// </remarks>
        /// <param name="ncid"> NetCDF ID. </param>
        /// <param name="varid"> Variable Id. </param>
        /// <returns> An array containing the Dimension Ids of the specified variable. </returns>
        public static int[] InqVarDimId(int ncid, int varid)
        {
            // The array is sized from the variable's dimension count first, because the library
            // fills as many ids as the variable has dimensions; a scalar variable gives an empty
            // array.
            int[] result = new int[InqVarDims(ncid, varid)];
            int errorCode = nc_inq_vardimid(ncid, varid, result);
 
            if (errorCode != NetCDFErrors.NC_NOERR)
            {
                throw new NetCdfErrorException(errorCode);
            }
 
            return result;
        }
 
        /// <summary> Inquires the name of the specified variable. </summary>
        /// <param name="ncid"> NetCDF ID. </param>
        /// <param name="varid"> Variable Id. </param>
        /// <returns> The name of the specified variable. </returns>
        public static string InqVarName(int ncid, int varid)
        {
            // Room for the longest name the library can return.
            StringBuilder name = new StringBuilder(257);
 
            int errorCode = nc_inq_varname(ncid, varid, name);
 
            if (errorCode != NetCDFErrors.NC_NOERR)
            {
                throw new NetCdfErrorException(errorCode);
            }
 
            return name.ToString();
        }
 
        /// <summary>
        /// Returns number of dimensions associated with variable.
        /// </summary>
        public static int InqVarDims(int ncid, int varid)
        {
            int ndims;
            int errorCode = nc_inq_varndims( ncid, varid, out ndims);
            if(errorCode != NetCDFErrors.NC_NOERR)
            {
                throw new NetCdfErrorException(errorCode);
            }
            return ndims;
        }
 
        /// <summary>
        /// Writes one attribute on a variable, or on the file when varid is NC_GLOBAL. Only string,
        /// int, int[], float, float[], double and double[] values are written; each is stored with
        /// the matching library type.
        /// </summary>
        public static int putAtt(int ncid, int varid, string name ,object value)
        {
            // Stays -1 when the value's runtime type matches none of the branches below, so an
            // unhandled type such as long or short[] returns -1 without writing anything.
            int iPut = -1;
 
            // A null value throws NullReferenceException here, before any library call.
            Type type = value.GetType();
            // Types are matched exactly with Equals, so a boxed int is handled but a byte or long
            // is not widened into one of these branches.
            if (type.Equals(typeof(string)))
            {
                string sValue = (string)value;
                int len = sValue.Length;
                // The ANSI copy is freed right after the call, so the pointer must not be kept
                // past this line. The length passed is the character count of the string, not
                // counting any terminating null, so the attribute holds exactly the string's
                // characters; characters outside the ANSI code page are converted by the
                // marshaller before counting matters.
                IntPtr pString = Marshal.StringToHGlobalAnsi(sValue);
                // The returned library code is handed back as is rather than thrown, unlike Open,
                // Close and the other wrappers; callers must compare it with NC_NOERR themselves.
                iPut = nc_put_att_text(ncid, varid, name, (IntPtr)len, pString);
                Marshal.FreeHGlobal(pString);
            }
            else if (type.Equals(typeof(int)))
            {
                // A scalar is wrapped in a one-element array because the library call takes a
                // pointer plus a length; the length passed is then 1.
                int[] aValue = new int[1] { (int)value };
                iPut = nc_put_att_int(ncid, varid, name, NcType.NC_INT, (IntPtr)aValue.Length, aValue);
            }
            else if (type.Equals(typeof(int[])))
            {
                int[] aValue = (int[])value;
                iPut = nc_put_att_int(ncid, varid, name, NcType.NC_INT, (IntPtr)aValue.Length, aValue);
            }
            else if (type.Equals(typeof(float)))
            {
                float[] aValue = new float[1] { (float)value };
                iPut =nc_put_att_float(ncid, varid, name, NcType.NC_FLOAT, (IntPtr)aValue.Length, aValue);
            }
            else if( type.Equals(typeof(float[])))
            {
                float[] aValue = (float[])value;
                iPut =nc_put_att_float(ncid, varid, name, NcType.NC_FLOAT, (IntPtr)aValue.Length, aValue);
            }
            else if (type.Equals(typeof(double)))
            {
                double[] aValue = new double[1] { (double)value };
                iPut = nc_put_att_double(ncid, varid, name, NcType.NC_DOUBLE, (IntPtr)aValue.Length, aValue);
            }
            else if (type.Equals(typeof(double[])))
            {
                double[] aValue = (double[])value;
                iPut = nc_put_att_double(ncid, varid, name, NcType.NC_DOUBLE, (IntPtr)aValue.Length, aValue);
            }
 
            return iPut;
        }
 
        /// <summary>
        /// Widens each index to a native-sized integer, because the vara calls take size_t start
        /// and count arrays whose element width follows the process bitness. A null array throws;
        /// an empty array yields an empty result.
        /// </summary>
        public static IntPtr[] ConvertToIntPtr(int[] array)
        {
            IntPtr[] copy = new IntPtr[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                // Negative entries are carried over as negative pointer values, which the library
                // then reads as very large unsigned sizes.
                copy[i] = new System.IntPtr(array[i]);
            }
            return copy;
        }
 
        /// <summary>
        /// Writes a hyperslab of data. start and count must each have one entry per dimension of
        /// the variable, and the number of values supplied must be at least the product of count;
        /// for count {2, 3} that is 6 values. As in putAtt, unmatched data types return -1 and
        /// library errors are returned, not thrown.
        /// </summary>
        public static int PutVar(int ncid, int varid, int[] start, int[] count, object data)
        {
            // Left at -1 when no branch matches the data's runtime type.
            int iPut = -1;
 
            // Both arrays are converted before the type check, so a null start or count throws
            // even when the data type would not be written.
            IntPtr[] Start = ConvertToIntPtr(start);
            IntPtr[] Count = ConvertToIntPtr(count);
 
            Type type = data.GetType();
            if (type.Equals(typeof(string)))
            {
                string sValue = (string)data;
 
                // A string is written as one element of a string-typed variable, so count should
                // select exactly one element, for example {1} on a one-dimensional variable.
                iPut = nc_put_vara_string(ncid, varid, Start, Count, new string[] { sValue });
            }
            else if (type.Equals(typeof(int)))
            {
                // A scalar supplies one value, so count must describe a single element; a larger
                // count makes the library read past this one-element array.
                int[] aValue = new int[] { (int)data };
                iPut = nc_put_vara_int(ncid, varid, Start, Count, aValue);
            }
            else if (type.Equals(typeof(int[])))
            {
                int[] aValue = (int[])data;
                iPut = nc_put_vara_int(ncid, varid, Start, Count, aValue);
            }
            else if (type.Equals(typeof(float)))
            {
                float[] aValue = new float[1] { (float)data };
                iPut = nc_put_vara_float(ncid, varid, Start, Count, aValue);
            }
            else if (type.Equals(typeof(float[])))
            {
                float[] aValue = (float[])data;
                iPut = nc_put_vara_float(ncid, varid, Start, Count, aValue);
            }
            else if (type.Equals(typeof(double)))
            {
                double[] aValue = new double[1] { (double)data };
                iPut = nc_put_vara_double(ncid, varid, Start, Count, aValue);
            }
            else if (type.Equals(typeof(double[])))
            {
                double[] aValue = (double[])data;
                iPut = nc_put_vara_double(ncid, varid, Start, Count, aValue);
            }
 
            return iPut;
        }
        /// <summary>
        /// The variable's type is read but no data is fetched; the method always returns -1.
        /// </summary>
        public static int GetVar(int ncid, NcVar var)
        {
            int iResult = -1;
            Type typeData = var.Type;
 
            return iResult;
        }
    }
}
