using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VSG.J(mark) is !mark.IsSubItem: a fixed row range mark heads its group
	/// when it is not a sub item (A/TableItemRefRowRangeMark.cs, IsGroupHeadValue).
	/// </summary>
	internal static class VSG
	{
		public static bool J(TableItemRefRowRangeMark mark)
		{
			return !mark.IsSubItem;
		}
	}
}
