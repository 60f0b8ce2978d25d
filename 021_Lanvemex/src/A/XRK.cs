using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XRK.J(ref value) is value.Value for a DirectionType: the racking correction item (TableItemRefRackingCorrection) returns a node's set direction with it
	/// (its getters return a DirectionType) after ZRK found it set.
	/// </summary>
	internal static class XRK
	{
		public static DirectionType J(ref DirectionType? value)
		{
			return value.Value;
		}
	}
}
