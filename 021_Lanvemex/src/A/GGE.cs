using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GGE.J(shape) is shape.TableShapeMark: the template 73, the
	/// readable copy of the pooled template 77, reads the shape's mark table at the same step.
	/// </summary>
	internal static class GGE
	{
		public static ITableRefShapeMark J(ISingleShape shape)
		{
			return shape.TableShapeMark;
		}
	}
}
