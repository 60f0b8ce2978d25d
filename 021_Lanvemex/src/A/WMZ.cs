using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WMZ.J(metaData, value) sets metaData.Value: the template 77 gives
	/// a new entry its key list (MTT.J()), which PMZ reads back.
	/// </summary>
	internal static class WMZ
	{
		public static void J(CustomMetaData metaData, object value)
		{
			metaData.Value = value;
		}
	}
}
