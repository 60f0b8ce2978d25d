namespace A
{
	/// <summary>
	/// The message number kind of A's pattern evidence messages: the obfuscated messages name it
	/// WEJ and cast a hidden constant to it, the readable copies in A.cs pass its ErrorEvidence.
	/// </summary>
	internal enum VisionEvidenceType
	{
		ErrorEvidence
	}
}
