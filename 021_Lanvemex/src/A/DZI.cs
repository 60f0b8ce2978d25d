using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DZI.J(combination, value) sets combination.MiddleHorizontal:
	/// ViewMode.GetViewModeParameter "builds a new combination from the current field values".
	/// </summary>
	internal static class DZI
	{
		public static void J(ViewModeParameterCombination combination, ViewModeParameter value)
		{
			combination.MiddleHorizontal = value;
		}
	}
}
