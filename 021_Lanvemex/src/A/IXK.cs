using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IXK.J(ref value) is value.HasValue for a TableItemRefRackingCorrectionProperties?: the racking correction item's Process (TableItemRefRackingCorrection) asks whether the task's property is one of
	/// its own, as the auxiliary take-down item's Process tests it against null.
	/// </summary>
	internal static class IXK
	{
		public static bool J(ref TableItemRefRackingCorrectionProperties? value)
		{
			return value.HasValue;
		}
	}
}
