namespace A
{
	/// <summary>
	/// The message number kind of A's binding-off evidence messages (A.cs); they pass its
	/// ErrorEvidence, as the pattern messages pass VisionEvidenceType's.
	/// </summary>
	internal enum BindingOffEvidenceType
	{
		ErrorEvidence
	}
}
