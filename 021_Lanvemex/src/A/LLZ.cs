using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LLZ.J(center, row, column, lineKey, kind, specialKey) is
	/// center.SetAction(row, column, lineKey, kind, specialKey): the range attribute piece records each needle
	/// whose front and rear needle actions it writes (a needle action or a knitting element).
	/// </summary>
	internal static class LLZ
	{
		public static void J(IFloatingFormInfoCenter center, int row, int column, Key16 lineKey, FloatingFormInfoItemSectionKind kind, Key16 specialKey)
		{
			center.SetAction(row, column, lineKey, kind, specialKey);
		}
	}
}
