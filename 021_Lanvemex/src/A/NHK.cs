using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NHK.J(startData, schema, node) is startData.Save(schema, node): the
	/// fabric piece item's Save (A/TableItemRefFabricPiece.cs) adds the node it returns as a child, which its Load reads back
	/// with FHK.J.
	/// </summary>
	internal static class NHK
	{
		public static XElement J(IStartDataRef startData, IStorageSchema schema, XElement node)
		{
			return startData.Save(schema, node);
		}
	}
}
