using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YLB.J(defaults, item) is defaults.Set(item), a default control
	/// data written back by the state's redo.
	/// </summary>
	internal static class YLB
	{
		public static void J(IDefaultControlDataOfState defaults, IControlDataBaseRw item)
		{
			defaults.Set(item);
		}
	}
}
