using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NUT.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataColorIndexRear into its writable form before they read
	/// or change it.
	/// </summary>
	internal static class NUT
	{
		public static INeedleDataColorIndexRearRw J(INeedleDataColorIndexRear data)
		{
			return data.GetWriteable();
		}
	}
}
