using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ACI.J(color) is color.ToHex(), the text a colour is stored as:
	/// the comment, row range mark and fabric piece Save methods write it, and their Load reads it
	/// back with PCI.J (DataColor.Parse, "a hex string as ToHex writes it").
	/// </summary>
	internal static class ACI
	{
		public static string J(DataColor color)
		{
			return color.ToHex();
		}
	}
}
