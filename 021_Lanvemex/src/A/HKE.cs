using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HKE.J(rows, flag) sets rows.IsEnabled: the template 73, the
	/// readable copy of the pooled template 77, enables the protection rows at the same step.
	/// </summary>
	internal static class HKE
	{
		public static void J(IProtectionRowsRef rows, bool enabled)
		{
			rows.IsEnabled = enabled;
		}
	}
}
