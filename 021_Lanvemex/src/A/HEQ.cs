using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HEQ.J(source, copy) is source.CopyTo(copy), the values of a widening step
	/// copied into the item the target created (MultiStepWideningRef.CopyTo).
	/// </summary>
	internal static class HEQ
	{
		public static void J(IMultiStepWideningItemRef source, IMultiStepWideningItemRef copy)
		{
			source.CopyTo(copy);
		}
	}
}
