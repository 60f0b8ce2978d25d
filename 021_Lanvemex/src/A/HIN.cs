using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HIN.J(constraint) is VCV.Kind: SearchAndReplace picks the search constraints
	/// of a kind by it and searches rows for that control data.
	/// </summary>
	internal static class HIN
	{
		public static ControlDataKind J(VCV constraint)
		{
			return constraint.Kind;
		}
	}
}
