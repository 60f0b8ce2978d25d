using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NZI.WH(viewMode) is viewMode.Foreground, which ViewMode.GetViewModeParameter
	/// copies into the new combination (through VZI), in the order background, foreground, middle
	/// horizontal.
	/// </summary>
	internal static class NZI
	{
		public static ViewModeForegroundParameter WH(IViewMode viewMode)
		{
			return viewMode.Foreground;
		}
	}
}
