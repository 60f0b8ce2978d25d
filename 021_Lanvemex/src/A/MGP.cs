using System.Windows.Controls;
using System.Windows.Input;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MGP.J(grid, handler) is grid.PreviewKeyDown += handler, the
	/// event hook-up of PrintSettingsView's generated Connect for its OnPreviewKeyDown handler.
	/// </summary>
	internal static class MGP
	{
		public static void J(Grid grid, KeyEventHandler handler)
		{
			grid.PreviewKeyDown += handler;
		}
	}
}
