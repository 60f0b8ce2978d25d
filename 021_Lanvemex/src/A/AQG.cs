using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AQG.J(widening, item) is widening.AddMultiStepWideningItem(item):
	/// MultiStepWideningRef.Process "re-adds the item" on redo of an add (and undo of a remove).
	/// </summary>
	internal static class AQG
	{
		public static void J(MultiStepWideningRef widening, MultiStepWideningItemRef item)
		{
			widening.AddMultiStepWideningItem(item);
		}
	}
}
