using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NVB.J(message, kind) sets message.Kind to the widened flags that
	/// ISN read.
	/// </summary>
	internal static class NVB
	{
		public static void J(StateDataChangedMessage message, StateDataChangedMessage.ChangeKind kind)
		{
			message.Kind = kind;
		}
	}
}
