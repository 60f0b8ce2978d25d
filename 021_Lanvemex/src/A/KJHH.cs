using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KJHH.J(shape) is shape.MetaData.Key: the template 73, the readable
	/// copy of the pooled template 77, compares each shape's key (Key, the tree's metadata key) with
	/// the same pooled number.
	/// </summary>
	internal static class KJHH
	{
		public static Key16 J(ISingleShape shape)
		{
			return shape.MetaData.Key;
		}
	}
}
