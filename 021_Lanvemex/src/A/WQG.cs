using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WQG.J(target, item) is target.DeleteMultiStepWideningItem(item):
	/// MultiStepWideningRef.CopyTo "replaces the target's contents": its items are removed first.
	/// </summary>
	internal static class WQG
	{
		public static void J(IMultiStepWideningRef target, IMultiStepWideningItemRef item)
		{
			target.DeleteMultiStepWideningItem(item);
		}
	}
}
