using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DEZ.J(line) is line.StitchLengthBorderKeyRear: RasterizeShapeElement.cs's shadow sides
	/// write it as the right key into the raster's rear stitch lengths (KVV.JH, layers acud) over the rear
	/// border width (AEZ); JEZ the front one.
	/// </summary>
	internal static class DEZ
	{
		public static Key16 J(ITableItemRefShapeLine line)
		{
			return line.StitchLengthBorderKeyRear;
		}
	}
}
