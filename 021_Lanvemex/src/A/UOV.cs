namespace A
{
	/// <summary>
	/// The storage schema entries. IStorageSchema looks a version up by the member's name, so only
	/// the names count.
	/// </summary>
	internal enum UOV
	{
		CamFunctions,
		ComputerVision,
		ControlData,
		DefaultLayout,
		DesignRegion,
		ImagePool,
		ItemType,
		KnittingElementRegionData,
		KnittingElementState,
		KnittingInRacking,
		KnittingOut,
		KnittingRangeTable,
		KnittingSystem,
		KwLayer,
		Ma,
		MeasurementFreeText,
		MultiStepWidening,
		NeedleBedCenter,
		NewRegionData,
		PresserFootInstruction,
		PrintItemTable,
		ProMaster,
		RackingAdditionalFrontValue,
		RackingAdditionalLeftValue,
		RackingAdditionalRearValue,
		RowMetaData,
		ShapeElementAnchorRef,
		ShapeMetaData,
		SizeSpecificControlDimensioningData,
		TableItemRef,
		TableItemRefFormula,
		TableItemRefRackingCorrection,
		Tables,
		TechnicStateData,
		WH,
		YC,
		ZA,
		GoreDataRef,
		FadeOutRef,
		Project,
		FloatingFormInfoCenter,
		ProtectionRowsRef,
		KnittingElementModificationHistoryItem,
		Shapes,
		ShapeElementFillOptions,
		FileRepresentation,
		Machine,
		YarnConsumption,
		CurveParameterRef,
		DefaultShapeLineValues,
		TransferMultiSystem,
		PrintItem,
		PrintItemImage,
		CustomerLayout,
		AddNewConfigurationPropertyType,
		// The print layout of one shape size (A's PrintItemsPresenter), saved in its file format's major version.
		ShapeSizeLayout,
		// The auxiliary take-down (press and roll) table item.
		TableItemRefTakeDownPressAndRoll,
		// The schema's own version, which a cam function set (CamFunction) chooses its format by.
		Schema,
		// The table set of a knitting element, shape or pattern (Lanvemex.Vision.TableData).
		TableData,
		// The jacquard table item (Translation/Symbols/Tables/TableItemJacquard).
		TableItemJacquard,
		// The reclaiming table item's region node.
		TableItemRefNodeReclaiming,
		// The cycle table item and its region node.
		TableItemRefCycle,
		TableItemRefNodeCycle,
		// The position info of marks (the shape marks' base).
		TableItemRefPositionInfoMarkBase,
		// The carriage speed table item and its region node.
		CarriageSpeedTable,
		TableItemRefNodeCarriageSpeed,
		// The measurement table item (TableItemRefMeasurement), saved in version 3.
		TableItemRefMeasurement,
		// The shape mark item (Melnoro's TableItemRefShapeMark), saved in version 4, the one its Save writes.
		TableItemRefWithKey,
	}
}
