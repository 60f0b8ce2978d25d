using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XKE.J(density) is density.Needles: SingleShapeBusiness.ShapeUpdate.cs turns a sub line's
	/// width into stitches with it (UWX.J(subLine) / scale * XKE.J(stitchDensity)), and SingleShapeBusiness.KnittingRangeConversion.cs
	/// divides a horizontal value by it where SingleShapeBusiness.GradingPointMoves.cs divides the vertical one by YKE.
	/// </summary>
	internal static class XKE
	{
		public static double J(ITableItemStitchDensityViewModel density)
		{
			return density.Needles;
		}
	}
}
