using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JEN.WH(owner) and JEN.J(owner) are owner.StateData: SearchAndReplace walks
	/// the rows of the searched state through it; PPV counts its rows for a backward search.
	/// </summary>
	internal static class JEN
	{
		public static IStateDataBase WH(SearchAndReplace owner)
		{
			return owner.StateData;
		}

		public static IStateDataBase J(SearchAndReplace owner)
		{
			return owner.StateData;
		}
	}
}
