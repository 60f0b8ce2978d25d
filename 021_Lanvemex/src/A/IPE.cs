using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IPE.J(shape) is shape.TableShapeLine: ShapeToForm and the grading templates read the shape's line table.
	/// </summary>
	internal static class IPE
	{
		public static ITableRefShapeLine J(ISingleShape shape)
		{
			return shape.TableShapeLine;
		}
	}
}
