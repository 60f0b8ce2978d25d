namespace A
{
	/// <summary>
	/// The stored form of the shape line table item UYD (A/UYD.Storage.cs): the item type that the schema gives
	/// (Unknown writes nothing, TableItemMergeLine the line), the attribute names of its values and the
	/// element names of its parts (written in camel case), in the order its Save writes them.
	/// </summary>
	internal enum GYD
	{
		Unknown,
		TableItemMergeLine,
		Type,
		Size,
		UnionMembers,
		PositionInfo,
		ToPositionInfo,
		GridNumber,
		VGridNumber,
		HGridNumber,
		CurveType,
		CurveFirstPointLocation,
		ClosedCurve,
		FirstGrid,
		EndGrid,
		Thickness,
		BlackLine,
		GrayLine,
		RedLine,
		MainLine,
		SubLine,
		AddLine,
		ShortRowsDirection,
		InvisibleLine,
		InvisibleLineForSample,
		InvisibleFirstOrEndLines,
		NumberOrCertificationMark,
		LineLocation,
		MainLineTypeK3,
		MainLineTypeK3Id,
		ToLink3,
		ElementGroups,
		FromLink3,
		TertiaryFromLinkGroup,
		TertiaryToLinkGroup,
		LinkRow3,
		CommandTableIdLine3,
		FromStartNeedle,
		DataColor,
		NYD,
		FYD,
		LYD,
		IYD,
		GYD,
		PYD,
		QYD,
		NZD,
		JZD
	}
}
