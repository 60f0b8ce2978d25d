using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UXI.J(dimensioning) is item.CreateConcreteDimensioningData(): the
	/// template 73, the readable copy of the pooled template 77, makes the concrete entry
	/// (NewConcreteDimensioning) at the same step.
	/// </summary>
	internal static class UXI
	{
		public static IConcreteDimensioningData J(ITableItemRefDimensioning item)
		{
			return item.CreateConcreteDimensioningData();
		}
	}
}
