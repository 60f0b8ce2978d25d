namespace A
{
	/// <summary>
	/// The base of the print table pages (the stitch density engine's StitchDensityTablePage).
	/// Declared nowhere; no caller uses a member of it.
	/// </summary>
	internal abstract class JCC
	{
	}
}
