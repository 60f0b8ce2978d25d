using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WDK.J(key, out main, out sub) is
	/// key.GetRowRangeMarkMainAndSubNumber(out main, out sub): the row range mark's SubIndex (A/TableItemRefRowRangeMark.cs)
	/// splits its key into the main and sub numbers and keeps the sub number.
	/// </summary>
	internal static class WDK
	{
		public static void J(Key16 key, out ushort mainNumber, out ushort subNumber)
		{
			key.GetRowRangeMarkMainAndSubNumber(out mainNumber, out subNumber);
		}
	}
}
