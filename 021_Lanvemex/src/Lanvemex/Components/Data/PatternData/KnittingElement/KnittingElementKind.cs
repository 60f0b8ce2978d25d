namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// What a knitting element stands for, as its state data asks it: only a pattern's or a
    /// motif's element carries visual row numbers.
    /// </summary>
    public enum KnittingElementKind
    {
        /// <summary>A knitting element of its own.</summary>
        Element,

        /// <summary>The element of a pattern.</summary>
        Pattern,

        /// <summary>The element of a motif.</summary>
        Motif,
    }
}
