using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AZI.WH(combination) is combination.Background: ViewMode.SetViewModeParameter
	/// "splits the combination into its three parts" (background, foreground, middle horizontal) and
	/// hands them to SetViewModeParameters in that order.
	/// </summary>
	internal static class AZI
	{
		public static ViewModeParameter WH(ViewModeParameterCombination combination)
		{
			return combination.Background;
		}
	}
}
