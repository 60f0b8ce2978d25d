using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EZI.WH(viewMode) is viewMode.Background, which ViewMode.GetViewModeParameter
	/// copies into the new combination (through JZI), in the order background, foreground, middle
	/// horizontal.
	/// </summary>
	internal static class EZI
	{
		public static ViewModeParameter WH(IViewMode viewMode)
		{
			return viewMode.Background;
		}
	}
}
