using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KSN.J(message) is message.StateData: SearchAndReplace reacts to a
	/// StateDataChangedMessage only when JEN.WH(this) == KSN.J(message), its own state.
	/// </summary>
	internal static class KSN
	{
		public static IStateDataBase J(StateDataChangedMessage message)
		{
			return message.StateData;
		}
	}
}
