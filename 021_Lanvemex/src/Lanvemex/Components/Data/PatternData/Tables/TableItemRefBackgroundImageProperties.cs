namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a background image table item.
    /// </summary>
    public enum TableItemRefBackgroundImageProperties
    {
        /// <summary>
        /// These are plain sequential identifiers, not flags, unlike TableItemBaseProperties, where
        /// Key is 1. Key is 0 here.
        /// </summary>
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        ImageKey = 3,
        Position = 4,
        ScaleX = 5,
        ScaleY = 6,
        RotationAngle = 7,
        Opacity = 8,
        SingleShapeKey = 9,
        MidBottomOffsetToSingleShapeOriginPoint = 10,

        // Names the grading view uses beside the members above.
        IsVisible = 11
    }
}
