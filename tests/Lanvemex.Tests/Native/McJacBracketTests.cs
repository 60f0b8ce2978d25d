/*
 * Checks the bracket compression of a jacquard row, where a repeated run becomes count(unit), and
 * its inverse.
 */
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

            // ABAB… four times becomes 4(AB), fourteen C's become 14(C), and X and Y stay literal;
            // decompressing gives back the row.
            Assert.Equal("X4(AB)14(C)Y", compressed);
            Assert.Equal(row, McJacBracketDeCompressing.Decompress(compressed));
        }

        [Fact]
        public void UnclosedBracketIsRejected()
        {
            // Digits with no bracket after them come out unchanged, while an opened bracket that
            // never closes throws FormatException.
            Assert.Equal("12", McJacBracketDeCompressing.Decompress("12"));
            Assert.Throws<FormatException>(() => McJacBracketDeCompressing.Decompress("3(AB"));
        }
    }
}
