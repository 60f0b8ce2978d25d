using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BQU.J(item) is item.KIb, read by YXD.CopyTo and handed to OQU,
	/// which sets it on the copy.
	/// </summary>
	internal static class BQU
	{
		public static short? J(ITableItemYci item)
		{
			return item.KIb;
		}
	}
}
