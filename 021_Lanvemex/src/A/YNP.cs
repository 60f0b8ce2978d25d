namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YNP.J(control) is control.InitializeComponent(), the one call of PrintSetupControl's constructor.
	/// </summary>
	internal static class YNP
	{
		public static void J(PrintSetupControl control)
		{
			control.InitializeComponent();
		}
	}
}
