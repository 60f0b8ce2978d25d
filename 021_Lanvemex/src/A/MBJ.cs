using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MBJ.J(key) is UnionKeyOrId's implicit conversion from FKey16: its
	/// calls (SingleShapeBusiness.cs, RasterizeShapeElement.WideningAndFillOptions.cs, RasterizeShapeElement.cs) pass an FKey16 where a UnionKeyOrId is set (the anchor's line
	/// keys, a widening's filling, the range item's key).
	/// </summary>
	internal static class MBJ
	{
		public static UnionKeyOrId J(FKey16 key)
		{
			return key;
		}
	}
}
