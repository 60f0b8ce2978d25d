namespace A
{
	/// <summary>
	/// The message number of the unclamped yarn carrier message: it only casts a hidden constant to it, so it has no
	/// members.
	/// </summary>
	internal enum SZJ
	{
	}
}
