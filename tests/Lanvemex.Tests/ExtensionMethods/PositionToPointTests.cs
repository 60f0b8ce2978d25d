using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Extensions;
using Xunit;

namespace Lanvemex.Tests.ExtensionMethods
{
    public class PositionToPointTests
    {
        // The grading view reads a piece's stored position (in cm, Position<double>) as a Point to
        // tell a piece never placed (the origin) from a placed one; so do the position view models.
        [Fact]
        public void APositionInCentimetresBecomesThePointItHolds()
        {
            Assert.Equal(new Point(2.5, -1.25), new Position<double>(2.5, -1.25).ToPoint());
            Assert.Equal(new Point(3, 4), new Position<int>(3, 4).ToPoint());
        }
    }
}
