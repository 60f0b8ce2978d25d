using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UIN.J(constraint, value) sets ACV.KnittingElement: SearchAndReplace stores
	/// the knitting element of a knitting element replace constraint.
	/// </summary>
	internal static class UIN
	{
		public static void J(ACV constraint, IRegionizedKnittingElementData value)
		{
			constraint.KnittingElement = value;
		}
	}
}
