using Lanvemex.Components.Data.PatternData;
using System.Xml.Linq;
using ProtectionRowsRef = Lanvemex.Vision.Data.ProtectionRowsRef;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XHK.J(protectionRows, schema, node) is protectionRows.Save(schema,
	/// node): the fabric piece item's Save (A/TableItemRefFabricPiece.cs) adds the node it returns as a child, which its Load
	/// reads back with EHK.J.
	/// </summary>
	internal static class XHK
	{
		public static XElement J(ProtectionRowsRef protectionRows, IStorageSchema schema, XElement node)
		{
			return protectionRows.Save(schema, node);
		}
	}
}
