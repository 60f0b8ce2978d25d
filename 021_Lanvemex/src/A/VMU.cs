using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VMU.J(item) is item.Ka, read by YXD.CopyTo and handed to AMU,
	/// which sets it on the copy.
	/// </summary>
	internal static class VMU
	{
		public static short? J(ITableItemYci item)
		{
			return item.Ka;
		}
	}
}
