using System.Collections.Generic;
using Lanvemex.Components.Business;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class ValidationTests
    {
        // A new name (order, measurement, shape size) is validated as the view models build it:
        // not empty, no brackets, not one of the names already taken.
        [Fact]
        public void ANewNameMustBeGivenWithoutBracketsAndNotTaken()
        {
            var validation = DependencyInjectionFactory.GetInstance<IValidation>();
            validation.CreateAndAddRule<IDenyEmptyValueRule>();
            var bannedChars = validation.CreateRule<IBannedStringRule>();
            bannedChars.BannedChars = "()[]{}";
            validation.AddRule(bannedChars);
            var deniedValues = validation.CreateRule<IDenyValuesRule>();
            deniedValues.DeniedValues = new List<string> { "Front" };
            validation.AddRule(deniedValues);

            Assert.Equal(ErrorState.EmptyInput, validation.Validate(""));
            Assert.Equal(ErrorState.ValueInvalid, validation.Validate("Back(1)"));
            Assert.Equal(ErrorState.ValueInvalid, validation.Validate("Front"));
            Assert.Equal(ErrorState.NoError, validation.Validate("Back"));
        }

        // A numeric field (yarn carrier and colour parameter tables) takes a range and a step
        // size; the first rule that fails decides (its state names the fault the input box shows), and a field with such rules counts as numeric.
        [Fact]
        public void ANumberMustLieInItsRangeAndOnItsStep()
        {
            var validation = DependencyInjectionFactory.GetInstance<IValidation>();
            var range = validation.CreateRule<IRangeRule>();
            range.Minimum = 0;
            range.Maximum = 10;
            validation.AddRule(range);
            var step = validation.CreateRule<IStepSizeRule>();
            step.StepSize = 2;
            validation.AddRule(step);

            Assert.True(validation.IsNumericValue());
            Assert.Equal(ErrorState.NoError, validation.Validate("4"));
            Assert.Equal(ErrorState.ValueExceedsMaximum, validation.Validate("12"));
            Assert.Equal(ErrorState.ValueBetweenSteppingRange, validation.Validate("3"));
            Assert.Same(step, validation.GetRule<IStepSizeRule>());

            validation.RemoveRule<IStepSizeRule>();
            Assert.Equal(ErrorState.NoError, validation.Validate("3"));
        }
    }
}
