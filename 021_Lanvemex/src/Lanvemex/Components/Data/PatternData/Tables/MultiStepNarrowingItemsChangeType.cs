namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Change type of the multi step narrowing items.
    /// </summary>
    public enum MultiStepNarrowingItemsChangeType
    {
        /// <summary>
        /// Added is 0, so an uninitialised change type reads as Added.
        /// </summary>
        Added = 0,
        Removed = 1,
    }
}
