using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LDS.J(line) is line.IsSubLine: UpdateShapeLineGeometry (SingleShapeBusiness.ShapeUpdate.cs)
	/// keeps the geometry on the resolved line, the main line (SDS) of a sub line.
	/// </summary>
	internal static class LDS
	{
		public static bool J(ITableItemShapeLineViewModel line)
		{
			return line.IsSubLine;
		}
	}
}
