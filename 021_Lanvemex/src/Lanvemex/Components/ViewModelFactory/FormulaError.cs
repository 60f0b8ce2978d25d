/*
 * Outcomes of checking a formula; None, the first member, is also the enum's default value 0.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    public enum FormulaError
    {
        None,
        NameAlreadyExists,
        InvalidMeasurements,
        SelfUsage,
        UsedInOtherFormula,
        NoMeasurementFoundForKey,
        InvalidValue,
        BadExpression,
        NotAllDimensioningsExists,
    }
}
