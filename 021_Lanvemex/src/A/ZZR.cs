using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZZR.J(key, main, sub) is key.CreateKey16FromMainAndSubKey(main, sub): BrushMapping.AddYarnMarker's key into the yarn table.
	/// </summary>
	internal static class ZZR
	{
		public static Key16 J(Key16 key, ushort mainNumber, ushort subNumber)
		{
			return key.CreateKey16FromMainAndSubKey(mainNumber, subNumber);
		}
	}
}
