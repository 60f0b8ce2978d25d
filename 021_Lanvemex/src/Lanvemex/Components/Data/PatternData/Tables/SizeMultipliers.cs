namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The step a grouping's size-dependent points take per size (<see cref="ITableItemRefGradingPointGrouping.StepValue"/>):
    /// by default one step a size.
    /// </summary>
    public enum SizeMultipliers : ushort
    {
        Default = 1
    }
}
