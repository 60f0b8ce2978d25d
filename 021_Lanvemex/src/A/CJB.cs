using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CJB.J(centre, value) sets centre.IsNeedleBedCenter:
	/// ColumnData.IsNeedleBedCenter writes the flag into the column's control data.
	/// </summary>
	internal static class CJB
	{
		public static void J(IControlDataNeedleBedCenterRw centre, bool value)
		{
			centre.IsNeedleBedCenter = value;
		}
	}
}
