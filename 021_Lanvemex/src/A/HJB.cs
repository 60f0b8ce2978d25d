using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HJB.J(centre) is centre.IsNeedleBedCenter
	/// (ColumnData.IsNeedleBedCenter).
	/// </summary>
	internal static class HJB
	{
		public static bool J(IControlDataNeedleBedCenter centre)
		{
			return centre.IsNeedleBedCenter;
		}
	}
}
