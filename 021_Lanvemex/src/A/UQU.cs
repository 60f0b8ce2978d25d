using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UQU.J(item) is item.MSEC, read by YXD.CopyTo and handed to GQU,
	/// which sets it on the copy.
	/// </summary>
	internal static class UQU
	{
		public static ushort? J(ITableItemYci item)
		{
			return item.MSEC;
		}
	}
}
