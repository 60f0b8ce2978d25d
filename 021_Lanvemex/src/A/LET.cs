using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LET.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataNeedleActionFront into its writable form before they
	/// read or change it.
	/// </summary>
	internal static class LET
	{
		public static INeedleDataNeedleActionFrontRw J(INeedleDataNeedleActionFront data)
		{
			return data.GetWriteable();
		}
	}
}
