using System.Collections.Concurrent;
using System.Xml.Linq;

namespace Lanvemex.Components.Data
{
	/// <summary>
	/// A cache of the XML names the table items read and write by their enum member names (the dilatation
	/// table FTD asks it for each element and attribute name): a name is made once through XName.Get and
	/// handed on from then.
	/// </summary>
	internal static class XNameCache
	{
		private static readonly ConcurrentDictionary<string, XName> names = new ConcurrentDictionary<string, XName>();

		public static XName Get(string localName)
		{
			return names.GetOrAdd(localName, XName.Get);
		}
	}
}
