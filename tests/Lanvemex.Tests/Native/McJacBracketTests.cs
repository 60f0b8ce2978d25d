using System;
using Lanvemex.Components.Native;
using Xunit;

namespace Lanvemex.Tests.Native
{
    public class McJacBracketTests
    {
        [Fact]
        public void JacquardRowIsCompressedIntoBracketsAndExpandedBack()
        {
            const string row = "XABABABABCCCCCCCCCCCCCCY";

            string compressed = McJacBracketCompressing.Compress(row);

            Assert.Equal("X4(AB)14(C)Y", compressed);
            Assert.Equal(row, McJacBracketDeCompressing.Decompress(compressed));
        }

        [Theory]
        [InlineData("ABC", "ABC")]                           // three symbols or fewer: not worth it
        [InlineData("BAAAAAAAA", "BAAAAAAAA")]               // short row, one run with one odd end
        [InlineData("ABABABABBBBBBB", "4(AB)6(B)")]          // the run cut where the bracket before it ends
        [InlineData("ABCDABCDABCDXYXY", "3(ABCD)XYXY")]      // a bracket only where it is shorter
        [InlineData("XY1AAAAAAAAAA", "XY1AAAAAAAAAA")]       // no bracket right after a digit
        [InlineData("A1A1A1A1A1A1Z", "6(A1)Z")]
        public void BracketsAreWrittenOnlyWhereTheyPay(string row, string expected)
        {
            string compressed = McJacBracketCompressing.Compress(row);

            Assert.Equal(expected, compressed);
            Assert.Equal(row, McJacBracketDeCompressing.Decompress(compressed));
        }

        [Fact]
        public void UnclosedBracketIsRejected()
        {
            Assert.Equal("12", McJacBracketDeCompressing.Decompress("12"));
            Assert.Throws<FormatException>(() => McJacBracketDeCompressing.Decompress("3(AB"));
        }
    }
}
