namespace A
{
	/// <summary>
	/// The message number kind of A's evidence messages in Evidences_ywb0bsdd.cs: each message casts
	/// a hidden constant (CUJ) to it, so its values and the names of its members are shown nowhere
	/// and it is written without members.
	/// </summary>
	internal enum MAJ
	{
	}
}
