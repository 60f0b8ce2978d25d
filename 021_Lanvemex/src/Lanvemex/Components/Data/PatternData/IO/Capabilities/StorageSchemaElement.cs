namespace Lanvemex.Components.Data.PatternData.IO.Capabilities
{
    /// <summary>
    /// The schema entries that the narrowing and stepping preset parts ask the storage schema for
    /// (GetVersionFor); the schema finds an entry by its name.
    /// </summary>
    public enum StorageSchemaElement
    {
        NarrowingRef,
        SteppingPresetRef
    }
}
