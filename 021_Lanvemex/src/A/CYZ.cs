using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CYZ.J(table, key) is table[key], the table's item under the key:
	/// its calls (SingleShapeBusiness.DependentGradingPoints.cs, ShapeLines.Closures.cs, RasterizeShapeElement.ClosuresAndIterators.cs, ShapeLines.LineRecords.cs, RasterizeShapeElement.cs) pass a table and a key and
	/// read the properties of the line (or needle item) it gives back; none creates an item.
	/// </summary>
	internal static class CYZ
	{
		public static T J<T>(ITableRefBase<T> table, Key16 key) where T : ITableItemRefBase
		{
			return table[key];
		}
	}
}
