using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WQC.J(list) and WQC.WH(list) are list.Count: the stitch density
	/// engine compares it with the rows per page and a page's RowCount returns it.
	/// </summary>
	internal static class WQC
	{
		public static int J(List<ITableItemStitchDensityViewModel> list)
		{
			return list.Count;
		}

		public static int WH(List<ITableItemStitchDensityViewModel> list)
		{
			return list.Count;
		}
	}
}
