namespace Lanvemex.Components.Data.PatternData
{
	/// <summary>
	/// Storage schema entries of the row data's control data, the shape, the pattern element's metadata, the widening, the comb and clamp block and the grading point dependency
	/// (their Save reads them; the shape and the metadata name it StorageElementKind). IStorageSchema looks
	/// a version up by the member's name, so only the names count.
	/// </summary>
	internal enum StorageComponent
	{
		State,
		ShapeData,
		PatternElementMetaData,
		WideningRef,
		CombAndClampData,
		GradingPointDependencyRef,
		MachineDefinitionDataContract,
		KnittingRangePlacementRasterData,
		GradingData,
		GradingConfiguration,
		UngradedPieceDefinition,
		GradingProperties,
		StartData,
		ShapeElement,
		SingleShapeMetaData,
		DATA_Shape,
		SteppingTextPositions,
		SingleShape,
		TableItemRefNodeTakeDownMain,
		TableItemRefNodeStitchLengthSecond,
		KnittingElementMetaData,
		// The second stitch length table item (A's TableItemRefStitchLengthSecond), written in its version 3.
		TableItemRefStitchLengthSecond,
		// The Ypi node (A's TableItemRefNodeYpi), written in its format 0x3d (61), the one its Load reads.
		TableItemRefNodeYpi,
		// The Ypi table item (TableItemRefYpi), written in its version 2, the one its Save writes.
		TableItemRefYpi,
		// The knitting element (.smf), saved in its version 3, the one its Load accepts.
		KnittingElementData,
		// The dilatation table (FTD), written in its version 17, the one its Save writes.
		LazyData_v2_037,
		// The default needle data of a state, written in its version 2 (the schema's entry, the one its Save writes values for).
		DefaultNeedleData,
		// The pattern element (.spef), written in its version 1, the one its Load reads.
		PatternElement,
		// The stitch length table item (A's TableItemRefStitchLength), written in its version 1, the one its Save writes.
		TableItemRefStitchLength,
		// The knitting range placement (KnittingRangePlacementData), written in its version 5041, the one its Save writes.
		KnittingRangePlacementData,
		// The main take-down table item (TakeDownItem), written in its version 1, as its auxiliary sibling.
		TableItemRefTakeDownMain,
		// The dimensioning table item (Game's TableItemRefDimensioning), written in its version 1 (AppVersion.V5_2).
		TableItemRefDimensioning,
		// Its size-specific and concrete entries (GDD, QDD), under their schema entries.
		SizeSpecificDimensioningData,
		ConcreteDimensioningData,
		// The control dimensioning table item (TableItemRefControlDimensioningData), written in its version 1 (StorageSchema.v1_0).
		TableItemRefControlDimensioningData,
		// The row data (RowData), written in its version 1, the one its Load reads.
		RowData,
		// The racking correction node (TableItemRefNodeRackingCorrection), written in its version 1, the one its Save writes.
		TableItemRefNodeRackingCorrection,
		// The technic state (TechnicStateData), written in its version 0x10726, the one its Load reads.
		TechnicStateData,
		// The design state (RegionsMainData), written in its version 0 (no schema entry), the one its Save and Load write and read.
		RegionsMainData,
		// The floating form items of a design region (FloatingFormItem), written in their version 1, the one layout their Save and Load know.
		FloatingFormItems,
		// The pattern document (.spf) header, written in its version 4 (the schema's Pattern entry), the one its Save writes.
		Pattern,
	}
}
