using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QOF.J(mark, position) sets mark.MarkLinePosition: the template 73,
	/// the readable copy of the pooled template 77, sets the mark's line position at the same step.
	/// </summary>
	internal static class QOF
	{
		public static void J(ITableItemRefShapeMark mark, ShapeMarkLinePos position)
		{
			mark.MarkLinePosition = position;
		}
	}
}
