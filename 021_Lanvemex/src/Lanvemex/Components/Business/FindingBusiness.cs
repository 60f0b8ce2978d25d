using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The pattern business's findings on the grading points (the fabric piece business's element
    /// removal calls it): the grading points freed from a piece's elements, kept by piece as
    /// given.
    /// </summary>
    internal sealed class FindingBusiness
    {
        /// <summary>
        /// Gets the grading points freed by the removal of elements, by the key of their piece.
        /// </summary>
        public Dictionary<Key16, HashSet<Key16>> RemovedGradingPoints { get; } = new Dictionary<Key16, HashSet<Key16>>();

        /// <summary>
        /// Takes note of the grading points freed from the piece's elements.
        /// </summary>
        public void UpdateFindingAfterGradingPointsRemoved(Key16 fabricPieceKey, HashSet<Key16> gradingPointKeys)
        {
            if (!RemovedGradingPoints.TryGetValue(fabricPieceKey, out var keys))
            {
                keys = new HashSet<Key16>();
                RemovedGradingPoints[fabricPieceKey] = keys;
            }

            keys.UnionWith(gradingPointKeys);
        }
    }
}
