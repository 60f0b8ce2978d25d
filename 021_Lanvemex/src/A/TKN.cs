using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TKN.J(globalStatus, edgingType) sets
	/// globalStatus.CurrentEdgingType: SearchAndReplace turns edging off for a knitting element insert and
	/// restores the value read by EKN.J.
	/// </summary>
	internal static class TKN
	{
		public static void J(IGlobalStatus globalStatus, EdgingType edgingType)
		{
			globalStatus.CurrentEdgingType = edgingType;
		}
	}
}
