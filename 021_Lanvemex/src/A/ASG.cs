using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ASG.J(mark) is mark.SubIndex: a row range mark is a sub item when this
	/// is above 0 (A/TableItemRefRowRangeMark.cs, IsSubItem), as the shape line is with its sub index.
	/// </summary>
	internal static class ASG
	{
		public static ushort J(TableItemRefRowRangeMark mark)
		{
			return mark.SubIndex;
		}
	}
}
