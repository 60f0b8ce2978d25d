namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of the knitting range placement data.
    /// </summary>
    public enum KnittingRangePlacementDataProperties
    {
        /// <summary>
        /// These members identify individual properties of knitting range placement data for change
        /// tracking. Each number must stay unique within the enum, or two properties could not be
        /// told apart.
        /// </summary>
        Id = 0,
        ShapeMarkKey = 1,
        KnittingRangeTableItemKey = 2,
        IsInside = 3,
        IsRoundedOnTours = 4,
        OffsetToReferencePoint = 5,
        OffsetStitchesToReferencePoint = 6,
        CalculatedOffsetInCm = 7,
        ZIndex = 8,
        Height = 9,
        SubKnittingRangeTypeHeightsNew = 10,
        IsHeightNegativeError = 11,

        // Names the grading view uses beside the members above.
        KnittingRangePlacementRasterDataId = 15,
        Location = 16,
        YarnColor = 18,
        YarnComposition = 19,
        YarnId = 20,
        YarnManufacturer = 21,
        YarnNumber = 22,
        YarnReference = 23,
        Length = 24,
        // The one summary notification of a copy (its id and sub-heights change without their own events); never recorded.
        None = 25
    }
}
