using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZZI.WH(viewMode) is viewMode.MiddleHorizontal, which ViewMode.GetViewModeParameter
	/// copies into the new combination (through DZI), in the order background, foreground, middle
	/// horizontal.
	/// </summary>
	internal static class ZZI
	{
		public static ViewModeParameter WH(IViewMode viewMode)
		{
			return viewMode.MiddleHorizontal;
		}
	}
}
