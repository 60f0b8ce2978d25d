using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FQN.J(constraint, value) sets VCV.ControlData: SearchAndReplace stores the
	/// control data searched.
	/// </summary>
	internal static class FQN
	{
		public static void J(VCV constraint, IControlDataBase value)
		{
			constraint.ControlData = value;
		}
	}
}
