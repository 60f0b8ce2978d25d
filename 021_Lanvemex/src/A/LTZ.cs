using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LTZ.J(mark, side) sets mark.SideName: the template 73, the
	/// readable copy of the pooled template 77, sets the mark's side (RelativeLinePosition) at the same
	/// step.
	/// </summary>
	internal static class LTZ
	{
		public static void J(ITableItemRefShapeMark mark, Lanvemex.Components.Data.PatternData.Shape.ShapeSide side)
		{
			mark.SideName = side;
		}
	}
}
