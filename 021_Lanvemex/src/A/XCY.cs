using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XCY.J(name) is name.LocalName. The readable copy of the Vision
	/// control data, Vision/ControlDataComb.cs, reports with FileReport.AddError(node.Name.LocalName,
	/// attribute.Name.LocalName, ...) where the obfuscated control data call TCY.J(XCY.J(NCY.J(node)),
	/// XCY.J(RVY.J(attribute)), ...).
	/// </summary>
	internal static class XCY
	{
		public static string J(XName name)
		{
			return name.LocalName;
		}
	}
}
