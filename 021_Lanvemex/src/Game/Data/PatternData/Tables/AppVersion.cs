namespace Game.Data.PatternData.Tables
{
    /// <summary>
    /// The stored versions of the dimensioning item (TableItemRefDimensioning), as the storage schema
    /// gives them under its entry: None (0) stores nothing, V5_2 is the one version its Save writes and
    /// its Load reads (the schema's TableItemRefDimensioning version 1).
    /// </summary>
    internal enum AppVersion
    {
        None = 0,
        V5_2 = 1,
    }
}
