using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AZP.WH(page) is page.StitchDensityEntriesOfPage, the list whose
	/// count the page's RowCount returns ("a constant count when the entry list was never assigned").
	/// </summary>
	internal static class AZP
	{
		public static List<ITableItemStitchDensityViewModel> WH(PrintingStitchDensityTableEngine.StitchDensityTablePage page)
		{
			return page.StitchDensityEntriesOfPage;
		}
	}
}
