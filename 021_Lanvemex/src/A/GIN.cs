using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GIN.J(constraint, value) sets DCV.Kind: SearchAndReplace gives each needle
	/// data or knitting element search constraint its kind.
	/// </summary>
	internal static class GIN
	{
		public static void J(DCV constraint, NeedleDataKind value)
		{
			constraint.Kind = value;
		}
	}
}
