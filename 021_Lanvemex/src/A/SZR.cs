using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SZR.J(key) is key.GetTableColorType(): BrushMapping.GetColorType, the colour type its drawings are chosen by.
	/// </summary>
	internal static class SZR
	{
		public static TableColorTypes J(Key16 key)
		{
			return key.GetTableColorType();
		}
	}
}
