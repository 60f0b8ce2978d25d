using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YTZ.J(this, flag, element, table, line, maxNarrowingStep) is the shape
	/// lines' SetLineFunction(isClockwiseTurning, ...): the last step of writing a line part
	/// (A/ShapeLines.LineRecords.cs), with the parameter's MaxNarrowingStep (XPZ) where it has one, as the line
	/// builder's SetLinePosition does.
	/// </summary>
	internal static class YTZ
	{
		public static void J(ShapeLines owner, bool isClockwiseTurning, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine line, int maxNarrowingStep)
		{
			owner.SetLineFunction(isClockwiseTurning, shapeElement, shapeLineTable, line, maxNarrowingStep);
		}
	}
}
