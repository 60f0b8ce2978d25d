namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a fabric piece table item.
    /// </summary>
    public enum TableItemRefFabricPieceProperties
    {
        /// <summary>
        /// This is the largest property set, numbered 0-22 with no gaps. The next new member takes
        /// 23.
        /// </summary>
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        ItemColor = 3,
        Description = 4,
        ShapeKind = 5,
        FillElementId = 6,
        YarnPatternKey = 7,
        StitchDensityPatternKey = 8,
        StitchDensityStartKey = 9,
        ShapeTypeControlId = 10,
        KnittingTechnology = 11,
        GaugeId = 12,
        CountOfPiecesToKnit = 13,
        IsShapeWithSeparation = 14,
        DistanceLeftRight = 15,
        IsShowAndUseShape = 16,
        IsPrintShape = 17,
        UnevenNumberedWidth = 18,
        VerticalReferenceGradingPointKey = 19,
        LinkingRowStitchLengthKey = 20,
        LinkingRowPosition = 21,
        RotationAngle = 22,

        // Names the grading view uses beside the members above.
        GeometryRefPoints = 23,
        IsVisibleRefGrainLine = 24,

        // Names the fabric piece business's property update handles beside the members above;
        // nothing raises them.
        ShapeLines = 25,
        PosX = 26,
        PosY = 27,
        IsSingleShapeSymmetrical = 28,
        DefaultShapeLineValue = 29,
        Comment = 30,
        GradingPoints = 31,
        ProtectionRows = 32,
        IsFoldingPieceSymmetrical = 33,
        IsFoldingPieceSymAxisVert = 34,
        Elements = 35,
        TableItemSymmetryPartner = 36,
        StartData = 37,
        ID = 38
    }
}
