namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The data contracts whose version the table items of ItemDataBase's build ask the storage
    /// schema for (IStorageSchema.GetVersion; the schema names them by these member names): the
    /// base record's own contract and the colour table item's.
    /// </summary>
    internal enum DataContractImpl
    {
        ContractId,
        ColorTableItem,
        // The pattern's own version (the schema's Pattern entry), under which A's RegionData and
        // ColorOrderData save.
        Pattern,
        // The multi-system and plating colour items (A's TableItemMultiSystemColor, TableItemPlatingColor).
        MultiSystemKnitting,
        Plating,
    }
}
