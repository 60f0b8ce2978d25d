using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TQN.J(constraint, value) sets DCV.KnittingElement: SearchAndReplace stores
	/// the knitting element looked for.
	/// </summary>
	internal static class TQN
	{
		public static void J(DCV constraint, IRegionizedKnittingElementData value)
		{
			constraint.KnittingElement = value;
		}
	}
}
