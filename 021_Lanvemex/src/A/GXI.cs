using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXI.J(dimensioning, entry) is
	/// item.AddConcreteDimensioningData(entry): the template 73, the readable copy of the pooled
	/// template 77, attaches the concrete entry (SetConcreteDimensioning) at the same step.
	/// </summary>
	internal static class GXI
	{
		public static void J(ITableItemRefDimensioning item, IConcreteDimensioningData data)
		{
			item.AddConcreteDimensioningData(data);
		}
	}
}
