using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BIC.J(pages) is pages.Count, the page count that the stitch
	/// density engine's GetPageCount returns.
	/// </summary>
	internal static class BIC
	{
		public static int J(List<PrintingStitchDensityTableEngine.StitchDensityTablePage> pages)
		{
			return pages.Count;
		}
	}
}
