using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ABK.J(item, schema, node) is item.Save(schema, node): the column
	/// data's Save adds each control data's node.
	/// </summary>
	internal static class ABK
	{
		public static XElement J(ControlDataBase item, IStorageSchema schema, XElement node)
		{
			return item.Save(schema, node);
		}
	}
}
