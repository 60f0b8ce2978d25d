namespace A
{
	/// <summary>
	/// The message number of the protection row messages: they only cast a hidden constant to it, so it has no
	/// members.
	/// </summary>
	internal enum MZJ
	{
	}
}
