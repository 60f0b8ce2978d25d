#pragma warning disable 1591
namespace Lanvemex.Vision.DataManagers.V12.TableData
{
    using System;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The concrete dimensioning entry's values that the table templates give it and it holds nowhere else
    /// (IConcreteDimensioningData): each keeps what is set.
    /// </summary>
    internal sealed partial class QDD
    {
        public int AdditionalX { get; set; }

        public int AdditionalY { get; set; }

        public string AllowanceTolerance { get; set; }

        public bool CanBeAdded { get; set; }

        public bool CanBeRemoved { get; set; }

        /// <summary>
        /// Comment is a key, not text.
        /// </summary>
        public Key16 Comment { get; set; }

        public int ConcreteCode { get; set; }

        public int ConcreteName { get; set; }

        public int CurveIndex { get; set; }

        /// <summary>
        /// DepthDecimal and DepthFormula are stored apart, and so are HeightDecimal and
        /// HeightFormula: setting a formula does not update the number, nor the other way round.
        /// </summary>
        public double DepthDecimal { get; set; }

        public string DepthFormula { get; set; }

        public double Diameter { get; set; }

        /// <summary>
        /// DimensionValue, Value and the string Values are three separate fields.
        /// </summary>
        public double DimensionValue { get; set; }

        public Lanvemex.Components.Data.WellKnownData.DimensioningMeasureType DimensioningMeasureType { get; set; }

        public int DimensioningText { get; set; }

        public int EditorText { get; set; }

        public Key16 EndShapeReference { get; set; }

        public string GradingPointName { get; set; }

        public double HeightDecimal { get; set; }

        public string HeightFormula { get; set; }

        public string HoleValue { get; set; }

        public bool IsOutline { get; set; }

        public Key16 Label { get; set; }

        public string LabelName { get; set; }

        public string LabelText { get; set; }

        public double Length { get; set; }

        public int LineType { get; set; }

        public Key16 LineTypeRef { get; set; }

        public int Location { get; set; }

        /// <summary>
        /// The lower and upper pairs are not checked against each other, so a lower value above the
        /// upper one is kept as given. These pairs are the ledger limits, MinimumValue and
        /// MaximumValue, ValueMin and ValueMax, Input_Min and Input_Max, and AbsoluteLowerLimit and
        /// AbsoluteUpperLimit.
        /// </summary>
        public int LowerLimitLedger { get; set; }

        public string NameOrFunction { get; set; }

        public int OffsetId { get; set; }

        public string OrientationDependent { get; set; }

        public double Parameter { get; set; }

        public double PosX { get; set; }

        public double PosY { get; set; }

        public int RelativePosition { get; set; }

        public double RelativeX { get; set; }

        public double RelativeY { get; set; }

        public int RowIndex { get; set; }

        public int ScaleKey95349 { get; set; }

        public Key16 StartShapeReference { get; set; }

        public Station32 Station { get; set; }

        public int TextSize { get; set; }

        public Key16 TextTypeRef { get; set; }

        public string Thickness { get; set; }

        /// <summary>
        /// Tolerance is independent of TolerancePlus and ToleranceMinus.
        /// </summary>
        public double Tolerance { get; set; }

        /// <summary>
        /// Minus reads this value through a cast to long that truncates toward zero, so 1.9 reads
        /// as 1 there, while LowerToleranceErp returns it unchanged.
        /// </summary>
        public double ToleranceMinus { get; set; }

        /// <summary>
        /// Plus and UpperToleranceErp both write here: Plus stores whole numbers, while
        /// UpperToleranceErp stores the value unrounded.
        /// </summary>
        public double TolerancePlus { get; set; }

        public bool UpdateRange { get; set; }

        public int UpperLimitLedger { get; set; }

        public int UseMeasuredOffsetAsStartPointOffset { get; set; }

        public int UseMeasuredValueAsEndPointOffset { get; set; }

        public double Value { get; set; }

        public int ValueCalcMode { get; set; }

        public int ValueFormat { get; set; }

        public int ValueId { get; set; }

        public bool ValueIsNegative { get; set; }

        public string Values { get; set; }

        public string VisibilityDependency { get; set; }

        public bool WorldSheet { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public int MinimumValue { get; set; }

        public int MaximumValue { get; set; }

        public double MasterValue { get; set; }

        public int SourceMeasurementKey { get; set; }

        public int TargetMeasurementKey { get; set; }

        /// <summary>
        /// SortValue and SortValueInEditor are kept apart, so the editor's order can differ from
        /// the stored one.
        /// </summary>
        public int SortValue { get; set; }

        public int SortValueInEditor { get; set; }

        /// <summary>
        /// Key1 and Key2, like the other Key16 values, are set as whole keys; nothing here unpacks
        /// them.
        /// </summary>
        public Key16 Key1 { get; set; }

        public Key16 Key2 { get; set; }

        public bool UseX { get; set; }

        public bool UseY { get; set; }

        /// <summary>
        /// The linear coefficient and constant are kept as text and are not parsed here.
        /// </summary>
        public string Linear_Koeff { get; set; }

        public string Linear_Const { get; set; }

        public decimal Input_Min { get; set; }

        public decimal Input_Max { get; set; }

        public int OriginFromValue { get; set; }

        public int OriginToValue { get; set; }

        public Key16 Dimensioning { get; set; }

        public Key16 DeltaAbzug { get; set; }

        public double ExtrapolationStart { get; set; }

        public double ExtrapolationEnd { get; set; }

        public double Break { get; set; }

        public Key16 Tol { get; set; }

        public double TolInc { get; set; }

        public double TolDec { get; set; }

        public Key16 DxFirstCue { get; set; }

        public Key16 DxSecondCue { get; set; }

        public double DxTo { get; set; }

        public double DxFrom { get; set; }

        /// <summary>
        /// Key and DistKey are separate keys. The metric and English defaults stored after them are
        /// not converted into each other here.
        /// </summary>
        public Key16 Key { get; set; }

        public Key16 DistKey { get; set; }

        public decimal Default_DistMetric { get; set; }

        public decimal Default_DistEnglish { get; set; }

        public double ValueMin { get; set; }

        public double ValueMax { get; set; }

        /// <summary>
        /// AlignType and CoordinateType stay at their enum's zero value until set.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionAlign AlignType { get; set; }

        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeDimensionCoordinate CoordinateType { get; set; }

        /// <summary>
        /// The two point fractions are plain ints and are not range-checked.
        /// </summary>
        public int StartPoint_1_Fraction { get; set; }

        public int EndPoint_2_Fraction { get; set; }

        /// <summary>
        /// Null until set.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.Shape.IShapeElement ReferenceLine_ParameterLine { get; set; }
        public global::Lanvemex.Components.Data.Key16 AbsoluteLowerLimit { get; set; }

        public global::Lanvemex.Components.Data.Key16 AbsoluteUpperLimit { get; set; }

        public int UpwardsIncrement { get; set; }

        public int DownwardsIncrement { get; set; }

        public global::Lanvemex.Components.Data.Key16 NominalValue { get; set; }

        public string Policy { get; set; }

        public string Rule { get; set; }

        public global::Lanvemex.Components.Data.Key16 PositionX { get; set; }

        public global::Lanvemex.Components.Data.Key16 PositionY { get; set; }

        public double RotationAngle { get; set; }

        /// <summary>
        /// MakeHorizontal is a double, not a flag.
        /// </summary>
        public double MakeHorizontal { get; set; }

        public int TextId { get; set; }

        public int ConcreteElementKindId { get; set; }

        public string Text { get; set; }

        public int SegmentKindId { get; set; }

        public global::Lanvemex.Components.Data.Key16 FirstPointReferenceId { get; set; }

        public global::Lanvemex.Components.Data.Key16 SecondPointReferenceId { get; set; }


        public global::Lanvemex.Components.Data.Key16 FirstReferenceNameId { get; set; }

        public global::Lanvemex.Components.Data.Key16 SecondReferenceNameId { get; set; }

        /// <summary>
        /// The reference descriptions are doubles, stored as given.
        /// </summary>
        public double FirstReferenceDescription { get; set; }

        public double SecondReferenceDescription { get; set; }

        public double Mirror { get; set; }

        /// <summary>
        /// The CAD and alternate texts are plain strings, null until set.
        /// </summary>
        public string CadMeasurementOrFormula { get; set; }

        public string CadSegment { get; set; }

        public string AlternateText { get; set; }

        public string AlternateShapePiece { get; set; }

        public string AdditionalText { get; set; }
    }
}
