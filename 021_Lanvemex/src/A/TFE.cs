using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TFE.J(table) is table.DataTable: SingleShapeBusiness.ShapeUpdate.cs returns it as the single
	/// shape's ITableRefShapeLine ("TableRefShapeLine"), and SingleShapeBusiness.cs and SingleShapeBusiness.DependentGradingPoints.cs hand it to the shape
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
