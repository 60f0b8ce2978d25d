using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VZI.J(combination, value) sets combination.Foreground:
	/// ViewMode.GetViewModeParameter "builds a new combination from the current field values".
	/// </summary>
	internal static class VZI
	{
		public static void J(ViewModeParameterCombination combination, ViewModeForegroundParameter value)
		{
			combination.Foreground = value;
		}
	}
}
