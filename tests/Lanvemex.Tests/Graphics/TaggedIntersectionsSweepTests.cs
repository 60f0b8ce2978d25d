/*
 * Runs the skip-list sweep over integer segments and checks the crossings it reports between
 * segments of different tags, reading each position through its string form. There are three
 * cases: a crossing beside an endpoint touch, long segments sharing a start point, and three
 * segments that cross in pairs.
 */
using System.Collections.Generic;
using Lanvemex.Components.Infrastructure.Algorithms.IntLines;
using Lanvemex.Infrastructure.Graphics;
using Xunit;

namespace Lanvemex.Tests.Graphics
{
    // The skip-list sweep (CalculateTaggedIntersections), beside the fast one.
    public class TaggedIntersectionsSweepTests
    {
        private static TaggedIntLineSegment2d<int> Segment(int x1, int y1, int x2, int y2, int tag)
        {
            return new TaggedIntLineSegment2d<int>(new IntVector2d(x1, y1), new IntVector2d(x2, y2), tag, 0, 0);
        }

        [Fact]
        public void CrossingSegmentsOfTwoTagsAreReportedAndTouchingOnesAreNot()
        {
            var segments = new List<TaggedIntLineSegment2d<int>>
            {
                Segment(0, 0, 4000, 4000, 1),
                Segment(0, 4000, 4000, 0, 2),
                Segment(4000, 4000, 6000, 3000, 2),
            };

            long count = CalculateTaggedIntersections.CalculateAllIntersections(segments, out var intersections, null);

            Assert.Equal(1, count);
            // Pos prints as "(x, y)"; the diagonals cross at their common midpoint.
            Assert.Equal("(2000, 2000)", intersections[0].Pos.ToString());
        }

        // The slopes of long segments meeting at a point are compared by cross products too large
        // for an int.
        [Fact]
        public void LongSegmentsAreSweptLikeShortOnes()
        {
            // The first and third segments both start at (0, 0); the second crosses both of them.
            var segments = new List<TaggedIntLineSegment2d<int>>
            {
                Segment(0, 0, 100000, 100000, 1),
                Segment(0, 100000, 100000, 0, 2),
                Segment(0, 0, 100000, 50000, 2),
            };

            // Only the first and second segments count: the first and third merely share a start
            // point, and the second and third cross but have the same tag.
            long count = CalculateTaggedIntersections.CalculateAllIntersections(segments, out var intersections, null);

            Assert.Equal(1, count);
            // The diagonals of the 100000 square cross at its centre.
            Assert.Equal("(50000, 50000)", intersections[0].Pos.ToString());
        }

        [Fact]
        public void EveryCrossingOfThreeTagsIsReported()
        {
            var segments = new List<TaggedIntLineSegment2d<int>>
            {
                Segment(1000, 10000, 4000, 0, 1),
                Segment(0, 3000, 9000, 2000, 2),
                Segment(2000, 8000, 3000, 2000, 3),
            };

            // Each of the three pairs, all with different tags, crosses once.
            Assert.Equal(3, CalculateTaggedIntersections.CalculateAllIntersections(segments, out var intersections, null));
        }
    }
}
