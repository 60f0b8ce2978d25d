using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UBJ.J(element) is element.MetaData. PatternElementLineInfo reads
	/// the element's Guid from it (UBZ.J, IPatternElementMetaData.Id), and the shape rasterizer (RasterizeShapeElement)
	/// the element's Key16 as the fade-out key (GBJ.J): the pattern element metadata holds both.
	/// </summary>
	internal static class UBJ
	{
		public static IPatternElementMetaData J(IPatternElementData element)
		{
			return element.MetaData;
		}
	}
}
