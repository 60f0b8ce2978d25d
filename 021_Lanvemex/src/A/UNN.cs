using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UNN.J(state) is state.UpdateTransactionClient(): SearchAndReplace calls it
	/// after it has written the search hits into the rows, where it says the view is refreshed; the
	/// state publishes its pending changes there as one StateDataChangedMessage.
	/// </summary>
	internal static class UNN
	{
		public static void J(IStateDataBase state)
		{
			state.UpdateTransactionClient();
		}
	}
}
