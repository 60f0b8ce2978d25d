using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PRS.J(range) is range.SecondDensity: SingleShapeBusiness.KnittingRangeConversion.cs passes it on to
	/// each segment it cuts (LRS), SingleShapeBusiness.KnittingRangePass.cs gathers its key beside the first density's.
	/// </summary>
	internal static class PRS
	{
		public static ITableItemStitchDensityViewModel J(TRV range)
		{
			return range.SecondDensity;
		}
	}
}
