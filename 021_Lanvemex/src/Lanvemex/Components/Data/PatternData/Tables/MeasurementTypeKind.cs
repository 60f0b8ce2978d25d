namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The kind of a measurement's value, as a template sets it: <see cref="Formula"/>, a value that
    /// a formula of the formula table computes (the formula the measurement's
    /// <c>RelatedMeasurementRef</c> names).
    /// </summary>
    public enum MeasurementTypeKind
    {
        Formula = 0,
    }
}
