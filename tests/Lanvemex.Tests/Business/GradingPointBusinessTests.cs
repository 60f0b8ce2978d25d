using System.Reflection;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class GradingPointBusinessTests
    {
        // Combining pieces turns a point's position by quarter turns (GetGradingRotationTo) and
        // reads its X back in the axes it started in (GetGradingAxisPositionWith), through the
        // grading point business the shaping hub hands out. (Its other jobs take grading point view
        // models, whose interfaces and Key16 don't load under Mono.)
        [Fact]
        public void APositionTurnedByQuarterTurnsReadsBackItsXInTheStartAxes()
        {
            var business = DependencyInjectionFactory.GetInstance<IShaping>().GradingPointBusiness;
            var type = business.GetType();
            var rotate = type.GetMethod("GetGradingRotationTo", BindingFlags.Public | BindingFlags.Static);
            var axisX = type.GetMethod("GetGradingAxisPositionWith", BindingFlags.Public | BindingFlags.Static);

            var turned = (Position<double>)rotate.Invoke(null, new object[] { new Position<double>(3, 1), 1 });

            Assert.Equal(-1, turned.X, 9);
            Assert.Equal(3, turned.Y, 9);
            Assert.Equal(3, (double)axisX.Invoke(null, new object[] { turned, 1 }), 9);
            // No turn leaves the position as it is.
            Assert.Equal(-1, (double)axisX.Invoke(null, new object[] { turned, 0 }), 9);
        }
    }
}
