using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JNP.J() is new List&lt;PrintPlaceholder&gt;(), the list that PrintPlaceholders' static constructor fills.
	/// </summary>
	internal static class JNP
	{
		public static List<PrintPlaceholder> J()
		{
			return new List<PrintPlaceholder>();
		}
	}
}
