using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IET.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataJacquardKey into its writable form before they read or
	/// change it.
	/// </summary>
	internal static class IET
	{
		public static INeedleDataJacquardKeyRw J(INeedleDataJacquardKey data)
		{
			return data.GetWriteable();
		}
	}
}
