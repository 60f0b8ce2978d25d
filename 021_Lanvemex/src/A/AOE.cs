using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AOE.J(shape) is the single shape's metadata key, which ShapeToForm compares with the shape's own (VHT.J(DHT.J(shape))).
	/// </summary>
	internal static class AOE
	{
		public static Key16 J(ISingleShape shape)
		{
			return shape.MetaData.Key;
		}
	}
}
