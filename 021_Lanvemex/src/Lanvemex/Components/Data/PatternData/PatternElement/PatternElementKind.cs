namespace Lanvemex.Components.Data.PatternData.PatternElement
{
    /// <summary>
    /// The kind of a pattern element, as its state data asks it: a pattern's or a motif's
    /// element is served by its parent, an element of its own serves itself.
    /// </summary>
    public enum PatternElementKind
    {
        /// <summary>An element of a pattern (its metadata's IsPattern).</summary>
        Pattern,

        /// <summary>A motif, which keeps its own tables.</summary>
        Motif,

        /// <summary>An element of its own.</summary>
        Element,
    }
}
