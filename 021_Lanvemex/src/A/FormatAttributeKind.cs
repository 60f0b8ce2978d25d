namespace A
{
	/// <summary>
	/// The format attribute a state's default needle data gives its cells (the state data's
	/// ResetRow, StateDataBase.SelectionAndStorage.cs, resets the attribute cells in place unless it is the default).
	/// </summary>
	internal enum FormatAttributeKind
	{
		Default = 0,
	}

	/// <summary>
	/// The extended format attribute of a state's default needle data (ResetRow resets the cells
	/// in place unless it is none).
	/// </summary>
	internal enum FormatAttributeExKind
	{
		None = 0,
	}
}
