using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LRS.J(range, density) is range.SecondDensity = density: SingleShapeBusiness.KnittingRangeConversion.cs
	/// gives a cut segment the second density of the one it cuts (PRS).
	/// </summary>
	internal static class LRS
	{
		public static void J(TRV range, ITableItemStitchDensityViewModel density)
		{
			range.SecondDensity = density;
		}
	}
}
