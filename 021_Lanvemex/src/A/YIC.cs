using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YIC.J(list, entry) is list.Add(entry): the yarn table engine adds each yarn entry to the page being filled.
	/// </summary>
	internal static class YIC
	{
		public static void J(List<ITableItemYarnViewModel> list, ITableItemYarnViewModel item)
		{
			list.Add(item);
		}
	}
}
