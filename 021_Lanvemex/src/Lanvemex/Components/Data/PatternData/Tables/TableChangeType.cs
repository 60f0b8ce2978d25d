namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Change type of a table.
    /// </summary>
    public enum TableChangeType
    {
        /// <summary>
        /// KeyChanged is separate from Changed, so a change of key can be handled apart from a
        /// change of data.
        /// </summary>
        Added = 0,
        Removed = 1,
        Changed = 2,
        KeyChanged = 3,
        ItemAdded = Added,
        ItemRemoved = Removed,
        ItemModified = Changed,
    }
}
