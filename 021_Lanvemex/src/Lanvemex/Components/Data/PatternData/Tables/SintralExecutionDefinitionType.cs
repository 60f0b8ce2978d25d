namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Execution definition type of a SINTRAL function.
    /// </summary>
    [M1PlusRelevant]
    public enum SintralExecutionDefinitionType : byte
    {
        /// <summary>
        /// Undefined is 0, so an unset execution definition is explicitly undefined.
        /// </summary>
        Undefined = 0,
        BeforeStroke = 1,
        AfterStroke = 2,
        BeforeSystem = 3,
    }
}
