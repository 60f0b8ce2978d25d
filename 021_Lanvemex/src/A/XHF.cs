using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XHF.J(shapeLines, table, element, line, flag) is
	/// shapeLines.FindMirroredBasePoint(table, element, line, flag). SingleShapeBusiness.DependentGradingPoints.cs takes it for a step
	/// line where the readable twin of the same method (SingleShapeBusiness.StepSublinesAndCopies.cs, GetMirroredShapeLine) calls
	/// FindMirroredBasePoint.
	/// </summary>
	internal static class XHF
	{
		public static Key16 J(IShapeLines shapeLines, ITableRefShapeLine table, IShapeElement element, Key16 line, bool flag)
		{
			return shapeLines.FindMirroredBasePoint(table, element, line, flag);
		}
	}
}
