using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MTZ.J(mark, size) sets mark.FontSize: the template 73, the
	/// readable copy of the pooled template 77, sets the mark's font size at the same step.
	/// </summary>
	internal static class MTZ
	{
		public static void J(ITableItemRefShapeMark mark, Position<int> size)
		{
			mark.FontSize = size;
		}
	}
}
