namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GDA.J(view) is view.InitializeComponent(), the one call of the
	/// constructor of the generated view PrintSettingsView.
	/// </summary>
	internal static class GDA
	{
		public static void J(PrintSettingsView view)
		{
			view.InitializeComponent();
		}
	}
}
