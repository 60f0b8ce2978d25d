using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GOG.J(ref property) is property.HasValue: the shape line item's
	/// Process leaves a step whose property is not its own enum to the base ("a task that carries no
	/// property of this type ... ends here").
	/// </summary>
	internal static class GOG
	{
		public static bool J(ref TableItemRefShapeLineProperties? property)
		{
			return property.HasValue;
		}
	}
}
