using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JZI.J(combination, value) sets combination.Background:
	/// ViewMode.GetViewModeParameter "builds a new combination from the current field values".
	/// </summary>
	internal static class JZI
	{
		public static void J(ViewModeParameterCombination combination, ViewModeParameter value)
		{
			combination.Background = value;
		}
	}
}
