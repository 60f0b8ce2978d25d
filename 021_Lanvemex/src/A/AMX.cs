using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AMX.J(ref key) is key.GetValueOrDefault(), the key that
	/// SourceRegionKeyAdjuster takes out of a nullable once JMX.J found it there.
	/// </summary>
	internal static class AMX
	{
		public static UnionKeyOrId J(ref UnionKeyOrId? key)
		{
			return key.GetValueOrDefault();
		}
	}
}
