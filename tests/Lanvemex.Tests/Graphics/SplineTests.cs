/*
 * Checks the float curve code: evaluating, measuring and splitting a cubic Bezier; 2d and 3d
 * splines built from points and end tangents; the Kochanek-Bartels sampler in AllSplines; and
 * grouping tagged segments into connected components per tag. V shortens vector construction, and
 * AssertNear compares to four decimal places where splitting adds rounding.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Infrastructure.Algorithms.FloatLines;
using Lanvemex.Infrastructure.Graphics;
using Xunit;

namespace Lanvemex.Tests.Graphics
{
    public class SplineTests
    {
        private static FloatVector2d V(float x, float y) => new FloatVector2d(x, y);

        private static void AssertNear(FloatVector2d expected, FloatVector2d actual)
        {
            Assert.Equal(expected.X, actual.X, 4);
            Assert.Equal(expected.Y, actual.Y, 4);
        }

        [Fact]
        public void ABezierCurveIsEvaluatedAndSplitAtItsParameter()
        {
            var curve = new Bezeirs2d(V(0, 0), V(0, 2), V(2, 2), V(2, 0));

            // At t = 0.5 the cubic weights are 1/8, 3/8, 3/8, 1/8, so x = (0 + 0 + 6 + 2)/8 = 1
            // and y = (0 + 6 + 6 + 0)/8 = 1.5.
            Assert.Equal(V(1, 1.5f), curve.CurvePoint(0.5f));
            // the mean of the chord (2) and the control polygon (6)
            Assert.Equal(4f, curve.Length(), 4);

            // Each half must retrace its half of the whole curve: parameter 0.5 on first matches
            // 0.25 on the whole curve, and 0.5 on second matches 0.75.
            curve.SplitCurve(0.5f, out Bezeirs2d first, out Bezeirs2d second);
            Assert.Equal(V(0, 0), first.CurvePoint(0));
            AssertNear(curve.CurvePoint(0.25f), first.CurvePoint(0.5f));
            AssertNear(curve.CurvePoint(0.75f), second.CurvePoint(0.5f));
            Assert.Equal(V(2, 0), second.CurvePoint(1));
        }

        [Fact]
        public void ASplinePassesThroughItsPointsWithTheGivenEndTangents()
        {
            var points = new[] { V(0, 0), V(1, 2), V(3, 1), V(4, 4) };
            // V(1, 0) and V(0, 1) are the start and end tangents, checked against D below.
            var spline = new Spline2d(points, V(1, 0), V(0, 1), 0f);

            // At each whole parameter i the spline must lie on point i, and Bezier segment i must
            // end on point i + 1, so consecutive segments join.
            for (int i = 0; i < points.Length - 1; i++)
            {
                Assert.Equal(points[i], spline.CurvePoint(i));
                Assert.Equal(points[i + 1], spline.BeziersSplines[i].CurvePoint(1f));
            }
            // D has an entry for each of the four points; the first and last take the given
            // tangents unchanged.
            Assert.Equal(V(1, 0), spline.D[0]);
            Assert.Equal(V(0, 1), spline.D[3]);
        }

        [Fact]
        public void AStrokeSplineIn3dHasASegmentFromEachPointToTheNext()
        {
            var points = new[] { new FloatVector3d(0, 0, 0), new FloatVector3d(1, 2, 0), new FloatVector3d(3, 1, 0), new FloatVector3d(4, 4, 0) };
            // The points go in as a single stroke inside the LinkedList, with the same start and
            // end tangents as the 2d case.
            var spline = new Spline3d(new LinkedList<FloatVector3d[]>(new[] { points }), new FloatVector3d(1, 0, 0), new FloatVector3d(0, 1, 0), false, 0f);

            for (int i = 0; i < points.Length - 1; i++)
            {
                Assert.Equal(points[i], spline.CurvePoint(i));
                Assert.Equal(points[i + 1], spline.BeziersSplines[i].CurvePoint(1f));
            }
        }

        [Fact]
        public void AKochanekBartelsSplineRunsThroughEachOfItsPoints()
        {
            var input = new[] { V(0, 0), V(2, 1), V(4, 0), V(6, 2) };

            FloatVector2d[] output = AllSplines.CalculateSpline(AllSplines.SplineType.KochanekBartels, input, 0f);

            // each step runs from one point to the next; the last ends on the repeated end point
            Assert.Equal(input.Length * 16, output.Length);
            // Read as start/end pairs, these are the four steps (0,0)→(2,1), (2,1)→(4,0),
            // (4,0)→(6,2) and (6,2)→(6,2).
            Assert.Equal(new[] { V(0, 0), V(2, 1), V(2, 1), V(4, 0), V(4, 0), V(6, 2), V(6, 2), V(6, 2) }, output.Take(8));
        }

        [Fact]
        public void SegmentsAreGroupedByTagAndTouchingEnds()
        {
            var segments = new List<TaggedFloatLineSegment2d<int>>
            {
                new TaggedFloatLineSegment2d<int>(V(0, 0), V(1, 0), 1, 0f, 0f),
                new TaggedFloatLineSegment2d<int>(V(5, 5), V(6, 5), 1, 0f, 0f),
                // joins the two groups of tag 1
                new TaggedFloatLineSegment2d<int>(V(1, 0), V(5, 5), 1, 0f, 0f),
                new TaggedFloatLineSegment2d<int>(V(0, 0), V(1, 0), 2, 0f, 0f),
                // the same segment again, reversed: it cancels the one before
                new TaggedFloatLineSegment2d<int>(V(1, 0), V(0, 0), 2, 0f, 0f),
                new TaggedFloatLineSegment2d<int>(V(7, 7), V(7, 7), 3, 0f, 0f),
            };

            // Run fills a dictionary that maps each tag to its list of groups.
            CalculateConnectedComponents<int>.Run(segments, out var components);

            // The three tag-1 segments chain as (0,0)-(1,0)-(5,5)-(6,5), giving one group with
            // three segments and four distinct points.
            var group = Assert.Single(components[1]);
            Assert.Equal(3, group.Segs.Count);
            Assert.Equal(4, group.Vectors.Count);
            // Tag 2 has no group because its two segments cancel; tag 3's only segment has zero
            // length, and no group is expected for it either.
            Assert.False(components.ContainsKey(2));
            Assert.False(components.ContainsKey(3));
        }
    }
}
