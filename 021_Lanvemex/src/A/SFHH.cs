using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SFHH.J(column) is column.IsNeedleBedCenter, the test that finds
	/// the current centre column.
	/// </summary>
	internal static class SFHH
	{
		public static bool J(IColumnData column)
		{
			return column.IsNeedleBedCenter;
		}
	}
}
