namespace A
{
	/// <summary>
	/// The message number of the repeat, start, part-element and yarn carrier messages: they only cast a hidden constant to it, so it has no
	/// members.
	/// </summary>
	internal enum TNJ
	{
	}
}
