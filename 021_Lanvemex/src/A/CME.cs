using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CME.J(dataContract, element) is dataContract.Load(element).
	/// MetaDataRefBase (M1J.cs) calls it in LoadCustomMetaData and stops the load when it answers
	/// false, where the readable copy of the same store, Vision/Data/PatternData/MetaData.cs, calls
	/// data.Load(node).
	/// </summary>
	internal static class CME
	{
		public static bool J(IDataContract dataContract, XElement element)
		{
			return dataContract.Load(element);
		}
	}
}
