using System;
using System.Xml.Linq;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EIA.J(node, name) is node.ReadVersion(name). The readable copy
	/// of the Vision control data, Vision/ControlDataComb.cs, reads its version with
	/// node.ReadVersion((Enum)null) where ControlDataKwLayer calls EIA.J(node, (Enum)null).
	/// EIA.J(node, name, value) is node.SetAttributeValue(name, value): the MA control data,
	/// Vision/CommandData/ControlDataMa.cs, writes its version, instruction and key with it and reads
	/// them back by the same names (Enum.TryParse, FKey16.TryParse).
	/// </summary>
	internal static class EIA
	{
		public static int? J(XElement node, Enum name)
		{
			return node.ReadVersion(name);
		}

		public static void J(XElement node, Enum name, object value)
		{
			node.SetAttributeValue(name.ToString(), value);
		}
	}
}
