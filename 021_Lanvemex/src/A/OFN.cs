using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OFN.J(constraint) is PCV.Kind: SearchAndReplace picks the replace constraint
	/// of a kind by it and writes that control data into the rows.
	/// </summary>
	internal static class OFN
	{
		public static ControlDataKind J(PCV constraint)
		{
			return constraint.Kind;
		}
	}
}
