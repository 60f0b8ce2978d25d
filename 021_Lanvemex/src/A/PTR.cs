using Lanvemex.Components.UI;
using ActiproSoftware.Windows.Controls.Ribbon.Input;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PTR.J(reference) is reference.Command, the ribbon command of a
	/// LanvemexCommands entry that the hot key configuration executes on its sender (NOY.J).
	/// </summary>
	internal static class PTR
	{
		public static RibbonCommand J(CommandTranslationReference reference)
		{
			return reference.Command;
		}
	}
}
