using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KWX.J(line) is line.LineLocationForMainLine. SingleShapeBusiness.ShapeUpdate.cs hands it
	/// to AXV.J as the half a line's offset moves on, ShapeToForm.cs orders the lines of one half up and of
	/// the other down by it. SingleShapeBusiness.KnittingRangeConversion.cs reads it as a bool (calls of another build, not mended).
	/// </summary>
	internal static class KWX
	{
		public static LineLocation J(ITableItemShapeLineViewModel line)
		{
			return line.LineLocationForMainLine;
		}
	}
}
