using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HHP.J(control) is control.DataContext, which PrintSetupControl.Attach has just set (VBC) and casts back to its print setup to hand it the settings control.
	/// </summary>
	internal static class HHP
	{
		public static object J(FrameworkElement element)
		{
			return element.DataContext;
		}
	}
}
