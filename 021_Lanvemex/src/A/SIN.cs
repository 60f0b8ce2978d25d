using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SIN.J(constraint, value) sets ACV.Kind: SearchAndReplace gives each needle
	/// data or knitting element replace constraint its kind.
	/// </summary>
	internal static class SIN
	{
		public static void J(ACV constraint, NeedleDataKind value)
		{
			constraint.Kind = value;
		}
	}
}
