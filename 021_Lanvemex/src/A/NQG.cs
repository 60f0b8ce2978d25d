using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NQG.J(item, value) is item.Side = value: MultiStepNarrowingItemRef.Process
	/// puts the recorded value back through its own setter.
	/// </summary>
	internal static class NQG
	{
		public static void J(MultiStepNarrowingItemRef item, MultiStepSide value)
		{
			item.Side = value;
		}
	}
}
