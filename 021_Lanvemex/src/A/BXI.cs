using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BXI.J(dimensioning) is item.CreateSizeSpecificDimensioningData():
	/// the template 73, the readable copy of the pooled template 77, makes the size entry
	/// (NewSizeSpecificData) at the same step.
	/// </summary>
	internal static class BXI
	{
		public static ISizeSpecificDimensioningData J(ITableItemRefDimensioning item)
		{
			return item.CreateSizeSpecificDimensioningData();
		}
	}
}
