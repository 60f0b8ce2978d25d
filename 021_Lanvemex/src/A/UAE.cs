using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UAE.J(line) is the line view model's IsStartGeometry: ShapeToForm adds the end of each start geometry line as a corner of the thumbnail's marked start area.
	/// </summary>
	internal static class UAE
	{
		public static bool J(ITableItemShapeLineViewModel line)
		{
			return line.IsStartGeometry;
		}
	}
}
