namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Change type of the table keys used by SINTRAL.
    /// </summary>
    public enum SintralUsedTableKeysDataChangeType
    {
        /// <summary>
        /// Added is 0, so an uninitialised change type reads as Added.
        /// </summary>
        Added = 0,
        Changed = 1,
        Removed = 2,
    }
}
