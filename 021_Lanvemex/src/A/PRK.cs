using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PRK.J() is new InvalidOperationException(): the racking correction
	/// item's getters (TableItemRefRackingCorrection) throw it where neither the region nor the main node holds the value, as
	/// the stitch length item throws new InvalidOperationException() where a value it needs is missing.
	/// </summary>
	internal static class PRK
	{
		public static Exception J()
		{
			return new InvalidOperationException();
		}
	}
}
