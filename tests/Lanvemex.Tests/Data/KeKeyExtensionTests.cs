using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class KeKeyExtensionTests
    {
        // Section bit 0x8000 (Below), partition bit 0x4000, partition set bit 0x2000; the low bits are the element's key.
        [Theory]
        [InlineData(0x8005, SourceRegion.LowerLeft)]
        [InlineData(0xA005, SourceRegion.UpperLeft)]
        [InlineData(0xC005, SourceRegion.LowerRight)]
        [InlineData(0xE005, SourceRegion.UpperRight)]
        [InlineData(0x0005, SourceRegion.Left)]
        [InlineData(0x2005, SourceRegion.Right)]
        [InlineData(0x4005, SourceRegion.Lower)]
        [InlineData(0x6005, SourceRegion.Upper)]
        public void SourceRegionIsReadFromSectionPartitionAndSet(int key, SourceRegion expected)
        {
            Assert.Equal(expected, new FKey16((ushort)key).GetSourceRegion());
        }
    }
}
