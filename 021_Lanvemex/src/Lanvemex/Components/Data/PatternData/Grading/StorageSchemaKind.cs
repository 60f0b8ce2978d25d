namespace Lanvemex.Components.Data.PatternData.Grading
{
    /// <summary>
    /// How the grading properties are stored: the storage schema's GradingProperties version
    /// (Myself, version 0: nothing is written; ExchangeBinary, version 1: the values that differ from
    /// their defaults). Declared nowhere in the tree: written from GradingPropertiesData, which
    /// writes it as a number and reads it back; Clipboard is a kind its Load names.
    /// </summary>
    internal enum StorageSchemaKind
    {
        Myself,
        ExchangeBinary,
        Clipboard,
    }
}
