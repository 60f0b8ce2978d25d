using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZKZ.J(center, row, column, lineKey, kind, specialKey) is
	/// center.SetColor(row, column, lineKey, kind, specialKey): the range attribute piece records each needle
	/// whose colour it writes (yarn colour reference), as KZZ does.
	/// </summary>
	internal static class ZKZ
	{
		public static void J(IFloatingFormInfoCenter center, int row, int column, Key16 lineKey, FloatingFormInfoItemSectionKind kind, Key16 specialKey)
		{
			center.SetColor(row, column, lineKey, kind, specialKey);
		}
	}
}
