using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GQX.J(element) is element.DefaultShapeLineValues: RasterizeShapeElement.WideningAndFillOptions.cs takes
	/// it as IDefaultShapeLineValues, and SingleShapeBusiness.cs copies the grading's default line values into it (QME)
	/// for a new element.
	/// </summary>
	internal static class GQX
	{
		public static IDefaultShapeLineValues J(IShapeElement element)
		{
			return element.DefaultShapeLineValues;
		}
	}
}
