using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CQC.J() is a new, empty list of stitch density items (the rows
	/// that PrintingStitchDensityTableEngine.GetPageCount gathers for the next page).
	/// </summary>
	internal static class CQC
	{
		public static List<ITableItemStitchDensityViewModel> J()
		{
			return new List<ITableItemStitchDensityViewModel>();
		}
	}
}
