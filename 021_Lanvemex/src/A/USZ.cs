using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: USZ.J(narrowing, item) is narrowing.AddMultiStepNarrowingItem(item): RasterizeShapeElement.Steppings attaches each further item, made through GSZ (CreateMultiStepNarrowingItem) and filled in, to the line's narrowing, its comment says.
	/// </summary>
	internal static class USZ
	{
		public static void J(IMultiStepNarrowingRef narrowing, IMultiStepNarrowingItemRef item)
		{
			narrowing.AddMultiStepNarrowingItem(item);
		}
	}
}
