using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CMU.J(item, value) sets item.Kb. YXD.CopyTo copies the Yci values
	/// through pairs of these in the order they are declared and stored (t1 to t6), after the name.
	/// </summary>
	internal static class CMU
	{
		public static void J(ITableItemYciRw item, short? value)
		{
			item.Kb = value;
		}
	}
}
