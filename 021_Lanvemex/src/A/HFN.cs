using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HFN.J(constraint) is ACV.KnittingElement: SearchAndReplace inserts it into
	/// the replacement and takes its size and key from it.
	/// </summary>
	internal static class HFN
	{
		public static IRegionizedKnittingElementData J(ACV constraint)
		{
			return constraint.KnittingElement;
		}
	}
}
