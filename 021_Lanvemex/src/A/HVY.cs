using System.IO;
using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HVY.J(stream) is XDocument.Load(stream): the hot key configuration's document
	/// "must be parsed fully" while its resource stream is open.
	/// </summary>
	internal static class HVY
	{
		public static XDocument J(Stream stream)
		{
			return XDocument.Load(stream);
		}
	}
}
