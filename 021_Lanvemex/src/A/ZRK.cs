using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZRK.J(ref value) is value.HasValue for a DirectionType?: the racking correction item (TableItemRefRackingCorrection) tests a node's direction with it before reading
	/// it (XRK).
	/// </summary>
	internal static class ZRK
	{
		public static bool J(ref DirectionType? value)
		{
			return value.HasValue;
		}
	}
}
