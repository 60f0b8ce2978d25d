namespace A
{
	/// <summary>
	/// The message number of the knitting-in and -out and tile messages: they only cast a hidden constant to it, so it has no
	/// members.
	/// </summary>
	internal enum HZJ
	{
	}
}
