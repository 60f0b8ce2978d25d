using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VQN.J(constraint, value) sets PCV.Kind: SearchAndReplace gives each control
	/// data replace constraint its kind.
	/// </summary>
	internal static class VQN
	{
		public static void J(PCV constraint, ControlDataKind value)
		{
			constraint.Kind = value;
		}
	}
}
