#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The shape line item's values that a table template (setters 34, 38, 60, 97, 99 and 115) gives a line and
    /// the item holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class UYD
    {
        public double SizeCorrectX { get; set; }

        public double SizeCorrectY { get; set; }

        public double SizeCorrectLength { get; set; }

        /// <summary>
        /// Any double is stored and nothing normalises the angle, so 450 stays 450 rather than
        /// becoming 90.
        /// </summary>
        public double ParameterRotationInDegreeN90 { get; set; }

        public double ParameterPosX { get; set; }

        public double ParameterPosY { get; set; }

        public double Length { get; set; }

        public double NumParameter02 { get; set; }

        public LineReferenceKind LineReferenceType { get; set; }

        public int ParameterString { get; set; }

        public Key16 ShapeLineElementKey { get; set; }

        public Key16 AnnotationElementKey { get; set; }

        public double CurviveFactor { get; set; }

        public double Tension { get; set; }

        public double ToleranceTension { get; set; }

        /// <summary>
        /// StartPointId and EndPointId are ints with no ordering rule, so an end id smaller than
        /// the start id is kept as given.
        /// </summary>
        public int StartPointId { get; set; }

        public int EndPointId { get; set; }

        public int LineOrder { get; set; }

        public string LineName { get; set; }

        public bool UseP2PTransform { get; set; }

        public decimal Width { get; set; }

        public double StartSlope { get; set; }

        public double EndSlope { get; set; }

        public double StartSegmentLength { get; set; }

        public double EndSegmentLength { get; set; }

        public int Color { get; set; }

        public int LineType { get; set; }

        /// <summary>
        /// Get-only with an initializer, so each item gets its own NumberingValueFormat at
        /// construction. Callers change its contents instead of replacing it.
        /// </summary>
        public NumberingValueFormat NumberingValueFormat { get; } = new NumberingValueFormat();

        public Key16 ToleranceId { get; set; }

        public string Comment { get; set; }

        public string ExportMode { get; set; }

        /// <summary>
        /// The type is int, so these hold whole degrees only. A start angle of 22.5 cannot be held
        /// here, unlike the double angles elsewhere in the class.
        /// </summary>
        public int StartAngle_Degree { get; set; }

        public int SweepAngle_Degree { get; set; }

        /// <summary>
        /// Radius_UM, StartOffset_UM and EndOffset_UM are ints, so each is limited to the range
        /// from int.MinValue to int.MaxValue.
        /// </summary>
        public int Radius_UM { get; set; }

        public int StartPointRefKey { get; set; }

        public int EndPointRefKey { get; set; }

        public int StartOffset_UM { get; set; }

        public int EndOffset_UM { get; set; }

        /// <summary>
        /// InclineAngle_Degree_TablesRef is an int and InclineAngleRef is a decimal. They are
        /// stored separately, so a value written to one is not mirrored in the other.
        /// </summary>
        public int InclineAngle_Degree_TablesRef { get; set; }

        public decimal InclineAngleRef { get; set; }

        public Key16 GradingPointRefKey { get; set; }

        public Key16 ReferenceGradingPointRefKey { get; set; }

        public bool FlipDirection { get; set; }

        public bool KeepTangent { get; set; }

        /// <summary>
        /// Like NumberingValueFormat, this is one ShapeLineAttributes per item that can only be
        /// changed in place.
        /// </summary>
        public ShapeLineAttributes Attributes { get; } = new ShapeLineAttributes();

        public int AngleZ1 { get; set; }

        public int AngleZ2 { get; set; }

        public int LineWidthZ1 { get; set; }

        public int LineWidthZ2 { get; set; }

        /// <summary>
        /// X2 and Y2 are doubles, whereas P2X and P2Y further down are ints. The pairs are separate
        /// storage and are never converted into each other.
        /// </summary>
        public double X2 { get; set; }

        public double Y2 { get; set; }

        /// <summary>
        /// ColorIndex, Color, LineColor and the three RGB bytes are independent, so writing one
        /// colour form does not update the others.
        /// </summary>
        public int ColorIndex { get; set; }

        public Key16 LayerKey { get; set; }

        public double Slot1Number { get; set; }

        public double Slot2Number { get; set; }

        public double Slot3Number { get; set; }

        public double Slot4Number { get; set; }

        public double Slot5Number { get; set; }

        public double Slot6Number { get; set; }

        /// <summary>
        /// Slot2Index and Slot7Index are ushort, so each ranges from 0 to 65535, while the slot
        /// numbers above are doubles.
        /// </summary>
        public ushort Slot2Index { get; set; }

        public ushort Slot7Index { get; set; }

        public int LineStart { get; set; }

        /// <summary>
        /// SortOrder is a uint, so it cannot be negative, and 0 is also what an unset item reports.
        /// </summary>
        public uint SortOrder { get; set; }

        public bool IsCPVisible { get; set; }

        public bool ShowNumInPattern { get; set; }

        /// <summary>
        /// The segment collection is created with the item and has no setter, so every change to
        /// the item's segments goes through this one instance.
        /// </summary>
        public ShapeLineSegmentCollection Collection { get; } = new ShapeLineSegmentCollection();

        public int MarkerVar { get; set; }

        public int MarkerOrientation { get; set; }

        public int MarkerHeight { get; set; }

        public int MarkerStyle { get; set; }

        public int MarkerRotation { get; set; }

        /// <summary>
        /// ItemOrientation is a long, the only 64-bit integer in the class, so it can hold values
        /// beyond the int range.
        /// </summary>
        public long ItemOrientation { get; set; }

        public int ItemMarkerDependency { get; set; }

        public int LineThicknessId { get; set; }

        /// <summary>
        /// Unlike the other Key16 properties, this one is nullable. It starts as null and can be
        /// set back to null, while the others always hold some Key16.
        /// </summary>
        public Key16? ShapeRefLineColor { get; set; }

        public int UnderscoreStyle { get; set; }

        public ShapeReference IdReferenceToAssociatedShape { get; set; }

        public bool Visibility { get; set; }

        public int StartLocation { get; set; }

        public int EndLocation { get; set; }

        public int LineNamespace { get; set; }

        public int EndLocationNamespace { get; set; }

        public int ArcSegmentCount { get; set; }

        /// <summary>
        /// ShapeLocationReference holds a Vector exactly as given. Nothing here computes it from
        /// StartLocation or EndLocation.
        /// </summary>
        public Lanvemex.Components.Data.Templates.Vector ShapeLocationReference { get; set; }

        public Lanvemex.Components.Data.PatternData.UnionKeyOrId ShapeLocationAlteration { get; set; }

        public bool NegPlanRotationenDarstellen { get; set; }

        public bool NegPlanRotationenDrucken { get; set; }

        public int XStart { get; set; }

        public int YStart { get; set; }

        public int XEnd { get; set; }

        public int YEnd { get; set; }

        public double AngleEnd { get; set; }

        /// <summary>
        /// AngleEndStr is not derived from AngleEnd, nor ShapePointKeyStr from ShapePointKey.
        /// Setting AngleEnd to 45, for example, leaves AngleEndStr as it was.
        /// </summary>
        public string AngleEndStr { get; set; }

        public int ShapePointKey { get; set; }

        public string ShapePointKeyStr { get; set; }

        public int PosStartVector { get; set; }

        public int PosEndVector { get; set; }

        public int ObservationsArrow { get; set; }

        public int ObservationsArrowheadOne { get; set; }

        public int ObservationsArrowheadTwo { get; set; }

        public int ObservationsRadius { get; set; }

        public int ObservationsPosX { get; set; }

        public int ObservationsPosY { get; set; }

        /// <summary>
        /// DObservationsPosY is stored apart from ObservationsPosY, so setting either leaves the
        /// other unchanged.
        /// </summary>
        public int DObservationsPosY { get; set; }

        public int ObservationsPosZ { get; set; }

        public int ObservationsLineWidth { get; set; }

        public string ObservationMirrorType { get; set; }

        public string ObservationsQuery { get; set; }

        public string ObservationsExtraSizes { get; set; }

        public int FirstLengthOffset { get; set; }

        public int SecondLengthOffset { get; set; }

        public int SecondAngleOffset { get; set; }

        /// <summary>
        /// DashLength is an int and DashLengthAsUInt16 below is a ushort. Values over 65535 fit
        /// here but not there, and neither property updates the other.
        /// </summary>
        public int DashLength { get; set; }

        public int DashSpace { get; set; }

        public string GradingPointName { get; set; }

        public int VisibilityDependency { get; set; }

        /// <summary>
        /// BeginPoint, EndPoint and CustomCurve are doubles, distinct from the int BeginPos and
        /// EndPos and from the Key16 StartKeyId and EndKeyId.
        /// </summary>
        public double BeginPoint { get; set; }

        public double EndPoint { get; set; }

        public double CustomCurve { get; set; }

        public Key16 StartKeyId { get; set; }

        public Key16 EndKeyId { get; set; }

        public Key16 ReferenceTable { get; set; }

        public int CurveTableColumn { get; set; }

        /// <summary>
        /// Location and CurveIndex use the Location32 and Station32 types rather than plain ints,
        /// and their values are kept as assigned.
        /// </summary>
        public Location32 Location { get; set; }

        public Station32 CurveIndex { get; set; }

        public int GUIDKey { get; set; }

        public int PatternNameKey { get; set; }

        public int ColorGUIDKey { get; set; }

        public int StrokeWidthKey { get; set; }

        public int StrokeWidthMin { get; set; }

        public int StrokeWidthMax { get; set; }

        public int FormatKey { get; set; }

        public int ShortNameImageKey { get; set; }

        public int TextFieldKey { get; set; }

        public ushort LineWidthAsUInt16 { get; set; }

        public ushort DashLengthAsUInt16 { get; set; }

        public int Diameter { get; set; }

        public int GrainAngle { get; set; }

        public int X { get; set; }

        public int EndAngle { get; set; }

        public ushort LineNumber { get; set; }

        public int CenterPoint { get; set; }

        public int BlockNumberForDisplay { get; set; }

        public int BlockNumberScaleAreaType { get; set; }

        public int LegPoint { get; set; }

        public int CornerPointType { get; set; }

        public ushort CornerPointMirroring { get; set; }

        public int Angle1 { get; set; }

        public int Angle2 { get; set; }

        public decimal StartLine { get; set; }

        public decimal EndLine { get; set; }

        public ushort CutKeyPoint { get; set; }

        public string CornerLineApproximation { get; set; }

        public string Value { get; set; }

        public string StitchId { get; set; }

        public string KeyPoint { get; set; }

        public bool IsStartPoint { get; set; }

        public bool IsEndPoint { get; set; }

        /// <summary>
        /// This readonly field is created with the item. MainLine only returns it, so all callers
        /// share one main line object for the item's lifetime.
        /// </summary>
        private readonly Lanvemex.Components.Data.Templates.ShapeLineMainLine mainLine = new Lanvemex.Components.Data.Templates.ShapeLineMainLine();

        public Lanvemex.Components.Data.Templates.ShapeLineMainLine MainLine
        {
            get { return mainLine; }
        }

        /// <summary>
        /// Each RGB channel is a byte ranging from 0 to 255. Pure red, for example, is 255, 0 and 0
        /// across the three properties.
        /// </summary>
        public byte RGBColorRed { get; set; }

        public byte RGBColorGreen { get; set; }

        public byte RGBColorBlue { get; set; }

        public Lanvemex.Components.Data.Templates.LinePrintType PrintType { get; set; }

        /// <summary>
        /// RelativeWidth and AbsoluteWidth are floats, kept apart from the decimal Width and the
        /// double LineWidthMlcm. Nothing here picks between them.
        /// </summary>
        public float RelativeWidth { get; set; }

        public float AbsoluteWidth { get; set; }

        /// <summary>
        /// LineId, StartLineId and EndLineId are shorts (-32768 to 32767), while ConnectedLineId is
        /// a ushort (0 to 65535). Copying between them needs an explicit cast.
        /// </summary>
        public short LineId { get; set; }

        public Key16 Point1UserId { get; set; }

        public Key16 Point2UserId { get; set; }

        public Lanvemex.Components.Data.Templates.Measurement StringId { get; set; }

        public Lanvemex.Components.Data.Templates.Measurement CorrectionLeft { get; set; }

        public ushort DashNormalLineUp { get; set; }

        public Key16 Vergleichsgroesse { get; set; }

        public string RefGradeRule { get; set; }

        public int P2X { get; set; }

        public int P2Y { get; set; }

        public int P3X { get; set; }

        public int P3Y { get; set; }

        public double P1R { get; set; }

        public double P2R { get; set; }

        public ushort LW { get; set; }

        public Key16 HGrad { get; set; }

        public ushort RX { get; set; }

        public bool OffsetReversed { get; set; }

        public Key16 OffsetRef { get; set; }

        public bool OffsetClosed { get; set; }

        /// <summary>
        /// This follows the same pattern as the main line: one colour buffer per item, fixed at
        /// construction.
        /// </summary>
        private readonly Lanvemex.Components.Data.Templates.ShapeLineColorBuffer colorBuffer = new Lanvemex.Components.Data.Templates.ShapeLineColorBuffer();

        public Lanvemex.Components.Data.Templates.ShapeLineColorBuffer ColorBuffer
        {
            get { return colorBuffer; }
        }

        public short EndLineId { get; set; }

        public short StartLineId { get; set; }

        public double Radius1 { get; set; }

        public double Radius2 { get; set; }

        public Key16 Gradation { get; set; }

        public Key16 waist { get; set; }

        public Key16 Id { get; set; }

        public ushort ConnectedLineId { get; set; }

        public double LineAngle { get; set; }

        public double LineAngleOffset { get; set; }

        public double Weight { get; set; }

        public double YtOffset { get; set; }

        public int CenterLineCount { get; set; }

        public Key16 Colintp { get; set; }

        public int LineInclusionAngle { get; set; }

        public Key16 AngleNumber { get; set; }

        public bool IsConnectedAtStart { get; set; }

        public bool IsConnectedAtEnd { get; set; }

        /// <summary>
        /// One set of extrusion direction points exists per item, created with it and never
        /// replaced.
        /// </summary>
        private readonly Lanvemex.Components.Data.Templates.ShapeLineExtrusionDirectionPoints extrusionDirectionPoints = new Lanvemex.Components.Data.Templates.ShapeLineExtrusionDirectionPoints();

        public Lanvemex.Components.Data.Templates.ShapeLineExtrusionDirectionPoints ExtrusionDirectionPoints
        {
            get { return extrusionDirectionPoints; }
        }

        public double CurveAngle { get; set; }

        public double RadiusX { get; set; }

        public double RadiusY { get; set; }

        public double DxMin { get; set; }

        public Key16 Key16 { get; set; }

        public int CurveX { get; set; }

        public int CurveY { get; set; }

        public int Enode { get; set; }

        public int NodeX { get; set; }

        public int NodeY { get; set; }

        public decimal EnodeX { get; set; }

        /// <summary>
        /// EnodeX and EnodeY are decimals while NodeX and NodeY are ints, and the two pairs are
        /// stored separately.
        /// </summary>
        public decimal EnodeY { get; set; }

        public int Node { get; set; }

        public Key16 NodeId { get; set; }

        /// <summary>
        /// Grain is the only Key32 property; the other keys in this class are Key16, Guid or int.
        /// </summary>
        public Key32 Grain { get; set; }

        public int Priority { get; set; }

        public int CategoryKey { get; set; }

        public int WeightAdditional { get; set; }

        public double WeightAdditionalAmount { get; set; }

        public int NickKind { get; set; }

        /// <summary>
        /// ReferenceKey is a Guid here, but the fabric piece item's ReferenceKey is a Key16, so
        /// values do not copy between them without conversion.
        /// </summary>
        public System.Guid ReferenceKey { get; set; }

        public Key16 LineConditionKey { get; set; }

        public int ApexX { get; set; }

        public int ApexY { get; set; }

        public int RecurveFactorX { get; set; }

        public int RecurveFactorY { get; set; }

        public int BeginPos { get; set; }

        public int EndPos { get; set; }

        public ushort BeginPosInt { get; set; }

        public Key16 FormulaCandidateID { get; set; }

        public Key16 StyleID { get; set; }

        public Key16 LinkedLineID { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceId { get; set; }

        public global::Lanvemex.Components.Data.Key16 ReferenceLocationId { get; set; }
        /// <summary>
        /// Alpha is an int with no range check and is independent of the three RGB bytes above.
        /// </summary>
        public int Alpha { get; set; }

        public double LineWidthMlcm { get; set; }

        public double LineScaleFeatAlt { get; set; }

        public double LineScaleFeatNeu { get; set; }

        public double LineScaleGapAlt { get; set; }

        public double LineScaleGapNeu { get; set; }

        public double LineScaleOffsetAlt { get; set; }

        public double LineScaleOffsetNeu { get; set; }

        /// <summary>
        /// LineScaleLineSet has a setter and no initializer, so unlike the get-only members it can
        /// be replaced.
        /// </summary>
        public Lanvemex.Components.Data.Templates.ShapeLineSet LineScaleLineSet { get; set; }

        public int LineStyleFormula { get; set; }

        public int UiResourceName { get; set; }

        public bool EditProtected { get; set; }

        public global::Lanvemex.Components.Data.Key16 LMaxOfChange { get; set; }

        public global::Lanvemex.Components.Data.Key16 DMaxOfChange { get; set; }

        public ushort TextStyleNumber { get; set; }

        /// <summary>
        /// KeyOfGraphicalObject is a Position&lt;double&gt; and IntersectionKey a
        /// Position&lt;int&gt;. Despite their Key names, both hold positions rather than Key16
        /// values.
        /// </summary>
        public global::Lanvemex.Components.Data.Position<double> KeyOfGraphicalObject { get; set; }

        public global::Lanvemex.Components.Data.Key16 KeyOfShapeTable { get; set; }

        public global::Lanvemex.Components.Data.Key16 RightLineChangeType { get; set; }

        public global::Lanvemex.Components.Data.Key16 KeyOfRelatedVariation { get; set; }

        public int DeflectionXInLine { get; set; }

        public int DeflectionYInLine { get; set; }

        public int SplitOfChange { get; set; }

        public ushort KeyOfStyle { get; set; }

        public global::Lanvemex.Components.Data.Key16 IntermediateGP { get; set; }

        public global::Lanvemex.Components.Data.Key16 StartGP { get; set; }

        public global::Lanvemex.Components.Data.Key16 EndGP { get; set; }

        public global::Lanvemex.Components.Data.Key16 UnitLength { get; set; }

        public int CurveDegree { get; set; }

        public global::Lanvemex.Components.Data.Key16 Fabric { get; set; }

        public global::Lanvemex.Components.Data.Key16 Thread { get; set; }

        public global::Lanvemex.Components.Data.Key16 LineThickness { get; set; }

        public global::Lanvemex.Components.Data.Key16 RepeatWidth { get; set; }

        public global::Lanvemex.Components.Data.Key16 RepeatLength { get; set; }

        public ushort Needle { get; set; }

        public bool RightSideOfArrow { get; set; }

        public int StartShapePoint { get; set; }

        public int EndShapePoint { get; set; }

        public int CenterShapePoint { get; set; }

        public int ConstructionLine { get; set; }

        public ushort Accuracy { get; set; }

        public double StartDirection { get; set; }

        public double EndDirection { get; set; }

        public ushort ClosePointId { get; set; }

        public global::Lanvemex.Components.Data.Key16 GradingIncrementId { get; set; }

        public global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        public string TagRefKeyOrId { get; set; }

        public bool IsInput { get; set; }

        public global::Lanvemex.Components.Data.Key16 ConstructionLineId { get; set; }

        public string GradingReferenceId { get; set; }

        public int CurveStyle { get; set; }

        public int CurveColor { get; set; }

        public int CurveWidth { get; set; }

        /// <summary>
        /// LineLength and DistanceToSource are floats, so they carry about seven significant
        /// digits, fewer than double lengths such as Length.
        /// </summary>
        public float LineLength { get; set; }

        public float DistanceToSource { get; set; }

        public int NumIterations { get; set; }

        public int DistanceMode { get; set; }

        public int TextBoxScriptId { get; set; }

        public string LayerNameEngineering { get; set; }

        public int NotchTextBoxScriptId { get; set; }

        public string Info { get; set; }

        public string Note { get; set; }

        public global::Lanvemex.Components.Data.Key16 ShapePointId { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// LinkLabel and Seam follow the same rule as Collection: each is created once with the
        /// item and changed only in place.
        /// </summary>
        public Lanvemex.Components.Data.Templates.LinkLabel LinkLabel { get; } = new Lanvemex.Components.Data.Templates.LinkLabel();

        public int ExtensionA { get; set; }

        public int ExtensionB { get; set; }

        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle CurveVertexDefinitionStyle { get; set; }

        public global::Lanvemex.Components.Data.Key16 CextraId { get; set; }

        /// <summary>
        /// BulgeParams and BulgeChangeParams are two separate CustomMetaData values, so setting one
        /// does not affect the other.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.CustomMetaData BulgeParams { get; set; }

        public global::Lanvemex.Components.Data.PatternData.CustomMetaData BulgeChangeParams { get; set; }

        public global::Lanvemex.Components.Data.PatternData.AngleCalcWay ThresholdDifferenceOppLengthsBoth { get; set; }

        public int SecondControlPoint_Placement { get; set; }

        public int MinLengths_Both { get; set; }

        public int Thresholdlength { get; set; }

        public int SplitJoinPoint { get; set; }

        /// <summary>
        /// This auto-property lives on the item itself, so setting it leaves the MainLine object
        /// untouched.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.UnionKeyOrId MainLine_LineType { get; set; }

        public System.Guid Guid { get; set; }

        public global::Lanvemex.Components.Data.Key16 LineStyle { get; set; }

        public int FirstPointIndex { get; set; }

        public int SecondPointIndex { get; set; }

        public ushort CornerIndex { get; set; }

        public int FirstDirection { get; set; }

        public int SecondDirection { get; set; }

        public double FirstTension { get; set; }

        public double SecondTension { get; set; }

        public ushort DrawOrderLayer { get; set; }

        public global::Lanvemex.Components.Data.PatternData.UnionKeyOrId LinkedRow { get; set; }

        public global::Lanvemex.Components.Data.Key16 ControlPointKey { get; set; }

        public Lanvemex.Components.Data.Templates.LineSeam Seam { get; } = new Lanvemex.Components.Data.Templates.LineSeam();

        public int CurrentPosition { get; set; }

        public int CurrentNumber { get; set; }

        public int CurrentLength { get; set; }

        public int AddMarkPosition { get; set; }

        /// <summary>
        /// PointOneId and PointTwoId are doubles, not keys, so fractional values are stored as
        /// given.
        /// </summary>
        public double PointOneId { get; set; }

        public double PointTwoId { get; set; }

        public ushort Step { get; set; }

        public bool IsReversed { get; set; }

        public ushort LengthType { get; set; }

        public int NewLineValue { get; set; }

        /// <summary>
        /// Typed as object, so any value is accepted and readers must check or cast it themselves.
        /// Master below works the same way.
        /// </summary>
        public object Grading { get; set; }

        public global::Lanvemex.Components.Data.Key16 GradingKey { get; set; }

        public global::Lanvemex.Components.Data.Position<int> ShapePoint { get; set; }

        public global::Lanvemex.Components.Data.Position<int> XShapePoint { get; set; }

        public int LineColor { get; set; }

        public int UniqueName { get; set; }

        public object Master { get; set; }

        public global::Lanvemex.Components.Data.Position<double> ConstructionKey { get; set; }

        public global::Lanvemex.Components.Data.Position<int> IntersectionKey { get; set; }

        public global::Lanvemex.Components.Data.Key16 AdditionalText { get; set; }

        public global::Lanvemex.Components.Data.Key16 ElementKey { get; set; }

        /// <summary>
        /// LineDistance is a bool, so it holds only true or false, not a measured distance.
        /// </summary>
        public bool LineDistance { get; set; }
    }
}
