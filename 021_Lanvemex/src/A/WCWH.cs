using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WCWH.J(row) is row.GetWithoutOffset(). NeedleDataVisualSymbol's
	/// IsDefault asks every symbol of it whether it is the empty one, as the interface's summary
	/// ("all Visual Symbols without the offset stored") gives the symbols to compare.
	/// </summary>
	internal static class WCWH
	{
		public static SymbolId[] J(NeedleDataVisualSymbol row)
		{
			return row.GetWithoutOffset();
		}
	}
}
