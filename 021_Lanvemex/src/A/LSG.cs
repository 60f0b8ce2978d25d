using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LSG.J(mark) is mark.MainIndex: the row range mark's legacy load
	/// (A/TableItemRefRowRangeMark.cs) maps the index of the key it just read onto a mark type.
	/// </summary>
	internal static class LSG
	{
		public static ushort J(TableItemRefRowRangeMark mark)
		{
			return mark.MainIndex;
		}
	}
}
