using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UVS.J(range) is range.Placement: SingleShapeBusiness.KnittingRangeConversion.cs passes it on to the
	/// segments cut from a segment (the constructor's last argument), and SingleShapeBusiness.KnittingRangePass.cs
	/// compares the placement data (GIF) of a segment with an area's.
	/// </summary>
	internal static class UVS
	{
		public static IKnittingRangePlacementDataViewModel J(TRV range)
		{
			return range.Placement;
		}
	}
}
