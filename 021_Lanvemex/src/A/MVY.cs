using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MVY.J(text, value, comparison) is text.LastIndexOf(value, comparison): "only
	/// the text after the separator names the command member; for X.Open it is Open, and with no
	/// separator the index is -1 and the whole name is used".
	/// </summary>
	internal static class MVY
	{
		public static int J(string text, string value, StringComparison comparison)
		{
			return text.LastIndexOf(value, comparison);
		}
	}
}
