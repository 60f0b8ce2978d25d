using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KFN.J(shapeFlags, column, flags) is shapeFlags.SetAt(column,
	/// flags): SearchAndReplace writes a replace constraint's shape flags into a needle.
	/// </summary>
	internal static class KFN
	{
		public static void J(INeedleDataShapeFlagsRw shapeFlags, int column, ShapeFlags flags)
		{
			shapeFlags.SetAt(column, flags);
		}
	}
}
