using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XMZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataShapeFlags into its writable form before they read or
	/// change it.
	/// </summary>
	internal static class XMZ
	{
		public static INeedleDataShapeFlagsRw J(INeedleDataShapeFlags data)
		{
			return data.GetWriteable();
		}
	}
}
