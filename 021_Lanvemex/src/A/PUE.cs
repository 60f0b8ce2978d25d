using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PUE.J(table) is table.DataTable: SingleShapeBusiness.ShapeUpdate.cs returns it as the single
	/// shape's ITableRefShapeMark ("TableRefShapeMark"), as TFE gives the line table's.
	/// </summary>
	internal static class PUE
	{
		public static ITableRefShapeMark J(ITableShapeMarkViewModel table)
		{
			return table.DataTable;
		}
	}
}
