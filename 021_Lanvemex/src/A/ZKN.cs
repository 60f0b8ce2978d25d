using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZKN.J(insertData, state) sets insertData.DestStateData: SearchAndReplace
	/// inserts the replace knitting element into the replacement pattern element's state.
	/// </summary>
	internal static class ZKN
	{
		public static void J(IKEIStruct insertData, IStateDataBase state)
		{
			insertData.DestStateData = state;
		}
	}
}
