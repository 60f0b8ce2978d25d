using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TLN.J(owner, value) sets owner.StateData: SearchAndReplace.Init stores the
	/// state it searches.
	/// </summary>
	internal static class TLN
	{
		public static void J(SearchAndReplace owner, IStateDataBase value)
		{
			owner.StateData = value;
		}
	}
}
