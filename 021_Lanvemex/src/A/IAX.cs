using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IAX.J(source) is source.Key. Its 81 calls (ShapeLines.Closures.cs, SingleShapeBusiness.cs,
	/// RasterizeShapeElement.Steppings.cs, ...) pass an ITableItemRefShapeLine and take a Key16; no other member of that type
	/// fits every call's argument and result types.
	/// </summary>
	internal static class IAX
	{
		public static Key16 J(ITableItemRefBase source)
		{
			return source.Key;
		}
	}
}
