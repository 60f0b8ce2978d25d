using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FMT.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataStitchLengthIndexRear into its writable form before they
	/// read or change it.
	/// </summary>
	internal static class FMT
	{
		public static INeedleDataStitchLengthIndexRearRw J(INeedleDataStitchLengthIndexRear data)
		{
			return data.GetWriteable();
		}
	}
}
