using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MQG.J(ref property) is property.HasValue: MultiStepNarrowingItemRef.Process
	/// ignores "task kinds this type does not recognise".
	/// </summary>
	internal static class MQG
	{
		public static bool J(ref MultiStepNarrowingItemRefProperties? property)
		{
			return property.HasValue;
		}
	}
}
