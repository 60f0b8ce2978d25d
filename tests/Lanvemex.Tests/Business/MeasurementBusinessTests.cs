using System;
using System.Collections.Generic;
using System.Reflection;
using Lanvemex.Components.Business;
using Xunit;

namespace Lanvemex.Tests.Business
{
    using Constants = Lanvemex.Components.Data.Constants;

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

        // Each length typed in a formula is stored on its own: a later length ending in the digits
        // and unit of an earlier one (2in, then 12in) keeps its own value.
        [Fact]
        public void ALengthEndingInTheDigitsOfAnEarlierLengthKeepsItsOwnValue()
        {
            var type = DependencyInjectionFactory.GetInstance<IShaping>().MeasurementBusiness.GetType();
            var normalize = type.GetMethod("NormalizeUnitValues", BindingFlags.NonPublic | BindingFlags.Static);
            var format = type.GetMethod("FormatUnitValues", BindingFlags.NonPublic | BindingFlags.Static);

            var stored = (string)normalize.Invoke(null, new object[] { "2in + 12in" });

            Assert.Equal("5.08cm +30.48cm", format.Invoke(null, new object[] { stored, true }));
        }

        // A formula refers to a measurement by the id form the business writes ([M12]). UpdateExpessions
        // registers each reference's default 0 under the bare table key ("12"), and NCalc looks up its
        // parameters before it asks the handler: the written name must not be that key, so that the
        // value comes from OnParameterHandling, which parses the prefix letter and the key. (Both
        // steps take Key16, which doesn't load under Mono: the handler here answers as it does.)
        [Fact]
        public void AFormulaReferringToAMeasurementEvaluatesWithTheMeasurementsLength()
        {
            var type = DependencyInjectionFactory.GetInstance<IShaping>().MeasurementBusiness.GetType();
            var normalize = type.GetMethod("NormalizeUnitValues", BindingFlags.NonPublic | BindingFlags.Static);
            var referenced = type.GetMethod("GetSetOfReferencedIds", BindingFlags.NonPublic | BindingFlags.Static);
            string formula = (string)normalize.Invoke(null, new object[] {
                string.Format(Constants.MEASUREMENT_ID_REFERENCE_FORMAT, 12) + " / 2 + 1in" });
            foreach (string value in (IEnumerable<string>)referenced.Invoke(null, new object[] { formula, Constants.UNIT_VALUE_START }))
            {
                formula = formula.Replace(Constants.UNIT_VALUE_START + value + Constants.REFERENCE_END, value);
            }

            var expression = new NCalc.Expression(formula);
            expression.Parameters[12.ToString()] = 0;
            expression.EvaluateParameter += (name, args) =>
            {
                if (name == Constants.MEASUREMENT_ID_PREFIX + "12") args.Result = 80.0;
            };

            Assert.Equal(42.54, Convert.ToDouble(expression.Evaluate()), 6);
        }
    }
}
