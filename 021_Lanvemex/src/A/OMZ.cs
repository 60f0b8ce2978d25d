using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OMZ.J(key) is key.GetRangeAttributeMainNumber(): the range attribute
	/// piece of the shape rasterizer compares a range attribute's key (IAX) by it with the main number a
	/// crossing line's range attribute key (IMX) gives.
	/// </summary>
	internal static class OMZ
	{
		public static ushort J(Key16 key)
		{
			return key.GetRangeAttributeMainNumber();
		}
	}
}
