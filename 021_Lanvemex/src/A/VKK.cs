using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VKK.J(ref property) is property.HasValue. The auxiliary take-down node's
	/// Process (TableItemRefNodeTakeDownAuxiliary) replays a step only where the task carries one of its properties ("when the task does not
	/// carry a property of this node type, it is ignored").
	/// </summary>
	internal static class VKK
	{
		public static bool J(ref TableItemRefNodeTakeDownAuxiliaryProperties? property)
		{
			return property.HasValue;
		}
	}
}
