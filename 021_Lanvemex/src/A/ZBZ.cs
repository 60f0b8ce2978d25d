using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZBZ.J(data) is data.OpenDirectData(), the array of the
	/// writable row data (INeedleDataBaseRw<T>.OpenDirectData gives the only T[] of it):
	/// RowNeedleDataCache reads and changes the row's values in it until UpdateKey closes it.
	/// </summary>
	internal static class ZBZ
	{
		public static T[] J<T>(INeedleDataBaseRw<T> data) where T : struct
		{
			return data.OpenDirectData();
		}
	}
}
