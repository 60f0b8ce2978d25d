using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UZZ.J(flags, set) is flags.SetKnitThroughNeckLeft(set) (ShapeFlagsEncoder):
	/// RasterizeShapeElement.cs's WH() flags the edge column where a neck is knitted through (NNZ), GZZ the other end.
	/// </summary>
	internal static class UZZ
	{
		public static ShapeFlags J(ShapeFlags flags, bool set)
		{
			return flags.SetKnitThroughNeckLeft(set);
		}
	}
}
