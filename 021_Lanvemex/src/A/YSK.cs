using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YSK.WH(item, schema, node) is item.Save(schema, node), the table
	/// item base's (Vision/FJD.cs) save of one entry, which TableRefCollectionBase.Save adds to its
	/// node. (The items' own YSK.J(this, ...) inside their Save override is the base call.)
	/// </summary>
	internal static class YSK
	{
		public static XElement WH(FJD item, IStorageSchema schema, XElement node)
		{
			return item.Save(schema, node);
		}
	}
}
