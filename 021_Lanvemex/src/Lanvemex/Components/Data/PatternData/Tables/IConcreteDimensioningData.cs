using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IConcreteDimensioningData : IDataContractRef
    {
        /// <summary>
        /// Copies every value of this dimension into the target, which must not be null.
        /// </summary>
        void CopyTo([NotNull] IConcreteDimensioningData target);

        double Factor { get; set; }

        Key16 StartGradingPointKey { get; set; }

        Key16 EndGradingPointKey { get; set; }

        double Offset { get; set; }

        bool IsMasterDimension { get; set; }

        /// <summary>
        /// Gets or sets the column and the row of the outline position the dimensioning is drawn at.
        /// </summary>
        int X { get; set; }

        int Y { get; set; }

        /// <summary>
        /// Gets or sets the position relative to the outline position.
        /// </summary>
        int RelativePosition { get; set; }

        /// <summary>
        /// Gets or sets whether the position lies on the shape's outline.
        /// </summary>
        bool IsOutline { get; set; }

        /// <summary>
        /// Gets or sets the keys of the shapes the start and the end grading point belong to (empty for
        /// the shape of the dimensioning).
        /// </summary>
        Key16 StartShapeReference { get; set; }

        Key16 EndShapeReference { get; set; }

        /// <summary>
        /// Gets or sets the value the dimensioning shows, whether it counts as negative, the label it
        /// is shown with, and whether it is drawn on the world sheet.
        /// </summary>
        double Value { get; set; }

        bool ValueIsNegative { get; set; }

        string LabelName { get; set; }

        bool WorldSheet { get; set; }

        /// <summary>
        /// Gets or sets the tolerance below and above the value that the range allows.
        /// </summary>
        double ToleranceMinus { get; set; }

        double TolerancePlus { get; set; }

        /// <summary>
        /// Gets or sets the tolerance on both sides of the value, and the numbers of the range's name
        /// and code, as the grading shape templates set them.
        /// </summary>
        double Tolerance { get; set; }

        int ConcreteName { get; set; }

        int ConcreteCode { get; set; }

        /// <summary>
        /// Gets or sets the range's name or function and its values as text, and whether a range can
        /// be added beside it or it can be removed.
        /// </summary>
        string NameOrFunction { get; set; }

        string Values { get; set; }

        bool CanBeAdded { get; set; }

        bool CanBeRemoved { get; set; }

        /// <summary>
        /// Gets or sets the range's thickness and hole value names, and its diameter and length.
        /// </summary>
        string Thickness { get; set; }

        string HoleValue { get; set; }

        double Diameter { get; set; }

        double Length { get; set; }

        /// <summary>
        /// Gets or sets the range's height and depth, each as a formula and as a number, and its
        /// scale key.
        /// </summary>
        string HeightFormula { get; set; }

        string DepthFormula { get; set; }

        double HeightDecimal { get; set; }

        double DepthDecimal { get; set; }

        int ScaleKey95349 { get; set; }

        /// <summary>
        /// The offset and value ids and the measured start and end point offsets a template (setter
        /// 90) gives a concrete dimension; each keeps what is set.
        /// </summary>
        int OffsetId { get; set; }

        int ValueId { get; set; }

        int UseMeasuredOffsetAsStartPointOffset { get; set; }

        int UseMeasuredValueAsEndPointOffset { get; set; }
        /// <summary>
        /// The text ids of the dimensioning's label and editor text, its line type and text size, as
        /// the table template 99 sets them.
        /// </summary>
        int DimensioningText { get; set; }

        int EditorText { get; set; }

        int LineType { get; set; }

        int TextSize { get; set; }

        /// <summary>
        /// The row of the value, as the table template 97 sets it.
        /// </summary>
        int RowIndex { get; set; }

        /// <summary>
        /// The text keys of the value's label and comment and its position relative to its points,
        /// as the segment template 34 sets them.
        /// </summary>
        Key16 Label { get; set; }

        Key16 Comment { get; set; }

        double RelativeX { get; set; }

        double RelativeY { get; set; }

        /// <summary>
        /// Gets or sets whether this range updates the range between its grading points.
        /// </summary>
        bool UpdateRange { get; set; }

        /// <summary>
        /// Gets or sets the label text and the label's position (millimetres) a template (setter 82)
        /// gives the value; each keeps what is set.
        /// </summary>
        string LabelText { get; set; }

        double PosX { get; set; }

        double PosY { get; set; }

        /// <summary>
        /// Gets or sets the allowance tolerance, the orientation it depends on and the additional
        /// values in X and Y a template (setter 30) gives the value; each keeps what is set.
        /// </summary>
        string AllowanceTolerance { get; set; }

        string OrientationDependent { get; set; }

        int AdditionalX { get; set; }

        int AdditionalY { get; set; }

        /// <summary>
        /// Gets or sets the keys of the line type and the text type a template (setter 111) gives
        /// the value; each keeps what is set.
        /// </summary>
        Key16 LineTypeRef { get; set; }

        Key16 TextTypeRef { get; set; }

        /// <summary>
        /// Gets or sets the grading point's name, the visibility dependency, the value's calculation
        /// mode and format a template (setter 117) gives the value; each keeps what is set.
        /// </summary>
        string GradingPointName { get; set; }

        string VisibilityDependency { get; set; }

        int ValueCalcMode { get; set; }

        int ValueFormat { get; set; }

        /// <summary>
        /// Gets or sets the curve index, the parameter on the curve, the station and the location
        /// a template (setter 81) gives a measuring point; each keeps what is set.
        /// </summary>
        int CurveIndex { get; set; }

        double Parameter { get; set; }

        Station32 Station { get; set; }

        int Location { get; set; }

        /// <summary>
        /// Gets or sets the measure type, the ledgers of the lower and upper limit and the value a
        /// template (setters 124 and 125) gives a concrete dimensioning; each keeps what is set.
        /// </summary>
        Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType DimensioningMeasureType { get; set; }

        int LowerLimitLedger { get; set; }

        int UpperLimitLedger { get; set; }

        double DimensionValue { get; set; }

        /// <summary>
        /// Another name (setter 80) of <see cref="StartGradingPointKey"/>,
        /// <see cref="EndGradingPointKey"/>, <see cref="TolerancePlus"/> and
        /// <see cref="ToleranceMinus"/>: the grade point the value applies to, the dimension point
        /// it is measured to, and its plus and minus tolerances.
        /// </summary>
        int ApplyToGradePointId { get; set; }

        int DimensionPointId { get; set; }

        long Plus { get; set; }

        long Minus { get; set; }

        /// <summary>
        /// The dimension id, the id of the value it hangs from, and the deviations a template
        /// (setter 6) gives a concrete value; each keeps what is set.
        /// </summary>
        string DimensionId { get; set; }

        string ParentKeyInfix { get; set; }

        int DimensionXDeviation { get; set; }

        int MeasureDeviation { get; set; }

        /// <summary>
        /// The two line values a template (setter 4) gives a point pair, each keeping what is set;
        /// its <c>StartPoint</c>/<c>EndPoint</c> are other names of
        /// <see cref="StartGradingPointKey"/>/<see cref="EndGradingPointKey"/>.
        /// </summary>
        double Line1 { get; set; }

        double Line2 { get; set; }

        Key16 StartPoint { get; set; }

        Key16 EndPoint { get; set; }

        /// <summary>
        /// The sample tolerances a template (setter 55) gives a value, each keeping what is set;
        /// its ERP tolerances are other names of <see cref="TolerancePlus"/> and
        /// <see cref="ToleranceMinus"/>.
        /// </summary>
        double UpperToleranceSample { get; set; }

        double LowerToleranceSample { get; set; }

        double UpperToleranceErp { get; set; }

        double LowerToleranceErp { get; set; }

        event EventHandler<EventArgs<ConcreteDimensioningDataProperties>> Changed;

        /// <summary>
        /// The text keys of the two grading points a template (setter 33) gives a value and the
        /// factors of their distance along X and Y; each keeps what is set.
        /// </summary>
        string GradingPoint1Key { get; set; }

        string GradingPoint2Key { get; set; }

        int Xfactor { get; set; }

        int Yfactor { get; set; }

        /// <summary>
        /// The text ids of the grading points a template's (setter 7) value runs from and to and
        /// the kinds of those points (one bit each); each keeps what is set.
        /// </summary>
        string FormulaId { get; set; }

        string TargetFormulaId { get; set; }

        uint OriginPointKind { get; set; }

        uint TargetPointKind { get; set; }

        /// <summary>
        /// The angle (degrees) a template (setter 119) gives a value; keeps what is set.
        /// </summary>
        double Angle { get; set; }

        /// <summary>
        /// The minimum, maximum and master value a template (setter 118) gives a value; each keeps
        /// what is set.
        /// </summary>
        int MinimumValue { get; set; }

        int MaximumValue { get; set; }

        double MasterValue { get; set; }

        /// <summary>
        /// The template 83's values; kept as set.
        /// </summary>
        int SourceMeasurementKey { get; set; }

        int TargetMeasurementKey { get; set; }

        int SortValue { get; set; }

        int SortValueInEditor { get; set; }

        /// <summary>
        /// The template 5's values; kept as set.
        /// </summary>
        Key16 Key1 { get; set; }

        Key16 Key2 { get; set; }

        bool UseX { get; set; }

        bool UseY { get; set; }

        /// <summary>
        /// The template 39's values; kept as set.
        /// </summary>
        string Linear_Koeff { get; set; }

        string Linear_Const { get; set; }

        decimal Input_Min { get; set; }

        decimal Input_Max { get; set; }

        /// <summary>
        /// The template 84's values; kept as set.
        /// </summary>
        int OriginFromValue { get; set; }

        int OriginToValue { get; set; }

        /// <summary>
        /// The template 54's values; kept as set.
        /// </summary>
        Key16 Dimensioning { get; set; }

        Key16 DeltaAbzug { get; set; }

        double ExtrapolationStart { get; set; }

        double ExtrapolationEnd { get; set; }

        /// <summary>
        /// The template 37's values; kept as set.
        /// </summary>
        double Break { get; set; }

        /// <summary>
        /// The template 57's values; kept as set.
        /// </summary>
        Key16 Tol { get; set; }

        double TolInc { get; set; }

        double TolDec { get; set; }

        /// <summary>
        /// The template 98's values; kept as set.
        /// </summary>
        Key16 DxFirstCue { get; set; }

        Key16 DxSecondCue { get; set; }

        double DxTo { get; set; }

        double DxFrom { get; set; }

        /// <summary>
        /// The template 59's values; kept as set.
        /// </summary>
        Key16 Key { get; set; }

        Key16 DistKey { get; set; }

        decimal Default_DistMetric { get; set; }

        decimal Default_DistEnglish { get; set; }

        /// <summary>
        /// The template 22's values; kept as set.
        /// </summary>
        double ValueMin { get; set; }

        double ValueMax { get; set; }

        /// <summary>
        /// The alignment and the coordinate a basic-data template (setter 113) gives a concrete entry;
        /// each keeps what is set.
        /// </summary>
        global::Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign AlignType { get; set; }

        global::Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate CoordinateType { get; set; }

        /// <summary>
        /// The fractions of the start and end points and the reference line (a shape element) a
        /// template (setter 139) gives a concrete entry; each keeps what is set.
        /// </summary>
        int StartPoint_1_Fraction { get; set; }

        int EndPoint_2_Fraction { get; set; }

        global::Lanvemex.Components.Data.PatternData.Shape.IShapeElement ReferenceLine_ParameterLine { get; set; }
        /// The absolute limits and the increments a template (setter 27) gives a concrete entry; each
        /// keeps what is set.
        global::Lanvemex.Components.Data.Key16 AbsoluteLowerLimit { get; set; }

        global::Lanvemex.Components.Data.Key16 AbsoluteUpperLimit { get; set; }

        int UpwardsIncrement { get; set; }

        int DownwardsIncrement { get; set; }

        /// The nominal value, policy and rule a basic-data template (setter 56) gives a concrete entry;
        global::Lanvemex.Components.Data.Key16 NominalValue { get; set; }

        string Policy { get; set; }

        string Rule { get; set; }

        /// The position, rotation and horizontal alignment a template (setter 75) gives a concrete entry;
        global::Lanvemex.Components.Data.Key16 PositionX { get; set; }

        global::Lanvemex.Components.Data.Key16 PositionY { get; set; }

        double RotationAngle { get; set; }

        double MakeHorizontal { get; set; }

        /// The text, its id and the element and segment kinds a template (setter 51) gives a concrete
        /// entry; each keeps what is set.
        int TextId { get; set; }

        int ConcreteElementKindId { get; set; }

        string Text { get; set; }

        int SegmentKindId { get; set; }

        /// The points, alignment and coordinate a basic-data template (setter 113) gives a concrete
        /// entry; each keeps what is set.
        global::Lanvemex.Components.Data.Key16 FirstPointReferenceId { get; set; }

        global::Lanvemex.Components.Data.Key16 SecondPointReferenceId { get; set; }


        /// <summary>
        /// The reference names and descriptions a template (setter 73) gives a concrete entry; each keeps
        /// what is set.
        /// </summary>
        global::Lanvemex.Components.Data.Key16 FirstReferenceNameId { get; set; }

        global::Lanvemex.Components.Data.Key16 SecondReferenceNameId { get; set; }

        double FirstReferenceDescription { get; set; }

        double SecondReferenceDescription { get; set; }

        /// <summary>
        /// The mirror a basic-data template (setter 3.1) gives a concrete entry; keeps what is set.
        /// </summary>
        double Mirror { get; set; }

        /// <summary>
        /// The CAD measurement and segment and the texts a template (setter 50) gives a concrete entry;
        /// each keeps what is set.
        /// </summary>
        string CadMeasurementOrFormula { get; set; }

        string CadSegment { get; set; }

        string AlternateText { get; set; }

        string AlternateShapePiece { get; set; }

        string AdditionalText { get; set; }
    }
}
