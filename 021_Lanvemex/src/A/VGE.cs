using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VGE.J(shape) is the shape's base element, made where it has none
	/// (the single shape's Outline): the template 73, the readable copy of the pooled template 77,
	/// ensures the new shape's element (EnsureShapeElement) at the same step, and the pooled template
	/// 52 takes the element it hands back.
	/// </summary>
	internal static class VGE
	{
		public static IShapeElement J(ISingleShape shape)
		{
			return shape.Outline;
		}
	}
}
