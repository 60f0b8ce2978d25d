using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GOWH.J(line) is the line view model's SortIndex, the order ShapeToForm runs a half's lines in around the outline.
	/// </summary>
	internal static class GOWH
	{
		public static int J(ITableItemShapeLineViewModel line)
		{
			return line.SortIndex;
		}
	}
}
