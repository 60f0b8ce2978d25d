using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KET.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataKeKey into its writable form before they read or change
	/// it.
	/// </summary>
	internal static class KET
	{
		public static INeedleDataKeKeyRw J(INeedleDataKeKey data)
		{
			return data.GetWriteable();
		}
	}
}
