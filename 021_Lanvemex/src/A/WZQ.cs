using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WZQ.J(ref changeType) is changeType.GetValueOrDefault(), the item change
	/// that MultiStepWideningRef.Process replays once HZQ.J found it.
	/// </summary>
	internal static class WZQ
	{
		public static MultiStepWideningItemsChangeType J(ref MultiStepWideningItemsChangeType? changeType)
		{
			return changeType.GetValueOrDefault();
		}
	}
}
