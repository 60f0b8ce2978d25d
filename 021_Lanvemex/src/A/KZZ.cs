using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KZZ.J(center, row, column, lineKey, kind, specialKey) is
	/// center.SetColor(row, column, lineKey, kind, specialKey): RasterizeShapeElement.cs "records one entry per handled
	/// column, keyed by row, column and the line key" in the state's floating form info, its one member
	/// of that form.
	/// </summary>
	internal static class KZZ
	{
		public static void J(IFloatingFormInfoCenter center, int row, int column, Key16 lineKey, FloatingFormInfoItemSectionKind kind, Key16 specialKey)
		{
			center.SetColor(row, column, lineKey, kind, specialKey);
		}
	}
}
