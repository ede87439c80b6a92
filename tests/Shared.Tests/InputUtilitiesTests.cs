using EVRALIX.EFDC;
using Xunit;

namespace Shared.Tests
{
    public class InputUtilitiesTests
    {
        [Fact]
        public void SeriesHeaderGivesItsValuesAndQuotedName()
        {
            int n = InputUtilities.ParseDataLine("  0      100    86400   0   1   0  'Inflow North'", out string[] v, out string name, true);
            Assert.Equal(6, n);
            Assert.Equal("86400", v[2]);
            Assert.Equal("Inflow North", name);

            n = InputUtilities.ParseDataLine("1.5, 2.5  T ! card note", out v, out name);
            Assert.Equal(new[] { "1.5", "2.5", "T" }, v);
            Assert.Equal("card note", name);
            Assert.Equal(2, InputUtilities.ParseDataLine("1.5, 2.5  T", out v, out name, ignoreCharacters: true));
        }

        [Fact]
        public void ReadDataLineSkipsCommentLines()
        {
            var text = "C title\n* note\n\n  3  4\n";
            using (var r = new System.IO.StreamReader(new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(text))))
            {
                Assert.Equal(2, InputUtilities.ReadDataLine(r, out string[] v, out string c));
                Assert.Equal("4", v[1]);
                Assert.Equal(0, InputUtilities.ReadDataLine(r, out v, out c));
            }
        }
    }
}
