using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EDI.J(metaData, key) is metaData.GetCustomMetaData(key): the
	/// template 77 reads the entry under its key and makes a new one where it gets null.
	/// </summary>
	internal static class EDI
	{
		public static CustomMetaData J(IShapeMetaData metaData, string key)
		{
			return metaData.GetCustomMetaData(key);
		}
	}
}
