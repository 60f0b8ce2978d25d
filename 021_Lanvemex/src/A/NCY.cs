using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NCY.J(element) is element.Name. The readable copy of the Vision
	/// control data, Vision/ControlDataComb.cs, reports with FileReport.AddError(node.Name.LocalName,
	/// ...) where the obfuscated control data call TCY.J(XCY.J(NCY.J(node)), ...).
	/// </summary>
	internal static class NCY
	{
		public static XName J(XElement element)
		{
			return element.Name;
		}
	}
}
