using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GBJ.J(metaData) is metaData.Key: RasterizeShapeElement.PatternWriting writes the key of the
	/// element (its metadata, UBJ) whose colours a cell takes into the cell's fade-out key (KBJ, as an
	/// FKey16).
	/// </summary>
	internal static class GBJ
	{
		public static Key16 J(IPatternElementMetaData metaData)
		{
			return metaData.Key;
		}
	}
}
