using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RVY.J(attribute) is attribute.Name. The readable copy of the
	/// Vision control data, Vision/ControlDataComb.cs, reports with FileReport.AddError(node.Name.
	/// LocalName, attribute.Name.LocalName, ...) where the obfuscated control data call
	/// TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), ...).
	/// </summary>
	internal static class RVY
	{
		public static XName J(XAttribute attribute)
		{
			return attribute.Name;
		}
	}
}
