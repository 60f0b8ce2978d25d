using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CSG.J(key) is key.IsDirectRowRangeMarkValue(): the row range mark
	/// (A/TableItemRefRowRangeMark.cs) is a fixed value, and a start element value, where its key is a direct value
	/// (RowRangeMarkTableKeyExtension: raw keys of 300 and above).
	/// </summary>
	internal static class CSG
	{
		public static bool J(Key16 key)
		{
			return key.IsDirectRowRangeMarkValue();
		}
	}
}
