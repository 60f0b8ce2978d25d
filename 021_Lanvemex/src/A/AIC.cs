using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AIC.J(pages) is pages.Count: the yarn table engine returns it as the page count and numbers a new page one past it.
	/// </summary>
	internal static class AIC
	{
		public static int J(List<PrintingYarnTableEngine.YarnTablePage> pages)
		{
			return pages.Count;
		}
	}
}
