using System;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QFT.J(ref key) is key.Id, the Guid of an id key (RUT.J): the new
	/// UnionKeyOrId that SourceRegionKeyAdjuster builds for an id takes it as its Guid.
	/// </summary>
	internal static class QFT
	{
		public static Guid J(ref UnionKeyOrId key)
		{
			return key.Id;
		}
	}
}
