using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SDS.J(line) is line.GetMainLine(): UpdateShapeLineGeometry
	/// (SingleShapeBusiness.ShapeUpdate.cs) goes on with the main line of a sub line (LDS).
	/// </summary>
	internal static class SDS
	{
		public static ITableItemShapeLineViewModel J(ITableItemShapeLineViewModel line)
		{
			return line.GetMainLine();
		}
	}
}
