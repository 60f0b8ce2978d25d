/*
 * Holds the XML element and attribute names of a spike line as string constants nested in
 * ShapeLine. Because the nested class is private and static, only ShapeLine's own code can use
 * these names. Nothing is computed here: each value is the literal the XML carries, so every read
 * of a spike line element or attribute depends on these spellings.
 */
namespace Lanvemex.Vision
{
    partial class ShapeLine
    {
        /// <summary>
        /// The element and attribute names of a spike line's XML form, which its loader reads (each
        /// is its name here without the "Plain" of the plain format).
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// Most constants here end in Plain, and their values drop that suffix. A constant can
            /// be renamed and still read the same XML as long as its string stays the same, while
            /// changing the string reads a different name.
            /// </summary>
            public const string MarkShapeItemRefPlain = "MarkShapeItemRef";

            public const string MarkShapeRefPlain = "MarkShapeRef";

            /// <summary>
            /// RegistrationMarks, ShapeLine and TableItemRefShapeLine have no Plain suffix, and
            /// each value is exactly the constant's own name.
            /// </summary>
            public const string RegistrationMarks = "RegistrationMarks";

            public const string ShapeLine = "ShapeLine";

            public const string ShapeMarkKindPlain = "ShapeMarkKind";

            public const string SpikeLineApproximatePercentPlain = "SpikeLineApproximatePercent";

            public const string SpikeLineCorrectionHorizontalPlain = "SpikeLineCorrectionHorizontal";

            public const string SpikeLineCorrectionVerticalPlain = "SpikeLineCorrectionVertical";

            public const string SpikeLineEndCurvePlain = "SpikeLineEndCurve";

            public const string SpikeLineEndLinePlain = "SpikeLineEndLine";

            public const string SpikeLineEndPlain = "SpikeLineEnd";

            public const string SpikeLineEndPointPlain = "SpikeLineEndPoint";

            public const string SpikeLineMarkRefPlain = "SpikeLineMarkRef";

            public const string SpikeLineMarkSourceRegionPlain = "SpikeLineMarkSourceRegion";

            public const string SpikeLineMultiStepSpikeTypePlain = "SpikeLineMultiStepSpikeType";

            public const string SpikeLineOffsetPlain = "SpikeLineOffset";

            public const string SpikeLinePositionBottomPlain = "SpikeLinePositionBottom";

            public const string SpikeLinePositionLeftPlain = "SpikeLinePositionLeft";

            public const string SpikeLinePositionRightPlain = "SpikeLinePositionRight";

            public const string SpikeLinePositionUpPlain = "SpikeLinePositionUp";

            public const string SpikeLineReferenceLineRefPlain = "SpikeLineReferenceLineRef";

            public const string SpikeLineReferenceLineSourceRegionPlain = "SpikeLineReferenceLineSourceRegion";

            /// <summary>
            /// The eight Reserved names run from 0 to 7 with no gaps, and each is a separate name
            /// in the XML.
            /// </summary>
            public const string SpikeLineReserved0Plain = "SpikeLineReserved0";

            public const string SpikeLineReserved1Plain = "SpikeLineReserved1";

            public const string SpikeLineReserved2Plain = "SpikeLineReserved2";

            public const string SpikeLineReserved3Plain = "SpikeLineReserved3";

            public const string SpikeLineReserved4Plain = "SpikeLineReserved4";

            public const string SpikeLineReserved5Plain = "SpikeLineReserved5";

            public const string SpikeLineReserved6Plain = "SpikeLineReserved6";

            public const string SpikeLineReserved7Plain = "SpikeLineReserved7";

            public const string SpikeLineSingleStepSizePlain = "SpikeLineSingleStepSize";

            public const string SpikeLineSizePlain = "SpikeLineSize";

            /// <summary>
            /// These four StepsCount values carry SpikeLine twice, just as the constant names do,
            /// so the XML names carry it twice too.
            /// </summary>
            public const string SpikeLineSpikeLineStepsCountDownPlain = "SpikeLineSpikeLineStepsCountDown";

            public const string SpikeLineSpikeLineStepsCountLeftPlain = "SpikeLineSpikeLineStepsCountLeft";

            public const string SpikeLineSpikeLineStepsCountRightPlain = "SpikeLineSpikeLineStepsCountRight";

            public const string SpikeLineSpikeLineStepsCountUpPlain = "SpikeLineSpikeLineStepsCountUp";

            public const string SpikeLineStartCurvePlain = "SpikeLineStartCurve";

            public const string SpikeLineStartLinePlain = "SpikeLineStartLine";

            public const string SpikeLineStartPointPlain = "SpikeLineStartPoint";

            public const string TableItemRefShapeLine = "TableItemRefShapeLine";

            public const string TongueNameOfTemplateKeyPlain = "TongueNameOfTemplateKey";
        }
    }
}
