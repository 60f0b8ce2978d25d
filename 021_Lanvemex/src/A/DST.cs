using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DST.J(selection, column, value) is selection.SetAt(column,
	/// value): SearchAndReplace writes back a needle's selection kinds read through JST.J (GetAt).
	/// </summary>
	internal static class DST
	{
		public static void J(INeedleDataSelectionRw selection, int column, SelectionKind value)
		{
			selection.SetAt(column, value);
		}
	}
}
