using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BTS.J(placement, value) is placement.IsInside = value: the
	/// placement pass of SingleShapeBusiness.KnittingRangePass.cs flags each placement by whether a segment covers it
	/// (the placement's bool of its lying within the knitting ranges).
	/// </summary>
	internal static class BTS
	{
		public static void J(IKnittingRangePlacementDataViewModel placement, bool value)
		{
			placement.IsInside = value;
		}
	}
}
