using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KQR.J(parent, child) is parent.Add(child). MetaDataRefBase
	/// (M1J.cs) calls it to add the saved custom metadata element to the target node, where the
	/// readable copy of the same store, Vision/Data/PatternData/MetaData.cs, calls
	/// customMetaDataNode.Add(...Save(schema, xElement)).
	/// </summary>
	internal static class KQR
	{
		public static void J(XElement parent, object child)
		{
			parent.Add(child);
		}
	}
}
