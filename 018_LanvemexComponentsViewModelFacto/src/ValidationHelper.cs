/*
 * Builds IValidation rule sets for shape measurement numbers and for measurement and formula
 * descriptions. Number validations take their limits from the IValueRangesDistributor. When a unit
 * is given, they also add a step size rule and a decimal-place rule: centimetres use step 0.1 and
 * one decimal, inches step 0.01 and two decimals. Every property read or method call builds a new
 * validation object.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    internal static class ValidationHelper
    {
        /// <summary>
        /// Resolved once, when the class is initialized; each property reads the current limits
        /// when it is accessed.
        /// </summary>
        internal static readonly IValueRangesDistributor ValueRanges = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

        public static IValidation DimensioningCorrectionInCmValidation
        {
            get { return CreateNumberValidation((decimal)ValueRanges.Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_cm, (decimal)ValueRanges.Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_cm, true); }
        }

        public static IValidation DimensioningCorrectionInInchValidation
        {
            get { return CreateNumberValidation((decimal)ValueRanges.Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_inch, (decimal)ValueRanges.Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_inch, false); }
        }

        public static IValidation DimensioningCorrectionInStitches
        {
            // Uses the two-argument overload, so only the range rule applies, with no step or
            // decimal limits.
            get { return CreateNumberValidation((decimal)ValueRanges.Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_cm, (decimal)ValueRanges.Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_cm); }
        }

        public static IValidation MeasurementDifferenceToNextSizeInInchValidation
        {
            get { return CreateNumberValidation((decimal)ValueRanges.Table_ShapeMeasure_Difference_MinValue_inch, (decimal)ValueRanges.Table_ShapeMeasure_Difference_MaxValue_inch, false); }
        }

        public static IValidation MeasurementDifferenceToNextSizeInCmValidation
        {
            get { return CreateNumberValidation((decimal)ValueRanges.Table_ShapeMeasure_Difference_MinValue_cm, (decimal)ValueRanges.Table_ShapeMeasure_Difference_MaxValue_cm, true); }
        }

        public static IValidation MeasurementOrDimensioningLengthInCmValidation
        {
            get { return CreateNumberValidation((decimal)ValueRanges.Table_ShapeMeasure_GroupValue_MinValue_cm, (decimal)ValueRanges.Table_ShapeMeasure_GroupValue_MaxValue_cm, true); }
        }

        public static IValidation MeasurementOrDimensioningLengthInInchValidation
        {
            get { return CreateNumberValidation((decimal)ValueRanges.Table_ShapeMeasure_GroupValue_MinValue_inch, (decimal)ValueRanges.Table_ShapeMeasure_GroupValue_MaxValue_inch, false); }
        }

        /// <summary>
        /// A new description must not be empty, must not contain the banned characters set below,
        /// and must differ from every existing measurement and formula description.
        /// </summary>
        public static IValidation GetNewMeasurementOrFormulaDescriptionValidation(IShapeDataViewModel shapeDataViewModel)
        {
            IValidation validation = DependencyInjectionFactory.GetInstance<IValidation>();

            validation.CreateAndAddRule<IDenyEmptyValueRule>();

            IBannedStringRule bannedCharsValidation = validation.CreateRule<IBannedStringRule>();
            bannedCharsValidation.BannedChars = "()[]{}";

            validation.AddRule(bannedCharsValidation);

            IDenyValuesRule denyValuesRule = validation.CreateRule<IDenyValuesRule>();

            // Measurement and formula descriptions go into one list, so a name used in either
            // table is denied.
            List<string> deniedValueList = shapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Select(itm => itm.Description).ToList();

            deniedValueList.AddRange(shapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Select(itm => itm.Description));

            denyValuesRule.DeniedValues = deniedValueList;

            validation.AddRule(denyValuesRule);

            return validation;
        }

        public static IValidation GetMeasurementOrFormulaDescriptionValidation(IShapeDataViewModel shapeDataViewModel, ITableItemRefMeasurementOrFormulaBaseViewModel tableItemRefMeasurementOrFormulaBaseViewModel)
        {
            // For an existing item: its own description is taken off the denied list, so keeping
            // the current name passes.
            IValidation validation = GetNewMeasurementOrFormulaDescriptionValidation(shapeDataViewModel);

            IDenyValuesRule denyValuesRule = validation.GetRule<IDenyValuesRule>();
            var deniedValueList = denyValuesRule.DeniedValues.ToList();

            // List.Remove drops only the first match, so if two items share this description the
            // name is still denied.
            deniedValueList.Remove(tableItemRefMeasurementOrFormulaBaseViewModel.Description);
            denyValuesRule.DeniedValues = deniedValueList;

            validation.AddRule(denyValuesRule);
            return validation;
        }

        /// <summary>
        /// Range-only validation: min and max become the rule's Minimum and Maximum.
        /// </summary>
        private static IValidation CreateNumberValidation(decimal min, decimal max)
        {
            IValidation validation = DependencyInjectionFactory.GetInstance<IValidation>();

            IRangeRule rangeRule = validation.CreateRule<IRangeRule>();

            rangeRule.Minimum = min;
            rangeRule.Maximum = max;

            validation.AddRule(rangeRule);

            return validation;
        }

        private static IValidation CreateNumberValidation(decimal min, decimal max, bool inCm)
        {
            // inCm true gives step 0.1 and 1 decimal place; false gives step 0.01 and 2.
            decimal step = inCm ? 0.1m : 0.01m;
            int decimalsPrescion = inCm ? 1 : 2;

            // The range rule comes first, and the step size and decimal-place rules are added to
            // the same validation.
            IValidation validation = CreateNumberValidation(min, max);

            IStepSizeRule stepSizeRule = validation.CreateRule<IStepSizeRule>();
            stepSizeRule.StepSize = step;

            validation.AddRule(stepSizeRule);

            IDecimalPlacesRule decimalPlacesRule = validation.CreateRule<IDecimalPlacesRule>();
            decimalPlacesRule.DecimalPlaces = decimalsPrescion;

            validation.AddRule(decimalPlacesRule);

            return validation;
        }
    }
}
