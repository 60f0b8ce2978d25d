namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Change type of the knitting range placement collection.
    /// </summary>
    public enum KnittingRangePlacementCollectionChangeType
    {
        /// <summary>
        /// Added is 0, so an uninitialised change type reads as Added.
        /// </summary>
        Added = 0,
        Removed = 1,
    }
}
