using Lanvemex.Components.Data;

namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die SingleColorSpan.</summary>
    public struct SingleColorSpan
    {
        /// <summary>Die Farbe.</summary>
        public ushort singleColor;

        /// <summary>Die Span.</summary>
        public Span<int> span;

        /// <summary> Das Flag, ob cycle zum ersten mal benutzt wird. </summary>
        public bool isFirstTimeUsed;
    }
}
