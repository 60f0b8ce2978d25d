using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EKN.J(globalStatus) is globalStatus.CurrentEdgingType: SearchAndReplace keeps
	/// it while it inserts a knitting element with edging off and restores it with TKN.J.
	/// </summary>
	internal static class EKN
	{
		public static EdgingType J(IGlobalStatus globalStatus)
		{
			return globalStatus.CurrentEdgingType;
		}
	}
}
