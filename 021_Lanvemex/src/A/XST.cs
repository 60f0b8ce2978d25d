using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XST.J(keys, column) is keys.GetAt(column): RasterizeSingleShape.CopyNeedleData reads the knitting element key of a row at a column and compares the rows' keys.
	/// </summary>
	internal static class XST
	{
		public static FKey16 J(INeedleDataKeKey keys, int column)
		{
			return keys.GetAt(column);
		}
	}
}
