namespace Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal
{
    /// <summary>
    /// Where a table entry comes from; only entries of the pattern itself raise the table's change events on undo/redo.
    /// </summary>
    internal enum TableItemOrigin
    {
        Pattern,
    }
}
