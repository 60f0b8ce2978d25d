using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LXK.J(ref value) is value.Value for a TableItemRefRackingCorrectionProperties: the racking correction item's Process (TableItemRefRackingCorrection) switches on it.
	/// </summary>
	internal static class LXK
	{
		public static TableItemRefRackingCorrectionProperties J(ref TableItemRefRackingCorrectionProperties? value)
		{
			return value.Value;
		}
	}
}
