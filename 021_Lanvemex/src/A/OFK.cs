using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OFK.J(ref key) is key.ToColor(): an item without an explicit colour
	/// takes "one derived from the item's key" ("distinct, stable colours").
	/// </summary>
	internal static class OFK
	{
		public static DataColor J(ref Key16 key)
		{
			return key.ToColor();
		}
	}
}
