namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a global SINTRAL function call table item.
    /// </summary>
    public enum TableItemRefGlobalSintralFunctionCallProperties
    {
        /// <summary>
        /// Description and Name are two separately tracked properties.
        /// </summary>
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        Description = 3,
        Name = 4,
        InstructionCode = 5,
        Position = 6,
    }
}
