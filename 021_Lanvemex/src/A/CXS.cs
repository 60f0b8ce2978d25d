using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CXS.J(range, row) is range.FirstRow = row: SingleShapeBusiness.KnittingRangeConversion.cs gives each
	/// segment it cuts the running row as its first, and PTS that row and its stitches less one as its
	/// last.
	/// </summary>
	internal static class CXS
	{
		public static void J(TRV range, int row)
		{
			range.FirstRow = row;
		}
	}
}
