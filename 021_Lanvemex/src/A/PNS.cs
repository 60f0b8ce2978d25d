using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNS.J(grouping, value) sets
	/// grouping.IsAbsolutePositionXFixedForMove: SingleShapeBusiness.ShapeUpdate.cs clears it and CNS's flag the first time a
	/// grouping is seen, then sets it where a member's position is fixed on X (DIE) as it sets CNS's
	/// where one is fixed on Y (VIE).
	/// </summary>
	internal static class PNS
	{
		public static void J(ITableItemGradingPointGroupingViewModel grouping, bool value)
		{
			grouping.IsAbsolutePositionXFixedForMove = value;
		}
	}
}
