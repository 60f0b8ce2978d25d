using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MET.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataKeOffsetX into its writable form before they read or
	/// change it.
	/// </summary>
	internal static class MET
	{
		public static INeedleDataKeOffsetXRw J(INeedleDataKeOffsetX data)
		{
			return data.GetWriteable();
		}
	}
}
