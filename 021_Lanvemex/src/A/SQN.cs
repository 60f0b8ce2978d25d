using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SQN.J(constraint, value) sets VCV.Kind: SearchAndReplace gives each control
	/// data search constraint its kind.
	/// </summary>
	internal static class SQN
	{
		public static void J(VCV constraint, ControlDataKind value)
		{
			constraint.Kind = value;
		}
	}
}
