using System.IO;
using ScientificData;
using Xunit;

// The NetCDF wrapper (export of results) on Debian's libnetcdf, reached through the dllmap.
public class NetCDFTests
{
    [Fact]
    public void AFileWrittenThroughTheWrapperReadsBack()
    {
        string file = Path.Combine(Path.GetTempPath(), "wrapper-" + Path.GetRandomFileName() + ".nc");
        int nc = NetCDFWrapper.Create(file, CreateMode.NC_NETCDF4);
        Assert.True(nc >= 0);
        NetCDFWrapper.nc_def_dim(nc, "x", new System.IntPtr(3), out int dim);
        NetCDFWrapper.nc_def_var(nc, "depth", NcType.NC_FLOAT, 1, new[] { dim }, out int var);
        NetCDFWrapper.EndDef(nc);
        Assert.Equal(0, NetCDFWrapper.PutVar(nc, var, new[] { 0 }, new[] { 3 }, new float[] { 1, 2, 3 }));
        NetCDFWrapper.Close(nc);

        nc = NetCDFWrapper.Open(file, 0);
        NetCDFWrapper.Inq(nc, out int ndims, out int nvars, out int ngatts, out int unlimited);
        string name = NetCDFWrapper.InqVarName(nc, 0);
        NetCDFWrapper.Close(nc);
        File.Delete(file);
        Assert.Equal(new[] { 1, 1 }, new[] { ndims, nvars });
        Assert.Equal("depth", name);
    }
}
