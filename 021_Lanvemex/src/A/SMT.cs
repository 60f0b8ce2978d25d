using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SMT.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataStitchLengthIndexFront into its writable form before
	/// they read or change it.
	/// </summary>
	internal static class SMT
	{
		public static INeedleDataStitchLengthIndexFrontRw J(INeedleDataStitchLengthIndexFront data)
		{
			return data.GetWriteable();
		}
	}
}
