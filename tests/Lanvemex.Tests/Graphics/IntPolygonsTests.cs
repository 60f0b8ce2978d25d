/*
 * Checks IntPolygons.CalculateOverlapps, which takes the edges of tagged polygons as one segment
 * list and returns the stretches of edge where two polygons overlap, each carrying the tags of
 * both polygons. The helpers build closed outlines by joining each corner to the next with
 * wrap-around. They number segments through a shared ref counter, so ids stay unique across
 * polygons. Results become sorted strings, so the tests don't depend on the order in which the
 * sweep emits them.
 */
using System.Linq;
using Lanvemex.Infrastructure.Algorithms;
using Lanvemex.Infrastructure.Graphics;
using Xunit;

namespace Lanvemex.Tests.Graphics
{
    public class IntPolygonsTests
    {
        /// <summary>
        /// Corners start at (x, y) and go round the square; the modulo joins the fourth corner back
        /// to the first, closing the outline.
        /// </summary>
        private static void AddSquare(IntPolygons.PolygonSegmentList list, ref int id, int tag, int x, int y, int size)
        {
            var corners = new[] { new IntVector2d(x, y), new IntVector2d(x + size, y), new IntVector2d(x + size, y + size), new IntVector2d(x, y + size) };
            for (int i = 0; i < 4; i++)
                list.Add(new IntPolygons.PolygonSegment(corners[i], corners[(i + 1) % 4], ref id, tag, 0, 0));
        }

        /// <summary>
        /// Works like AddSquare for any corner count; because id is passed by ref, a second call
        /// goes on numbering where the first one stopped.
        /// </summary>
        private static void AddPolygon(IntPolygons.PolygonSegmentList list, ref int id, int tag, params IntVector2d[] corners)
        {
            for (int i = 0; i < corners.Length; i++)
                list.Add(new IntPolygons.PolygonSegment(corners[i], corners[(i + 1) % corners.Length], ref id, tag, 0, 0));
        }

        [Fact]
        public void TheOverlapOfTwoSquaresIsTheEdgesOfEachInsideTheOther()
        {
            var segments = new IntPolygons.PolygonSegmentList();
            int id = 0;
            // The tag-2 square spans 0..4 on both axes and the tag-3 square spans 2..6, so they
            // share the square (2,2)-(4,4).
            AddSquare(segments, ref id, 2, 0, 0, 4);
            AddSquare(segments, ref id, 3, 2, 2, 4);

            new IntPolygons().CalculateOverlapps(segments, out var overlaps);

            var found = overlaps.Select(o => o.Start + "-" + o.End + " " + o.Polygon1 + "," + o.Polygon2).OrderBy(s => s).ToArray();
            // Each square gives two edges of the shared square: x=4 and y=4 from the first, x=2
            // and y=2 from the second, each clipped to the span 2..4.
            Assert.Equal(new[]
            {
                "(2, 2)-(2, 4) 2,3",
                "(2, 2)-(4, 2) 2,3",
                "(2, 4)-(4, 4) 2,3",
                "(4, 2)-(4, 4) 2,3",
            }, found);
        }

        // Long diagonal edges: the slopes of two edges leaving one corner are compared by cross
        // products too large for an int.
        [Fact]
        public void TheOverlapOfTwoLargeDiamondsIsTheEdgesOfEachInsideTheOther()
        {
            var segments = new IntPolygons.PolygonSegmentList();
            int id = 0;
            // The first diamond is centred on the origin and the second on (100000, 0); both have
            // radius 100000, so the second's left corner sits on the first's centre.
            AddPolygon(segments, ref id, 2, new IntVector2d(-100000, 0), new IntVector2d(0, -100000), new IntVector2d(100000, 0), new IntVector2d(0, 100000));
            AddPolygon(segments, ref id, 3, new IntVector2d(0, 0), new IntVector2d(100000, -100000), new IntVector2d(200000, 0), new IntVector2d(100000, 100000));

            new IntPolygons().CalculateOverlapps(segments, out var overlaps);

            var found = overlaps.Select(o => o.Start + "-" + o.End + " " + o.Polygon1 + "," + o.Polygon2).OrderBy(s => s).ToArray();
            // The shared region is a smaller diamond with corners (0,0), (50000,±50000) and
            // (100000,0); each diamond gives two of its sides.
            Assert.Equal(new[]
            {
                "(0, 0)-(50000, 50000) 2,3",
                "(0, 0)-(50000, -50000) 2,3",
                "(50000, 50000)-(100000, 0) 2,3",
                "(50000, -50000)-(100000, 0) 2,3",
            }, found);
        }

        // Many overlapping pairs side by side: the sweep's event queue must keep handing out the
        // next event in order.
        [Fact]
        public void SeventeenOverlappingPairsGiveFourEdgesEach()
        {
            var segments = new IntPolygons.PolygonSegmentList();
            int id = 0;
            // Pairs sit 10 apart while each pair spans only 6 units, so no pair touches another
            // and each gives its own four edges: 17 × 4 = 68.
            for (int pair = 0; pair < 17; pair++)
            {
                AddSquare(segments, ref id, 2, pair * 10, 0, 4);
                AddSquare(segments, ref id, 3, pair * 10 + 2, 2, 4);
            }

            new IntPolygons().CalculateOverlapps(segments, out var overlaps);

            Assert.Equal(68, overlaps.Count());
        }
    }
}
