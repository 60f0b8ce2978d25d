using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FUE.J(markTable, mark) is markTable.Add(mark): CreateShapeMark adds
	/// the mark it set up ("the result of the add is not checked").
	/// </summary>
	internal static class FUE
	{
		public static bool J(ITableRefShapeMark markTable, ITableItemRefShapeMark mark)
		{
			return markTable.Add(mark);
		}
	}
}
