namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The storage versions the colour parameter item (GTD) writes: SchemaV0, where the schema
    /// doesn't store the item and nothing is written, and SchemaV1, its one stored form.
    /// </summary>
    internal enum SchemaVersions
    {
        SchemaV0 = 0,
        SchemaV1 = 1,
    }

    /// <summary>
    /// The data model whose version the colour parameter item (GTD) asks the storage schema for.
    /// </summary>
    internal enum XmlVersionDataModel
    {
        Default,
    }

    /// <summary>
    /// The messages of the exceptions the colour parameter item (GTD) throws.
    /// </summary>
    internal static class Consts
    {
        public const string ShortRowKeyNotUnionKeyOrId = "The short row key is not a valid knitting element key or id.";

        public const string ItemCanNotCopiedNotITableItemColor = "The item can't be copied: the target is not a colour parameter item.";
    }
}
