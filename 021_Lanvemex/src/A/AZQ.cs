using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AZQ.J(item, schema, node) is item.Save(schema, node): MultiStepWideningRef.Save
	/// writes "each item as a child element named after its storage key, in list order".
	/// </summary>
	internal static class AZQ
	{
		public static XElement J(MultiStepWideningItemRef item, IStorageSchema schema, XElement node)
		{
			return item.Save(schema, node);
		}
	}
}
