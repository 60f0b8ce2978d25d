namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The storage versions of the global function call item: Uninitialized writes nothing, as
    /// schema version 0; Migration1_0_0_0 is its first version.
    /// </summary>
    internal enum StoreVersion
    {
        Uninitialized = 0,
        Migration1_0_0_0 = 1,
    }
}
