namespace Lanvemex.Components.UI.Printing
{
	using Lanvemex.Components.UI;

	/// <summary>
	/// Static holder for the ribbon commands that restore print layouts. Each command is null until
	/// a caller assigns it.
	/// </summary>
	static class PrintingCommands
	{
		#region Commands

		/// <summary>
		/// Backing fields for the three restore commands. They are shared by the whole application.
		/// </summary>
		private static ActionRibbonCommand restoreCustomerLayout;
		private static ActionRibbonCommand restoreDefaultLayout;
		private static ActionRibbonCommand restoreMeasurementPrintLayout;

		/// <summary>
		/// Gets or sets the command to restore customer layout.
		/// </summary>
		public static ActionRibbonCommand RestoreCustomerLayout
		{
			get { return restoreCustomerLayout; }
			set { restoreCustomerLayout = value; }
		}

		/// <summary>
		/// Gets or sets the command to restore default layout.
		/// </summary>
		public static ActionRibbonCommand RestoreDefaultLayout
		{
			get { return restoreDefaultLayout; }
			set { restoreDefaultLayout = value; }
		}

		/// <summary>
		/// Gets or sets the command to restore measurement print layout.
		/// </summary>
		public static ActionRibbonCommand RestoreMeasurementPrintLayout
		{
			get { return restoreMeasurementPrintLayout; }
			set { restoreMeasurementPrintLayout = value; }
		}

		#endregion Commands
	}
}
