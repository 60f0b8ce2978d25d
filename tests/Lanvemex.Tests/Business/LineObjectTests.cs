using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class LineObjectTests
    {
        // A shape line's steps from its stitches and rows: one stitch every few rows where it is steep,
        // several stitches every row where it is flat, what doesn't divide evenly as the rest.
        [Theory]
        [InlineData(-10, 34, -1, 3, 10, 0, 4)]
        [InlineData(25, 10, 2, 1, 10, 5, 0)]
        [InlineData(0, 8, 0, 8, 1, 0, 0)]
        public void AShapeLineIsSteppedFromItsStitchesAndRows(int stitchX, int stitchY, int stepX, int stepY, int repeat, int restX, int restY)
        {
            ILineObject line = DependencyInjectionFactory.GetInstance<ILineObject>();
            line.StitchX = stitchX;
            line.StitchY = stitchY;

            Assert.False(line.CalculateCoordinates(CoordinateType.Stitch));
            Assert.Equal(new[] { stepX, stepY, repeat, restX, restY }, new[] { line.StepX, line.StepY, line.StepRepeat, line.StepXRest, line.StepYRest });

            line.CalculateCoordinates(CoordinateType.Step);
            Assert.Equal(stitchX, line.StitchX);
            Assert.Equal(stitchY, line.StitchY);
        }

        // A line given in cm is stepped through its parameter's stitch density (30 stitches and 40 rows per 10 cm);
        // one too flat for the largest narrowing step (two stitches a row) fails to reach its width.
        [Fact]
        public void ALineInCmIsSteppedThroughTheStitchDensityAndTheNarrowingStepLimitsIt()
        {
            var parameter = new Density { StitchDensityX = 30, StitchDensityY = 40, StitchDensityTo = 10, MaxNarrowingStep = 2 };
            ILineObject line = DependencyInjectionFactory.GetInstance<ILineObject>();
            line.LineX = 5;
            line.LineY = 10;

            Assert.False(line.CalculateCoordinates(CoordinateType.Line, null, parameter));
            Assert.Equal(new[] { 15, 40, 1, 2, 15, 10 }, new[] { line.StitchX, line.StitchY, line.StepX, line.StepY, line.StepRepeat, line.StepYRest });

            line.LineX = 20;
            line.LineY = 2.5;
            Assert.True(line.CalculateCoordinates(CoordinateType.Line));
            Assert.Equal(2, line.StepX);
            Assert.Equal(20, line.LineX);
        }

        // The densities of a shape line (the library's ShapeLineParameter holds a Key16, which needs
        // PresentationCore under Mono).
        private sealed class Density : IShapeLineParameter
        {
            public double StitchDensityX { get; set; }
            public double StitchDensityY { get; set; }
            public double StitchDensityTo { get; set; }
            public int MaxNarrowingStep { get; set; }
            public Components.Data.PatternData.Shape.ShapeCurveType CurveType { get; set; }
            public ShapeLineFunction LineFunction { get; set; }
            public Components.Data.PatternData.Shape.ShapeOverlapWidthNarrowing OverlapWidthFairIsle { get; set; }
            public Components.Data.PatternData.Shape.ShapeInputType ShapeInputType { get; set; }
            public Components.Data.PatternData.Tables.ISteppingPresetRef Stepping { get; set; }
            public Components.Data.PatternData.Shape.SteppingLogic SteppingLogic { get; set; }
            public Components.ViewModelFactory.ITableItemStitchDensityViewModel StitchDensityViewModel { get; set; }
            public Key16 StitchDensityKey { get => throw new System.NotSupportedException(); set { } }
            public Key16 ParameterLine { get => throw new System.NotSupportedException(); set { } }
            public LineObjectCurveParameter LineObjectCurveParameter { get; set; }
            public void ConnectedKey(Key16 key) { }
            public void IsLast(byte isLast) { }
            public int GeneralCellTargetPos() => 0;
            public void GeneralCellTargetPos(int position) { }
            public IShapeLineParameter LanvemexClone() => this;
        }

        // The curve proposals of the curve parameters' command: after the bind off, every proposal ends at
        // the line's end; the straight line of narrowing width one is one stitch every two rows, that of
        // width two two stitches every four rows; no proposal comes twice.
        [Fact]
        public void TheCurveProposalsStartWithTheBindOffAndEndAtTheLinesEnd()
        {
            var proposals = DependencyInjectionFactory.GetInstance<ILineObject>().CalculateCurveProposals(16, 24, 4);

            Assert.All(proposals, p => Assert.Equal(new Position<int>(16, 24), p.Value.Last()));
            Assert.All(proposals, p => Assert.Equal(new[] { 4, 0 }, new[] { p.Key[0].StepX, p.Key[0].StepY }));
            var steps = proposals.Select(p => string.Join(" ", p.Key.Select(s => s.StepX + "/" + s.StepY + "x" + s.StepRepeat))).ToList();
            Assert.Contains("4/0x1 1/2x12", steps);
            Assert.Contains("4/0x1 2/4x6", steps);
            Assert.Equal(steps.Count, steps.Distinct().Count());
        }
    }
}
