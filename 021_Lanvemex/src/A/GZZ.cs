using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GZZ.J(flags, set) is flags.SetKnitThroughNeckRight(set) (ShapeFlagsEncoder):
	/// RasterizeShapeElement.cs's WH() flags the removed column that ends a knitted-through neck (NNZ), UZZ the edge column.
	/// </summary>
	internal static class GZZ
	{
		public static ShapeFlags J(ShapeFlags flags, bool set)
		{
			return flags.SetKnitThroughNeckRight(set);
		}
	}
}
