using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RET.J(actions, column, action) is actions.SetAt(column, action):
	/// SearchAndReplace writes the front or rear needle action of a replacement needle (FrontStitch for the base
	/// element).
	/// </summary>
	internal static class RET
	{
		public static void J(INeedleDataNeedleActionRw actions, int column, NeedleActionId action)
		{
			actions.SetAt(column, action);
		}
	}
}
