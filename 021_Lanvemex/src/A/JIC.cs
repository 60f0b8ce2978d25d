using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JIC.J() is new List&lt;ITableItemYarnViewModel&gt;(), the entries of the page that the yarn table engine is filling.
	/// </summary>
	internal static class JIC
	{
		public static List<ITableItemYarnViewModel> J()
		{
			return new List<ITableItemYarnViewModel>();
		}
	}
}
