using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JQC.J() is a new, empty list of stitch density table pages
	/// (PrintingStitchDensityTableEngine.GetPageCount assigns it to its page list).
	/// </summary>
	internal static class JQC
	{
		public static List<PrintingStitchDensityTableEngine.StitchDensityTablePage> J()
		{
			return new List<PrintingStitchDensityTableEngine.StitchDensityTablePage>();
		}
	}
}
