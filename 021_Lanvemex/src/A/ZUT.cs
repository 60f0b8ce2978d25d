using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZUT.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataColorIndexFront into its writable form before they read
	/// or change it.
	/// </summary>
	internal static class ZUT
	{
		public static INeedleDataColorIndexRw J(INeedleDataColorIndexFront data)
		{
			return data.GetWriteable();
		}
	}
}
