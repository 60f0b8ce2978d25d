using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VHT.J(metaData) is metaData.Key: ShapeToForm looks for "the single shape whose key matches the shape data".
	/// </summary>
	internal static class VHT
	{
		public static Key16 J(ISingleShapeMetaData metaData)
		{
			return metaData.Key;
		}
	}
}
