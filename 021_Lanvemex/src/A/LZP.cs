using PrintingTool.Printing;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LZP.J(engine) is engine.Printing, the print job that the yarn table engine was made for.
	/// </summary>
	internal static class LZP
	{
		public static PrintingManager J(PrintingYarnTableEngine engine)
		{
			return engine.Printing;
		}
	}
}
