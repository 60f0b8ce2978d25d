using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YBK.J(item) is a copy of the item (ControlDataBase.LanvemexClone):
	/// ColumnData.Load loads each child into a copy of the state's default of its kind.
	/// </summary>
	internal static class YBK
	{
		public static IControlDataBaseRw J(IControlDataBase item)
		{
			return ((ControlDataBase)item).LanvemexClone();
		}
	}
}
