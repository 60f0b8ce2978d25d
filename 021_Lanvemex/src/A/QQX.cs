using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QQX.J(shapeData) is shapeData.ShapeSizes: the template 73, the
	/// readable copy of the pooled template 77, looks up the size among shapeData.ShapeSizes at the
	/// same step.
	/// </summary>
	internal static class QQX
	{
		public static IEnumerable<IShapeSize> J(IShapeData shapeData)
		{
			return shapeData.ShapeSizes;
		}
	}
}
