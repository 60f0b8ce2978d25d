using System.Windows.Input;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MEC.J(e, handled) sets e.Handled = handled, as the readable
	/// CustomerLayoutControl's OnPreviewKeyDown does with the result of the key handlers (QVC).
	/// </summary>
	internal static class MEC
	{
		public static void J(KeyEventArgs e, bool handled)
		{
			e.Handled = handled;
		}
	}
}
