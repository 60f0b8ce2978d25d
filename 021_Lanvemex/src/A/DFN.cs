using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DFN.J(constraint) is ACV.Kind: SearchAndReplace and PPV pick the replace
	/// constraint of a kind by it and switch on it when they write a needle.
	/// </summary>
	internal static class DFN
	{
		public static NeedleDataKind J(ACV constraint)
		{
			return constraint.Kind;
		}
	}
}
