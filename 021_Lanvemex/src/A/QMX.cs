using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QMX.J(ref key) is key.HasValue, as JMX for a UnionKeyOrId?: the range
	/// attribute piece checks a line's range attribute key (IMX) before it reads it (LMX).
	/// </summary>
	internal static class QMX
	{
		public static bool J(ref Key16? key)
		{
			return key.HasValue;
		}
	}
}
