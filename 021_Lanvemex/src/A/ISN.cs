using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ISN.J(message) is message.Kind, the change flags that
	/// ColumnData.Remove and the state's redo widen (NVB writes them back).
	/// </summary>
	internal static class ISN
	{
		public static StateDataChangedMessage.ChangeKind J(StateDataChangedMessage message)
		{
			return message.Kind;
		}
	}
}
