namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// The generation of a knitting element (the knitting element host reads it): declared nowhere in
    /// the tree, written with the members called. An element whose generation is not set is of none
    /// of them.
    /// </summary>
    public enum Generation
    {
        One = 1,
        Two = 2,
    }
}
