using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XKN.J(insert, insertData, count, kindMask) is
	/// insert.InsertTo(insertData, count, kindMask): SearchAndReplace inserts the replace knitting element once
	/// its source and destination are set (ZKN.J, NKN.J).
	/// </summary>
	internal static class XKN
	{
		public static void J(IKEInsert insert, IKEIStruct insertData, int insertCount, NeedleDataKind dataKindMask)
		{
			insert.InsertTo(insertData, insertCount, dataKindMask);
		}
	}
}
