using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JKN.J(constraint) is DCV.Kind: SearchAndReplace picks the search constraints
	/// of a kind by it.
	/// </summary>
	internal static class JKN
	{
		public static NeedleDataKind J(DCV constraint)
		{
			return constraint.Kind;
		}
	}
}
