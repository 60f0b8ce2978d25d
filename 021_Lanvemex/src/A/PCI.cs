using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PCI.J(text) is DataColor.Parse(text), the colour that ACI.J wrote
	/// (ToHex); it throws on a malformed text, which the comment's Load catches and reports ("an
	/// unparsable one is reported"), as TableItemRefRackingCorrection reports "Type can't be parsed" for a DataColor.
	/// </summary>
	internal static class PCI
	{
		public static DataColor J(string text)
		{
			return DataColor.Parse(text);
		}
	}
}
