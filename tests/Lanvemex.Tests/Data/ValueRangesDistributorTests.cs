using Lanvemex.Components.Data;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class ValueRangesDistributorTests
    {
        // The limits come from the library's range file, each read by its own piece of the class:
        // by key (the readable piece and the obfuscated piece's predicates), by Name without or
        // with the table prefix, and by the element's name.
        [Fact]
        public void EachPieceReadsItsLimitsFromTheRangeFile()
        {
            var ranges = new ValueRangesDistributor();

            Assert.Equal(ushort.MaxValue, ranges.Pattern_MaxRows);
            Assert.Equal(1E+300, ranges.Table_CarriageSpeed_Speed1_MaxValue);
            Assert.Equal(short.MinValue, ranges.Table_Yc_Ncc_MinValue);
            Assert.Equal(short.MinValue, ranges.Table_ShapeLine_WideningIncrDecr_MinValue);
            Assert.Equal(short.MaxValue, ranges.Table_ColorParameter_SenWPos_MaxValue);
        }

        // The configuration limits are found by their full name: a minimum is not the first
        // limit whose name ends in MinValue.
        [Fact]
        public void ConfigurationLimitsAreTheirOwn()
        {
            var ranges = new ValueRangesDistributor();

            Assert.Equal(short.MinValue, ranges.ConfigurationData_WmKP_MinValue);
            Assert.Equal(short.MaxValue, ranges.ConfigurationData_WmKP_MaxValue);
            Assert.Equal(ushort.MaxValue, ranges.ConfigurationData_YdOptPositions_MaxValue);
        }
    }
}
