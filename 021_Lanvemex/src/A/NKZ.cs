using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NKZ.J(item) is the item's copy (ControlDataBase.LanvemexClone):
	/// ColumnData.Set clones by default, "so later edits by the caller do not reach this column".
	/// </summary>
	internal static class NKZ
	{
		public static IControlDataBaseRw J(IControlDataBaseRw item)
		{
			return ((ControlDataBase)item).LanvemexClone();
		}
	}
}
