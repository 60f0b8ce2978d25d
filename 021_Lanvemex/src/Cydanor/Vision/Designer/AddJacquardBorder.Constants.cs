namespace Lanvemex.Components.Data.PatternData.Constants
{
    /// <summary>
    /// The design values the jacquard border (<c>AddJacquardBorder</c>) reads. The design
    /// keeps no fixed border columns: the left border starts at column 0 and the right border
    /// index is the design width less one, the last column.
    /// </summary>
    internal static class ConstantsDesigns
    {
        /// <summary>A corner narrower than this number of columns plus one is not made.</summary>
        internal const int NumberOfColumnsInJacquardPatternMin = 0;

        /// <summary>The key of a needle that holds no jacquard.</summary>
        internal const ushort JacquardKeyEmpty = 0;

        /// <summary>The colour number of a needle that holds no colour.</summary>
        internal const int ColorNumberEmpty = 0;

        internal const int NumberOfColumnsInBorderLeft = 0;

        internal const int NumberOfColumnsInBorderRight = 1;
    }

    /// <summary>The codes the jacquard border marks its colour runs and new jacquards with.</summary>
    internal static class ConstantsCodes
    {
        /// <summary>
        /// Marks a run entry as a jacquard key, not a colour number: the jacquard marker bit,
        /// which the border's mask (0xBFFF) clears before the key is looked up.
        /// </summary>
        internal const ushort ColorIndexUseJacquardColor = 0x4000;

        /// <summary>The stitch length keys of a colour a new jacquard takes: none.</summary>
        internal const ushort JacquardNewIndication = 0;

        /// <summary>The neighbour key of a jacquard at the first column: none.</summary>
        internal const ushort JacquardNeighbor = 0;
    }
}
