using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DSG.J(mark) is mark.IsFixedValue: a row range mark's IsGroupHeadValue
	/// (A/TableItemRefRowRangeMark.cs) follows its own rule (VSG.J) for a fixed mark and the even-key rule otherwise; the mark
	/// holds no other flag that could decide it.
	/// </summary>
	internal static class DSG
	{
		public static bool J(TableItemRefRowRangeMark mark)
		{
			return mark.IsFixedValue;
		}
	}
}
