using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YFC.WH(row) is row.Yarn, the yarn entry of a yarn table row (null in the summary row).
	/// </summary>
	internal static class YFC
	{
		public static ITableItemYarnViewModel WH(RCC row)
		{
			return row.Yarn;
		}
	}
}
