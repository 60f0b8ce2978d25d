namespace A
{
	/// <summary>
	/// The properties of a positioned table item (the position base,
	/// Lanvemex.Components.Data.PatternData.Tables.TableItemRefPositionInfoBase): the shape line's
	/// KC(YAD) maps them by name onto TableItemRefShapeLineProperties, whose members after Key, IsUsed
	/// and IsUsedForSave are these, in this order.
	/// </summary>
	internal enum YAD
	{
		GradingPointKey,
		AbsolutePositionInCm,
		AbsolutePositionInternalInCm,
		LastAbsolutePositionInCm,
		TargetPositionInCm,
		IsAbsolutePositionXFixedAllSizes,
		IsAbsolutePositionYFixedAllSizes,
		IsAbsolutePositionXMovedInternal,
		IsAbsolutePositionYMovedInternal,
		IsRelativeMovingInsideGroupFixedX,
		IsRelativeMovingInsideGroupFixedY,
		GroupPositionInPercentage
	}
}
