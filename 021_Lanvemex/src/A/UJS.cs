using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UJS.J(line) is the line view model's IsMainLine: ShapeToForm draws a thumbnail's outline from the main lines, whose rasterize information UpdateShapeLineReferences fills.
	/// </summary>
	internal static class UJS
	{
		public static bool J(ITableItemShapeLineViewModel line)
		{
			return line.IsMainLine;
		}
	}
}
