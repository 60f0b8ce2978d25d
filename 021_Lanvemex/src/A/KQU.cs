using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KQU.J(item) is item.V, read by YXD.CopyTo and handed to MQU,
	/// which sets it on the copy.
	/// </summary>
	internal static class KQU
	{
		public static byte? J(ITableItemYci item)
		{
			return item.V;
		}
	}
}
