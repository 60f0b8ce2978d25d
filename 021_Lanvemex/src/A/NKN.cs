using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NKN.J(insertData, state) sets insertData.KEStateData: SearchAndReplace hands
	/// the replace knitting element's state to the insert beside ZKN.J (DestStateData).
	/// </summary>
	internal static class NKN
	{
		public static void J(IKEIStruct insertData, IStateDataBase state)
		{
			insertData.KEStateData = state;
		}
	}
}
