using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MYK.J(text) is new InvalidOperationException(text): the racking
	/// correction item's ItemType setter (TableItemRefRackingCorrection) throws it, as the auxiliary take-down item throws
	/// new InvalidOperationException(this.ToString()).
	/// </summary>
	internal static class MYK
	{
		public static Exception J(string text)
		{
			return new InvalidOperationException(text);
		}
	}
}
