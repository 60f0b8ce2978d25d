using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    /// <summary>
    /// A needle's shape flags as the knitting element state's shaping commands set them (the state's view model loads
    /// vector graphics, WPF, in its constructor): each command sets its field and keeps the others.
    /// </summary>
    public class ShapeFlagsTests
    {
        [Fact]
        public void TheNarrowingsDirectionCoverWidthAndLookAreKeptApart()
        {
            ShapeFlags flags = ShapeFlags.None.SetGore(true)
                .SetNarrowingSteppingDirection(ShapeSteppingDirection.ToLeft)
                .SetNarrowingLook(ShapeNarrowingLook.Overlying)
                .SetNarrowingOverlapWidth(ShapeOverlapWidthNarrowing.Three);

            Assert.Equal(ShapeSteppingDirection.ToLeft, flags.GetNarrowingSteppingDirection());
            Assert.Equal(ShapeOverlapWidthNarrowing.Three, flags.GetNarrowingOverlapWidth());
            Assert.Equal(ShapeNarrowingLook.Overlying, flags.GetNarrowingLook());
            Assert.Equal(ShapeFlags.None.SetGore(true), flags.GetBasicShapeFlags());

            flags = flags.SetNarrowingSteppingDirection(ShapeSteppingDirection.ToRight);
            Assert.Equal(ShapeOverlapWidthNarrowing.Three, flags.GetNarrowingOverlapWidth());
        }
    }
}
