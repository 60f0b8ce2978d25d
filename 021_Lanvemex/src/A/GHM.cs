using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GHM.J(pattern) is pattern.StateData; PatternMetaData (A) calls
	/// it for the state data whose thumbnail PWM.J makes when the pattern has no custom one.
	/// </summary>
	internal static class GHM
	{
		public static IStateDataBase J(IPatternData pattern)
		{
			return pattern.StateData;
		}
	}
}
