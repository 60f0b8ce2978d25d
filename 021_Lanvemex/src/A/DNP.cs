using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DNP.J(list, placeholder) is list.Add(placeholder), once for each of the fifteen print placeholders.
	/// </summary>
	internal static class DNP
	{
		public static void J(List<PrintPlaceholder> list, PrintPlaceholder placeholder)
		{
			list.Add(placeholder);
		}
	}
}
