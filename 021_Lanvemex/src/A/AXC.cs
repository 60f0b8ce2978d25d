using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AXC.J(ref size) is size.Width, summed over the row panel GHC's cells.
	/// </summary>
	internal static class AXC
	{
		public static double J(ref Size size)
		{
			return size.Width;
		}
	}
}
