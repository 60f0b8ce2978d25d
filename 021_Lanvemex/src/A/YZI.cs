using Lanvemex.Components.Data.Vectors;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YZI.J() is new ViewModeParameterCombination(), the new combination
	/// that ViewMode.GetViewModeParameter fills and returns.
	/// </summary>
	internal static class YZI
	{
		public static ViewModeParameterCombination J()
		{
			return new ViewModeParameterCombination();
		}
	}
}
