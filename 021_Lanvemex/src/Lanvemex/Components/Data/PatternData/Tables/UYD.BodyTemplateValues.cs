#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// The shape line item's keys that the body feature template (setter 80) gives a double line
    /// and the item holds nowhere else: each keeps what is set; its main line part is the line's
    /// main line type.
    /// </summary>
    internal sealed partial class UYD
    {
        public int MainLineTableLocalKey { get; set; }

        public int DistLineTableLocalKey { get; set; }

        public int IndLocalKey { get; set; }

        public int WidthMeasurementId { get; set; }

        public int MeasurementCorrectionId { get; set; }

        /// <summary>
        /// MainLinePart shares its storage with Anchor, because both go through ShapeMainLineType.
        /// Writing either one changes what the other returns, so the two can never hold different
        /// values.
        /// </summary>
        public ShapeMainLineType MainLinePart
        {
            get => this.ShapeMainLineType;
            set => this.ShapeMainLineType = value;
        }

        public int XBeginning { get; set; }

        public int YBeginning { get; set; }

        public int XCenter { get; set; }

        public int YCenter { get; set; }

        /// <summary>
        /// XLength and YLength are long, while the X/Y beginning and centre values are int, so a
        /// length can hold values beyond the int range that the coordinates cannot.
        /// </summary>
        public long XLength { get; set; }

        public long YLength { get; set; }

        public int StartAngle { get; set; }

        /// <summary>
        /// String properties start as null until set, and nothing here replaces null with an empty
        /// string.
        /// </summary>
        public string KeywordKey { get; set; }

        /// <summary>
        /// Radius applies no scaling: it hands the same int to and from Radius_UM, so 250 written
        /// here reads back as 250 from either name.
        /// </summary>
        public int Radius
        {
            get => this.Radius_UM;
            set => this.Radius_UM = value;
        }

        public string Name
        {
            get => this.LineName;
            set => this.LineName = value;
        }

        public double X1 { get; set; }

        public double Y1 { get; set; }

        public int W1 { get; set; }

        public int W2 { get; set; }

        public double FixLength { get; set; }

        public double FixAngle { get; set; }

        public string FormulaMoY { get; set; }

        /// <summary>
        /// Anchor is the same store as MainLinePart. Setting Anchor after MainLinePart overwrites
        /// the earlier value.
        /// </summary>
        public ShapeMainLineType Anchor
        {
            get => this.ShapeMainLineType;
            set => this.ShapeMainLineType = value;
        }

        /// <summary>
        /// PointId is only a pass-through to GradingPointKey, so both names always see the same
        /// Key16.
        /// </summary>
        public Lanvemex.Components.Data.Key16 PointId
        {
            get => this.GradingPointKey;
            set => this.GradingPointKey = value;
        }

        public int Red { get; set; }

        public int Green { get; set; }

        public int Blue { get; set; }

        public int Strength { get; set; }

        public int Type { get; set; }

        public int Height { get; set; }

        public int Code { get; set; }

        public string MeasurementName { get; set; }

        public int Rotation { get; set; }

        public double Offset { get; set; }

        public int TextHeight { get; set; }

        public bool UpperPart { get; set; }

        /// <summary>
        /// TextOrientation and TextAlignment use the same AlignmentType enum but have separate
        /// backing fields, so setting one leaves the other unchanged.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Tables.AlignmentType TextOrientation { get; set; }

        public Lanvemex.Components.Data.PatternData.Tables.AlignmentType TextAlignment { get; set; }

        /// <summary>
        /// ShapeCurve reads and writes ShapeCurveTypeForMainLine directly.
        /// </summary>
        public ShapeCurveType ShapeCurve
        {
            get => this.ShapeCurveTypeForMainLine;
            set => this.ShapeCurveTypeForMainLine = value;
        }

        public int StartIndex { get; set; }

        public int EndIndex { get; set; }

        public int PointCount { get; set; }

        public int Layer { get; set; }

        public double StartOffset { get; set; }

        public double EndOffset { get; set; }

        public int PenNumber { get; set; }

        public string EndPointKey { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Notch is get-only and is created once for each UYD instance, so from this file it is
        /// never null. Callers change the notch through that object; they cannot swap in another
        /// one.
        /// </summary>
        public Lanvemex.Components.Data.Templates.ShapeLineNotch Notch { get; } = new Lanvemex.Components.Data.Templates.ShapeLineNotch();

        public int PenStyle { get; set; }

        public int PenColor { get; set; }

        public int PenWidth { get; set; }

        public int Direction { get; set; }

        public int Repetitions { get; set; }

        public string PointKey { get; set; }

        public string LinkedKey { get; set; }

        public string Style { get; set; }

        public Lanvemex.Components.Data.Key16 JoinKey { get; set; }

        public double RightAngleDegrees { get; set; }

        /// <summary>
        /// RoundBoardLineEdge, ArcDimension and TransitionalRadius are ushort, so each holds only 0
        /// to 65535.
        /// </summary>
        public ushort RoundBoardLineEdge { get; set; }

        public double Angle { get; set; }

        public double OffsetBL { get; set; }

        /// <summary>
        /// Until they are set, ShapeRef and ArcSymmetry hold Guid.Empty.
        /// </summary>
        public System.Guid ShapeRef { get; set; }

        public System.Guid ArcSymmetry { get; set; }

        public ushort ArcDimension { get; set; }

        public ushort TransitionalRadius { get; set; }

        public string Reference { get; set; }

        /// <summary>
        /// Whether the line is an auxiliary line, kept as set.
        /// </summary>
        public bool IsAuxiliary { get; set; }
    }
}
