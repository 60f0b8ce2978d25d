using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XYN.J(transparency, column, value) is transparency.SetAt(column,
	/// value): SearchAndReplace marks the replacement element's needles transparent or not.
	/// </summary>
	internal static class XYN
	{
		public static void J(INeedleDataTransparencyRw transparency, int column, NeedleTransparency value)
		{
			transparency.SetAt(column, value);
		}
	}
}
