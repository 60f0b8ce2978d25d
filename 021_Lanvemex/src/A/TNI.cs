using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TNI.J(metaData, key, entry) is metaData.SetCustomMetaData(key,
	/// entry): the template 77 stores the updated entry back under its key.
	/// </summary>
	internal static class TNI
	{
		public static void J(IShapeMetaData metaData, string key, CustomMetaData value)
		{
			metaData.SetCustomMetaData(key, value);
		}
	}
}
