using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DRS.J(range) is range.FirstRow: SingleShapeBusiness.KnittingRangePass.cs counts a
	/// row inside a segment from its first row and the rows of the offset at its density.
	/// </summary>
	internal static class DRS
	{
		public static int J(TRV range)
		{
			return range.FirstRow;
		}
	}
}
