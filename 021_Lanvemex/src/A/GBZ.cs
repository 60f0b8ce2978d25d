using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataStitchLengthSecondRear into its writable form before
	/// they read or change it.
	/// </summary>
	internal static class GBZ
	{
		public static INeedleDataStitchLengthSecondRearRw J(INeedleDataStitchLengthSecondRear data)
		{
			return data.GetWriteable();
		}
	}
}
