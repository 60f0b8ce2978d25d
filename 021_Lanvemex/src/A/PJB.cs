using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PJB.J(centre) is centre.GetWriteable()
	/// (ColumnData.IsNeedleBedCenter).
	/// </summary>
	internal static class PJB
	{
		public static IControlDataNeedleBedCenterRw J(IControlDataNeedleBedCenter centre)
		{
			return centre.GetWriteable();
		}
	}
}
