using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataFormModuleKeyL1 into its writable form before they read
	/// or change it.
	/// </summary>
	internal static class IBZ
	{
		public static INeedleDataFormModuleKeyL1Rw J(INeedleDataFormModuleKeyL1 data)
		{
			return data.GetWriteable();
		}
	}
}
