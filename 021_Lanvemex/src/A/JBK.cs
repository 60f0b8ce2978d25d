using System.Xml.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JBK.J(item, node) is item.Load(node); "one child that fails to
	/// load aborts the whole column load".
	/// </summary>
	internal static class JBK
	{
		public static bool J(ControlDataBase item, XElement node)
		{
			return item.Load(node);
		}
	}
}
