using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KWY.J(element) is element.ActualHeight, the height beside GWY's
	/// width in FrameworkElementExtension.ToImage and WindowExtension.
	/// </summary>
	internal static class KWY
	{
		public static double J(FrameworkElement element)
		{
			return element.ActualHeight;
		}
	}
}
