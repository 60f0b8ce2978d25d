namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// The generation of a knitting element (the knitting element host reads it). An element whose
    /// generation is not set is of none of them.
    /// </summary>
    public enum Generation
    {
        One = 1,
        Two = 2,
    }
}
