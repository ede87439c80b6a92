using System;
using EVRALIX;
using Xunit;

namespace Shared.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void NumbersReadAsTheModelFilesWriteThem()
        {
            Assert.Equal(0.0015f, Utilities.ParseFlt("1.5D-3", 0f, ""));
            Assert.Equal(2.5, " 2.5E0 ".ParseDbl(0));
            Assert.Equal(3, Utilities.ParseInt("3.0", -1));
            Assert.Equal(7, Utilities.ParseInt("abc", 7, ""));
            Assert.Equal(-9f, Utilities.ParseFlt("", -9f));
            Assert.Equal(unchecked((int)0xFF00FF00), Utilities.ParseHex("#FF00FF00"));
            Assert.True(Utilities.ParseBool("T", false, ""));
            Assert.False(Utilities.ParseBool("0", true));
        }

        [Fact]
        public void TypedTimeIsDaysFromBaseOrADate()
        {
            var b = new DateTime(2020, 1, 1);
            Assert.Equal(new DateTime(2020, 1, 2, 12, 0, 0), Utilities.GetDateTime("1.5", b));
            Assert.Equal(new DateTime(2017, 9, 14), Utilities.ParseTime("2017/09/14 00:00:00", b, ""));
            Assert.Equal(b, Utilities.GetDateTime("not a time", b));
        }

        [Fact]
        public void PercentilesAndBoxInterpolateBetweenValues()
        {
            double[] data = { 4, 1, 3, 2, 5 };
            Assert.Equal(2.0, Utilities.Stat_GetPCT(4, 0.25f, data, false), 6);
            double[] box = null;
            Utilities.Stat_BoxWhsk(data, 5, ref box, true);
            Assert.Equal(new double[] { 1, 2, 3, 4, 5 }, box);
            double mean = 0;
            Assert.Equal(Math.Sqrt(2.5), Utilities.Stat_StdDev_S(data, 5, -999, ref mean), 9);
            Assert.Equal(3.0, mean);
        }

        [Fact]
        public void AxisLimitsRoundOutwardToARoundStep()
        {
            double min = 0.3, max = 9.2, step = 0;
            Utilities.SmartMaxMin(ref min, ref max, ref step);
            Assert.Equal(1.0, step);
            Assert.Equal(0.0, min);
            Assert.Equal(10.0, max);
        }
    }
}
