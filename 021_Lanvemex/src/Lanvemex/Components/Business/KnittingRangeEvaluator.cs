using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Tells how the height of a knitting range is given.
    /// </summary>
    internal sealed class KnittingRangeEvaluator
    {
        /// <summary>
        /// Whether the height of the knitting range follows a measurement or a formula.
        /// </summary>
        public bool IsMeasurementDependent(ITableItemKnittingRangeViewModel knittingRange)
        {
            return knittingRange.HeightByMeasurementKey.HasValue || knittingRange.HeightByFormulaKey.HasValue;
        }
    }
}
