using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// A new item added to the shape line table (RasterizeShapeElement.CutEdgeAndFill's closing line: "the new table row is added
	/// first, because the line item is built on top of it"): the table's CreateItem, then its Add.
	/// </summary>
	internal static class TableRefShapeLineExtensions
	{
		public static ITableItemRefShapeLine AddItem(this ITableRefShapeLine table)
		{
			ITableItemRefShapeLine item = table.CreateItem();
			table.Add(item);
			return item;
		}
	}
}
