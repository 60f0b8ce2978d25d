using Lanvemex.Components.Data;

namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die ShapeRangeInfo.</summary>
    public struct ShapeRangeInfo
    {
        /// <summary>Die Breite in Abs.</summary>
        public bool outside;

        /// <summary>Die Span.</summary>
        public Span<int> span;
    }
}
