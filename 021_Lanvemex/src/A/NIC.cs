using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NIC.J() is new List&lt;YarnTablePage&gt;(), the page list that the yarn table engine's GetPageCount starts on its first call.
	/// </summary>
	internal static class NIC
	{
		public static List<PrintingYarnTableEngine.YarnTablePage> J()
		{
			return new List<PrintingYarnTableEngine.YarnTablePage>();
		}
	}
}
