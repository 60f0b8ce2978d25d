namespace A
{
	/// <summary>
	/// The metadata kinds that MetaDataKindKeys (M1J.cs) looks up by their stored keys ("b0",
	/// "c0", ...). Its values come from the hidden constant pool (CUJ) and it has no members; the
	/// casts of M1J.cs give its values.
	/// </summary>
	internal enum QOV
	{
	}
}
