using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNC.J(element) is element.DesiredSize, added up (widths) and maxed (heights) by the row panel GHC.
	/// </summary>
	internal static class NNC
	{
		public static Size J(UIElement element)
		{
			return element.DesiredSize;
		}
	}
}
