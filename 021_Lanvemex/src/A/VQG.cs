using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VQG.J(widening, item) is widening.DeleteMultiStepWideningItem(item):
	/// MultiStepWideningRef.Process removes the item on undo of an add (and redo of a remove).
	/// </summary>
	internal static class VQG
	{
		public static void J(MultiStepWideningRef widening, MultiStepWideningItemRef item)
		{
			widening.DeleteMultiStepWideningItem(item);
		}
	}
}
