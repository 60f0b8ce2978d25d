namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Error type of table data.
    /// </summary>
    public enum TableDataErrorType
    {
        /// <summary>
        /// Undefined is 0. The other values describe a table item missing or present when an undo
        /// or redo step expects the opposite.
        /// </summary>
        Undefined = 0,
        NonExistingItem = 1,
        RemovingUsedItemInUndo = 2,
        InsertingExistedItemInRedo = 3,
        PlaceHolderFromDownload = 4,
    }
}
