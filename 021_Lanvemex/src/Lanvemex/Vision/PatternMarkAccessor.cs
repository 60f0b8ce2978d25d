using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Collects the range data of a shape as its lines load: the shape's origin, its turning
    /// direction and, per range data key, the start of its line relative to the origin.
    /// </summary>
    internal sealed class PatternMarkAccessor
    {
        private readonly Dictionary<ushort, Position<int>> rangeDataPositions = new Dictionary<ushort, Position<int>>();

        internal Position<int> Origin { get; private set; }

        internal EDirection Direction { get; set; }

        internal IReadOnlyDictionary<ushort, Position<int>> RangeDataPositions => rangeDataPositions;

        /// <summary>
        /// Starts the range data of a shape whose first line begins at the given position.
        /// </summary>
        internal void LoadShapeRangeData(Position<int> origin)
        {
            rangeDataPositions.Clear();
            Origin = origin;
        }

        /// <summary>
        /// Records a line's range data; the first line of a range data key keeps its place.
        /// </summary>
        internal void LoadRangeData(Key16 rangeData, Position<int> position)
        {
            if (!rangeDataPositions.ContainsKey(rangeData.Key))
            {
                rangeDataPositions.Add(rangeData.Key, new Position<int>(position.X - Origin.X, position.Y - Origin.Y));
            }
        }
    }
}
