namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The kinds of storage a schema writes, as the grading properties save and load by them: data
    /// the object keeps to itself (not written), exchange data, or clipboard data.
    /// </summary>
    public enum StorageSchemaKind
    {
        Undefined = 0,
        Myself = 1,
        ExchangeBinary = 2,
        Clipboard = 3,

        // The schema entry whose version the measurement and formula items are written in.
        LanvemexStorageSchemaBaseVersion = 4,

        // The schema's Tables entry, whose version the reclaiming table item is written in.
        Tables = 5,
    }
}
