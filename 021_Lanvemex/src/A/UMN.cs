using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UMN.J(defaults, kind) is defaults.Get(kind), the default control
	/// data of a kind (copied by YBK before a column loads into it; compared in SearchAndReplace).
	/// </summary>
	internal static class UMN
	{
		public static IControlDataBase J(IDefaultControlDataOfState defaults, ControlDataKind kind)
		{
			return defaults.Get(kind);
		}
	}
}
