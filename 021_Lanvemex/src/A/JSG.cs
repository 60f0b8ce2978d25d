using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JSG.J(mark) is mark.IsSubItem: a row range mark is an item of a group
	/// when it is a sub item of its main mark (A/TableItemRefRowRangeMark.cs, IsGroupItemValue).
	/// </summary>
	internal static class JSG
	{
		public static bool J(TableItemRefRowRangeMark mark)
		{
			return mark.IsSubItem;
		}
	}
}
