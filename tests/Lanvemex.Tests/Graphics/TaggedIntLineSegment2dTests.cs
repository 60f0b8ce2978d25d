/*
 * Checks that Intersection_of_lines finds an exact rational crossing point even off the integer
 * grid, and interpolates each segment's float tag values to that point.
 */
using Lanvemex.Infrastructure.Graphics;
using Xunit;

namespace Lanvemex.Tests.Graphics
{
    public class TaggedIntLineSegment2dTests
    {
        [Fact]
        public void ACrossingBetweenGridPointsIsExactAndItsTagsAreInterpolated()
        {
            var a = new TaggedIntLineSegment2d<int>(new IntVector2d(0, 0), new IntVector2d(3, 3), 0, 0f, 30f);
            var b = new TaggedIntLineSegment2d<int>(new IntVector2d(0, 1), new IntVector2d(3, 0), 0, 0f, 30f);

            // Line a is y = x and line b is y = 1 − x/3, so they meet at x = y = 3/4, a quarter of
            // the way along each; 0.25 × 30 gives 7.5.
            Assert.True(a.Intersection_of_lines(b, out RatVector2d inter, out float t1, out float t2));

            Assert.Equal(3, inter.X.Numerator);
            Assert.Equal(4, inter.X.Denominator);
            Assert.Equal(3, inter.Y.Numerator);
            Assert.Equal(4, inter.Y.Denominator);
            Assert.Equal(7.5f, t1, 3);
            Assert.Equal(7.5f, t2, 3);
        }
    }
}
