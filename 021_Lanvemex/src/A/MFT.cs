using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MFT.J(ref unionKey) is unionKey.IsKey: SingleShapeBusiness.cs adds the element's
	/// key to the set only "when it is a key rather than an id", then reads its FKey16 (LFT).
	/// </summary>
	internal static class MFT
	{
		public static bool J(ref UnionKeyOrId unionKey)
		{
			return unionKey.IsKey;
		}
	}
}
