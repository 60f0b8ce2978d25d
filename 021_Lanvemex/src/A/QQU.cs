using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QQU.J(item) is item.Key.Key: the Yci item's YCI number, the
	/// ushort YXD.YCI gives, is its key in the Yci table.
	/// </summary>
	internal static class QQU
	{
		public static ushort J(ITableItemYci item)
		{
			return item.Key.Key;
		}
	}
}
