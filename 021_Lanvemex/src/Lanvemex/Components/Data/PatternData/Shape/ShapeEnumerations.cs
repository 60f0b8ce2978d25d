using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape {
	/// <summary>Values which represents images pool change.</summary>
	public enum ImagePoolChangeType {
		/// <summary>Image was added.</summary>
		Added,

		/// <summary>Image was deleted.</summary>
		Removed,
	} //enum ImagePoolChangeType

	/// <summary>Specifies a change type of measurement free text collection.</summary>
	public enum MeasurementFreeTextChangeType {
		/// <summary>Free text was added.</summary>
		Added,

		/// <summary>Free text was deleted.</summary>
		Removed,
	} //enum MeasurementFreeTextChangeType

	/// <summary>Defines properties of a measurement free text item.</summary>
	public enum MeasurementFreeTextItemProperties {
		/// <summary>Specifies the text.</summary>
		Text,

		/// <summary>Specifies the position.</summary>
		Position,
	} //enum MeasurementFreeTextItemProperties

	/// <summary>Defines properties of protection rows.</summary>
	public enum ProtectionRowsRefProperties {
		/// <summary>Specifies the knitting element or needle action with comb.</summary>
		WithCombKnittingElementOrNeedleAction,

		/// <summary>Specifies the knitting element or needle action without comb.</summary>
		WithoutCombKnittingElementOrNeedleAction,

		/// <summary>Specifies whether protection rows are used.</summary>
		IsUsed,
	} //enum ProtectionRowsRefProperties

	/// <summary>Specifies a change type of pattern element collection of a shape.</summary>
	public enum ShapePatternElementChangeType {
		/// <summary>Pattern element was added.</summary>
		Added,

		/// <summary>Pattern element was deleted.</summary>
		Removed,
	} //enum ShapePatternElementChangeType

	/// <summary>
	/// Defines properties of single shape.
	/// </summary>
	public enum SingleShapeProperties {
		/// <summary>Specifies the <see cref="ISingleShape.Index"/> property.</summary>
		Index,

		/// <summary>Specifies the <see cref="ISingleShape.FabricPieceKey"/> property.</summary>
		FabricPieceKey,

		/// <summary>Specifies the <see cref="ISingleShape.ShapeInputType"/> property.</summary>
		ShapeInputType,

		/// <summary>Specifies the <see cref="ISingleShape.ShapeInputUnit"/> property.</summary>
		ShapeInputUnit,

		/// <summary>Specifies the <see cref="ISingleShape.SteppingLogic"/> property.</summary>
		SteppingLogic,

		/// <summary>Specifies the <see cref="ISingleShape.StitchDensityX"/> property.</summary>
		StitchDensityX,

		/// <summary>Specifies the <see cref="ISingleShape.StitchDensityY"/> property.</summary>
		StitchDensityY,

		/// <summary>Specifies the <see cref="ISingleShape.StitchDensityTo"/> property.</summary>
		StitchDensityTo,

		/// <summary>Specifies the <see cref="ISingleShape.UnevenNumberedWidth"/> property.</summary>
		UnevenNumberedWidth,

		/// <summary>Specifies the <see cref="ISingleShape.DistanceLeftRight"/> property.</summary>
		DistanceLeftRight,

		/// <summary>Specifies the <see cref="ISingleShape.UseStart"/> property.</summary>
		UseStart,

		/// <summary>Specifies the <see cref="ISingleShape.FillKnittingElementOrNeedleAction"/> property.</summary>
		FillKnittingElementOrNeedleAction,

		/// <summary>Specifies the <see cref="ISingleShape.FillColorKey"/> property.</summary>
		FillColorKey,

		/// <summary>Specifies the <see cref="ISingleShape.IsUsed"/> property.</summary>
		IsUsed,

		/// <summary>Specifies the <see cref="ISingleShape.Width"/> property.</summary>
		Width,

		/// <summary>Specifies the <see cref="ISingleShape.Height"/> property.</summary>
		Height,

		/// <summary>Specifies the <see cref="ISingleShape.OffsetStitchesForStartInGradingView"/> property.</summary>
		OffsetStitchesForStartInGradingView,

		/// <summary>Specifies the <see cref="ISingleShape.BaseShapeElement"/> property.</summary>
		BaseShapeElement,
	} //enum SingleShapeProperties

	/// <summary>
	/// Defines properties of single shape size.
	/// </summary>
	public enum ShapeSizeProperties {
		/// <summary>Specifies the <see cref="IShapeSize.Name"/> property.</summary>
		Name,

		/// <summary>Specifies the <see cref="IShapeSize.IsBase"/> property.</summary>
		IsBase,

		/// <summary>Specifies the <see cref="IShapeSize.Description"/> property.</summary>
		Description,

		/// <summary>Specifies the <see cref="IShapeSize.Id"/> property.</summary>
		Id,

		/// <summary>Specifies the <see cref="IShapeSize.PrintLayouts"/> property.</summary>
		PrintLayouts,

		/// <summary>Specifies <see cref="IShapeSize.Index"/></summary>
		Index,
	} //enum ShapeSizeProperties

	/// <summary>Specifies a change type of shape size collection.</summary>
	public enum ShapeSizesChangeType {
		/// <summary>Shape size was added.</summary>
		Added,

		/// <summary>Shape size was deleted.</summary>
		Removed,
	} //enum ShapeSizesChangeType

	/// <summary>Specifies a change type of the single shape collection of a shape size.</summary>
	public enum ShapeSizeSingleShapesChangeType {
		/// <summary>Single shape was added.</summary>
		Added,

		/// <summary>Single shape was deleted.</summary>
		Removed,
	} //enum ShapeSizeSingleShapesChangeType

	/// <summary>Specifies a change type of single shape collection.</summary>
	public enum SingleShapeShapeElementsChangeType {
		/// <summary>Shape element was added.</summary>
		Added,

		/// <summary>Shape element was deleted.</summary>
		Removed,
	} //enum SingleShapeShapeElementsChangeType

	/// <summary>
	/// Defines properties of single shape meta data.
	/// </summary>
	public enum SingleShapeMetaDataProperties {
		/// <summary>Specifies the <see cref="ISingleShapeMetaData.Name"/> property.</summary>
		Name,

		/// <summary>Specifies the <see cref="ISingleShapeMetaData.Description"/> property.</summary>
		Description,

		/// <summary>Specifies <see cref="ISingleShapeMetaData.Key"/></summary>
		Key,

		/// <summary>Specifies the <see cref="ISingleShapeMetaData.Id"/> property.</summary>
		Id,

		/// <summary>Specifies the <see cref="ISingleShapeMetaData.IsChecked"/> property.</summary>
		IsChecked,

		/// <summary>Specifies the <see cref="ISingleShapeMetaData.IsValid"/> property.</summary>
		IsValid,

		/// <summary>Specifies the <see cref="ISingleShapeMetaData.ThumbnailImage"/> property.</summary>
		Thumbnail,

		/// <summary>Specifies <see cref="ISingleShapeMetaData.IsThumbnailFixed"/></summary>
		IsThumbnailFixed,

		/// <summary>Specifies the <see cref="ISingleShapeMetaData.GradingViewPosition"/> property.</summary>
		GradingViewPosition,

		/// <summary>Specifies the <see cref="ISingleShapeMetaData.KnittingTechnology"/> property.</summary>
		KnittingTechnology,

		Measurements
	} //enum SingleShapeMetaDataProperties

	/// <summary>
	/// Defines properties of shape meta data values.
	/// </summary>
	public enum ShapeMetaDataValuesProperties {
		/// <summary>Specifies the <see cref="IShapeMetaDataValues.Name"/> property</summary>
		Name,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.FilePath"/> property</summary>
		FilePath,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.LoadedSchemaVersion"/> property</summary>
		LoadedSchemaVersion,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.FabricType"/> property</summary>
		FabricType,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.Description"/> property</summary>
		Description,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.Thumbnail"/> property</summary>
		Thumbnail,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.GradingViewZoom"/> property</summary>
		GradingViewZoom,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.GradingViewScrollPosition"/> property</summary>
		GradingViewScrollPosition,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.LinkingViewZoom"/> property</summary>
		LinkingViewZoom,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.LinkingViewScrollPosition"/> property</summary>
		LinkingViewScrollPosition,

		/// <summary>Specifies the <see cref="IShapeMetaDataValues.ModificationHistory"/> property</summary>
		ModificationHistory,

		/// <summary>Specifies the document windows.</summary>
		DocumentWindows,

		/// <summary>Specifies the layout of the document windows.</summary>
		DocumentWindowsLayout,

		/// <summary>Whether the grading view shows the marked shapes.</summary>
		GradingViewShowMarkedShapes
	} //enum ShapeMetaDataValuesProperties

	/// <summary>
	/// Defines properties of single shape element anchor ref.
	/// </summary>
	public enum ShapeElementAnchorRefProperties {
		/// <summary>Specifies <see cref="IShapeElementAnchorRef.LineKeyBase"/></summary>
		LineKeyBase,

		/// <summary>Specifies <see cref="IShapeElementAnchorRef.LineKeyElement"/></summary>
		LineKeyElement,

		/// <summary>Specifies <see cref="IShapeElementAnchorRef.DockingTypeBase"/></summary>
		DockingTypeBase,

		/// <summary>Specifies <see cref="IShapeElementAnchorRef.DockingTypeElement"/></summary>
		DockingTypeElement,

		/// <summary>Specifies <see cref="IShapeElementAnchorRef.PositionElement"/></summary>
		PositionElement,

		/// <summary>Specifies <see cref="IShapeElementAnchorRef.PositionElementAbsolutStitches"/></summary>
		PositionElementAbsolutStitches,
	} //enum ShapeElementAnchorRefProperties

	/// <summary>
	/// Defines properties of single shape element fill options ref.
	/// </summary>
	public enum ShapeElementFillOptionsRefProperties {
		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.BorderBehaviour"/></summary>
		BorderBehaviour,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.BorderColorKey"/></summary>
		BorderColorKey,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.BorderElement"/></summary>
		BorderElement,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.BorderHeightBottom"/></summary>
		BorderHeightBottom,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.BorderHeightTop"/></summary>
		BorderHeightTop,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.BorderWidthLeft"/></summary>
		BorderWidthLeft,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.BorderWidthRight"/></summary>
		BorderWidthRight,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.FillColorKey"/></summary>
		FillColorKey,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.FillDistanceStitchesX"/></summary>
		FillDistanceStitchesX,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.FillDistanceStitchesY"/></summary>
		FillDistanceStitchesY,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.FillPatternElement"/></summary>
		FillPatternElement,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.FillEdgingType"/></summary>
		FillEdgingType,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.FillElement"/></summary>
		FillElement,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.FillKind"/></summary>
		FillKind,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.FillReferenceStartPosition"/></summary>
		FillReferenceStartPosition,

		/// <summary>Specifies <see cref="IShapeElementFillOptionsRef.IsJacquard"/></summary>
		IsJacquard,

		// Names the grading view uses beside the members above.
		AreaType
	} //enum ShapeElementFillOptionsRefProperties

	/// <summary>
	/// Defines properties of single shape element ref.
	/// </summary>
	public enum ShapeElementProperties {
		/// <summary>Specifies <see cref="IShapeElement.ShapeLinesRef"/></summary>
		ShapeLinesRef,

		/// <summary>Specifies <see cref="IShapeElement.ShapeLineKeys"/></summary>
		ShapeLineKeys,

		/// <summary>Specifies <see cref="IShapeElement.Key"/></summary>
		Key,

		/// <summary>Specifies <see cref="IShapeElement.ShapeElementType"/></summary>
		ShapeElementType,

		/// <summary>Specifies <see cref="IShapeElement.IsClockwiseTurningForLeftLines"/></summary>
		IsClockwiseTurningForLeftLines,

		/// <summary>Specifies <see cref="IShapeElement.IsClockwiseTurningForRightLines"/></summary>
		IsClockwiseTurningForRightLines,

		/// <summary>Specifies <see cref="IShapeElement.MirrorType"/></summary>
		MirrorType,

		/// <summary>Specifies <see cref="IShapeElement.ShapeRasterType"/></summary>
		ShapeRasterType,

		/// <summary>Specifies <see cref="IShapeElement.LineMirrorDirection"/></summary>
		LineMirrorDirection,

		/// <summary>Specifies <see cref="IShapeElement.StepWidthNarrowing"/></summary>
		StepWidthNarrowing,

		/// <summary>Specifies <see cref="IShapeElement.StepWidthWidening"/></summary>
		StepWidthWidening,

		/// <summary>Specifies <see cref="IShapeElement.IsStepHeightEvenNarrowing"/></summary>
		IsStepHeightEvenNarrowing,

		/// <summary>Specifies <see cref="IShapeElement.IsStepHeightEvenWidening"/></summary>
		IsStepHeightEvenWidening,

		/// <summary>Specifies <see cref="IShapeElement.IsCurveBindOffAllowed"/></summary>
		IsCurveBindOffAllowed,

		/// <summary>Specifies <see cref="IShapeElement.MinStepHeightNarrowing"/></summary>
		MinStepHeightNarrowing,

		/// <summary>Specifies <see cref="IShapeElement.MinStepHeightWidening"/></summary>
		MinStepHeightWidening,

		/// <summary>Specifies <see cref="IShapeElement.RibWidth"/></summary>
		RibWidth,

		/// <summary>Specifies <see cref="IShapeElement.ZIndex"/></summary>
		ZIndex,

		/// <summary>Specifies <see cref="IShapeElement.ZIndexFadeOut"/></summary>
		ZIndexFadeOut,

		/// <summary>Specifies <see cref="IShapeElement.IsRasteringEnabled"/></summary>
		IsRasteringEnabled,

		/// <summary>Specifies <see cref="IShapeElement.StartHeightSteppingCalculation"/></summary>
		StartHeightSteppingCalculation,

		/// <summary>Specifies <see cref="IShapeElement.StartRowHeightFactor"/></summary>
		StartRowHeightFactor,

		/// <summary>Specifies <see cref="IShapeElement.StartRowHeightFactorOffset"/></summary>
		StartRowHeightFactorOffset,

		/// <summary>Specifies <see cref="IShapeElement.ThumbnailImage"/></summary>
		ThumbnailImage,

		/// <summary>Specifies <see cref="IShapeElement.IsThumbnailFixed"/></summary>
		IsThumbnailFixed,

		/// <summary>Specifies <see cref="IShapeElement.IsImitatedNeckProcessing"/></summary>
		IsImitatedNeckProcessing,


		/// <summary>Specifies <see cref="IShapeElement.IsVisible"/></summary>
		IsVisible,

		/// <summary>Specifies <see cref="IShapeElement.IsLocked"/></summary>
		IsLocked,

		/// <summary>Specifies <see cref="IShapeElement.Name"/></summary>
		Name,

		// Names the grading view uses beside the members above.
		LockWithShapeElementLeft,
		LockWithShapeElementRight,
		// The sum of the element's stopping lines, which follows its line keys.
		StoppingLinesSum
	} //enum ShapeElementProperties

	/// <summary>Represents synchro point mark position of <see cref="IShapeLine"/>.</summary>
	[M1PlusRelevant]
	public enum ShapeMarkLinePos : byte {
		/// <summary>Associat synhro mark with start point of line.</summary>
		AtStartPosition,

		/// <summary>Associat synhro mark with end point of line.</summary>
		AtEndPosition,
		Left = 2,
		Right = 3,
		Valid = 4,
		// A mark at both the start and the end of its line (the parametric templates' size marks).
		StartEnd = 20,
		// A mark at its given position on the line (the template 111's).
		Pos = 30,
		// A mark on the step above its line, which moves with the step's last copy.
		StepAbove = 40,
		// On top of the line (the template 119's).
		Top = 50,
		// inside or outward (the template 89's)
		InsideOrOutward1 = 60,
		// moved to the left (the template 109's)
		LeftMove = 70,
		// cut (the template 37's)
		Cut = 80,
		// left, at the top centre (the template 22's)
		LeftTopCenter = 90,
		// Outside the line (the template 27's).
		Exterior = 100,
		// At the line's centre (the template 137's).
		Center = 101,
		// On the line (the template 51's).
		OnLine = 102,
		// Leave double (the template 139's).
		LeaveDouble = 110,
		// In the middle of the mark's text (the single shape business's new marks).
		MiddleOfText = 120,
		// Outside on the left (the template 76's).
		OutsideLeft = 103,
		// The shoulder's calculation points (the template 50's).
		CalculationPointShoulder1 = 104,
		CalculationPointShoulder2 = 105
	} //enum ShapeMarkLinePos

	/// <summary>Specifies relative position of synchro point marks.</summary>
	[M1PlusRelevant]
	public enum ShapeMarkKind : byte {
		/// <summary>Relative position of synchro stitch count is line dependend.</summary>
		LineDependend,

		/// <summary>Relative position of synchro stitch count is free.</summary>
		Free,

		/// <summary>A copy of a mark, placed on a line by another mark.</summary>
		COPY_MARKS,

		// A mark of a knitting element, the kind a new shape mark item starts with.
		KnittingElement,

		/// <summary>A mark of a spike line (the shape line's reference marks, read by its loader).</summary>
		SpikeLine,
		// A mark standing for an added grading point (the fabric piece business's).
		AdditionalPoint,
		// A triangle mark (the template 119's).
		Triangle,
		// A mark with a triangle (the template 89's).
		MmMarkWithTriangle,
		// A mark at the centre (the template 22's).
		MarkCentre = 30,
		// A line mark (the template 139's).
		Line = 50,
		// A box and a circle mark (the template 27's).
		Box = 40,
		Circle = 41,
		// A label mark (the template 137's).
		Label = 42,
		// A notch mark (the template 51's).
		Notch = 43,
		// An icon mark (the template 112's).
		Icon = 44,
		// A mark of needles with a focus cross (the vision service's filter view).
		Needles = 31,
		// A protection and a text mark (the template 76's).
		Mark_ProtectionStandard = 45,
		Mark_Text = 46,
		// A point mark (the template 50's).
		Point = 47,
	} //enum ShapeMarkKind

	#region local input values

	/// <summary>Specifies the spike preference for shape multi step counting.</summary>
	[M1PlusRelevant]
	public enum ShapeMultiStepSpikeType : byte {
		/// <summary>No spike at step height counting.</summary>
		WithoutSpike,

		/// <summary>V-shaped spike at step height counting.</summary>
		VSpike,

		/// <summary>Right spike at step height counting.</summary>
		SpikeRight,

		/// <summary>Left spike at step height counting.</summary>
		SpikeLeft,

		/// <summary>Pleat at step height counting.</summary>
		Pleat,
	} //enum ShapeMultiStepSpikeType

	/// <summary>Defines the type of stepping for multi step narrowing/widening.</summary>
	[M1PlusRelevant]
	public enum ShapeMultiStepCountType : byte {
		/// <summary>Counting steps.</summary>
		CountSteps,

		/// <summary>Counting step marks.</summary>
		CountStepMarks,

		/// <summary>Counting always.</summary>
		Always,
	} //enum ShapeMultiStepCountType

	/// <summary>The direction a shape element runs in (none until set).</summary>
	public enum OrientationType {
		None,
		Horizontal,
		Vertical
	}

	/// <summary>Specifies mirror direction of a line.</summary>
	[M1PlusRelevant]
	public enum ShapeMirrorType : byte {
		/// <summary>Line and element is NOT mirrored.</summary>
		NotMirrored,

		/// <summary>Only line is mirrored.</summary>
		LinesMirrored,

		/// <summary> Only element is mirrored.</summary>
		ElementMirrored,

		/// <summary>Line and element are mirrored.</summary>
		LinesAndElementMirrored,

		/// <summary>Mirrored on the element's vertical axis, its main lines split into left and right halves (named by the anchor points dialog).</summary>
		MirrorOnVerticalAxis,
		Reverse = 5,
		AlternatelyConnected = 6,
		// Mirrored on both axes (the segment template 34's).
		VerticalAndHorizontal = 20,
		// Mirrored to the front and to the back (the template 35's).
		MirrorFront = 30,
		MirrorBack = 31,
		// Mirrored on the Y axis over the diameter (the template 80's).
		AxisYDiameter = 230,
		// Mirrored horizontally (the template 4's).
		Horizontal = 231,
		// Elements repeated mirrored, and repeated mirrored to the right (the shape line business's).
		RepeatMirrored = 40,
		RepeatMirroredRight = 41,
		// symmetrical about the horizontal axis (the template 118's)
		SymmetricalHorizontal = 42,
		// mirrored twice, referred to the right (the template 89's)
		DoubleMirrorButRefToRightSm = 43,

		// The template 83's.
		Simple = 44,

		// The template 84's.
		Central = 45,
		// Symmetric (the template 137's).
		Symmetric = 50
	} //enum ShapeMirrorDirection

	/// <summary>Specifies the curve type of a shape.</summary>
	[M1PlusRelevant]
	public enum ShapeCurveType : byte {
		/// <summary>There is no valid curve type.</summary>
		Undefined,

		/// <summary>A Line, other names for this kind of shape are gore, bind off, all or nothing.</summary>
		Line,

		/// <summary>A J curve.</summary>
		JCurve,

		/// <summary>A J curve, mirrored.</summary>
		JCurveMirrored,

		/// <summary>An S curve.</summary>
		SCurve,

		/// <summary>An inward curve.</summary>
		QuadrantConcave,

		/// <summary>An outward curve.</summary>
		QuadrantConvex,

		/// <summary>A Fair Isle curve.</summary>
		FairIsle,

		/// <summary>An angular curve towards the inside.</summary>
		AngularInsideForm,

		/// <summary>An angular curve towards the outside.</summary>
		AngularOutsideForm,

		/// <summary>Structure called preset stepping.</summary>
		PresetStepping,

		/// <summary>User defined curve.</summary>
		UserDefined,

		/// <summary>An S curve turned around its central point (by 180 degrees).</summary>
		SCurveTurned,
		None,
		LittleRCurve,
		BigRCurve,
		// The imitated neck curve, whose sub lines the shape line attributes let edit in TELROZO.
		ImitatedNeck,
		Normal = 17,
		// The 2x2 curve, with which a new shape line parameter starts.
		TwoXTwo,
		// The curve types the curve parameters offer.
		Standard = 20,
		Magic = 21,
		Classic = 22,
		Alternative = 23,
		Sphere = 24,
		Ellipse = 25,
		TighteningCurve = 26,
		// The curve at the begin and at the end of a connection line (the grading template's names).
		Begin = 30,
		End = 31,
		// The line that carries a knot name annotation (the table template 99's).
		KnotNameLine = 40,
		// A curved line, and a line that gives a length (the template 53's).
		Curve = 50,
		LengthLine = 51,
		// A style line that carries no marker (the template 90's).
		NoMarker = 60,
		// The curve an outline line takes by default (the template 79's).
		Default = 70,
		// A spline through the line's points (the template 82's).
		Spline = 80,
		// An arc (the template 117's).
		Arc = 90,
		// A line that breaks where its points give it (the template 35's).
		FlexibleBreak = 100,
		// A main line with its distance line (the template 80's).
		DoubleLine = 230,
		// A label on a point (the template 4's).
		Label = 231,
		// A curve to the bottom (the template 55's).
		TOTHEBOTTOM = 232,
		// A curved line between its two points (the template 33's).
		Curved = 233,
		// A circle (the template 7's).
		Circle = 234,
		// An elliptical arc (the template 119's).
		EllipticalArc = 235,
		// the Z and C curves (the template 109's)
		Z = 236,
		C = 237,

		// The template 57's.
		Parallel = 238,

		// The template 59's.
		Bezier = 239,

		// An open and a closed hand knitting endure line (the shape line business's).
		open = 120,
		close = 121,
		// According to the quadrants, and an elastic connection (the template 139's).
		AccordingToQuadrants = 122,
		ElasticConnection = 123,
		// A cut line (the template 51's).
		CutLine = 110,
		// A rectilinear curve (the template 76's).
		Rectilinear = 111,
		// A master line and a switch (the template 50's).
		MasterLine = 112,
		Switch = 113
	} //enum ShapeCurveType

	/// <summary>Specifies sides of a shape element or a shape line.</summary>
	[M1PlusRelevant]
	public enum ShapeSide : byte {
		/// <summary>Left structure side.</summary>
		Left,

		/// <summary>Right structure side.</summary>
		Right,

		// On all sides (the template 119's).
		AllSides,

		// The front (the template 109's).
		Front,

		// Outside (the template 83's).
		Outside,

		// The template 84's.
		Output,

		// The template 37's.
		Internal,
		// The opposite edge (the template 139's).
		OppositeEdge = 60,
		// Both sides (the template 51's).
		Both = 20,
		// On no side (the single shape business's new marks).
		None = 100,
	} //enum ShapeSide

	/// <summary>Specifies the anchor point on the sides of a shape.</summary>
	[M1PlusRelevant]
	public enum ShapeSideAnchor : byte {
		/// <summary>Top left corner.</summary>
		LeftTop,

		/// <summary>Top center.</summary>
		CenterTop,

		/// <summary>Top right corner.</summary>
		RightTop,

		/// <summary>Left center.</summary>
		LeftCenter,

		/// <summary>Center.</summary>
		CenterCenter,

		/// <summary>Right center.</summary>
		RightCenter,

		/// <summary>Bottom left corner.</summary>
		LeftBottom,

		/// <summary>Bottom center.</summary>
		CenterBottom,

		/// <summary>Bottom right corner.</summary>
		RightBottom,
	} //enum ShapeSideAnchor

	/// <summary>Specifies where a line is located.</summary>
	[M1PlusRelevant]
	public enum LineLocation : byte {
		/// <summary>Left half of the shape.</summary>
		LeftHalf,

		/// <summary>Right half of the shape.</summary>
		RightHalf,

		/// <summary>Left side of an element.</summary>
		LeftElement,

		/// <summary>Right side of an element.</summary>
		RightElement,
		/// <summary>Top and bottom side of the knitting plane, as the curve parameters turn them with the left and right lines.</summary>
		KnittingPlaneTop,
		KnittingPlaneBottom,
		// The line on the negative side of its axis (the grading template's).
		Negative = 20,
		// The line on the middle of the element (the table template 99's).
		MiddleLine = 30,
		// The line on the centre of its axis (the segment template 38's).
		Center = 31,
		// A line of the piece's plain outline (the printed outline's).
		Normal = 32,
		// A line set apart from the element's outline (the template 90's).
		Separated = 40,
		// The back of the element, where an outline line's mirrored twin lies (the template 79's).
		Back = 50,
		// The start and the end of the element's line (the template 117's).
		Start = 60,
		End = 61,
		// The line on the inside of the element (the template 1's).
		Inside = 70,
		// The line on the left and the line below (the template 35's).
		LLeft = 80,
		LBelow = 81,
		// No location, as a shape view with fewer than two lines reports.
		None = 90,
		// In front (the template 80's).
		Front = 230,
		// The clip lines at the start and the end of an element, and the element's own line (the
		// fabric piece business's).
		ClipStart = 100,
		ClipEnd = 101,
		Self = 102,
		// The bottom left and bottom right corners (the template 6's).
		BottomLeft = 231,
		BottomRight = 232,
		// To the bottom (the template 55's).
		TOTHEBOTTOM = 233,
		// Outside the element (the template 119's).
		Outside = 234,
		// above (the template 118's)
		Up = 235,
		// on the back, right (the template 89's)
		BacksideR = 236,
		// The lines above and below the normal lines, which the stepping info lists after them.
		UpperLine = 240,
		LowerLine = 241,

		// The template 83's.
		Bottom = 242,
		// A waste line beside the shape (the rasterized shape line's).
		Waste = 243,

		// The template 54's.
		HorizontalStartCorrection = 244,

		// The template 59's.
		Lateral = 245,
		Medial = 246,
		// The opposite edge (the template 139's).
		OppositeEdge = 110,
		// The line's run across and along the knitting, which the single shape business's density correction moves positions by.
		Horizontal = 247,
		Vertical = 248,
	} //enum LineLocation

	/// <summary>Defines if a line is dependend of the left/right border of a shape or the origin of a element.</summary>
	[M1PlusRelevant]
	public enum ShapeDocking : byte {
		/// <summary>Undefined dockin. This is the initial state.</summary>
		Undefined,

		/// <summary>Attached to the holding line of the shape element.</summary>
		CenterLine,

		/// <summary>Attached to the left border line of the shape.</summary>
		LeftBorder,

		/// <summary>Attached to the right border line of the shape.</summary>
		RightBorder,

		/// <summary>Begin of gore line.</summary>
		StartOfLine,

		/// <summary>End of the gore line.</summary>
		EndOfLine,

		/// <summary>Attashed to the grasper line of the shape element</summary>
		Grasper,

		/// <summary>Docked to a line of the shape (an import's element, from the first grading point to its own first line).</summary>
		Docked,
	} //enum ShapeDocking

	#endregion

	/// <summary>Defines at which logical dimensions a single shape is based.</summary>
	[M1PlusRelevant]
	public enum ShapeInputType : byte {
		/// <summary>Input in steps.</summary>
		Steps,

		/// <summary>Input in stitches.</summary>
		Stitches,

		/// <summary>Input in lines.</summary>
		Lines,

		/// <summary>Input for hand knitting.</summary>
		HandKnitting,

		/// <summary>Input types the anchor points dialog names, whose offsets are given in stitches.</summary>
		Mixed,

		Oversize,
		// The value kinds of a parametric shape's input lines: a text and a number.
		String = 20,
		Float = 21,
		// Input in both directions (the grading template's).
		InputBoth = 22,

		/// <summary>Anchor positions given as absolute coordinates, converted from inches on load.</summary>
		AbsoluteCoordinates,
		// An annotation part drawn as a sketch or entered by hand (the table template 99's).
		AnnotationSketch = 30,
		AnnotationManual = 31,
		// A shape taken from an external core shape (the segment template 38's).
		External_CoreShape = 32,
		// A shape entered as a standard one, and one generated from another (the segment template 34's).
		Standard = 33,
		Generated = 34,
		// A position given absolutely, relative to the dimensioning points (the template 53's).
		AbsoluteRelativeToDimensioningPoint = 40,
		// A shape given by its geometrical relation to the grading points (the template 79's).
		ByGeometricalRelation = 50,
		// A shape entered as a circle (the template 82's).
		Circle = 60,
		// A shape given by a reference point, and one given by a path (the template 30's).
		ReferencePoint = 70,
		Path = 71,
		// A shape given by an angle (the template 117's).
		Angle = 80,
		// A shape that marks a place (the template 81's).
		Marker = 90,
		// A shape entered by hand (the template 1's).
		Manual = 100,
		// A shape entered by its silhouette (the template 80's).
		Silhouette = 230,
		// A point and a rectangle shape (the template 7's).
		Point = 231,
		Rectangle = 232,
		// A shape entered by its points (the template 119's).
		Points = 233,
		// relative to the previous point (the template 118's)
		Relative = 234,
		// by lines (the template 89's)
		Line = 235,
		// centre back and front (the template 109's)
		CenterBackfront = 236,

		// The template 83's.
		Input = 237,

		// The template 84's.
		Measured = 238,

		// The template 37's.
		StandardShape = 239,
		InPnt = 240,
		// An outline shape (the template 116's).
		Outline = 250,
		// The first input (the template 22's).
		First = 241,
		// A coordinate input (the template 139's).
		CoordinateInput = 247,
		// A shape entered as a fabric piece (the basic-data template 91's).
		Fabric = 251,
		// A constructed shape (the template 51's).
		Constructed = 252,
		// A shape derived from another (the template 51's).
		Derived = 253,
		// A full outline and a centred shape (the basic-data template 113's).
		FullOutline = 254,
		Center = 255,
		// Points given with mismatches (the template 76's).
		PointedWithMismatches = 110,
		// Input by measurement (the template 50's).
		MeasurementInput = 111,
	} //enum ShapeInputType

	/// <summary>Defines the physical unit in which the geometry of a single shape is calculated.</summary>
	[M1PlusRelevant]
	public enum ShapeInputUnit : byte {
		/// <summary>Centimeters.</summary>
		cm,

		/// <summary>Inches.</summary>
		inch,
		Stitch = 2,
		Row = 3,

		/// <summary>No unit chosen yet: the grading properties' initial user input unit.</summary>
		Undefined = 4
	} //enum ShapeInputUnit

	/// <summary>
	/// Defines properties of input values for a shape element zone
	/// </summary>
	[M1PlusRelevant]
	public enum ShapeNarrowingType : byte {
		/// <summary>
		/// Defines property with the narrowing type.
		/// </summary>
		Standard,

		/// <summary>
		/// A shape narrowing will be consists of more than one step.
		/// </summary>
		MultiStep,

		/// <summary>
		/// The narrowing type that the shape line business gives every narrowing line function.
		/// </summary>
		Gore
	}

	/// <summary>
	/// Defines properties of input values for a shape element zone
	/// </summary>
	[M1PlusRelevant]
	public enum ShapeNarrowingLook : byte {
		/// <summary>
		/// Defines property with Underlying.
		/// </summary>
		Underlying,

		/// <summary>
		/// Defines property with Overlying.
		/// </summary>
		Overlying,

		// Names the grading view uses beside the members above.
		V,
		Off = 3,
		// The look the global status gives a shape element's narrowing.
		Standard,
		// The rib in every row, the default shape line values' west side look.
		RibEveryRow
	}

	/// <summary>
	/// Defines load and drop behavior of a shape narrowing.
	/// </summary>
	[M1PlusRelevant]
	public enum ShapeOverlapWidthNarrowing : byte {
		/// <summary>
		/// Defines property with Automatic.
		/// </summary>
		Automatic,

		/// <summary>
		/// Defines property with first needle depth.
		/// </summary>
		One,

		/// <summary>
		/// Defines property with second needle depth.
		/// </summary>
		Two,

		/// <summary>
		/// Defines property with third needle depth.
		/// </summary>
		Three,

		/// <summary>
		/// Defines property with fourth needle depth.
		/// </summary>
		Four,

		/// <summary>
		/// Defines property with fifth needle depth.
		/// </summary>
		Five,

		/// <summary>
		/// Defines property with sixth needle depth.
		/// </summary>
		Six,
		// No overlap: the drawing attributes of a standard jacquard raise it to the automatic width.
		No = 7,
	}

	/// <summary>
	/// Defines the type of a shape component.
	/// </summary>
	[M1PlusRelevant]
	public enum ShapeElementType : byte {
		/// <summary>
		/// Base shape.
		/// </summary>
		Base,

		/// <summary>
		/// Defines property with "Neck"
		/// </summary>
		Neck,

		/// <summary>
		/// Defines property with "Gore"
		/// </summary>
		Gore,

		/// <summary>
		/// Defines property with "Hole"
		/// </summary>
		Hole,

		/// <summary>
		/// Defines property with "Dart"
		/// </summary>
		Dart,

		/// <summary>
		/// Defines property with "Inside"
		/// </summary>
		Inside,

		/// <summary>
		/// Defines property with "GoreInvers"
		/// </summary>
		GoreInvers,
		None,
		Line,
		Texture,

		// Names the grading view uses beside the members above.
		Cutout,
		Outline,
		ShapeBorder,
		ShapeContour,
		ShapeFoldingLine,
		RegularShapeElement,
		PointElement,

		// Element kinds the shape list shows an image for.
		SetIn,
		SetInBack,
		SewArea,
		Text,

		// Element kinds the shape element properties name (fill elements keep their border
		// behaviour; the other three are not offered as choices).
		Fill,
		Unknown,
		Filigran,
		DirectAssignment,

		// The arm scye element, whose fade out the shape line attributes lock in TELROZO.
		ArmScye,
		Older = 26,
		Younger = 27,
		Alloy = 28,
		Silk = 29,
		TwoWayFabric = 30,
		Floating = 31,
		// The seal element a single shape loads beside its base.
		Seal = 32,
		// A shape line created through offset or grading beside the drawn line of the same number.
		TransformedLine = 33,
		// The line views' element kinds: a slicing line, a camber marking, an area and a shape
		// marker.
		SlicingLine = 34,
		Camber = 35,
		AreaMarker = 36,
		ShapeMarker = 37,
		// The left and the right outline of a piece built from end points (the fabric piece
		// business's DXF and image imports).
		First = 38,
		Last = 39,
		// The puzzle element of a new piece's shape parts and its line (the fabric piece
		// business's).
		Puzzle = 40,
		PuzzleLine = 41,
		// The knit, rib and slider elements and the knitting range path, placement and offset line
		// elements, which the z-order business keeps in one band.
		Knit = 42,
		Rib = 43,
		Slider = 44,
		KnittingRangePath = 45,
		KnittingRangePlacement = 46,
		KnittingRangeOffsetLine = 47,
		// A filter element over the shape (the vision service's filter view).
		Filter = 48,
		// A contour element, which gets no knitting elements, and a symmetric one, whose right side
		// lies beside its left (the shape rasterizer's ShapeGroup).
		Contour = 49,
		Symmetric = 50,
		// A mirror print, marker, label and area element, which the shape rasterizer's
		// RasterizeShape passes over or fills.
		MirrorPrint = 51,
		Marker = 52,
		Label = 53,
		Area = 54,
		// A crasher element, whose inside the shape rasterizer only marks and whose left and right
		// keys it flags (ShapeElementRasterizer).
		Crasher = 55
	}

	/// <summary>
	/// Defines the rastering type of a shape element, only for M1+.
	/// </summary>
	[M1PlusRelevant]
	public enum ShapeElementRaster : byte {
		/// <summary>
		/// Defines property with "InSideForm"
		/// </summary>
		InSideForm,

		/// <summary>
		/// Defines property with "OutSideForm"
		/// </summary>
		OutSideForm,

		/// <summary>The raster of the base, gore, dart and inside elements.</summary>
		SewingPlan,

		/// <summary>The raster of the neck and hole elements.</summary>
		RectPoints,

		/// <summary>An element rasterized as an area between its edges (A's shape rasterizer: base, hole and inside elements).</summary>
		Area,

		/// <summary>An element rasterized as its outline only (A's shape rasterizer: every other element).</summary>
		Line,
	} //enum ShapeElementRaster

	/// <summary>Specifies the logic for the calculation of width and height steppings.</summary>
	[M1PlusRelevant]
	public enum SteppingLogic : byte {
		/// <summary>The width steppings are given first, the height steppings are calculated from it.</summary>
		Horizontal,

		/// <summary>The height steppings are given first, the width steppings are calculated from it.</summary>
		Vertical,

		/// <summary>Hand knitting: narrowings are knitted before widenings (named by the new line shape dialog).</summary>
		NarrowBeforeWiden,

		/// <summary>Hand knitting: widenings are knitted before narrowings (named by the new line shape dialog).</summary>
		WidenBeforeNarrow,

		/// <summary>The basic stepping logic a shape's grading properties start with.</summary>
		Basic,

		/// <summary>A single shape's stepping logic while none is chosen, left out of its file.</summary>
		NoGrading,

		/// <summary>Element by element stepping, which a fabric piece's new shape parts start with.</summary>
		Se_by_Se,
	} //enum SteppingLogic

	/// <summary>Logic how to Width/Height-Steppings are to be calculated. Used in <see cref="ISteppingPresetRef"/></summary>
	[M1PlusRelevant]
	public enum SteppingHeight : byte {
		/// <summary>
		/// The members have no explicit numbers, so they take byte values by declaration order,
		/// from Arbitrary = 0 up to OnLeftOddOnRightEvenNumberedRows = 4. Inserting or reordering a
		/// member changes the value of every later member. Arbitrary is also the default of an
		/// uninitialised field, so stepping without a row rule is what unset data gets.
		/// </summary>
		Arbitrary,

		/// <summary>
		/// Steps on both sides fall on even numbered rows only.
		/// </summary>
		OnEvenNumberedRows,

		/// <summary>
		/// Steps on both sides fall on odd numbered rows only.
		/// </summary>
		OnOddNumberedRows,

		/// <summary>
		/// The two sides use opposite row parity here, so left and right steps never share a row.
		/// The left side steps on even rows and the right side on odd rows.
		/// </summary>
		OnLeftEvenOnRightOddNumberedRows,

		/// <summary>
		/// This is the mirror of the previous member: the left side steps on odd rows and the right
		/// side on even rows.
		/// </summary>
		OnLeftOddOnRightEvenNumberedRows,

		/// <summary>
		/// Closed: the stepping height the template manager gives the closed segments of a neck.
		/// </summary>
		close,
		TimesOne = 6,
		// The stepping of the layer B (the template 35's).
		LayerB = 20,
		// The stepping at the end and at the first point of a traced or imported outline, which may
		// be both, and at its open points (the fabric piece business's).
		End = 32,
		First = 64,
		Open = 128
	} //enum SteppingHeight

	/// <summary>Define the widening logic for a shape.</summary>
	[M1PlusRelevant]
	public enum ShapeWideningType : byte {
		/// <summary>Simple widening, gives linear progress.</summary>
		Standard,

		/// <summary>Multiple steps, gives also linear progress but in a jagged shape.</summary>
		MultiStep,
	} //enum ShapeWideningType

	/// <summary>Define direction of the widening.</summary>
	[M1PlusRelevant]
	public enum ShapeSteppingDirection : byte {
		/// <summary>Let the software decide.</summary>
		Automatic,

		/// <summary>Widen towards the left side.</summary>
		ToLeft,

		/// <summary>Widen towards the right side.</summary>
		ToRight,

		/// <summary>Towards the inside of the shape (a narrowed feature of the shape rasterizer's
		/// narrowing trace).</summary>
		Inward,
	} //enum ShapeSteppingDirection

	/// <summary>Specifies the needle depth of a widening.</summary>
	[M1PlusRelevant]
	public enum ShapeOverlapWidthWidening : byte {
		/// <summary>Automatic setting of widening needle depth.</summary>
		Automatic,

		/// <summary>First needle depth.</summary>
		One,

		/// <summary>Second needle depth.</summary>
		Two,

		/// <summary>The default needle depth a multi-step widening item names.</summary>
		MBot,
		Off = 4
	} //enum ShapeOverlapWidthWidening

	/// <summary>Specifies the behaviour of the rib on narrowing and widening.</summary>
	[M1PlusRelevant]
	public enum RibType : byte {
		/// <summary>No rib.</summary>
		RibNone,
		/// <summary>2 x 1 rib.</summary>
		Rib2x1,
		/// <summary>1 x 2 rib.</summary>
		Rib1x2,
		/// <summary>2 x 2 or 1 x 1 rib.</summary>
		Rib2x2,
		/// <summary>3 x 1 rib.</summary>
		Rib3x1,
		/// <summary>1 x 3 rib.</summary>
		Rib1x3,
		/// <summary>3 x 2 rib.</summary>
		Rib3x2,
		/// <summary>2 x 3 rib.</summary>
		Rib2x3,
		/// <summary>3 x 3 rib.</summary>
		Rib3x3,
		NoneInside,
		Normal = 10,
		/// <summary>The rib's standard behaviour, and every step of width 1, between which the curve parameters' rib width option switches.</summary>
		StandardBehavior,
		AllStep1
	} //enum RibType

	/// <summary>
	/// Defines the type of a shape component for ADC sites
	/// </summary>
	[M1PlusRelevant]
	public enum KwShapePart : byte {
		/// <summary>
		/// Not found.
		/// </summary>
		Undefined,

		/// <summary>
		/// Front of knitwear.
		/// </summary>
		KwFront,

		/// <summary>
		/// Back of knitwear.
		/// </summary>
		KwRear,

		/// <summary>
		/// Sleeves of knitwear.
		/// </summary>
		KwSleeve,

		/// <summary>
		/// Collar of knitwear.
		/// </summary>
		KwCollar
	} //enum KwShapePart

	/// <summary>Enumerating keys of shape line.</summary>
	[M1PlusRelevant]
	public enum ShapeKeyRanges : ushort {
		/// <summary>Undefined.</summary>
		Undefined = 0,

		/// <summary>
		/// Each kind of shape line owns its own key range inside the ushort space, so the kind can
		/// be read from the key alone. For example, 40005 lies in 40000..43999 and is a widening
		/// key, and 46000 is a bind off key. Narrowings take 1..39999. LastNarrowingKey is tied to
		/// FirstWideningKey, so moving FirstWideningKey also moves the top of the narrowing range.
		/// Likewise LastFadeOutKey follows FirstMarksKey, so fades take 50000..54999.
		/// </summary>
		FirstNarrowingKey = 1,

		/// <summary>The biggest possible key for narrowings.</summary>
		LastNarrowingKey = FirstWideningKey - 1,

		/// <summary>The first key for widenings.</summary>
		FirstWideningKey = 40000,

		/// <summary>The biggest possible key for widenings.</summary>
		LastWideningKey = 43999,

		/// <summary>The first key for bind offs.</summary>
		FirstBindoffKey = 45000,

		/// <summary>The biggest possible key for bind offs.</summary>
		LastBindoffKey = 48999,

		/// <summary>The first key for fades.</summary>
		FirstFadeOutKey = 50000,

		/// <summary>The biggest possible key for fades.</summary>
		LastFadeOutKey = FirstMarksKey - 1,

		/// <summary>The first key for marks.</summary>
		FirstMarksKey = 55000,

		/// <summary>The biggest possible key for marks.</summary>
		LastMarksKey = 59999,

		/// <summary>The key used for deleting shape attributes.</summary>
		DeleteShapeAttribute = ushort.MaxValue,
	} //enum ShapeKeyRanges

	/// <summary>Specifies the reference for position of <see cref="ShapeElementAnchorRef.PositionElementAbsolutStitches"/>.</summary>
	[M1PlusRelevant]
	public enum ShapeElementReferencePosition : byte {
		/// <summary>Reference of position are measured from element itself.</summary>
		ShapeElement,

		/// <summary>Reference of position are measured from <see cref="ShapeElementType.Base"/> element.</summary>
		Base,
	} //enum ShapeElementReferencePosition

	/// <summary>Specifies parameter of the lines which are bot located at the beginning or 
	/// at the end of <see cref="IShapeLine"/>. Depending in the reference type the values are related to the
	/// beginning, center or end of the line, i.e. input values directly refers to <see cref="IShapeLine"/>
	/// without its type (narrowing..).</summary>
	[M1PlusRelevant]
	public enum ShapeLineReference : byte {
		/// <summary>Reference is line start.</summary>
		StartOfLine,

		/// <summary>Reference is line end.</summary>
		EndOfLine,
	} //enum ShapeLineReference

	/// <summary>Specifies main type of a <see cref="IShapeLine"/>.</summary>
	[M1PlusRelevant]
	public enum ShapeMainLineType : byte {
		/// <summary>Line has no type specification.</summary>
		Undefined,

		/// <summary>WithoutFunction.</summary>
		WithoutFunction,

		/// <summary>Narrowing.</summary>
		Narrowing,

		/// <summary>Widening.</summary>
		Widening,

		/// <summary>Multi step narrowing.</summary>
		MultiStepNarrowing,

		/// <summary>Multi step widening.</summary>
		MultiStepWidening,

		/// <summary>Bind off (without soul and with offset until height a is reached).</summary>
		BindOff,

		/// <summary>Bind off are one needleprogession between soul and line if possible (point of contact with the soul, this is the main difference from simple gore).</summary>
		BindOffNarrowing,

		/// <summary>Simple gore/all or nothing.</summary>
		Gore,

		/// <summary>Collar narrowing.</summary>
		KwCollarNarrowing,

		/// <summary>Remain narrowing.</summary>
		KwRemainNarrowing,
		WidenBase,
		NarrowBase,
		BindOffBase,
		// The line functions the shape line attributes offer (General ... Neckline) or hold back
		// (Thread, Sleeve, InsetOpening).
		General,
		ShoulderOrStraightSide,
		ArmScye,
		OpeningAtSideLaterally,
		OpeningCenterBack,
		OpeningCenterFrontOrPlacketFront,
		OpeningAtSideLongitudinal,
		Neckline,
		Thread,
		Sleeve,
		InsetOpening,
		Normal = 25,
		TripleFabric = 26,
		FatFabric = 27,
		TwoWayFabric = 28,
		TwoPointInlay = 29,
		// The line types the template manager sets on a neck's lines after a template load: lines
		// kept as the template drew them, and lines whose coordinates are calculated again.
		untouchable,
		recalcXY,
		// The main line types the curve parameters show their options for.
		Front,
		SingleSockSole,
		SingleSockVamp,
		RibNeck,
		KnitPattern,
		GravityFree,
		// A line that connects two main lines (the grading template's).
		ConnectionLine = 50,
		// A line that lies on the main line (the table template 97's).
		OnMainLine = 60,
		// The shape's main line (the segment template 38's).
		MainLine = 61,
		// A line of any element, and a fixed line of the element's own shape component (the template 53's).
		Universal = 70,
		ElementSpecificShapeComponent = 71,
		// A style line that draws no line (the template 90's).
		NoLine = 80,
		// A line of the shape's contour (the template 79's).
		Contour = 90,
		// A plain line of a reference shape (the template 30's).
		Line = 100,
		// A line beside the shape's main lines (the template 1's).
		Secondary = 110,
		// The base line of a reference shape (the template 29's).
		BaseLine = 120,
		// A line that runs through the shape (the template 35's).
		Through = 130,
		// The first and second main line parts (the template 80's).
		Mnln_1 = 230,
		Mnln_2 = 231,
		// The line's course that the shape line business sets from its length and its predecessor
		// (vertical, oblique, differing; with or without radius or curvature), a line right of the
		// element, and a main line whose sub lines are made again.
		Vertical = 140,
		VerticalWithRadius = 141,
		Oblique = 142,
		ObliqueWithRadius = 143,
		ObliqueConstant = 144,
		ObliqueConstantWithRadius = 145,
		ObliqueWithCurvature = 146,
		ObliqueWithCurvatureWithRadius = 147,
		Diff = 148,
		DiffWithRadius = 149,
		Right = 150,
		RecreatableObject = 151,
		// A solid line (the template 7's).
		Solid = 232,
		// A line open to the left and one open to the right (the template 119's).
		LeftOpenLine = 233,
		RightOpenLine = 234,
		// a cut mark line (the template 89's)
		CutMarkL = 235,

		// The template 84's.
		Border = 236,
		// The seam allowance lines along and across the shape and the notch lines (the template 116's).
		VertSeamAllowance = 250,
		HorzSeamAllowance = 251,
		NotchLines = 252,
		// A class 3 line (the template 22's).
		Class3 = 160,
		// The turtle neck's sub lines, which the shape link logic marks where a turtle neck is
		// linked.
		TurtleNeck = 253,
		// A striped line (the template 27's).
		Striped126 = 126,
		// The lower and the upper line (the template 51's).
		Lower = 170,
		Upper = 171,
		// A full line (the template 76's).
		Full = 172,
		// An auxiliary line (the template 50's).
		Aux = 173,
		// The line kinds the shape rasterizer's ShapeGroup tells apart: knitted lines, whose cells
		// get knitting elements, and the bindings, pockets, cut lines, slits, seams, binding cuts
		// and buttonholes it flags on the state.
		Knitted = 200,
		Binding = 201,
		Pocket = 202,
		CutLine = 203,
		Slit = 204,
		Seam = 205,
		BindingCut = 206,
		Buttonhole = 207
	} //enum ShapeMainLineType

	/// <summary>
	/// How an inside shape element changes the symbols it fills (its fill options'
	/// SymbolChangeFlag, which A's shape rasterizer reads). Only its None is called.
	/// </summary>
	public enum SymbolChangeFlagType : byte {
		None,
	}
} //namespace Lanvemex.Components.Data.PatternData.Shape
