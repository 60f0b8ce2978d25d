using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YME.J(dataContract, schema, element) is
	/// dataContract.Save(schema, element). MetaDataRefBase (M1J.cs) calls it in SaveCustomMetaData,
	/// where the readable copy of the same store, Vision/Data/PatternData/MetaData.cs, calls
	/// ((IDataContract)item.Value).Save(schema, xElement).
	/// </summary>
	internal static class YME
	{
		public static XElement J(IDataContract dataContract, IStorageSchema schema, XElement element)
		{
			return dataContract.Save(schema, element);
		}
	}
}
