using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VGX.J(item) is item.FillElement: the range attribute piece looks it up
	/// in the element catalog as a needle action, else as a knitting element ("pattern reference").
	/// </summary>
	internal static class VGX
	{
		public static UnionKeyOrId J(ITableItemRefRangeAttribute item)
		{
			return item.FillElement;
		}
	}
}
