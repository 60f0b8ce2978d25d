using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EZR.J(key) is key.GetColorKeyMainNumber(): BrushMapping.AddYarnMarker builds the yarn key from the colour's main number (ZZR).
	/// </summary>
	internal static class EZR
	{
		public static ushort J(Key16 key)
		{
			return key.GetColorKeyMainNumber();
		}
	}
}
