namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Change type of the size specific measurement or formula data.
    /// </summary>
    public enum SizeSpecificMeasurementOrFormulaDataChangeType
    {
        /// <summary>
        /// Added is 0, so an uninitialised change type reads as Added.
        /// </summary>
        Added = 0,
        Removed = 1,
    }
}
