using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Start;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VCT.J(startData) is startData.StartElementKeyOrId, the one
	/// UnionKeyOrId of a start data: the new region data (NewRegionData, A/NewRegionData.cs) writes its start data only where that key
	/// is set.
	/// </summary>
	internal static class VCT
	{
		public static UnionKeyOrId J(IStartDataRef startData)
		{
			return startData.StartElementKeyOrId;
		}
	}
}
