using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PTS.J(range, row) is range.LastRow = row: SingleShapeBusiness.KnittingRangeConversion.cs sets it to a
	/// cut segment's first row and stitches less one, after CXS has set the first.
	/// </summary>
	internal static class PTS
	{
		public static void J(TRV range, int row)
		{
			range.LastRow = row;
		}
	}
}
