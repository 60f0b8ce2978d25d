using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DQC.J(engine) is engine.PrintableSize, the size whose height
	/// the stitch density engine's GetPageCount splits into rows.
	/// </summary>
	internal static class DQC
	{
		public static Size J(PrintingStitchDensityTableEngine engine)
		{
			return engine.PrintableSize;
		}
	}
}
