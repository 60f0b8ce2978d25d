namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator that reads the hidden string pool: HFS.acqt(offset) is the
	/// string at that offset, as HUJ.J(offset). Its one caller, the background image table item,
	/// names its stored attributes and elements with it (SetAttributeValue, XElement names and the
	/// name comparisons of its Load).
	/// </summary>
	internal static class HFS
	{
		internal static string acqt(int offset)
		{
			return HUJ.J(offset);
		}
	}
}
