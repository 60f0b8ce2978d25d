namespace PrintingTool.Printing
{
	/// <summary>
	/// The printer capability helper that PrintingManager.GetPrintDocument takes before it asks the
	/// print queue for the capabilities of its ticket. PrintingManager reads none of its members
	/// (it asks the queue itself), so it holds only the one instance it takes.
	/// </summary>
	internal sealed class PrinterCapabilities
	{
		private static readonly PrinterCapabilities instance = new PrinterCapabilities();

		private PrinterCapabilities()
		{
		}

		public static PrinterCapabilities Instance
		{
			get { return instance; }
		}
	}
}
