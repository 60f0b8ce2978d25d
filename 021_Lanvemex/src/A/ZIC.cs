using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZIC.J(pages, page) is pages.Add(page), the last step of the yarn table engine's AddPage.
	/// </summary>
	internal static class ZIC
	{
		public static void J(List<PrintingYarnTableEngine.YarnTablePage> pages, PrintingYarnTableEngine.YarnTablePage page)
		{
			pages.Add(page);
		}
	}
}
