using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.Templates;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JWE.J(shape, x, y) is the template extension SetPosition(x, y):
	/// the template 73, the readable copy of the pooled template 77, sets the new shape's position from
	/// the same two numbers; the tree holds it nowhere, so it is kept beside the shape.
	/// </summary>
	internal static class JWE
	{
		public static void J(ISingleShape shape, int x, int y)
		{
			shape.SetPosition(x, y);
		}
	}
}
