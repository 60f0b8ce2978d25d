namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a multi step widening.
    /// </summary>
    public enum MultiStepWideningRefProperties
    {
        /// <summary>
        /// FillingUnionKeyOrId has the same number (0) as in MultiStepNarrowingRefProperties, but
        /// the two enums are separate types.
        /// </summary>
        FillingUnionKeyOrId = 0,
    }
}
