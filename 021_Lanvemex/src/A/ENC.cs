using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ENC.J(element, size) is element.Measure(size), the measuring of a cell of the row panel GHC.
	/// </summary>
	internal static class ENC
	{
		public static void J(UIElement element, Size availableSize)
		{
			element.Measure(availableSize);
		}
	}
}
