using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BNZ.J(element, key) adds the line key at the end of the element's lines
	/// (element.AddShapeLines, which puts lines at the end where the element doesn't hold the neighbour): the
	/// shape lines business (A/ShapeLines.LineRecords.cs) uses it "instead" where the element has no line to place the
	/// key beside, and the templates add their lines' keys one after the other.
	/// </summary>
	internal static class BNZ
	{
		public static void J(IShapeElement element, Key16 key)
		{
			element.AddShapeLines(new List<Key16> { key }, Key16.Empty, false);
		}
	}
}
