using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JMX.J(ref key) is key.HasValue: SourceRegionKeyAdjuster adjusts
	/// a nullable key only when it holds one.
	/// </summary>
	internal static class JMX
	{
		public static bool J(ref UnionKeyOrId? key)
		{
			return key.HasValue;
		}
	}
}
