using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KJZ.J(key, out main, out sub) is key.GetShapeLineMainAndSubNumber(out
	/// main, out sub): the shape line item's MainIndex and SubIndex are "both split out of the key on every
	/// read".
	/// </summary>
	internal static class KJZ
	{
		public static void J(Key16 key, out ushort mainIndex, out ushort subIndex)
		{
			key.GetShapeLineMainAndSubNumber(out mainIndex, out subIndex);
		}
	}
}
