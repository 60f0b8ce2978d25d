using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JST.J(selection, column) is selection.GetAt(column): SearchAndReplace reads a
	/// needle's selection kinds and hands them, with a bit cleared or set, to DST.J (SetAt).
	/// </summary>
	internal static class JST
	{
		public static SelectionKind J(INeedleDataSelectionRw selection, int column)
		{
			return selection.GetAt(column);
		}
	}
}
