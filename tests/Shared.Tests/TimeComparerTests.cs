using System;
using EVRALIX.EFDC;
using Xunit;

namespace Shared.Tests
{
    public class TimeComparerTests
    {
        [Fact]
        public void TimesWithinTheToleranceMatchInASearch()
        {
            double[] times = { 0.0, 0.25, 0.5, 0.75 };
            var tc = new TimeComparer(0.01);
            Assert.Equal(2, Array.BinarySearch(times, 0.505, tc));
            Assert.True(Array.BinarySearch(times, 0.6, tc) < 0);
            Assert.Equal(-1, tc.Compare(0.2, 0.25));
            Assert.True(tc.Equals(new DateTime(2020, 1, 1, 0, 0, 0), new DateTime(2020, 1, 1, 0, 10, 0)));
        }
    }
}
