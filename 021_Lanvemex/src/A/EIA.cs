using System;
using System.Xml.Linq;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EIA.J(node, name) is node.ReadVersion(name). The readable copy
	/// of the Vision control data, Vision/ControlDataComb.cs, reads its version with
	/// node.ReadVersion((Enum)null) where ControlDataKwLayer calls EIA.J(node, (Enum)null).
	/// </summary>
	internal static class EIA
	{
		public static int? J(XElement node, Enum name)
		{
			return node.ReadVersion(name);
		}
	}
}
