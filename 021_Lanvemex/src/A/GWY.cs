using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GWY.J(element) is element.ActualWidth. FrameworkElementExtension.ToImage
	/// renders the element at this width and says an element not laid out yet renders empty, which
	/// the laid-out size gives; WindowExtension stores it as the window's width.
	/// </summary>
	internal static class GWY
	{
		public static double J(FrameworkElement element)
		{
			return element.ActualWidth;
		}
	}
}
