using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TFE.J(table) is table.DataTable: CFV.ShapeUpdate.cs returns it as the single
	/// shape's ITableRefShapeLine ("TableRefShapeLine"), and CFV.cs and CFV.DependentGradingPoints.cs hand it to the shape
	/// line lookups as the line table.
	/// </summary>
	internal static class TFE
	{
		public static ITableRefShapeLine J(ITableShapeLineViewModel table)
		{
			return table.DataTable;
		}
	}
}
