using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataShapeLineKeyLeft into its writable form before they read
	/// or change it.
	/// </summary>
	internal static class YBZ
	{
		public static INeedleDataShapeLineKeyLeftRw J(INeedleDataShapeLineKeyLeft data)
		{
			return data.GetWriteable();
		}
	}
}
