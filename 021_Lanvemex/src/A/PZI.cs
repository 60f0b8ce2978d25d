using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PZI.WH(combination) is combination.Foreground: ViewMode.SetViewModeParameter
	/// "splits the combination into its three parts" (background, foreground, middle horizontal) and
	/// hands them to SetViewModeParameters in that order.
	/// </summary>
	internal static class PZI
	{
		public static ViewModeForegroundParameter WH(ViewModeParameterCombination combination)
		{
			return combination.Foreground;
		}
	}
}
