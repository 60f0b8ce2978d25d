using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataShapeLineKeyTop into its writable form before they read
	/// or change it.
	/// </summary>
	internal static class TBZ
	{
		public static INeedleDataShapeLineKeyTopRw J(INeedleDataShapeLineKeyTop data)
		{
			return data.GetWriteable();
		}
	}
}
