using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XIC.J(engine) is engine.PrintableSize, whose height the yarn table engine divides into rows per page.
	/// </summary>
	internal static class XIC
	{
		public static Size J(PrintingYarnTableEngine engine)
		{
			return engine.PrintableSize;
		}
	}
}
