using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VIC.J(list) is list.Count, compared by the yarn table engine with the rows a page holds (and with 0 for the last page).
	/// </summary>
	internal static class VIC
	{
		public static int J(List<ITableItemYarnViewModel> list)
		{
			return list.Count;
		}
	}
}
