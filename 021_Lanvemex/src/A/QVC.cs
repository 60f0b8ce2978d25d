using System.Windows.Input;
using Lanvemex.Components.UI.Printing;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QVC.J(e) is KeyDownHandlers.HandleKeyDown(e). PrintSettingsView's
	/// OnPreviewKeyDown gives its result to the event's Handled flag (MEC), as the readable
	/// CustomerLayoutControl's OnPreviewKeyDown does with <c>e.Handled = KeyDownHandlers.HandleKeyDown(e)</c>.
	/// </summary>
	internal static class QVC
	{
		public static bool J(KeyEventArgs e)
		{
			return KeyDownHandlers.HandleKeyDown(e);
		}
	}
}
