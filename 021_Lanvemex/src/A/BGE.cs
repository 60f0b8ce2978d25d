using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BGE.J(line) is line.ShapeLineMirroredKey: SingleShapeBusiness.cs remaps the copied
	/// element's line references through the old-to-new key map; the mirrored line's key is the line
	/// item's one key naming another line.
	/// </summary>
	internal static class BGE
	{
		public static Key16 J(ITableItemRefShapeLine line)
		{
			return line.ShapeLineMirroredKey;
		}
	}
}
