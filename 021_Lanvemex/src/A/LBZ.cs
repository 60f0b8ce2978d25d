using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataShapeFlagsL1 into its writable form before they read or
	/// change it.
	/// </summary>
	internal static class LBZ
	{
		public static INeedleDataShapeFlagsL1Rw J(INeedleDataShapeFlagsL1 data)
		{
			return data.GetWriteable();
		}
	}
}
