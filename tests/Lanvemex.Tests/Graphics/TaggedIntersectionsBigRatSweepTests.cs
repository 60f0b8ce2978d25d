/*
 * Runs the big-rational sweep on segments with whole-number ends and checks which crossings it
 * reports between segments of different tags. A crossing in the middle of two segments is counted,
 * and a touch at a shared endpoint is not.
 */
using System.Collections.Generic;
using Lanvemex.Components.Infrastructure.Algorithms.IntLines;
using Lanvemex.Infrastructure.Graphics;
using Lanvemex.Infrastructure.Numbers;
using Xunit;

namespace Lanvemex.Tests.Graphics
{
    // The big-rational sweep (CalculateTaggedIntersectionsBigRatFast), beside the integer ones.
    public class TaggedIntersectionsBigRatSweepTests
    {
        /// <summary>
        /// Wraps integer ends in BigRational coordinates; the two trailing zeros are passed to
        /// every segment alike.
        /// </summary>
        private static TaggedBigRatLineSegment2d<int> Segment(int x1, int y1, int x2, int y2, int tag)
        {
            return new TaggedBigRatLineSegment2d<int>(
                new BigRatVector2d(new BigRational(x1), new BigRational(y1)),
                new BigRatVector2d(new BigRational(x2), new BigRational(y2)), tag, 0, 0);
        }

        [Fact]
        public void CrossingSegmentsOfTwoTagsAreReportedAndTouchingOnesAreNot()
        {
            // The tag-1 diagonal crosses the first tag-2 diagonal at its midpoint, and meets the
            // second tag-2 segment only at their shared end (4000, 4000).
            var segments = new List<TaggedBigRatLineSegment2d<int>>
            {
                Segment(0, 0, 4000, 4000, 1),
                Segment(0, 4000, 4000, 0, 2),
                Segment(4000, 4000, 6000, 3000, 2),
            };

            // The count is 1 because only the crossing at the midpoints is counted, not the touch
            // at (4000, 4000).
            long count = CalculateTaggedIntersectionsBigRatFast.CalculateAllIntersections(segments, out var intersections, null);

            Assert.Equal(1, count);
            // The two diagonals cross exactly at (2000, 2000), compared as rationals.
            Assert.Equal(new BigRatVector2d(new BigRational(2000), new BigRational(2000)), intersections[0].Pos);
        }

        [Fact]
        public void EveryCrossingOfThreeTagsIsReported()
        {
            var segments = new List<TaggedBigRatLineSegment2d<int>>
            {
                Segment(1000, 10000, 4000, 0, 1),
                Segment(0, 3000, 9000, 2000, 2),
                Segment(2000, 8000, 3000, 2000, 3),
            };

            // Each of the three pairs crosses once, and all tags differ, so three crossings are
            // expected.
            Assert.Equal(3, CalculateTaggedIntersectionsBigRatFast.CalculateAllIntersections(segments, out var intersections, null));
        }
    }
}
