namespace A
{
	/// <summary>
	/// The message number kind of A's evidence messages in Evidences_ywb0bsdd.cs: each message casts
	/// a hidden constant (CUJ) to it; it has no members.
	/// </summary>
	internal enum MAJ
	{
	}
}
