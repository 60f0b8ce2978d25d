using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AJB.J(column, kind) is column.Remove(kind): the needle bed centre
	/// flag "is first cleared from the current centre column" (ColumnData.IsNeedleBedCenter).
	/// </summary>
	internal static class AJB
	{
		public static void J(IColumnData column, ControlDataKind kind)
		{
			column.Remove(kind);
		}
	}
}
