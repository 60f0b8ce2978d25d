using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JNC.J(ref rect, height) sets rect.Height = height: the row panel GHC gives the frozen-column area the arranged height.
	/// </summary>
	internal static class JNC
	{
		public static void J(ref Rect rect, double height)
		{
			rect.Height = height;
		}
	}
}
