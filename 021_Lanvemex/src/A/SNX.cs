using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SNX.J(element) is element.Value, the text of the value range
	/// element that ValueRangesDistributor's getters parse (the readable pieces parse .Value of the
	/// element they find).
	/// </summary>
	internal static class SNX
	{
		public static string J(XElement element)
		{
			return element.Value;
		}
	}
}
