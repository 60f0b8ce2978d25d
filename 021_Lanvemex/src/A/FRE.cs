using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FRE.J(shapeLines, table, element, line, flag) is
	/// shapeLines.FindMirroredShapeLine(table, element, line, flag). SingleShapeBusiness.DependentGradingPoints.cs takes it for a line that
	/// is no step line where the readable twin of the same method (SingleShapeBusiness.StepSublinesAndCopies.cs, GetMirroredShapeLine) calls
	/// FindMirroredShapeLine.
	/// </summary>
	internal static class FRE
	{
		public static Key16 J(IShapeLines shapeLines, ITableRefShapeLine table, IShapeElement element, Key16 line, bool flag)
		{
			return shapeLines.FindMirroredShapeLine(table, element, line, flag);
		}
	}
}
