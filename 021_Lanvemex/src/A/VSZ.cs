using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VSZ.J(target, item) is target.AddMultiStepWideningItem(item): the copy is
	/// added "in source order" (MultiStepWideningRef.CopyTo).
	/// </summary>
	internal static class VSZ
	{
		public static void J(IMultiStepWideningRef target, IMultiStepWideningItemRef item)
		{
			target.AddMultiStepWideningItem(item);
		}
	}
}
