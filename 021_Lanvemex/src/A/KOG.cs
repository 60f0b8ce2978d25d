using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KOG.J(ref property) is property.GetValueOrDefault(), read after GOG.J
	/// found a value (the shape line item's Process).
	/// </summary>
	internal static class KOG
	{
		public static TableItemRefShapeLineProperties J(ref TableItemRefShapeLineProperties? property)
		{
			return property.GetValueOrDefault();
		}
	}
}
