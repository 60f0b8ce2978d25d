using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Reference-side contract of a shape line; a line is keyed by a main and a sub index, and sub
    /// lines carry the stepping, bind-off and density-transition flags.
    /// </summary>
    public partial interface ITableItemRefShapeLine : ITableItemRefPositionInfoLineBase, ILanvemexCloneable<ITableItemRefBase>, IComparable
    {
        /// <summary>
        /// Hides the base clone so callers get a shape line back without a cast; must never return
        /// null.
        /// </summary>
        [NotNull]
        new ITableItemRefShapeLine LanvemexClone();

        /// <summary>
        /// Main index part of line key.
        /// </summary>
        ushort MainIndex { get; }

        /// <summary>
        /// Sub index part of line key.
        /// </summary>
        ushort SubIndex { get; }

        /// <summary>
        /// Returns <c>true</c> if this instance is a sub line.
        /// </summary>
        bool IsSubItem { get; }

        /// <summary>
        /// Never null, so a line always has a color to draw with.
        /// </summary>
        [NotNull]
        DataColor ItemColor { get; set; }

        /// <summary>
        /// If null, the wale of the first stitch in the related Bind-Off table item is used
        /// Otherwise, the wale of the referenced element (stitch).
        /// </summary>
        UnionKeyOrId? BindOffKnittingElement { get; set; }

        /// <summary>
        /// Size X in stitches if hand knitting.
        /// </summary>
        double LineHandKnittingXInStitches { get;  set; }

        /// <summary>
        /// Size Y in courses if hand knitting.
        /// </summary>
        double LineHandKnittingYInCourses { get;  set; }

        /// <summary>
        /// Size X in cm.
        /// </summary>
        double LineSizeXInCm { get; set; }

        /// <summary>
        /// Size Y in cm.
        /// </summary>
        double LineSizeYInCm { get; set; }

        /// <summary>
        /// Stepping X in stitches.
        /// </summary>
        int LineSteppingXInStitches { get; set; }

        /// <summary>
        /// Stepping Y in courses.
        /// </summary>
        int LineSteppingYInStitches { get; set; }

        /// <summary>
        /// Size X in stitches.
        /// </summary>
        int LineSizeXInStitches { get; set; }

        /// <summary>
        /// Size Y in courses.
        /// </summary>
        int LineSizeYInStitches { get; set; }

        /// <summary>
        /// A Shape Curve Type for main line
        /// </summary>
        ShapeCurveType ShapeCurveTypeForMainLine { get; set; }

        /// <summary>
        /// The single shape business's line values (SingleShapeBusiness.DensityCorrection.cs): the stitches the
        /// line was designed with, across and along; whether it is locked; its start and end style;
        /// its curve's height, ratio and offset; the curve type, angle and weight (in tenths) that
        /// its sub lines save and restore. Each keeps what is set.
        /// </summary>
        int DesignStitchesX { get; set; }

        int DesignStitchesY { get; set; }

        bool IsLocked { get; set; }

        int StartStyle { get; set; }

        int EndStyle { get; set; }

        double CurveHeight { get; set; }

        double CurveRatio { get; set; }

        double CurveOffset { get; set; }

        ShapeCurveType SavedCurveType { get; set; }

        int SavedAngle { get; set; }

        int SavedWeight { get; set; }

        /// <summary>
        /// Sub-line stepping definition.
        /// </summary>
        ushort SteppingFactor { get; set; }

        /// <summary>
        /// Applies to sub lines only; read together with SteppingFactor.
        /// </summary>
        bool IsSteppingFactorFixedForSubLine { get; set; }

        /// <summary>
        /// Hand knitting only: Stepping per row
        /// </summary>
        ushort SteppingFactorHandKnitting { get; set; }

        /// <summary>
        /// Read-only and never null; curve parameters are edited through the returned object, not
        /// replaced.
        /// </summary>
        [NotNull]
        ICurveParameterRef CurveParameterForMainLine { get; }

        /// <summary>
        /// Never null; rasterization settings are edited in place.
        /// </summary>
        [NotNull]
        IRasterizeInformation RasterizeInformation { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the line lies in the user coordinate system;
        /// such lines take no part in a piece's printed outline.
        /// </summary>
        bool IsInUcs { get; set; }

        /// <summary>
        /// This property does not concern reference tables.
        /// </summary>
        ushort GroupFactor { get; set; }
        /// <summary>
        /// Paired with GroupFactor; change both together so the factor and its id stay consistent.
        /// </summary>
        ushort GroupFactorId { get; set; }

        /// <summary>
        /// If value is 0, gore is processed on all (link) knitting needles
        /// Otherwise, only on every gore and n-th knitting needle.
        /// </summary>
        [NotNull]
        IGoreDataRef GoreDataForMainLine { get; }

        /// <summary>
        /// A main line is a gore knitting line.
        /// </summary>
        bool IsGoreKnitting { get; set; }

        /// <summary>
        /// Flags the line as a compensation row at the end; it has no unit or range of its own.
        /// </summary>
        bool IsEndRowCompensationRow { get; set; }

        /// <summary>
        /// Important for hand knitting.
        /// If true, a sub line with size y > 0 may suppress the y basic move.
        /// Therefore a sub line may abbreviate the 1. y movement within a sub element (line)
        /// If false, the 1. y movement is always processed.
        /// </summary>
        bool IsHandKnittingSuppressFirstYForSubLine { get; set; }

        /// <summary>
        /// Indicates if the moves in main and sub line should be inverted
        /// for the accumulation of the first row of the substituted sequence of lines.
        /// </summary>
        bool IsHandKnittingSubstitutionRowForSubLine { get; set; }

        /// <summary>
        /// If true, multilevel main line always to original location.
        /// </summary>
        bool IsHorizontalAlwaysToOriginForMainLine { get; set; }

        /// <summary>
        /// If true, the "imitated neck"-procedure overwrites part of main line.
        /// </summary>
        bool IsImitatedNeckProcessing { get; set; }

        /// <summary>
        /// Indicates that the taking back procedure is recalculated by "Bind off".
        /// In this case a sub item is inserted.
        /// Such a sub item are overwritable by the user.
        /// If true, no additional sub element is generated.
        /// </summary>
        bool IsInsertedByBindOffForSubLine { get; set; }

        /// <summary>
        /// True if its main line function was clued to some controlling information by user.
        /// Such a sub item cannot overwritten by the user.
        /// </summary>
        bool IsLineFunctionDefinedByUser { get; set; }

        /// <summary>
        /// If true, a main element is first one for a curve.
        /// </summary>
        bool IsStartForMainLine { get; set; }

        /// <summary>
        /// Knitting density might changed from main- to sub-line or vise versa (if true).
        /// </summary>
        bool IsStitchDensityTransitionForSubLine { get; set; }

        /// <summary>
        /// If true, multilevel main line vertical at start row.
        /// </summary>
        bool IsVerticalAlwaysToOriginForMainLine { get; set; }

        /// <summary>
        /// If main line curve steps down between two main steps, setup sub steps up.
        /// If main line curve steps up between two main steps, setup sub steps down.
        /// </summary>
        LineLocation LineLocationForMainLine { get; set; }

        /// <summary>
        /// Overruled by KFF Rastereq-Inverted.
        /// </summary>
        ShapeMainLineType ShapeMainLineType { get; set; }

        // The line's members the shape rasterizer's ShapeGroup reads (each kept as set, none or
        // false until set): the line's own knitting element, whether its rows are
        // filled with the default element, whether it only carries attachments, whether it is an
        // intarsia line, and the keys of its overlays and of the lines it references.
        UnionKeyOrId? KnittingElement { get; set; }
        bool FillWithDefaultElement { get; set; }
        bool IsAttachmentLine { get; set; }
        bool IsIntarsia { get; set; }
        System.Collections.Generic.IEnumerable<Key16> Overlays { get; set; }
        System.Collections.Generic.IEnumerable<Key16> References { get; set; }
        // Whether the line is overcast, so that the shape rasterizer's shadow pass leaves its row
        // unshortened (RasterizeShape); kept as set, false until set.
        bool OverCast { get; set; }

        /// <summary>
        /// The line's segment data that the template manager reads and sets after a template load.
        /// </summary>
        ShapeLineData LineData { get; }

        /// <summary>
        /// Whether the entry is a shape line or a free point of its shape element.
        /// </summary>
        TableOfShapePointsKind ShapePointKind { get; }

        /// <summary>
        /// Range attribute referece has to be of type <see cref="IGroupDataItem"/>.
        /// It has to be a "Start" reference!
        /// </summary>
        Key16? RangeAttributeKey { get; set; }

        /// <summary>
        /// Remainder of the X stepping in stitches, kept beside LineSteppingXInStitches.
        /// </summary>
        int LineSteppingRemainingXInStitches { get; set; }
        /// <summary>
        /// Remainder of the Y stepping; the name says stitches although the Y stepping is counted
        /// in courses.
        /// </summary>
        int LineSteppingRemainingYInStitches { get; set; }

        /// <summary>
        /// If this property is <see cref="Key16.NullKey"/> this line is never mirrored.
        /// Otherwise, depending on mirror mode of target line, this line is renumbered.
        /// To display correct line numbers for both, the original and the mirrored line
        /// you have to emmit a knit settings command after PGM saved!
        /// </summary>
        Key16 ShapeLineMirroredKey { get; set; }

        /// <summary>
        /// The line an import copied this one to (its docking partner), null where it has none; kept as set.
        /// </summary>
        ITableItemRefShapeLine Counterpart { get; set; }

        /// <summary>
        /// A shape line might have more than one mark. The ordering is undefinded.
        /// </summary>
        [NotNull]
        Key16[] ShapeMarkKeys { get; set; }

        /// <summary>
        /// May return null, so callers must check the result before adding its key to
        /// ShapeMarkKeys.
        /// </summary>
        [CanBeNull]
        ITableItemRefShapeMark CreateShapeMark();
        /// <summary>
        /// Adds a key to ShapeMarkKeys; because their order is undefined, never rely on where a key
        /// ends up.
        /// </summary>
        void AddShapeMarkKey(Key16 key);
        /// <summary>
        /// Returns false when no mark with that key belongs to this line.
        /// </summary>
        bool RemoveShapeMark(Key16 markKey);

        /// <summary>
        /// Represents Uni DB "Id" of a stitch density table item or null key.
        /// </summary>
        Key16 StitchDensityKey { get; set; }

        /// <summary>
        /// Shape MainLine Detail - Color.
        /// </summary>
        DataColor MainLineColor { get; set; }

        /// <summary>
        /// Shape MainLine Detail - LineThickness.
        /// </summary>
        Int32 MainLineThickness { get; set; }

        // BorderWidth: Lanvemex and MMS V9 treats as unsigned
        ushort StitchLengthBorderWidthFront { get; set; }
        /// <summary>
        /// Rear counterpart of StitchLengthBorderWidthFront, also unsigned.
        /// </summary>
        ushort StitchLengthBorderWidthRear { get; set; }
        /// <summary>
        /// Key of the stitch length used in the front border; pairs with
        /// StitchLengthBorderWidthFront.
        /// </summary>
        Key16 StitchLengthBorderKeyFront { get; set; }
        /// <summary>
        /// Key of the stitch length used in the rear border; pairs with
        /// StitchLengthBorderWidthRear.
        /// </summary>
        Key16 StitchLengthBorderKeyRear { get; set; }

        /// <summary>
        /// The fade-out, narrowing, widening and stepping-preset members below are never null and
        /// are edited in place.
        /// </summary>
        [NotNull]
        IFadeOutRef FadeOut { get; }
        /// <summary>
        /// Read-only; check it before choosing between the single-step and multi-step narrowing or
        /// widening objects.
        /// </summary>
        bool IsMultiStep { get; }
        /// <summary>
        /// Single-step narrowing settings; the multi-step variant follows.
        /// </summary>
        [NotNull]
        INarrowingRef Narrowing { get; }
        /// <summary>
        /// Multi-step narrowing settings, relevant when IsMultiStep is true.
        /// </summary>
        [NotNull]
        IMultiStepNarrowingRef MultiStepNarrowing { get; }
        /// <summary>
        /// Single-step widening settings; the multi-step variant follows.
        /// </summary>
        [NotNull]
        IWideningRef Widening { get; }
        /// <summary>
        /// Multi-step widening settings, relevant when IsMultiStep is true.
        /// </summary>
        [NotNull]
        IMultiStepWideningRef MultiStepWidening { get; }
        [NotNull]
        ISteppingPresetRef SteppingPreset { get; }

        /// <summary>
        /// Read-only here; IsStartForMainLine is the settable start flag of a main line.
        /// </summary>
        bool IsCurveStart { get; }

        /// <summary>
        /// Resets the line to defaults; copy values out first if they are still needed.
        /// </summary>
        void SetDefaultValues();

        /// <summary>
        /// Copy all attribute properties.
        /// </summary>
        void CopyAttributesTo([NotNull]ITableItemRefShapeLine targetItem);

        /// <summary>
        /// Copy with "old" semantic!
        /// </summary>
        void CopyBehaviourTo([NotNull]ITableItemRefShapeLine targetItem);

        /// <summary>
        /// Indicates if this instance is a main- or sub-line with defined behaviour.
        /// </summary>
        bool IsBehaviourDefined { get; }

        /// <summary>
        /// Copy with "old" semantic!
        /// </summary>
        void CopySteppingsTo([NotNull]ITableItemRefShapeLine targetItem);

        /// <summary>
        /// Copy with "old" semantic!
        /// </summary>
        void CopyCoordinatesTo([NotNull]ITableItemRefShapeLine targetItem);

        // ----------------------------------------------- methods --------------------------------------------

        /// <summary>
        /// Load a XElement object
        /// </summary>
        [System.Diagnostics.Contracts.Pure]
        bool Load([NotNull]System.Xml.Linq.XElement node, [CanBeNull]ITableDataPresenter presenter);
        event EventHandler<EventArgs<TableItemRefShapeLineProperties>> TableItemChanged;

        /// <summary>
        /// The count of steps of a line entered in steps (the shape file import sets it).
        /// </summary>
        ushort StepsCount { get; set; }

        /// <summary>
        /// The count of hand-knitting steps of a line entered for hand knitting (the shape file import sets it).
        /// </summary>
        ushort HandKnittingStepsCount { get; set; }

        /// <summary>
        /// The consecutive shift of the line: flat courses before and after the shift and its start and end amounts.
        /// </summary>
        IConsecutiveShift ConsecutiveShift { get; }

        /// <summary>
        /// The least total height of the line in courses.
        /// </summary>
        ushort MinTotalHeight { get; set; }

        /// <summary>
        /// The greatest total height of the line in courses.
        /// </summary>
        ushort MaxTotalHeight { get; set; }

        /// <summary>
        /// The key of the stitch length item of the line's courses.
        /// </summary>
        Key16 StitchLengthKey { get; set; }

        /// <summary>
        /// The key of the stitch length item of the line's second courses.
        /// </summary>
        Key16 SecondStitchLengthKey { get; set; }

        /// <summary>
        /// The values an annotation line of a table template (setter 99) is given: its size
        /// corrections, its rotation, position, length and second parameter (millimetres and
        /// degrees), what it refers to, its text id and the keys of its shape line and annotation
        /// elements; each keeps what is set.
        /// </summary>
        double SizeCorrectX { get; set; }

        /// <summary>
        /// The values a template (setter 53) gives the segment's collection: its element id, symmetry,
        /// number of heights and NOV flag; each keeps what is set.
        /// </summary>
        ShapeLineSegmentCollection Collection { get; }

        /// <summary>
        /// The marker, orientation, thickness, colour, style, associated shape and visibility a
        /// template (setter 90) gives a style line; each keeps what is set.
        /// </summary>
        int MarkerVar { get; set; }

        int MarkerOrientation { get; set; }

        int MarkerHeight { get; set; }

        int MarkerStyle { get; set; }

        int MarkerRotation { get; set; }

        long ItemOrientation { get; set; }

        int ItemMarkerDependency { get; set; }

        int LineThicknessId { get; set; }

        Key16? ShapeRefLineColor { get; set; }

        int UnderscoreStyle { get; set; }

        ShapeReference IdReferenceToAssociatedShape { get; set; }

        bool Visibility { get; set; }

        double SizeCorrectY { get; set; }

        double SizeCorrectLength { get; set; }

        double ParameterRotationInDegreeN90 { get; set; }

        double ParameterPosX { get; set; }

        double ParameterPosY { get; set; }

        double Length { get; set; }

        /// <summary>
        /// Gets or sets the length of the line as its offset or grading transformed it.
        /// </summary>
        double TransformedLength { get; set; }

        /// <summary>
        /// Gets or sets whether the line is a drawn line or one its offset or grading created.
        /// </summary>
        ShapeElementType ShapeElementType { get; set; }

        double NumParameter02 { get; set; }

        LineReferenceKind LineReferenceType { get; set; }

        int ParameterString { get; set; }

        Key16 ShapeLineElementKey { get; set; }

        Key16 AnnotationElementKey { get; set; }

        /// <summary>
        /// The values a line of the table template 97 is given: its curve factor, tension and
        /// tolerance of the tension, the ids of its start and end points, its order, name and
        /// whether it takes the point-to-point transform; each keeps what is set.
        /// </summary>
        double CurviveFactor { get; set; }

        double Tension { get; set; }

        double ToleranceTension { get; set; }

        int StartPointId { get; set; }

        int EndPointId { get; set; }

        int LineOrder { get; set; }

        string LineName { get; set; }

        bool UseP2PTransform { get; set; }

        /// <summary>
        /// The values a line of the segment template 60 is given: its width, the slopes and
        /// segment lengths at its start and end, its colour and line type, the format of its
        /// numbering, the key of its tolerance element, its comment and export mode; each keeps
        /// what is set.
        /// </summary>
        decimal Width { get; set; }

        double StartSlope { get; set; }

        double EndSlope { get; set; }

        double StartSegmentLength { get; set; }

        double EndSegmentLength { get; set; }

        int Color { get; set; }

        int LineType { get; set; }

        NumberingValueFormat NumberingValueFormat { get; }

        Key16 ToleranceId { get; set; }

        string Comment { get; set; }

        string ExportMode { get; set; }

        /// <summary>
        /// The values a segment of the segment template 38 is given: its angles (degrees), radius
        /// and offsets (micrometres), the keys of its start and end points, its incline angle's
        /// table reference and value, the keys of its grading point and reference grading point,
        /// whether its direction is flipped and its tangent kept, and its attributes; each keeps
        /// what is set.
        /// </summary>
        int StartAngle_Degree { get; set; }

        int SweepAngle_Degree { get; set; }

        int Radius_UM { get; set; }

        int StartPointRefKey { get; set; }

        int EndPointRefKey { get; set; }

        int StartOffset_UM { get; set; }

        int EndOffset_UM { get; set; }

        int InclineAngle_Degree_TablesRef { get; set; }

        decimal InclineAngleRef { get; set; }

        Key16 GradingPointRefKey { get; set; }

        Key16 ReferenceGradingPointRefKey { get; set; }

        bool FlipDirection { get; set; }

        bool KeepTangent { get; set; }

        ShapeLineAttributes Attributes { get; }

        /// <summary>
        /// The values a line of the segment template 34 is given: its angles and line widths at
        /// its two ends, its end point, its colour index and the key of its layer; each keeps what
        /// is set.
        /// </summary>
        int AngleZ1 { get; set; }

        int AngleZ2 { get; set; }

        int LineWidthZ1 { get; set; }

        int LineWidthZ2 { get; set; }

        double X2 { get; set; }

        double Y2 { get; set; }

        int ColorIndex { get; set; }

        Key16 LayerKey { get; set; }

        /// <summary>
        /// The values a line of the segment template 115 is given: the numbers and indexes of its
        /// slots, its start, sort order and whether its control points and its number in the
        /// pattern are shown; each keeps what is set.
        /// </summary>
        double Slot1Number { get; set; }

        double Slot2Number { get; set; }

        double Slot3Number { get; set; }

        double Slot4Number { get; set; }

        double Slot5Number { get; set; }

        double Slot6Number { get; set; }

        ushort Slot2Index { get; set; }

        ushort Slot7Index { get; set; }

        int LineStart { get; set; }

        uint SortOrder { get; set; }

        bool IsCPVisible { get; set; }

        bool ShowNumInPattern { get; set; }

        /// <summary>
        /// The side of its shape element the line lies on, and its depth, as the single shape reads
        /// them when it pairs a line with the opposite one and converts an older file from inches;
        /// each keeps what is set.
        /// </summary>
        ShapeSide Side { get; set; }

        double Depth { get; set; }
        /// <summary>
        /// The values a template (setter 79) gives an outline line: its start and end locations and
        /// their namespaces, its arc segment count, the location it refers to and the one it alters,
        /// and whether negative plan rotations are shown and printed; each keeps what is set.
        /// </summary>
        int StartLocation { get; set; }

        int EndLocation { get; set; }

        int LineNamespace { get; set; }

        int EndLocationNamespace { get; set; }

        int ArcSegmentCount { get; set; }

        Lanvemex.Components.Data.Templates.Vector ShapeLocationReference { get; set; }

        UnionKeyOrId ShapeLocationAlteration { get; set; }

        bool NegPlanRotationenDarstellen { get; set; }

        bool NegPlanRotationenDrucken { get; set; }

        /// <summary>
        /// The values a template (setter 82) gives a circle's line: the keys of its start and end
        /// coordinates, its end angle (and how it is taken), its shape point key (and how its
        /// angle is taken) and the ids of its start and end position vectors; each keeps what is
        /// set.
        /// </summary>
        int XStart { get; set; }

        int YStart { get; set; }

        int XEnd { get; set; }

        int YEnd { get; set; }

        double AngleEnd { get; set; }

        string AngleEndStr { get; set; }

        int ShapePointKey { get; set; }

        string ShapePointKeyStr { get; set; }

        int PosStartVector { get; set; }

        int PosEndVector { get; set; }

        /// <summary>
        /// The observation values a template (setter 30) gives a reference curve or line: its
        /// arrow and arrowheads, radius, positions, line width, mirror type, query and extra
        /// sizes; each keeps what is set.
        /// </summary>
        int ObservationsArrow { get; set; }

        int ObservationsArrowheadOne { get; set; }

        int ObservationsArrowheadTwo { get; set; }

        int ObservationsRadius { get; set; }

        int ObservationsPosX { get; set; }

        int ObservationsPosY { get; set; }

        int DObservationsPosY { get; set; }

        int ObservationsPosZ { get; set; }

        int ObservationsLineWidth { get; set; }

        string ObservationMirrorType { get; set; }

        string ObservationsQuery { get; set; }

        string ObservationsExtraSizes { get; set; }

        /// <summary>
        /// The values a template (setter 117) gives a bend's line: its length and angle offsets,
        /// its dash length and space, the name of its grading point and its visibility dependency;
        /// each keeps what is set.
        /// </summary>
        int FirstLengthOffset { get; set; }

        int SecondLengthOffset { get; set; }

        int SecondAngleOffset { get; set; }

        int DashLength { get; set; }

        int DashSpace { get; set; }

        string GradingPointName { get; set; }

        int VisibilityDependency { get; set; }

        /// <summary>
        /// The values a template (setter 81) gives a waist rise line: its begin and end points and
        /// custom curve on the curve, the keys of its start and end, its reference table's key and
        /// curve table column, its location and its curve index; each keeps what is set.
        /// </summary>
        double BeginPoint { get; set; }

        double EndPoint { get; set; }

        double CustomCurve { get; set; }

        Key16 StartKeyId { get; set; }

        Key16 EndKeyId { get; set; }

        Key16 ReferenceTable { get; set; }

        int CurveTableColumn { get; set; }

        Location32 Location { get; set; }

        Station32 CurveIndex { get; set; }

        /// <summary>
        /// The keys a body feature template (setter 80) gives a double line: its main line's and
        /// distance line's table keys, its index key, the grading point whose width it takes and
        /// its measurement correction, each keeping what is set; <c>MainLinePart</c> is another
        /// name of <see cref="ShapeMainLineType"/>.
        /// </summary>
        int MainLineTableLocalKey { get; set; }

        int DistLineTableLocalKey { get; set; }

        int IndLocalKey { get; set; }

        int WidthMeasurementId { get; set; }

        int MeasurementCorrectionId { get; set; }

        ShapeMainLineType MainLinePart { get; set; }

        /// <summary>
        /// The geometry a template (setter 6) gives a line or arc: its beginning, centre, lengths
        /// and start angle, and its text key, each keeping what is set; <c>Radius</c> and
        /// <c>Name</c> are other names of <see cref="Radius_UM"/> and <see cref="LineName"/>.
        /// </summary>
        int XBeginning { get; set; }

        int YBeginning { get; set; }

        int XCenter { get; set; }

        int YCenter { get; set; }

        long XLength { get; set; }

        long YLength { get; set; }

        int StartAngle { get; set; }

        string KeywordKey { get; set; }

        int Radius { get; set; }

        string Name { get; set; }

        /// <summary>
        /// The coordinates, widths, fixed length and angle and the formula a template (setter 4)
        /// gives a line, each keeping what is set; its <c>Anchor</c> and <c>PointId</c> are other
        /// names of <see cref="ShapeMainLineType"/> and of the grading point key.
        /// </summary>
        double X1 { get; set; }

        double Y1 { get; set; }

        int W1 { get; set; }

        int W2 { get; set; }

        double FixLength { get; set; }

        double FixAngle { get; set; }

        string FormulaMoY { get; set; }

        ShapeMainLineType Anchor { get; set; }

        Key16 PointId { get; set; }

        /// <summary>
        /// The colour, strength, type, height, code, measurement name, rotation, offset and text
        /// layout a template (setter 55) gives a line, each keeping what is set; its
        /// <c>ShapeCurve</c> is another name of <see cref="ShapeCurveTypeForMainLine"/>.
        /// </summary>
        int Red { get; set; }

        int Green { get; set; }

        int Blue { get; set; }

        int Strength { get; set; }

        int Type { get; set; }

        int Height { get; set; }

        int Code { get; set; }

        string MeasurementName { get; set; }

        int Rotation { get; set; }

        double Offset { get; set; }

        int TextHeight { get; set; }

        bool UpperPart { get; set; }

        AlignmentType TextOrientation { get; set; }

        AlignmentType TextAlignment { get; set; }

        ShapeCurveType ShapeCurve { get; set; }

        /// <summary>
        /// The indexes of its start and end points in its element's key list, its point count,
        /// layer, offsets, pen, the text key of its end grading point, its description and notch a
        /// template (setter 33) gives a line; each keeps what is set.
        /// </summary>
        int StartIndex { get; set; }

        int EndIndex { get; set; }

        int PointCount { get; set; }

        int Layer { get; set; }

        double StartOffset { get; set; }

        double EndOffset { get; set; }

        int PenNumber { get; set; }

        string EndPointKey { get; set; }

        string Description { get; set; }

        Lanvemex.Components.Data.Templates.ShapeLineNotch Notch { get; }

        /// <summary>
        /// The pen style, colour and width, direction, repetitions, the text keys of its grading
        /// point, linked item and style and the key of the line it joins a template (setter 119)
        /// gives a line; each keeps what is set.
        /// </summary>
        int PenStyle { get; set; }

        int PenColor { get; set; }

        int PenWidth { get; set; }

        int Direction { get; set; }

        int Repetitions { get; set; }

        string PointKey { get; set; }

        string LinkedKey { get; set; }

        string Style { get; set; }

        Key16 JoinKey { get; set; }

        /// <summary>
        /// The right angle (degrees), round board edge, angle, offset, the shape and arc symmetry
        /// references, arc dimension, transitional radius and reference text a template (setter
        /// 118) gives a line; each keeps what is set.
        /// </summary>
        double RightAngleDegrees { get; set; }

        ushort RoundBoardLineEdge { get; set; }

        double Angle { get; set; }

        double OffsetBL { get; set; }

        Guid ShapeRef { get; set; }

        Guid ArcSymmetry { get; set; }

        ushort ArcDimension { get; set; }

        ushort TransitionalRadius { get; set; }

        string Reference { get; set; }

        // The line's stepping info values (SteppingInfoBusiness), each kept as set.
        GradedPosition LeftBottomPosition { get; set; }

        bool IsLeftSide { get; set; }

        bool IsOptional { get; set; }

        bool IsHemmingLine { get; set; }

        double ReferenceRowHeight { get; set; }

        int MinColumnCountApplyed { get; set; }

        int ReductionCount { get; set; }

        int ReductionValue { get; set; }

        int GroupIndex { get; set; }

        Key16 LastShapeLineKey { get; set; }

        // The curve's point form, curve form and notch values of the line (the curve parameter
        // of IShapeLines.GetShapeLineCurveParameter), each kept as set.
        Key16 PointFormKeyIn { get; set; }

        double PointFormRadiusIn { get; set; }

        double PointFormRatioIn { get; set; }

        double PointFromRatioOut { get; set; }

        Key16 PointFormKeyOut { get; set; }

        double PointFormRadiusOut { get; set; }

        double PointFormAngleOut { get; set; }

        Key16 CurveFormKeyIn { get; set; }

        double CurveFormRadiusIn { get; set; }

        double CurveFormRatioRadiusST1 { get; set; }

        double CurveFormRatioRadiusST2 { get; set; }

        Key16 CurveFormKeyOut { get; set; }

        double CurveFormRadiusOut { get; set; }

        double CurveFormAngleOut { get; set; }

        double NotchInFromRatio { get; set; }

        double NotchInFromOffsetX { get; set; }

        Key16 NotchInFromKey { get; set; }

        bool NotchInFromRatioLine { get; set; }

        int NotchInChoiceLine { get; set; }

        Key16 NotchInKey { get; set; }

        bool NotchInFlagPrintHorz { get; set; }

        bool NotchInFlagPrintVert { get; set; }

        bool NotchInOffsetPlusMinus { get; set; }

        double NotchInOffsetX { get; set; }

        double NotchInOffsetY { get; set; }

        double NotchOutFromRatio { get; set; }

        double NotchOutFromOffsetX { get; set; }

        Key16 NotchOutFromKey { get; set; }

        bool NotchOutFromRatioLine { get; set; }

        int NotchOutChoiceLine { get; set; }

        Key16 NotchOutKey { get; set; }

        bool NotchOutFlagPrintHorz { get; set; }

        bool NotchOutFlagPrintVert { get; set; }

        bool NotchOutOffsetPlusMinus { get; set; }

        double NotchOutOffsetX { get; set; }

        double NotchOutOffsetY { get; set; }

        // The line geometry of the line builder (IShapeLines.AddShapeParts, SetLineFunction,
        // GetSubLines), each kept as set.
        decimal WidthSigned { get; set; }

        double LengthSigned { get; set; }

        int WidthDirection { get; set; }

        decimal WidthRatio { get; set; }

        double LengthRatio { get; set; }

        double XAngle { get; set; }

        double ZAngle { get; set; }

        int ModeGroupParentLine { get; set; }

        bool SewingDirection { get; set; }

        bool IsVerticalInShape { get; set; }

        bool IsMirrored { get; set; }

        int NumberOfRepetitionsOfTheDrawSequence { get; set; }

        Key16 ParameterLine { get; set; }

        MirrorType MirrorType { get; set; }

        bool NValue { get; set; }

        bool IsConstant { get; set; }

        RelationLNoType RelationLNoType { get; set; }

        Key16 LineRef15 { get; set; }

        bool IsVirtual { get; set; }

        bool Plain { get; set; }

        bool KeepRelationWithParent { get; set; }

        Key16 ShapeElementRefKey { get; set; }

        double ShapeLength { get; set; }

        // The rasterized line's values (RasterizeShapeLine), each kept as set: its standard
        // size, looseness, extra rows of its last repeat, base line, side anchor and the raw
        // number of its narrowing look.
        ushort StandardWidth { get; set; }

        ushort StandardHeight { get; set; }

        ushort LoosenessFactor { get; set; }

        int ExtraRows { get; set; }

        Key16? BaseLineKey { get; set; }

        ShapeSideAnchor SideAnchor { get; set; }

        byte ShapeNarrowingLook { get; set; }

        // The line's values in the method form of the shape editor's callers: a getter and a
        // setter method each, keeping what is set.
        int ActualCount();

        int MicroSpaceSquare();

        void MicroSpaceSquare(int value);

        Key16 Parent();

        bool IsGroupMaster();

        bool IsGroupNOTDummy();

        int FactorX();

        int MesType();

        int NumberOfRepeats();

        int NumberOfCells();

        byte IsLast();

        bool HasDefaultProperty();

        void HasDefaultPropertyFlag(bool value);

        bool FlagStitchtestKcheckForStruct23();

        int TargetAlignment();

        int Alignment();

        void Alignment(int value);

        int TargetOffsetX();

        void OffsetX(int value);

        void PatternKind(ushort value);

        void PatternLength(int value);

        void InterStitch(int value);

        void TargetHeight(double value);

        void SequenceLines(bool value);

        void keyOfMain(Key16 value);

        void SP_Kind(ushort value);

        void OrderSeq(Key16 value);

        void YarnColor(int value);

        void StitchPattern(int value);

        void Magnification(int value);

        ITableItemRefShapeLine Properties { get; }

        // The line's link to the main line of its group and its group number (the shape line
        // business's grouping and mirroring).
        Key16 GetMainLine();

        void SetMainLine(Key16 mainLine);

        void SetMainLine(ushort mainLineIndex);

        ushort GetMainLineIndex();

        ushort GetLineGroup();

        void SetLineGroup(ushort lineGroup);

        // The line's points, centers and widths as the line object gives them.
        void SetP1X(double value);

        void SetP1Y(double value);

        void SetP2X(double value);

        void SetP2Y(double value);

        void SetC1X(double value);

        void SetC1Y(double value);

        void SetC2X(double value);

        void SetC2Y(double value);

        void SetW1X(double value);

        void SetW1Y(double value);

        void SetW2X(double value);

        void SetW2Y(double value);

        Lanvemex.Components.Business.LineObject GetLineObject();

        Lanvemex.Components.Business.LineObject GetLineObject(Lanvemex.Components.Business.IShapeLineParameter parameter);

        Lanvemex.Components.Business.LineObject GetLineObject(Lanvemex.Components.Business.LineObjectCurveParameter curveParameter);

        void SetLineObject(Lanvemex.Components.Business.LineObject lineObject, Lanvemex.Components.Business.CoordinateType coordinateType);


        /// <summary>
        /// The template 83's values; kept as set.
        /// </summary>
        int GUIDKey { get; set; }

        int PatternNameKey { get; set; }

        int ColorGUIDKey { get; set; }

        int StrokeWidthKey { get; set; }

        int StrokeWidthMin { get; set; }

        int StrokeWidthMax { get; set; }

        int FormatKey { get; set; }

        int ShortNameImageKey { get; set; }

        int TextFieldKey { get; set; }

        ushort LineWidthAsUInt16 { get; set; }

        ushort DashLengthAsUInt16 { get; set; }

        /// <summary>
        /// The template 5's values; kept as set.
        /// </summary>
        int Diameter { get; set; }

        int GrainAngle { get; set; }

        int X { get; set; }

        int EndAngle { get; set; }

        ushort LineNumber { get; set; }

        int CenterPoint { get; set; }

        int BlockNumberForDisplay { get; set; }

        int BlockNumberScaleAreaType { get; set; }

        /// <summary>
        /// The template 39's values; kept as set.
        /// </summary>
        int LegPoint { get; set; }

        int CornerPointType { get; set; }

        ushort CornerPointMirroring { get; set; }

        int Angle1 { get; set; }

        int Angle2 { get; set; }

        decimal StartLine { get; set; }

        decimal EndLine { get; set; }

        ushort CutKeyPoint { get; set; }

        string CornerLineApproximation { get; set; }

        string Value { get; set; }

        string StitchId { get; set; }

        string KeyPoint { get; set; }

        bool IsStartPoint { get; set; }

        bool IsEndPoint { get; set; }

        /// <summary>
        /// The main line's vertex and pen values (the template 39's), kept with the line.
        /// </summary>
        Lanvemex.Components.Data.Templates.ShapeLineMainLine MainLine { get; }

        /// <summary>
        /// The template 84's values; kept as set.
        /// </summary>
        byte RGBColorRed { get; set; }

        byte RGBColorGreen { get; set; }

        byte RGBColorBlue { get; set; }

        Lanvemex.Components.Data.Templates.LinePrintType PrintType { get; set; }

        float RelativeWidth { get; set; }

        float AbsoluteWidth { get; set; }

        short LineId { get; set; }

        Key16 Point1UserId { get; set; }

        Key16 Point2UserId { get; set; }

        Lanvemex.Components.Data.Templates.Measurement StringId { get; set; }

        Lanvemex.Components.Data.Templates.Measurement CorrectionLeft { get; set; }

        ushort DashNormalLineUp { get; set; }

        /// <summary>
        /// The template 54's values; kept as set.
        /// </summary>
        Key16 Vergleichsgroesse { get; set; }

        string RefGradeRule { get; set; }

        int P2X { get; set; }

        int P2Y { get; set; }

        int P3X { get; set; }

        int P3Y { get; set; }

        double P1R { get; set; }

        double P2R { get; set; }

        ushort LW { get; set; }

        Key16 HGrad { get; set; }

        ushort RX { get; set; }

        bool OffsetReversed { get; set; }

        Key16 OffsetRef { get; set; }

        bool OffsetClosed { get; set; }

        /// <summary>
        /// The line's colour buffer values (the template 54's), kept with the line.
        /// </summary>
        Lanvemex.Components.Data.Templates.ShapeLineColorBuffer ColorBuffer { get; }

        /// <summary>
        /// The template 37's values; kept as set.
        /// </summary>
        short EndLineId { get; set; }

        short StartLineId { get; set; }

        double Radius1 { get; set; }

        double Radius2 { get; set; }

        Key16 Gradation { get; set; }

        Key16 waist { get; set; }

        Key16 Id { get; set; }

        ushort ConnectedLineId { get; set; }

        /// <summary>
        /// The template 57's values; kept as set.
        /// </summary>
        double LineAngle { get; set; }

        double LineAngleOffset { get; set; }

        double Weight { get; set; }

        double YtOffset { get; set; }

        int CenterLineCount { get; set; }

        Key16 Colintp { get; set; }

        int LineInclusionAngle { get; set; }

        Key16 AngleNumber { get; set; }

        bool IsConnectedAtStart { get; set; }

        bool IsConnectedAtEnd { get; set; }

        /// <summary>
        /// The line's extrusion direction angles (the template 57's), kept with the line.
        /// </summary>
        Lanvemex.Components.Data.Templates.ShapeLineExtrusionDirectionPoints ExtrusionDirectionPoints { get; }

        /// <summary>
        /// The template 98's values; kept as set.
        /// </summary>
        double CurveAngle { get; set; }

        double RadiusX { get; set; }

        double RadiusY { get; set; }

        double DxMin { get; set; }

        Key16 Key16 { get; set; }

        /// <summary>
        /// The template 59's values; kept as set.
        /// </summary>
        int CurveX { get; set; }

        int CurveY { get; set; }

        int Enode { get; set; }

        int NodeX { get; set; }

        int NodeY { get; set; }

        decimal EnodeX { get; set; }

        decimal EnodeY { get; set; }

        int Node { get; set; }

        Key16 NodeId { get; set; }

        Key32 Grain { get; set; }

        /// <summary>
        /// Gets or sets the default line values the line takes, the layout's current ones (kept as set).
        /// </summary>
        IDefaultShapeLineValues DefaultLineValues { get; set; }

        /// <summary>
        /// Gets or sets whether the line is a seam, whose eyelet knitting ranges stay when its piece is removed (kept as set).
        /// </summary>
        bool IsSeam { get; set; }

        /// <summary>
        /// Gets the eyelet knitting ranges placed on the line.
        /// </summary>
        System.Collections.Generic.IList<IKnittingRangePlacementData> EyeletKnittingRangePlacements { get; }

        /// <summary>
        /// Removes the eyelet knitting ranges placed on the line.
        /// </summary>
        void RemoveEyeletKnittingRanges();

        /// <summary>
        /// The template 22's values; kept as set.
        /// </summary>
        int Priority { get; set; }

        int CategoryKey { get; set; }

        int WeightAdditional { get; set; }

        double WeightAdditionalAmount { get; set; }

        int NickKind { get; set; }

        System.Guid ReferenceKey { get; set; }

        Key16 LineConditionKey { get; set; }

        /// <summary>
        /// The template 134's values; kept as set.
        /// </summary>
        int ApexX { get; set; }

        int ApexY { get; set; }

        int RecurveFactorX { get; set; }

        int RecurveFactorY { get; set; }

        int BeginPos { get; set; }

        int EndPos { get; set; }

        ushort BeginPosInt { get; set; }

        Key16 FormulaCandidateID { get; set; }

        Key16 StyleID { get; set; }

        Key16 LinkedLineID { get; set; }

        /// <summary>The step positions of the line's predefined steppings (the single shape business sets them).</summary>
        Position<int>[] ShapeLineSteps { get; set; }

        /// <summary>The angle of a step sub line's step, relative and absolute.</summary>
        double RelativeStepAngle { get; set; }

        double RelativeStepAngleAbs { get; set; }

        /// <summary>The length of a step sub line's step, relative and absolute.</summary>
        double RelativeStepLength { get; set; }

        double RelativeStepLengthAbs { get; set; }

        /// <summary>
        /// The reference and reference location keys, extensions, curve vertex style, extra id and
        /// bulge meta data a basic-data template (setter 113) gives a line; each keeps what is set.
        /// </summary>
        global::Lanvemex.Components.Data.Key16 ReferenceId { get; set; }

        global::Lanvemex.Components.Data.Key16 ReferenceLocationId { get; set; }

        /// The opacity, width, feature, gap and offset scales, line set, style formula, resource
        /// name and edit protection a basic-data template (setter 91) gives a line; each keeps what
        /// is set.
        int Alpha { get; set; }

        double LineWidthMlcm { get; set; }

        double LineScaleFeatAlt { get; set; }

        double LineScaleFeatNeu { get; set; }

        double LineScaleGapAlt { get; set; }

        double LineScaleGapNeu { get; set; }

        double LineScaleOffsetAlt { get; set; }

        double LineScaleOffsetNeu { get; set; }

        Lanvemex.Components.Data.Templates.ShapeLineSet LineScaleLineSet { get; set; }

        int LineStyleFormula { get; set; }

        int UiResourceName { get; set; }

        bool EditProtected { get; set; }

        /// The change limits, deflections, split, style and text style numbers, table and variation
        /// keys, change type and graphical object a template (setter 27) gives a line; each keeps what is
        /// set.
        global::Lanvemex.Components.Data.Key16 LMaxOfChange { get; set; }

        global::Lanvemex.Components.Data.Key16 DMaxOfChange { get; set; }

        ushort TextStyleNumber { get; set; }

        global::Lanvemex.Components.Data.Position<double> KeyOfGraphicalObject { get; set; }

        global::Lanvemex.Components.Data.Key16 KeyOfShapeTable { get; set; }

        global::Lanvemex.Components.Data.Key16 RightLineChangeType { get; set; }

        global::Lanvemex.Components.Data.Key16 KeyOfRelatedVariation { get; set; }

        int DeflectionXInLine { get; set; }

        int DeflectionYInLine { get; set; }

        int SplitOfChange { get; set; }

        ushort KeyOfStyle { get; set; }

        /// The grading points, unit length, curve degree, fabric, thread, thickness, repeats, needle and
        /// arrow side a basic-data template (setter 56) gives a line; each keeps what is set.
        global::Lanvemex.Components.Data.Key16 IntermediateGP { get; set; }

        global::Lanvemex.Components.Data.Key16 StartGP { get; set; }

        global::Lanvemex.Components.Data.Key16 EndGP { get; set; }

        global::Lanvemex.Components.Data.Key16 UnitLength { get; set; }

        int CurveDegree { get; set; }

        global::Lanvemex.Components.Data.Key16 Fabric { get; set; }

        global::Lanvemex.Components.Data.Key16 Thread { get; set; }

        global::Lanvemex.Components.Data.Key16 LineThickness { get; set; }

        global::Lanvemex.Components.Data.Key16 RepeatWidth { get; set; }

        global::Lanvemex.Components.Data.Key16 RepeatLength { get; set; }

        ushort Needle { get; set; }

        bool RightSideOfArrow { get; set; }

        /// The shape points, construction line, accuracy, directions, close point, grading increment and
        /// reference ids, symbol, tag, input flag and construction line id a template (setter 75) gives a
        /// line; each keeps what is set.
        int StartShapePoint { get; set; }

        int EndShapePoint { get; set; }

        int CenterShapePoint { get; set; }

        int ConstructionLine { get; set; }

        ushort Accuracy { get; set; }

        double StartDirection { get; set; }

        double EndDirection { get; set; }

        ushort ClosePointId { get; set; }

        global::Lanvemex.Components.Data.Key16 GradingIncrementId { get; set; }

        global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

        string TagRefKeyOrId { get; set; }

        bool IsInput { get; set; }

        global::Lanvemex.Components.Data.Key16 ConstructionLineId { get; set; }

        string GradingReferenceId { get; set; }

        /// The curve style, colour and width, length, distances, iterations, script ids, layer, info,
        /// note, point, text and link label a template (setter 51) gives a line; each keeps what is set.
        int CurveStyle { get; set; }

        int CurveColor { get; set; }

        int CurveWidth { get; set; }

        float LineLength { get; set; }

        float DistanceToSource { get; set; }

        int NumIterations { get; set; }

        int DistanceMode { get; set; }

        int TextBoxScriptId { get; set; }

        string LayerNameEngineering { get; set; }

        int NotchTextBoxScriptId { get; set; }

        string Info { get; set; }

        string Note { get; set; }

        global::Lanvemex.Components.Data.Key16 ShapePointId { get; set; }

        string Text { get; set; }

        Lanvemex.Components.Data.Templates.LinkLabel LinkLabel { get; }

        /// The extensions, bulge parameters, references, vertex definition style and extra id a
        /// basic-data template (setter 113) gives a line; each keeps what is set.
        int ExtensionA { get; set; }

        int ExtensionB { get; set; }

        global::Lanvemex.Components.Data.PatternData.Shape.ShapeCurveVertexDefinitionStyle CurveVertexDefinitionStyle { get; set; }

        global::Lanvemex.Components.Data.Key16 CextraId { get; set; }

        CustomMetaData BulgeParams { get; set; }

        CustomMetaData BulgeChangeParams { get; set; }

        /// <summary>
        /// The angle calculation way, control point placement, minimal lengths, threshold length,
        /// split join point, line type and id a template (setter 139) gives a line; each keeps what
        /// is set.
        /// </summary>
        global::Lanvemex.Components.Data.PatternData.AngleCalcWay ThresholdDifferenceOppLengthsBoth { get; set; }

        int SecondControlPoint_Placement { get; set; }

        int MinLengths_Both { get; set; }

        int Thresholdlength { get; set; }

        int SplitJoinPoint { get; set; }

        UnionKeyOrId MainLine_LineType { get; set; }

        System.Guid Guid { get; set; }


        /// Whether the line is an auxiliary line (the measurement lines' arrows); kept as set.
        bool IsAuxiliary { get; set; }
        /// The style, point indices, corner, directions, tensions, draw layer, linked row, auxiliary flag,
        /// control point and seam a template (setter 73) gives a line; each keeps what is set.
        global::Lanvemex.Components.Data.Key16 LineStyle { get; set; }

        int FirstPointIndex { get; set; }

        int SecondPointIndex { get; set; }

        ushort CornerIndex { get; set; }

        int FirstDirection { get; set; }

        int SecondDirection { get; set; }

        double FirstTension { get; set; }

        double SecondTension { get; set; }

        ushort DrawOrderLayer { get; set; }

        global::Lanvemex.Components.Data.PatternData.UnionKeyOrId LinkedRow { get; set; }


        global::Lanvemex.Components.Data.Key16 ControlPointKey { get; set; }

        Lanvemex.Components.Data.Templates.LineSeam Seam { get; }

        /// The current position, number and length, mark position, point ids, step, reversal and length
        /// type a basic-data template (setter 3.1) gives a line; each keeps what is set.
        int CurrentPosition { get; set; }

        int CurrentNumber { get; set; }

        int CurrentLength { get; set; }

        int AddMarkPosition { get; set; }

        double PointOneId { get; set; }

        double PointTwoId { get; set; }

        ushort Step { get; set; }

        bool IsReversed { get; set; }

        ushort LengthType { get; set; }

        /// The new line value, grading and its key, shape points, line colour, name, master, construction
        /// and intersection keys, additional text, element and line distance a template (setter 50) gives
        /// a line; each keeps what is set.
        int NewLineValue { get; set; }

        object Grading { get; set; }

        global::Lanvemex.Components.Data.Key16 GradingKey { get; set; }

        global::Lanvemex.Components.Data.Position<int> ShapePoint { get; set; }

        global::Lanvemex.Components.Data.Position<int> XShapePoint { get; set; }

        int LineColor { get; set; }

        int UniqueName { get; set; }

        object Master { get; set; }

        global::Lanvemex.Components.Data.Position<double> ConstructionKey { get; set; }

        global::Lanvemex.Components.Data.Position<int> IntersectionKey { get; set; }

        global::Lanvemex.Components.Data.Key16 AdditionalText { get; set; }

        global::Lanvemex.Components.Data.Key16 ElementKey { get; set; }

        bool LineDistance { get; set; }
    } // ITableItemRefShapeLine
} // ns
