using System.Xml.Linq;
using Lanvemex.Vision.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SZQ.J(item, node) is item.Load(node): MultiStepWideningRef.Load reads each
	/// step from its child element and stops at the first that fails.
	/// </summary>
	internal static class SZQ
	{
		public static bool J(MultiStepWideningItemRef item, XElement node)
		{
			return item.Load(node);
		}
	}
}
