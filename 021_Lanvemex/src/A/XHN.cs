using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XHN.J(item) is item.IsUsedForSave: RasterizeSingleShape.UpdateRangeAttributes sets
	/// an attribute's flag through YEZ (IsUsedForSave) where it disagrees with whether an element
	/// uses the attribute's key, reading it with this call (as BBG reads it).
	/// </summary>
	internal static class XHN
	{
		public static bool J(ITableItemRefBase item)
		{
			return item.IsUsedForSave;
		}
	}
}
