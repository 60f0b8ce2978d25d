using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AQN.J(constraint, value) sets PCV.ControlData: SearchAndReplace stores the
	/// control data written by the replace.
	/// </summary>
	internal static class AQN
	{
		public static void J(PCV constraint, IControlDataBase value)
		{
			constraint.ControlData = value;
		}
	}
}
