using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YKE.J(density) is density.Rows: the vertical partner of XKE
	/// (Needles); SingleShapeBusiness.DirectionAndLineErrors.cs takes it as a knitting range's density to count rows over a height, and
	/// SingleShapeBusiness.GradingPointMoves.cs divides a vertical tolerance by it.
	/// </summary>
	internal static class YKE
	{
		public static double J(ITableItemStitchDensityViewModel density)
		{
			return density.Rows;
		}
	}
}
