using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HZQ.J(ref changeType) is changeType.HasValue: MultiStepWideningRef.Process
	/// tests whether the task is an added or removed item.
	/// </summary>
	internal static class HZQ
	{
		public static bool J(ref MultiStepWideningItemsChangeType? changeType)
		{
			return changeType.HasValue;
		}
	}
}
