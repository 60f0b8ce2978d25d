using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HUG.J(line, key) is line.AddShapeMarkKey(key): CreateShapeMark "links
	/// its key to this line" after adding the new mark.
	/// </summary>
	internal static class HUG
	{
		public static void J(UYD line, Key16 key)
		{
			line.AddShapeMarkKey(key);
		}
	}
}
