using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RGE.J(shape, key) sets shape.ShapeKey: the template 73, the
	/// readable copy of the pooled template 77, gives the new shape the same key (74527) as its
	/// ShapeKey.
	/// </summary>
	internal static class RGE
	{
		public static void J(ISingleShape shape, Key16 key)
		{
			shape.ShapeKey = key;
		}
	}
}
