namespace A
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The shape line item's values that the shape line business (ShapeLines) reads and writes
    /// and the item holds nowhere else: the curve's point form, curve form and notch values, the
    /// line builder's geometry, the shape editor's method-form values and the group link. Each
    /// keeps what is set; the queries answer from what the item holds.
    /// </summary>
    internal sealed partial class UYD
    {
        public Key16 PointFormKeyIn { get; set; }

        public double PointFormRadiusIn { get; set; }

        public double PointFormRatioIn { get; set; }

        public double PointFromRatioOut { get; set; }

        public Key16 PointFormKeyOut { get; set; }

        public double PointFormRadiusOut { get; set; }

        public double PointFormAngleOut { get; set; }

        public Key16 CurveFormKeyIn { get; set; }

        public double CurveFormRadiusIn { get; set; }

        public double CurveFormRatioRadiusST1 { get; set; }

        public double CurveFormRatioRadiusST2 { get; set; }

        public Key16 CurveFormKeyOut { get; set; }

        public double CurveFormRadiusOut { get; set; }

        public double CurveFormAngleOut { get; set; }

        public double NotchInFromRatio { get; set; }

        public double NotchInFromOffsetX { get; set; }

        public Key16 NotchInFromKey { get; set; }

        public bool NotchInFromRatioLine { get; set; }

        public int NotchInChoiceLine { get; set; }

        public Key16 NotchInKey { get; set; }

        public bool NotchInFlagPrintHorz { get; set; }

        public bool NotchInFlagPrintVert { get; set; }

        public bool NotchInOffsetPlusMinus { get; set; }

        public double NotchInOffsetX { get; set; }

        public double NotchInOffsetY { get; set; }

        public double NotchOutFromRatio { get; set; }

        public double NotchOutFromOffsetX { get; set; }

        public Key16 NotchOutFromKey { get; set; }

        public bool NotchOutFromRatioLine { get; set; }

        public int NotchOutChoiceLine { get; set; }

        public Key16 NotchOutKey { get; set; }

        public bool NotchOutFlagPrintHorz { get; set; }

        public bool NotchOutFlagPrintVert { get; set; }

        public bool NotchOutOffsetPlusMinus { get; set; }

        public double NotchOutOffsetX { get; set; }

        public double NotchOutOffsetY { get; set; }

        public decimal WidthSigned { get; set; }

        public double LengthSigned { get; set; }

        public int WidthDirection { get; set; }

        public decimal WidthRatio { get; set; }

        public double LengthRatio { get; set; }

        public double XAngle { get; set; }

        public double ZAngle { get; set; }

        public int ModeGroupParentLine { get; set; }

        public bool SewingDirection { get; set; }

        public bool IsVerticalInShape { get; set; }

        public bool IsMirrored { get; set; }

        public int NumberOfRepetitionsOfTheDrawSequence { get; set; }

        public Key16 ParameterLine { get; set; }

        public MirrorType MirrorType { get; set; }

        public bool NValue { get; set; }

        public bool IsConstant { get; set; }

        public RelationLNoType RelationLNoType { get; set; }

        public Key16 LineRef15 { get; set; }

        public bool IsVirtual { get; set; }

        public bool Plain { get; set; }

        public bool KeepRelationWithParent { get; set; }

        public Key16 ShapeElementRefKey { get; set; }

        public double ShapeLength { get; set; }

        public ushort StandardWidth { get; set; }

        public ushort StandardHeight { get; set; }

        public ushort LoosenessFactor { get; set; }

        public int ExtraRows { get; set; }

        public Key16? BaseLineKey { get; set; }

        public ShapeSideAnchor SideAnchor { get; set; }

        public byte ShapeNarrowingLook { get; set; }

        private int microSpaceSquare;
        private bool hasDefaultProperty;
        private int alignment;
        private int targetAlignment;
        private int targetOffsetX;
        private ushort patternKind;
        private int patternLength;
        private int interStitch;
        private double targetHeight;
        private bool sequenceLines;
        private Key16 keyOfMainLine;
        private ushort spKind;
        private Key16 orderSeq;
        private int yarnColor;
        private int stitchPattern;
        private int magnification;
        private Key16 mainLineKey;
        private double p1X, p1Y, p2X, p2Y, c1X, c1Y, c2X, c2Y, w1X, w1Y, w2X, w2Y;

        /// <summary>
        /// How often the line stands in its group: the group factor.
        /// </summary>
        public int ActualCount()
        {
            return GroupFactor;
        }

        public int MicroSpaceSquare()
        {
            return microSpaceSquare;
        }

        public void MicroSpaceSquare(int value)
        {
            microSpaceSquare = value;
        }

        /// <summary>
        /// The key of the line's main line (its main number, no sub number).
        /// </summary>
        public Key16 Parent()
        {
            return Key.Parent();
        }

        /// <summary>
        /// A line that repeats its group: a main line with a group factor above one.
        /// </summary>
        public bool IsGroupMaster()
        {
            return !IsSubItem && GroupFactor > 1;
        }

        /// <summary>
        /// A line that belongs to a group (a group id is set).
        /// </summary>
        public bool IsGroupNOTDummy()
        {
            return GroupFactorId != 0;
        }

        /// <summary>
        /// The height of one row of the line's group: the stepping factor.
        /// </summary>
        public int FactorX()
        {
            return SteppingFactor;
        }

        /// <summary>
        /// The line's measured height.
        /// </summary>
        public int MesType()
        {
            return Height;
        }

        /// <summary>
        /// The repeats of the line's steps.
        /// </summary>
        public int NumberOfRepeats()
        {
            return Repetitions;
        }

        /// <summary>
        /// The cells of the line: its stitches in the row direction.
        /// </summary>
        public int NumberOfCells()
        {
            return LineSizeXInStitches;
        }

        /// <summary>
        /// 1 for the last line of the element's lines (no line follows it), else 0.
        /// </summary>
        public byte IsLast()
        {
            return (byte)(LastShapeLineKey.Key == Key.Key ? 1 : 0);
        }

        public bool HasDefaultProperty()
        {
            return hasDefaultProperty;
        }

        public void HasDefaultPropertyFlag(bool value)
        {
            hasDefaultProperty = value;
        }

        /// <summary>
        /// Whether the line is stepped by hand knitting, which the stitch test checks.
        /// </summary>
        public bool FlagStitchtestKcheckForStruct23()
        {
            return HandKnittingStepsCount > 0;
        }

        public int TargetAlignment()
        {
            return targetAlignment;
        }

        public int Alignment()
        {
            return alignment;
        }

        public void Alignment(int value)
        {
            alignment = value;
            targetAlignment = value;
        }

        public int TargetOffsetX()
        {
            return targetOffsetX;
        }

        public void OffsetX(int value)
        {
            Offset = value;
            targetOffsetX = value;
        }

        public void PatternKind(ushort value)
        {
            patternKind = value;
        }

        public void PatternLength(int value)
        {
            patternLength = value;
        }

        public void InterStitch(int value)
        {
            interStitch = value;
        }

        public void TargetHeight(double value)
        {
            targetHeight = value;
        }

        public void SequenceLines(bool value)
        {
            sequenceLines = value;
        }

        public void keyOfMain(Key16 value)
        {
            keyOfMainLine = value;
        }

        public void SP_Kind(ushort value)
        {
            spKind = value;
        }

        public void OrderSeq(Key16 value)
        {
            orderSeq = value;
        }

        public void YarnColor(int value)
        {
            yarnColor = value;
        }

        public void StitchPattern(int value)
        {
            stitchPattern = value;
        }

        public void Magnification(int value)
        {
            magnification = value;
        }

        /// <summary>
        /// The line's values: the item itself.
        /// </summary>
        public ITableItemRefShapeLine Properties
        {
            get { return this; }
        }

        public Key16 GetMainLine()
        {
            return mainLineKey;
        }

        public void SetMainLine(Key16 value)
        {
            mainLineKey = value;
        }

        public void SetMainLine(ushort mainLineIndex)
        {
            SetMainLine(new Key16(mainLineIndex));
        }

        public ushort GetMainLineIndex()
        {
            return mainLineKey.MainKey;
        }

        public ushort GetLineGroup()
        {
            return (ushort)GroupIndex;
        }

        public void SetLineGroup(ushort lineGroup)
        {
            GroupIndex = lineGroup;
        }

        public void SetP1X(double value) { p1X = value; }

        public void SetP1Y(double value) { p1Y = value; }

        public void SetP2X(double value) { p2X = value; }

        public void SetP2Y(double value) { p2Y = value; }

        public void SetC1X(double value) { c1X = value; }

        public void SetC1Y(double value) { c1Y = value; }

        public void SetC2X(double value) { c2X = value; }

        public void SetC2Y(double value) { c2Y = value; }

        public void SetW1X(double value) { w1X = value; }

        public void SetW1Y(double value) { w1Y = value; }

        public void SetW2X(double value) { w2X = value; }

        public void SetW2Y(double value) { w2Y = value; }

        /// <summary>
        /// The line's steps as a line object (<see cref="LineObject(ITableItemRefShapeLine)"/>).
        /// </summary>
        public LineObject GetLineObject()
        {
            return new LineObject(this);
        }

        public LineObject GetLineObject(IShapeLineParameter parameter)
        {
            return parameter == null ? new LineObject(this) : new LineObject(this, parameter);
        }

        public LineObject GetLineObject(LineObjectCurveParameter curveParameter)
        {
            var lineObject = new LineObject(this);
            lineObject.CurveParameter = curveParameter;
            return lineObject;
        }

        /// <summary>
        /// Writes the line object's coordinates to the line (<see cref="LineObject.CoordinatesToShapeLine(ITableItemRefShapeLine)"/>).
        /// </summary>
        public void SetLineObject(LineObject lineObject, Lanvemex.Components.Business.CoordinateType coordinateType)
        {
            lineObject.CoordinatesToShapeLine(this);
        }
    }
}
