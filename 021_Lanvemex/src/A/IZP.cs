namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IZP.WH(page) is page.PrintingYarnTableEngine, the engine through whose print job (LZP, TGC) the page reaches the printed shape size's yarn consumption.
	/// </summary>
	internal static class IZP
	{
		public static PrintingYarnTableEngine WH(PrintingYarnTableEngine.YarnTablePage page)
		{
			return page.PrintingYarnTableEngine;
		}
	}
}
