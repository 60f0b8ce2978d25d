using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DBK.J(item) is item.Kind, the kind under which a loaded control
	/// data is stored (ColumnData.Load).
	/// </summary>
	internal static class DBK
	{
		public static ControlDataKind J(ControlDataBase item)
		{
			return item.Kind;
		}
	}
}
