using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PHF.WH(range, density) is range.Density = density: the knitting
	/// range pass of SingleShapeBusiness.KnittingRangePass.cs gives a segment the stitch density of the shape's table
	/// whose key the line names.
	/// </summary>
	internal static class PHF
	{
		public static void WH(TRV range, ITableItemStitchDensityViewModel density)
		{
			range.Density = density;
		}
	}
}
