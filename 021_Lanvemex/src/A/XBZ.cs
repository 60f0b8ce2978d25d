using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataShapeLineKeyBottom into its writable form before they
	/// read or change it.
	/// </summary>
	internal static class XBZ
	{
		public static INeedleDataShapeLineKeyBottomRw J(INeedleDataShapeLineKeyBottom data)
		{
			return data.GetWriteable();
		}
	}
}
