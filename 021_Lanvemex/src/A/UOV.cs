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
	}
}
