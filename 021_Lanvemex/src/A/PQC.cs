using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PQC.J(list, item) is list.Add(item) (GetPageCount of the stitch
	/// density engine adds each entry to the page it gathers).
	/// </summary>
	internal static class PQC
	{
		public static void J(List<ITableItemStitchDensityViewModel> list, ITableItemStitchDensityViewModel item)
		{
			list.Add(item);
		}
	}
}
