using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.State {
	/// <summary>
	/// States of needles after operations are executed.
	/// </summary>
	public enum AlternateNeedleActionDescriptionId : byte {
		/// <summary>Pull the yarn over the old yarn create a narrow loop.</summary>
		StitchNot,

		/// <summary>Hold the yarn create a longer float but may stich with a little needle up.</summary>
		NotStitch,

		/// <summary>Hold the yarn after Stitch.</summary>
		Not,

		/// <summary>Stitch two times.</summary>
		StitchStitch,

		/// <summary>Hold for Tuck and Stitch.</summary>
		TuckNot,

		/// <summary>Stitch and partly stitch.</summary>
		NotTuck,

		/// <summary>Pull the yarn over tuck.</summary>
		TuckTuck,

		/// <summary>Normal cast off.</summary>
		CastOffNot,

		/// <summary>Partily cast off.</summary>
		NotCastOff,

		/// <summary>Hold for tuck and stitch.</summary>
		CastoffCastoff,

		/// <summary>Pulling the Tuck and Stitch.</summary>
		TuckStitch,

		/// <summary>Hold the yarn create two wide loops.</summary>
		StitchTuck,

		/// <summary>Knit less the old loop.</summary>
		NotDeliver,

		/// <summary>Knit less the old loop.</summary>
		DeliverNot,

		/// <summary>Same in Action DeliverNot but partly (for narrowing).</summary>
		DeliverAdditionalCrossNot,

		/// <summary>Same in Action NotDeliver but partly (for narrowing).</summary>
		NotDeliverAdditionalCross,

		/// <summary>Same in Action DontCare but partly (for narrowing).</summary>
		ReceiveAdditionalCrossNot,

		/// <summary>Same in Action DontCare but partly (for narrowing).</summary>
		NotReceiveAdditionalCross,

		/// <summary>The yarn floats on this needle.</summary>
		FloatFloat,

		/// <summary>Hold the yarn.</summary>
		DontCareNot,

		/// <summary>Stitch new yarn while the tuck yarn transfered to the right neighbour needle.</summary>
		StitchWithTransferToThisSideNot,

		/// <summary>Tuck new yarn while the tuck yarn transfered to the right neighbour needle.</summary>
		TuckWithTransferToThisSideNot,

		/// <summary>To float with a transfered loop.</summary>
		FloatWithTransferRearNot,

		/// <summary>Knit less the old loop.</summary>
		DeliverAutoNot,

		/// <summary>Same in Action DeliverAutoNot but partly (for narrowing).</summary>
		DeliverAutoAdditionalCrossNot,

		/// <summary>Same in Action DontCare but partly (for narrowing).</summary>
		ReceiveAutoAdditionalCrossNot,

		/// <summary>Optional collecting transfer.</summary>
		OptionalCollectingTransferNot,

		/// <summary>Partly float.</summary>
		DeliverFloatNot,

		/// <summary>Partly cast off or loopsinking.</summary>
		CastOffFloatNot,

		/// <summary>Stitch new yarn while the old divided yarn transfered to the right neighbour needle.</summary>
		SplitStitchWithTransferToThisSideNot,

		/// <summary>Creating loop with a transfer to the other neighbour needle.</summary>
		StitchWithTransferToOtherSideNot,

		/// <summary>Stitch with a transfered loop.</summary>
		StitchWithTransferToThisSideStitch,

		/// <summary>Tuck new yarn while the tuck yarn transfered to the right neighbour needle.</summary>
		TuckWithTransferToThisSideStitch,

		/// <summary>Creating loop with a transfer to the other neighbour needle.</summary>
		StitchWithTransferToOtherSideStitch,

		/// <summary>Tuck new yarn while the tuck yarn transfered to the left neighbour needle.</summary>
		StitchWithTransferToOtherSideTuck,

		/// <summary>Hold the yarn and stitch but the yarn on the right neighbour needle.</summary>
		NotStitchWithTransferToThisSide,

		/// <summary>Hold the yarn and stitch but the yarn on the right neighbour needle.</summary>
		NotTuckWithTransferToThisSide,

		/// <summary>Partly float with old loop.</summary>
		NotFloatWithTransferFront,

		/// <summary>Skip with no react without transfer slider.</summary>
		NotDeliverAuto,

		/// <summary>Skip with no react with transfer slider.</summary>
		NotDeliverAutoAdditionalCross,

		/// <summary>Skip with no react with transfer slider.</summary>
		NotReceiveAutoAdditionalCross,

		/// <summary>Skip with no react with transfer slider.</summary>
		NotDeliverFloat,

		/// <summary>Skip with no react with transfer slider.</summary>
		NotCastOffFloat,

		/// <summary>Stitch with no react without transfer slider.</summary>
		NotSplitStitchWithTransferToThisSide,

		/// <summary>Stitch with no react with transfer slider.</summary>
		NotStitchWithTransferToOtherSide,

		/// <summary>Stitch two times, but both times the same loops.</summary>
		SplitStitchNot,

		/// <summary>Stitch two times, but both times the same loops.</summary>
		NotSplitStitch,

		/// <summary>Lap under the old loops without move up the new loops.</summary>
		LoopSinkingLoopSinking,

		/// <summary>Lap under the old loop and move the new up.</summary>
		CastOffLoopSinking,

		/// <summary>Lap under the old loop and move the new not up.</summary>
		LoopSinkingCastOff,

		/// <summary>Lap under the old loops without move up the new loops and hold.</summary>
		LoopSinkingNot,

		/// <summary>Hold and lap under the old loops without move up.</summary>
		NotLoopSinking,

		/// <summary>Stitch new yarn while the tuck yarn transfered to the right/left neighbour needle.</summary>
		StitchWithTransferToThisSideTuck,

		/// <summary>To float with a old loop and a new yarn.</summary>
		FloatWithTransferFrontTuck,

		/// <summary>Tuck a new yarn and stitch the tuck yarn while the tuck yarn transfered to the other neighbour needle.</summary>
		TuckStitchWithTransferToThisSide,

		/// <summary>Tuck a new yarn and tuck the tuck yarn while the tuck yarn transfered to the other neighbour needle.</summary>
		TuckTuckWithTransferToThisSide,


		/// <summary>Tuck a new yarn and tuck the tuck yarn. If a neighbour needle is unneeded, it won't be stitched at all.</summary>
		TuckWithTransferToThisSideTuck,

		/// <summary>Floating takes place for a transferred yarn but tuck occurs for the main yarn.</summary>
		TuckFloatWithTransferRear,

		/// <summary>Floating takes place for a transferred yarn with partly cast off or loopsinking.</summary>
		SplitStitchFloatWithTransferRear,

		/// <summary>Outside shape narrowing.</summary>
		OutsideShapeNot,

		/// <summary>Skip with no react with transfer slider.</summary>
		NotDeliverTechnic,

		/// <summary>Skip with no react with transfer slider.</summary>
		DeliverTechnicNot,

		/// <summary>
		/// Not assigned, due to ProjectFile-Version or no existing Color
		/// </summary>
		Invalid,
		
		/// <summary>
		/// No Attribut / REDesign does not have a Yarn
		/// </summary>
		Missing
	} //enum AlternateNeedleActionDescriptionId

	/// <summary>
	/// Possible ControlData, used in <see cref="IColumnData"/>.
	/// </summary>
	public enum ControlDataKind {
		/// <summary>
		/// The kinds take implicit int values from 0 in declaration order, so None is 0 and is what
		/// an unset ControlDataKind reads as. ControlDataKindCount.NumComtrolDataKinds is 208, which
		/// matches the 208 members, None included. Adding, removing or
		/// inserting a member means that constant must be changed too, and an insert shifts the
		/// value of every later kind.
		/// </summary>
		None,
		/// <summary>
		/// RowUid through RowNumberVisual are separate kinds, so a row can carry a unique id and
		/// both a number and a visual number at once.
		/// </summary>
		RowUid,
		RowNumber,
		RowNumberVisual,
		JacquardNumber,
		Stroke,
		CarriageDirection,
		KnittingSystem,
		TakeDownMain,
		TakeDownMainOpen,
		TakeDownAuxiliary,
		TakeDownFabricSensor,
		Comb,
		CollectionChamberMonitoring,
		CarriageSpeed,
		MachineSlow,
		MachineStop,
		SintralPrint,
		/// <summary>
		/// SintralPrint and SintralFunction are separate kinds, so both may be present in the same
		/// column.
		/// </summary>
		SintralFunction,
		TransferSurrounding,
		TransferMultiSystem,
		TransferCastingOffCombine,
		TransferSeparateKw,
		LockRearrangeRow,
		PresserFoot,
		HoldDownFront,
		HoldDownRear,
		/// <summary>
		/// The stitch length kinds come as front/rear pairs, plus a second front/rear pair. Each
		/// needle bed value is its own kind and is set or removed on its own.
		/// </summary>
		StitchLengthFront,
		StitchLengthRear,
		StitchLengthSecondFront,
		StitchLengthSecondRear,
		ReclaimingFront,
		ReclaimingRear,
		Ydi,
		Cycles,
		RowRangeMarks,
		MA,
		CA,
		/// <summary>
		/// The racking kinds split the correction, the rear type and value, and the four additional
		/// values into separate kinds. Each can be present or absent in a column independently of
		/// the others.
		/// </summary>
		RackingCorrection,
		RackingRearType,
		RackingRearValue,
		RackingAdditionalFrontValue,
		RackingAdditionalRearValue,
		RackingAdditionalLeftValue,
		RackingAdditionalRightValue,
		Ycs,
		KwLayer,
		IntarsiaBinding,
		KnittingInRacking,
		KnittingOut,
		KwNarrowingSequence,
		KwStructureTransferSequence,
		SwingStroke,
		YcCombine,
		Ypi,
		Yci,
		YcPreset,
		StrokeNumber,
		/// <summary>
		/// This kind sits beside IColumnData.IsNeedleBedCenter, which flags the column in which the
		/// needle bed center is set.
		/// </summary>
		NeedleBedCenter,
		SintralRowNo,
		CheckAreaYcOffset,
		/// <summary>
		/// RegionInfo, with value 61, is the last kind a state has a column for; the kinds after it raise
		/// NumComtrolDataKinds.
		/// </summary>
		RegionInfo,
		// The kinds the table to control data conversion names, which have no table item (no state has a column for them).
		SoftKeysDevice1,
		SoftKeysDevice2,
		GaugePart,
		Yco,
		// The kinds the global status's drawing attribute mappings name; no state has a column for them.
		ActionCode,
		BackDensity,
		BackDesign,
		BackDrawingDots,
		BackInsertYn,
		BackNarrowColumn,
		BackNeedle,
		BackNeedleOverlay,
		BackRow,
		BackYarn,
		BearbKenn,
		Brush,
		CadNumber,
		CarriageProgram,
		ChangeJacquard,
		CutLine,
		Cycle,
		Density1,
		Density2,
		Density3,
		Density4,
		DesignModuleOffset1,
		DesignModuleOffset2,
		DesignName,
		EditDesign,
		EquipmentNumber,
		FrontDesign,
		FrontDrawingDots,
		FrontInsertYn,
		FrontNeedle,
		FrontNeedleOverlay,
		FrontYarn,
		JacquardBrush,
		JacquardColorVariation,
		JacquardDots,
		JacquardElement,
		JacquardFillIn,
		JacquardPicture1,
		JacquardPicture2,
		JacquardPicture3,
		JacquardPictureBetweenDots,
		JacquardPictureRepeatA,
		JacquardPictureRepeatB,
		JacquardPictureUnderDots,
		JacquardYarn,
		KnittingElement,
		Level,
		Mask,
		NeedleRangeMarks,
		Parameter,
		PasteInvert,
		PasteRotation,
		Pattern,
		PatternAddDotsBack,
		PatternAddDotsFront,
		PatternB1,
		PatternB2,
		PatternLength,
		PatternWidth,
		Prnr,
		PunchPositionOther,
		Repeat,
		Row,
		RowLength,
		SecondFabric,
		SecondInsertYn,
		SecondNeedle,
		SecondYarn,
		SizeX,
		SizeY,
		SpecialTransfer,
		StandardizedBrush,
		Start,
		TbLength,
		TbWidth,
		Weft,
		ZoomFactor,
		// The kinds A's ControlDataTypeFactory creates control data for, which no other code names (no state has a column for them).
		AlignmentPosition,
		Alphabet,
		AlphabetBarcode,
		AlphabetBarcodePosition,
		AlphabetPosition,
		AngleDistribution,
		AutoDummyRequest,
		AutomaticTensionSetValue,
		AutomaticTension,
		Barcode,
		BoundaryCheck,
		BoundaryCheckCat2,
		BoundaryCutReplaceCat2,
		CheckAreaInfo,
		CheckAreaMarkSpeech,
		CheckAreaPrint,
		Clip,
		Comment,
		Corrugate,
		CorrugatePosition,
		CPoint,
		CustomBarcode,
		CutPosition,
		CutQueue,
		Cut,
		DensityExtent,
		DensityPatch,
		DensityPatchCheck,
		DensityPatchMask,
		DensityPatchPosition,
		DensityQueue,
		Density,
		DimensionalStabilizationPatchPosition,
		DimensionalStabilizationPatch,
		DotCorrection,
		DotPosition,
		DotQueue,
		EasyInkAdjustAutomaticWhiteColumn,
		EasyInkAdjustBarDataCommon,
		EasyInkAdjustBarData,
		EasyInkAdjustInkFeedingAmount,
		EasyInkAdjust,
		LastMountGap,
		FixedInkDensity,
		Jinken,
		Joint,
		MeasurementPatch,
		MeasurementQueue,
		NGW,
		OriginPosition,
		OriginQueue,
		Origin,
		PlateCylinderPhase,
		PrintDataExtent,
		PrintDataMask,
		RegPositionPatternData,
		RegPositionPatternDataPosition,
		ScanningDeviationCheckPosition,
		// The structure a range attribute of an old file names by its key (the range attribute
		// item's legacy load).
		Structure,
		// The range and visual row number kinds of the knitting element host's regions (standard right, 1x1 left and right).
		RangeStandardRight,
		RowNumberVisualStandardRight,
		Range1x1L1Left,
		RowNumberVisual1x1L1Left,
		Range1x1L1Right,
		RowNumberVisual1x1L1Right,
		// The row map of a row (RowData), which stays with its row and is copied only with it.
		RowMap,
		// The kinds a row's copy never clears (RowDataExtensions.CopyRowData): the maximum, the knit speed,
		// the knitting phases and the form module identifier.
		Max,
		SpeedKnit,
		KnittingPhases,
		FormModuleIdentifier,
		// The stitch ids before and after a row, which a technic state's row exchange looks up.
		LastStitchID,
		NextStitchID,
		// The kinds the state data's paste and row reset name: the needle system (its table entry is copied),
		// the access plates' active control of a column, and the error, sequence and colour filter marks a reset keeps.
		NeedleSystem,
		AccessPlatesControlActiveVisual,
		ErrorNavigation,
		SequenceNavigation,
		ColorIndexFilterState,
		// The track specification of a column, whose track condition the state's row reset reads.
		TrackSpecColumn,
		// The stop, jump and switch marks of a row that the jacquard transition design inserts and walks.
		Stop,
		Jump,
		Switch,
		// The begin and end of a row range, which a search and replace constraint holds once each.
		RowRangeBegin,
		RowRangeEnd
	} //enum ControlDataKind

	/// <summary>
	/// Number of values of <see cref="ControlDataKind"/>.
	/// </summary>
	public static class ControlDataKindCount {
		/// <summary>The count of control data kinds.</summary>
		public const int NumComtrolDataKinds = 208;
	} //class ControlDataKindCount

	/// <summary>Attribute groups.</summary>
	public enum AttribGroup {
		/// <summary>First group.</summary>
		Group1,

		/// <summary>Second group.</summary>
		Group2,

		/// <summary>Group used (exchange of two palette yarns).</summary>
		Use,

		/// <summary>Group reserved (new needle list).</summary>
		Reserv,
	} //enum AttribGroup

	/// <summary>Side an attribute applies to.</summary>
	public enum AttribSide {
		/// <summary>Left side.</summary>
		LeftSide,

		/// <summary>Right side.</summary>
		RightSide,

		/// <summary>Both sides.</summary>
		BothSides,

		/// <summary>Begin of the startup.</summary>
		StartupBegin,

		/// <summary>Begin of the insertion.</summary>
		InsertionBegin,

		/// <summary>End of the insertion.</summary>
		InsertionEnd,
	} //enum AttribSide

	/// <summary>Defines properties of a design region.</summary>
	public enum DesignRegionDataProperties {
		/// <summary>Specifies the id.</summary>
		Id,

		/// <summary>Specifies the associated start row id.</summary>
		AssociatedStartRowId,

		/// <summary>Specifies the associated end row id.</summary>
		AssociatedEndRowId,

		/// <summary>Specifies the index.</summary>
		Index,

		/// <summary>Specifies the technic state.</summary>
		TechnicState,

		/// <summary>Specifies the expanded state.</summary>
		ExpandedState,

		/// <summary>Specifies the name.</summary>
		Name,

		/// <summary>Specifies the visibility.</summary>
		IsVisible,

		/// <summary>Specifies the description.</summary>
		Description,

		/// <summary>Specifies the runtime.</summary>
		Runtime,

		/// <summary>Specifies the part size.</summary>
		PartSize,

		/// <summary>Specifies the shape size id.</summary>
		ShapeSizeId,

		/// <summary>Specifies the yarn consumption.</summary>
		YarnConsumption,

		/// <summary>Specifies the knitting technology.</summary>
		KnittingTechnology,

		/// <summary>Specifies the count of pieces to knit.</summary>
		CountOfPiecesToKnit,

		/// <summary>Specifies the technical processing workflow.</summary>
		TechnicalProcessingWorkflow,

		/// <summary>Specifies the name of the current processing unit of the technical processing workflow.</summary>
		TechnicalProcessingWorkflowCurrentPUName,

		/// <summary>The pattern and the key of a design region, set outside its undo history.</summary>
		PatternId,

		Key,
	} //enum DesignRegionDataProperties

	/// <summary>Flags for row expansion.</summary>
	[Flags]
	public enum ExpandFlags : ushort {
		/// <summary>Undefined.</summary>
		Undefined = 0,

		/// <summary>Protected.</summary>
		Protected = 0x0001,

		/// <summary>Additional knit row.</summary>
		AdditionalKnitRow = 0x0002,

		/// <summary>Shape transfer L0.</summary>
		ShapeTransferL0 = 0x0004,

		/// <summary>Shape transfer L1.</summary>
		ShapeTransferL1 = 0x0008,

		/// <summary>Structure transfer L0.</summary>
		StructureTransferL0 = 0x0010,

		/// <summary>Structure transfer L1.</summary>
		StructureTransferL1 = 0x0020,

		/// <summary>Structure transfer forbidden L0.</summary>
		StructureTransferForbiddenL0 = 0x0040,

		/// <summary>Structure transfer forbidden L1.</summary>
		StructureTransferForbiddenL1 = 0x0080,

		/// <summary>Suppress intarsia binding on the left.</summary>
		IntarsiaBindingSuppressLeft = 0x0100,

		/// <summary>Suppress intarsia binding on the right.</summary>
		IntarsiaBindingSuppressRight = 0x0200,

		/// <summary>Automatic transfer.</summary>
		AutoTransfer = 0x0400,
	} //enum ExpandFlags

	/// <summary>Filters an item.</summary>
	/// <typeparam name="T">Type of the item.</typeparam>
	/// <param name="itemData">The item to check.</param>
	/// <returns>True if the item passes the filter.</returns>
	public delegate bool FilterFunc<in T>(T itemData);

	/// <summary>Mode of a filter.</summary>
	public enum FilterMode {
		/// <summary>Include matching items.</summary>
		Include,

		/// <summary>Exclude matching items.</summary>
		Exclude,
	} //enum FilterMode

	/// <summary>Specifies a change type of floating shape item collection.</summary>
	public enum FloatingShapeItemsChangeType {
		/// <summary>Item was added.</summary>
		Added,

		/// <summary>Item was deleted.</summary>
		Removed,
	} //enum FloatingShapeItemsChangeType
} //namespace Lanvemex.Components.Data.PatternData.State
