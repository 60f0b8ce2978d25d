using System;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GIF.J(placement) is placement.Id: SingleShapeBusiness.KnittingRangeConversion.cs keeps only the
	/// placements whose id equals the Guid asked for, and A's knitting range pass compares and keys
	/// placements by it (VVY, a Guid inequality); the placement's one Guid.
	/// </summary>
	internal static class GIF
	{
		public static Guid J(IKnittingRangePlacementDataViewModel placement)
		{
			return placement.Id;
		}
	}
}
