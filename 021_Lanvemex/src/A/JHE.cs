using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JHE.J(mark) is a mark's position (TDV.LinePosition), which RasterizeSingleShape.MoveMarks reads and moves by an offset.
	/// </summary>
	internal static class JHE
	{
		public static Position<int> J(TDV mark)
		{
			return mark.LinePosition;
		}
	}
}
