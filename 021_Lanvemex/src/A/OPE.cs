using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OPE.J(line) is the line's RasterSteppings (IRasterizeShapeLine's), which ShapeToForm's UpdateShapeLineReferences turns into one key, position and offset each.
	/// </summary>
	internal static class OPE
	{
		public static IEnumerable<Position<int>> J(FVV line)
		{
			return line.RasterSteppings;
		}
	}
}
