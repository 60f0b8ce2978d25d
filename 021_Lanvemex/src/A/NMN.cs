using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NMN.J(constraint) is YCV.PatternElementOptions: SearchAndReplace builds the
	/// row snapshots it compares with these options.
	/// </summary>
	internal static class NMN
	{
		public static PatternElementOptions J(YCV constraint)
		{
			return constraint.PatternElementOptions;
		}
	}
}
