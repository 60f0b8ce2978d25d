using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PMU.J(item) is item.Kb, read by YXD.CopyTo and handed to CMU,
	/// which sets it on the copy.
	/// </summary>
	internal static class PMU
	{
		public static short? J(ITableItemYci item)
		{
			return item.Kb;
		}
	}
}
