using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VZF.J(dimensioning, key) sets item.MeasurementKey: the template
	/// 73, the readable copy of the pooled template 77, gives the dimensioning the same key (138233,
	/// ...) as its MeasurementKey.
	/// </summary>
	internal static class VZF
	{
		public static void J(ITableItemRefDimensioning item, Key16? key)
		{
			item.MeasurementKey = key;
		}
	}
}
