using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DBZ.J(data, true) is data.CloseDirectData(wasModified):
	/// RowNeedleDataCache.UpdateKey closes the array that OpenDirectData opened, as changed, before
	/// it stores the data back in its row.
	/// </summary>
	internal static class DBZ
	{
		public static void J<T>(INeedleDataBaseRw<T> data, bool wasModified) where T : struct
		{
			data.CloseDirectData(wasModified);
		}
	}
}
