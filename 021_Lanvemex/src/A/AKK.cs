using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AKK.J(ref property) is property.GetValueOrDefault(), the property the
	/// auxiliary take-down node's Process (TableItemRefNodeTakeDownAuxiliary) switches on once VKK.J has found it set.
	/// </summary>
	internal static class AKK
	{
		public static TableItemRefNodeTakeDownAuxiliaryProperties J(ref TableItemRefNodeTakeDownAuxiliaryProperties? property)
		{
			return property.GetValueOrDefault();
		}
	}
}
