using System;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NAB.J(attribute) hands the attribute on, failing on a missing one:
	/// KnittingElementRegionData's version 1 load reads the RegionName attribute through it, where "a missing attribute fails
	/// in the helper before any report".
	/// </summary>
	internal static class NAB
	{
		public static XAttribute J(XAttribute attribute)
		{
			if (attribute == null)
			{
				throw new ArgumentNullException(nameof(attribute));
			}
			return attribute;
		}
	}
}
