using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NET.J(symbols, column, symbol) is symbols.SetAt(column, symbol):
	/// SearchAndReplace writes a replace constraint's symbol into a needle.
	/// </summary>
	internal static class NET
	{
		public static void J(INeedleDataSymbolIdRw symbols, int column, SymbolId symbol)
		{
			symbols.SetAt(column, symbol);
		}
	}
}
