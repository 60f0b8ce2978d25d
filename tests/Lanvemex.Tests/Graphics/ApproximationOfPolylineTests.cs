using System.Linq;
using Lanvemex.Components.Infrastructure.Algorithms.IntLines;
using Lanvemex.Infrastructure.Graphics;
using Xunit;

namespace Lanvemex.Tests.Graphics
{
    public class ApproximationOfPolylineTests
    {
        // The line from (0, 0) to (1, 2) in the steps (1, 0), (0, 1) and (1, 1): a step up and a
        // diagonal step stay half a column off it, a first step right a whole column.
        [Fact]
        public void TheStepsNearestTheLineAreChosen()
        {
            var approximation = new ApproximationOfPolyline(
                new[] { new FloatVector2d(0, 0), new FloatVector2d(1, 2) },
                new[] { new IntVector2d(1, 0), new IntVector2d(0, 1), new IntVector2d(1, 1) });
            approximation.Run();

            Assert.True(approximation.GetResult(out var steps, out var error));
            Assert.Equal(new[] { "0,1 x1", "1,1 x1" }, steps.Select(s => s.line.X + "," + s.line.Y + " x" + s.repeatCount));
            Assert.Equal(5000, error);
        }
    }
}
