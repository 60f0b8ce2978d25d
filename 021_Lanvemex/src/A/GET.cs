using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GET.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataSymbolId into its writable form before they read or
	/// change it.
	/// </summary>
	internal static class GET
	{
		public static INeedleDataSymbolIdRw J(INeedleDataSymbolId data)
		{
			return data.GetWriteable();
		}
	}
}
