using System.Reflection;
using Lanvemex.Components.Business;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class MeasurementBusinessTests
    {
        // A formula typed in the formula editor goes to the shaping hub's measurement business,
        // which stores its lengths in cm whatever unit they were typed in, and shows them in the
        // shape's unit. (The formula's references meet the view-model tables, whose interfaces
        // carry WPF brushes, and their items' Key16, which holds WPF colours: neither loads under
        // Mono, so the test takes the business's unit steps of SetFormulaExpression.)
        [Fact]
        public void LengthsTypedInInchOrCmAreStoredInCmAndShownInTheShapesUnit()
        {
            var business = DependencyInjectionFactory.GetInstance<IShaping>().MeasurementBusiness;
            var type = business.GetType();
            var normalize = type.GetMethod("NormalizeUnitValues", BindingFlags.NonPublic | BindingFlags.Static);
            var format = type.GetMethod("FormatUnitValues", BindingFlags.NonPublic | BindingFlags.Static);

            var stored = (string)normalize.Invoke(null, new object[] { "[Chest] / 2 + 5in - 10cm" });

            Assert.DoesNotContain("in", stored.Replace("[Chest]", string.Empty));
            Assert.Equal("[Chest] / 2 +12.7cm -10cm", format.Invoke(null, new object[] { stored, true }));
            Assert.Equal("[Chest] / 2 +5in -3.93700787401575in", format.Invoke(null, new object[] { stored, false }));
            // A unit without a number before it is refused.
            var refused = Assert.Throws<TargetInvocationException>(() => normalize.Invoke(null, new object[] { "[Chest] + cm" }));
            Assert.Contains("Invalid number", refused.InnerException.Message);
        }
    }
}
