namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MXA.J(page, engine) sets page.PrintingYarnTableEngine = engine, the one statement of the yarn table page's constructor, which takes the engine.
	/// </summary>
	internal static class MXA
	{
		public static void J(PrintingYarnTableEngine.YarnTablePage page, PrintingYarnTableEngine engine)
		{
			page.PrintingYarnTableEngine = engine;
		}
	}
}
