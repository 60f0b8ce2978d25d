using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZBX.J(item, element) is item.FillElement = element: the range attribute
	/// piece stores its knitting element again by key where the keys are localized (ZLZ), as PBX does for a
	/// fill's border element.
	/// </summary>
	internal static class ZBX
	{
		public static void J(ITableItemRefRangeAttribute item, UnionKeyOrId element)
		{
			item.FillElement = element;
		}
	}
}
