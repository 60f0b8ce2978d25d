using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QQG.J(ref property) is property.GetValueOrDefault(), the property that
	/// MultiStepNarrowingItemRef.Process switches on once MQG.J found it.
	/// </summary>
	internal static class QQG
	{
		public static MultiStepNarrowingItemRefProperties J(ref MultiStepNarrowingItemRefProperties? property)
		{
			return property.GetValueOrDefault();
		}
	}
}
