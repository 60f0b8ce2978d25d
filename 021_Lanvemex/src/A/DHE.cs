using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DHE.J(mark, position) sets a mark's position (TDV.LinePosition), as RasterizeSingleShape.MoveMarks and PlaceMarks place it.
	/// </summary>
	internal static class DHE
	{
		public static void J(TDV mark, Position<int> position)
		{
			mark.LinePosition = position;
		}
	}
}
