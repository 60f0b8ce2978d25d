using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JEZ.J(line) is line.StitchLengthBorderKeyFront: RasterizeShapeElement.cs's shadow sides
	/// write it as the left key into the raster's front stitch lengths (KVV.DH, with their layers acuc) over
	/// the front border width (VEZ), taken from the linked line where it is 0; DEZ the rear one.
	/// </summary>
	internal static class JEZ
	{
		public static Key16 J(ITableItemRefShapeLine line)
		{
			return line.StitchLengthBorderKeyFront;
		}
	}
}
