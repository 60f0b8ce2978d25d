using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CMN.J(constraint) is DCV.KnittingElement: SearchAndReplace takes the hit size
	/// from the state of the knitting element looked for.
	/// </summary>
	internal static class CMN
	{
		public static IRegionizedKnittingElementData J(DCV constraint)
		{
			return constraint.KnittingElement;
		}
	}
}
