using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VRS.J(range) is range.LastRow: SingleShapeBusiness.KnittingRangePass.cs hands a
	/// merged segment's last row to the one before it (PTS).
	/// </summary>
	internal static class VRS
	{
		public static int J(TRV range)
		{
			return range.LastRow;
		}
	}
}
