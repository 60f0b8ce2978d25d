namespace Lanvemex.Components.Technic.Structures
{
    /// <summary>Eine Strukture für die Koordinate BorderInfoType.</summary>
    public struct BorderInfoType
    {
        /// <summary>Ecken links.</summary>
        public int ShapeEdgeLeftPiece1;

        /// <summary>Ecken rechts.</summary>
        public int ShapeEdgeRightPiece1;

        /// <summary>Ecken links.</summary>
        public int ShapeEdgeLeftPiece2;

        /// <summary>Ecken rechts.</summary>
        public int ShapeEdgeRightPiece2;
    }
}
