/*
 * Names the drawing setting that changed; IDrawing's Changed event passes one of these values.
 * Members are grouped by tool prefix: general, rasterer, circle, filling, insert, line,
 * multi-copy, pencil, polygon, rectangle and text. The drawing options' change kinds follow.
 * Values are implicit and sequential, so inserting a member in the middle renumbers every later
 * one.
 */
namespace Lanvemex.Components.Business.Drawing
{
    public enum DrawingProperty
    {
        /// <summary>
        /// Value 0, so a default DrawingProperty is Undefined.
        /// </summary>
        Undefined,

        /// <summary>
        /// Values 1 to 5 cover IDrawing's parity, full-width, single-hit-point and show-graspers
        /// settings.
        /// </summary>
        DrawingParityModeX,
        DrawingParityModeY,
        IsFullWidth,
        UseStartPointAsSingleHitPoint,
        DrawingShowGraspers,

        /// <summary>
        /// Value 6, set apart from the flag settings; it names the grasper positions.
        /// </summary>
        DrawingGraspers,

        /// <summary>
        /// Origin, thickness, thickness mode and thickness adjustment take values 7 to 11.
        /// </summary>
        DrawingOriginX,
        DrawingOriginY,
        DrawingThickness,
        DrawingThicknessMode,
        DrawingThicknessAdjustment,

        DrawingHalfGaugeColumns,
        DrawingHalfGaugeRows,

        DrawingCanvasSize,
        DrawingSizeOfDrawingElement,
        DrawingHeightOfDrawingElement,
        DrawingWidthOfDrawingElement,
        DrawingOverlappingDrawingElements,

        DrawingYFactor,

        /// <summary>
        /// The rasterer group parallels IDrawingRasterer's RasterMode, EdgingMode, KeOffset and
        /// KeGap.
        /// </summary>
        DrawingRasterRasterMode,
        DrawingRasterEdgingMode,
        DrawingRasterKeOffset,
        DrawingRasterKeGap,

        DrawingRasterAbsolutFillingStartPoint,

        DrawingCircleIsFilled,
        DrawingCircleIsCircle,
        DrawingCircleShowCenter,
        DrawingCircleStartOn,

        /// <summary>
        /// The filling group covers both filling interfaces, including the manual hit points of the
        /// search-and-replace tool.
        /// </summary>
        DrawingFillingIsGrowDiagonal,
        DrawingFillingFillingArea,
        DrawingFillingIsSearchBackgroundColor,
        DrawingFillingIsSearchNeedleactionKe,
        DrawingFillingIsSearchSelection,
        DrawingFillingIsRegardRegionBorder,
        DrawingFillingSearchDirection,
        DrawingFillingManualHitPoints,
        DrawingFillingUseManualHitPoints,

        DrawingInsertNeedleInsertCount,
        DrawingInsertNeedleInsertDirection,
        DrawingInsertNeedleCopyMode,

        DrawingInsertRowInsertCount,
        DrawingInsertRowInsertDirection,
        DrawingInsertRowCopyMode,

        DrawingLineSnappingAngle,
        DrawingLineDots,
        DrawingLineSpaces,
        DrawingLineLineType,
        DrawingLineRenderAlgorithm,

        DrawingMultiCopyStartpoint,
        DrawingMultiCopyDirection,
        DrawingMultiCopyNumberOfCopies,
        DrawingMultiCopyManualGrasperMoving,
        DrawingMultiCopyOutsideShapeLeft,
        DrawingMultiCopyOutsideShapeRight,

        DrawingPencilCanMoveGraspers,
        DrawingPencilIsLineRendering,

        DrawingPolygonIsFilled,
        DrawingPolygonIsClosed,
        DrawingPolygonSnappingAngle,
        DrawingPolygonDots,
        DrawingPolygonSpaces,
        DrawingPolygonLineType,

        DrawingRectangleIsFilled,
        DrawingRectangleIsSquare,
        DrawingRectangleShowCenter,
        DrawingRectangleStartOn,
        DrawingRectangleIsThicknessElementUsed,
        DrawingRectangleThicknessElementX,
        DrawingRectangleThicknessElementY,

        /// <summary>
        /// The text group is the longest; its geometry, scale and grasper members parallel
        /// IDrawingText's properties.
        /// </summary>
        DrawingTextText,
        DrawingTextIsKeepAspectRatio,
        DrawingTextIsDoublingWidth,
        DrawingTextHorizontalTextAlignment,
        DrawingTextVerticalTextAlignment,
        DrawingTextFontTypeFace,
        DrawingTextIsSquare,
        DrawingTextRenderAlgorithm,
        DrawingTextFontSpecification,
        DrawingTextStartOn,

        DrawingTextTextGeometry,
        DrawingTextTransformedGeometry,

        DrawingTextScaleX,
        DrawingTextScaleY,
        DrawingTextScaleCentreX,
        DrawingTextScaleCentreY,
        DrawingTextGeometryTransformGroup,

        DrawingTextStartGrasper,
        DrawingTextEndGrasper,
        /// <summary>The half gauge type of columns and rows together, and the thickness's dot and dash pattern (the drawing options' change kinds).</summary>
        HalfGaugeType,
        /// <summary>
        /// Sits between the two summarized groups, so it shares HalfGaugeType's change-kind role.
        /// </summary>
        ThicknessDotDash,
        /// <summary>Text tool settings of the text option view model that need no refresh of their own (the drawing options' change kinds).</summary>
        IsStroke,
        /// <summary>
        /// The members from here to the end follow IsStroke in the text option settings group
        /// described above it.
        /// </summary>
        SerrationFactor,
        AutomaticRotation,
        ManualRotation,
        SvgDefaultFillType,
        SvgFillTypeTagName,
        SvgBaseShpFile,
        AutomaticCutSequence,
        MaterialThickness,
        /// <summary>
        /// The last member; adding one after it leaves all earlier values unchanged.
        /// </summary>
        MaterialSpeedModifier
    }
}
