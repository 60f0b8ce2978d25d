using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OGX.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataFormModuleKey into its writable form before they read or
	/// change it.
	/// </summary>
	internal static class OGX
	{
		public static INeedleDataFormModuleKeyRw J(INeedleDataFormModuleKey data)
		{
			return data.GetWriteable();
		}
	}
}
