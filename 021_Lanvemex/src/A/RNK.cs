using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RNK.J(table) is table.Presenter: the shape line item reaches the
	/// pattern's tables through its own table's presenter (CreateShapeMark, RemoveShapeMark: "returns null
	/// when the line has no table or the table has no presenter").
	/// </summary>
	internal static class RNK
	{
		public static ITableDataPresenter J(ITableRefBase table)
		{
			return table.Presenter;
		}
	}
}
