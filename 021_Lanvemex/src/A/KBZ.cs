using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataStitchLengthSecondFront into its writable form before
	/// they read or change it.
	/// </summary>
	internal static class KBZ
	{
		public static INeedleDataStitchLengthSecondFrontRw J(INeedleDataStitchLengthSecondFront data)
		{
			return data.GetWriteable();
		}
	}
}
