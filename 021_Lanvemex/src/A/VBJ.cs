using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VBJ.J(shapeData) is shapeData.MetaData: the template 77 reads and
	/// writes its custom meta data (EDI, TNI) through it, as the other templates do through the shape's
	/// meta data.
	/// </summary>
	internal static class VBJ
	{
		public static IShapeMetaData J(IShapeData shapeData)
		{
			return shapeData.MetaData;
		}
	}
}
