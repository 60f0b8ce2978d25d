using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HLT.J(symbols, column) is symbols.GetAt(column): RasterizeShapeElement.ClosuresAndIterators writes the symbol a knitting element row holds at a column into the raster's symbol row (as JST reads a column of a needle data).
	/// </summary>
	internal static class HLT
	{
		public static SymbolId J(INeedleDataSymbolId symbols, int column)
		{
			return symbols.GetAt(column);
		}
	}
}
