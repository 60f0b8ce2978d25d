using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZTQ.J(element, value) is element.SetValue(value).
	/// MetaDataRefBase (M1J.cs) calls it in CreateMetaDataElement, where the readable copy of the
	/// same store, Vision/Data/PatternData/MetaData.cs, calls element.SetValue on the stored value.
	/// </summary>
	internal static class ZTQ
	{
		public static void J(XElement element, object value)
		{
			element.SetValue(value);
		}
	}
}
