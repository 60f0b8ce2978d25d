using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HMU.J(item) is item.KIa, read by YXD.CopyTo and handed to WMU,
	/// which sets it on the copy.
	/// </summary>
	internal static class HMU
	{
		public static short? J(ITableItemYci item)
		{
			return item.KIa;
		}
	}
}
