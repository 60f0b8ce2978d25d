using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PSG.J(key) is key.GetRowRangeMarkMainNumber(), the row range mark's
	/// MainIndex (A/TableItemRefRowRangeMark.cs), beside its SubIndex split out of the same key with WDK.J.
	/// </summary>
	internal static class PSG
	{
		public static ushort J(Key16 key)
		{
			return key.GetRowRangeMarkMainNumber();
		}
	}
}
