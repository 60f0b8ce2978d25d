using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WMU.J(item, value) sets item.KIa. YXD.CopyTo copies the Yci values
	/// through pairs of these in the order they are declared and stored (t1 to t6), after the name.
	/// </summary>
	internal static class WMU
	{
		public static void J(ITableItemYciRw item, short? value)
		{
			item.KIa = value;
		}
	}
}
