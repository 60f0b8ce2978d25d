using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XZR.J(item) is item.MainIndex: BrushMapping takes the main colour of a sub colour under the key of its main number, and picks the form effect drawing by it.
	/// </summary>
	internal static class XZR
	{
		public static ushort J(ITableItemBase item)
		{
			return item.MainIndex;
		}
	}
}
