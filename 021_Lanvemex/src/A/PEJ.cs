namespace A
{
	/// <summary>
	/// The message number of the reverse run and needle action messages: they only cast a hidden constant to it, so it has no
	/// members.
	/// </summary>
	internal enum PEJ
	{
	}
}
