using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ASZ.J(target) is target.CreateMultiStepWideningItem(): "each copy is
	/// created by the target itself" in MultiStepWideningRef.CopyTo.
	/// </summary>
	internal static class ASZ
	{
		public static IMultiStepWideningItemRef J(IMultiStepWideningRef target)
		{
			return target.CreateMultiStepWideningItem();
		}
	}
}
