using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JGE.J(shape, inputType) sets shape.ShapeInputType: the template
	/// 73, the readable copy of the pooled template 77, sets the new shape's input type at the same
	/// step.
	/// </summary>
	internal static class JGE
	{
		public static void J(ISingleShape shape, ShapeInputType inputType)
		{
			shape.ShapeInputType = inputType;
		}
	}
}
