using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MMT.J(row, kind, value) is row.Set(kind, value): SearchAndReplace writes each
	/// replace control constraint's writable control data into the rows of the replacement element.
	/// </summary>
	internal static class MMT
	{
		public static void J(IRowData row, ControlDataKind kind, IControlDataBaseRw value)
		{
			row.Set(kind, value);
		}
	}
}
