using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OXI.J(dimensioning, entry) is
	/// item.AddSizeSpecificDimensioningData(entry): the template 73, the readable copy of the pooled
	/// template 77, attaches the entry (SetSizeSpecificData) at the same step.
	/// </summary>
	internal static class OXI
	{
		public static void J(ITableItemRefDimensioning item, ISizeSpecificDimensioningData data)
		{
			item.AddSizeSpecificDimensioningData(data);
		}
	}
}
