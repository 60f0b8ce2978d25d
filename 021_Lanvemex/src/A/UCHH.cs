using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UCHH.J(item) is item.IsSubItem, the range attribute's one flag of its
	/// own: RasterizeShapeElement.PatternWriting's compiler lambdas filter the range items by it.
	/// </summary>
	internal static class UCHH
	{
		public static bool J(ITableItemRefRangeAttribute item)
		{
			return item.IsSubItem;
		}
	}
}
